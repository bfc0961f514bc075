using UnityEngine;
[System.Serializable]
public class Ability : MonoBehaviour
{
    [SerializeField] private GameObject user;
    [SerializeField] protected int abilityColdown;
    public bool isAbilityOnCD;
    [Header("Read Only")]
    [SerializeField] protected MyType whoIam;
    [SerializeField] protected int currentAbilityColdown;

    protected enum MyType
    {
        Player,
        Enemy,
    }

    void Start()
    {
        if (user.GetComponent<Player>())
            whoIam = MyType.Player;
        else
            whoIam = MyType.Enemy;
        TurnManager.Instance.turnEnded += DecreaceColdown;
    }

    private void OnDisable()
    {
        TurnManager.Instance.turnEnded -= DecreaceColdown;
    }
    public virtual void UseAbility()
    {
        currentAbilityColdown = abilityColdown;
        if (abilityColdown > 0)
            isAbilityOnCD = true;
    }
    private void DecreaceColdown()
    {
        if (currentAbilityColdown > 0)
            currentAbilityColdown--;
        else
            isAbilityOnCD = false;
    }

    public void ResetAbility()
    {
        currentAbilityColdown = 0;
        isAbilityOnCD=false;
    }
    public int GetAbilityColdown()
    {
        return abilityColdown;
    }
    public int GetAbilityCurrentColdown()
    {
        return currentAbilityColdown;
    }
}
