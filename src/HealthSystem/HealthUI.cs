using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HealthUI : MonoBehaviour
{
    [SerializeField] private Slider heathBar;
    [SerializeField] private TextMeshProUGUI hPValue;
    [SerializeField] private GameObject RegenStatus, ShieldStatus, BurnStatus;
    [SerializeField] private TextMeshProUGUI regenText, shieldText, burnText;

    public void SetupHealthBar(int maxValue)
    {
        // maxValue is set first so the slider does not clamp the new value to the old maximum.
        heathBar.maxValue = maxValue;
        heathBar.value = maxValue;
        // The label reads back from the slider, so it shows the clamped value.
        hPValue.text = heathBar.value.ToString(); 
        // A freshly set up bar shows no status icons.
        TurnOffBarrierIcon();
        TurnOffRegenerationIcon();
        TurnOffBurnIcon();
    }

    public void SetCurrentHP(int newHealth)
    {
        // The slider clamps newHealth to its range before the label copies it.
        heathBar.value = newHealth;
        hPValue.text = heathBar.value.ToString();
    }

    public void TurnOnRegenerationIcon()
    {
        RegenStatus.SetActive(true);
    }

    public void TurnOffRegenerationIcon()
    {
        RegenStatus.SetActive(false);
    }
    public void TurnOnBarrierIcon()
    {
        ShieldStatus.SetActive(true);
    }

    public void TurnOffBarrierIcon()
    {
        ShieldStatus.SetActive(false);
    }
    public void TurnOnBurnIcon()
    {
        BurnStatus.SetActive(true);
    }
    public void TurnOffBurnIcon()
    {
        BurnStatus.SetActive(false);

    }
    internal void UpdateRegenText(int newregenerationDuration)
    {
        regenText.text = newregenerationDuration.ToString();
    }

    internal void UpdateShieldText(int newShieldDuration)
    {
        shieldText.text = newShieldDuration.ToString();
    }

    internal void UpdateBurnText(int newBurnDuration)
    {
        burnText.text = newBurnDuration.ToString();
    }
}
