using UnityEngine;

public class Health : MonoBehaviour
{
    [SerializeField] private HealthUI myHealthBar;
    [SerializeField] private Stats myStats;
    [Header("Read Only")]
    [SerializeField] private int myHealth;
    [SerializeField] private int myBarrier;

    private int burningdamage = 1;
    public bool weAreBurning;
    private int burningDuration;


    public bool weAreRegenerating;
    private int regenerationValue;
    private int regenerationDuration;

    private int barrierTurns;

    void Start()
    {
        myHealth = myStats.maxHealth;
        myHealthBar.SetupHealthBar(myHealth);
        TurnManager.Instance.turnEnded += TurnEnded;
    }
    public void Refresh()
    {
        myHealth = myStats.maxHealth;
        myHealthBar.SetupHealthBar(myHealth);
    }
    private void OnDisable()
    {
        TurnManager.Instance.turnEnded-= TurnEnded;
    }

    public void HealthInteraction(int value)
    {
        if (value < 0)
            {
            int damageMitigator = myBarrier + value;
            if(damageMitigator < 0)
            {
                myBarrier = 0;
                myHealth += damageMitigator;
                barrierTurns = 0;
                myHealthBar.TurnOffBarrierIcon();
            }
            else
            {
                myBarrier += value;
            }
        }
        else
        {
            myHealth += value;
        }
        myHealthBar.SetCurrentHP(myHealth);
    }

    public void StartBurn(int damage, int bDuration)
    {
        HealthInteraction(-damage);
        weAreBurning = true;
        burningDuration = bDuration;
        myHealthBar.TurnOnBurnIcon();
        myHealthBar.UpdateBurnText(burningDuration);
    }

    public void StartRegeneration(int power, int duration)
    {
        weAreRegenerating = true;
        regenerationValue = power;
        regenerationDuration = duration;
        myHealthBar.TurnOnRegenerationIcon();
        myHealthBar.UpdateRegenText(duration);
    }

    public void AddBarrier(int power, int duration)
    {
        myBarrier += power;
        barrierTurns = duration;
        myHealthBar.TurnOnBarrierIcon();
        myHealthBar.UpdateShieldText(duration);
    }

    public void Cleance()
    {
        myHealthBar.TurnOffBurnIcon();
        burningDuration = 0;
        weAreBurning = false;
    }

    private void TurnEnded()
    {
        if (weAreBurning)
            Burn();
        if (weAreRegenerating)
            Regenerate();
        BarrierVaporise();
    }


    private void Burn()
    {
        if (burningDuration > 0)
        {
            myHealthBar.UpdateBurnText(burningDuration);
            HealthInteraction(-burningdamage);
            
            burningDuration--;
        }
        else
        {
            myHealthBar.TurnOffBurnIcon();
            burningDuration = 0;
            weAreBurning = false;
        }
        myHealthBar.SetCurrentHP(myHealth);
    }

    private void Regenerate()
    {
        if (regenerationDuration > 0)
        {
            myHealthBar.UpdateRegenText(regenerationDuration);
            regenerationDuration--;
            HealthInteraction(regenerationValue);
        }
        else
        {
            myHealthBar.TurnOffRegenerationIcon();
            regenerationDuration =0;
            weAreRegenerating = false;
        }
        myHealthBar.SetCurrentHP(myHealth);
    }

    private void BarrierVaporise()
    {
        if(barrierTurns > 0)
        {
            myHealthBar.UpdateShieldText(barrierTurns);
            barrierTurns--;
        }
        else
        {
            myHealthBar.TurnOffBarrierIcon();
            myBarrier = 0;
        }
    }
    public int GetCurrentHealth()
    {
        return myHealth;
    }
}
