using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class Player :Singleton <Player>
{
    [SerializeField] private List<Button> actionsButtons;
    
    [SerializeField] private List<Image> abilitiesCDsImages;
    [SerializeField] private List<Ability> abilities;
    [SerializeField] private List<TextMeshProUGUI> CDsTexts;
    [Header("ReadOnly")]
    [SerializeField] private List<int> initialCDsValues;
    [SerializeField] private List<int> CDsValues;

    void Start()
    {
        RefreshButtonsInteractability();
    }

    public void RefreshButtonsInteractability()
    {
        // Every list here is matched to abilities by index and must be at least as long.
        for (int i = 0; i < abilities.Count; i++)
        {
            float initialCD = abilities[i].GetAbilityColdown();
            // The int lists only mirror cooldowns for display, and the cast drops fractions.
            initialCDsValues[i] = (int)initialCD; 
            float currentCD = abilities[i].GetAbilityCurrentColdown();
            CDsValues[i] = (int)currentCD;
            CDsTexts[i].text = currentCD.ToString();
            if (currentCD == 0)
                CDsTexts[i].text =" ";
            if (currentCD > 0)
            {
                actionsButtons[i].interactable = false;
                // Fill is the remaining fraction, e.g. 1 of 3 gives 0.33.
                abilitiesCDsImages[i].fillAmount = currentCD / initialCD;
            }
            else
            {
                actionsButtons[i].interactable = true;
                abilitiesCDsImages[i].fillAmount = 0;
            }
        }
    }

    internal void RefreshCDs()
    {
        RefreshButtonsInteractability();
    }
}
