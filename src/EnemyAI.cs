using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class EnemyAI : Singleton<EnemyAI>
{
    [SerializeField] private GameObject abilities;

    [SerializeField] private NotificationsCanvasUI thinkUI;
    [SerializeField] TextMeshProUGUI NotificationText;
    [SerializeField] private float canvasShownDuration = 1f;

    [SerializeField] private List<Ability> listedAbilities;

    int randomvalue;

    public void MadeDecisionAndAct()
    {
        StartCoroutine(EnemyAction());
    }

    IEnumerator EnemyAction()
    {
        // The decision starts on the next frame, not inside the calling method.
        yield return null;
        RandomizeAction();
        NotificationText.text = "EnemyThinking";
        ShowNotificationCanvas();
        // Rerolls until the pick is off cooldown, so at least one listed ability must be
        // available.
        do
        {
            RandomizeAction();
        } while (listedAbilities[randomvalue].isAbilityOnCD);
        // The ability fires only after the notification was shown and its hide transition has
        // finished.
        yield return new WaitForSeconds(canvasShownDuration);
        HideNotificationCanvas();
        yield return new WaitForSeconds(thinkUI.GetVisibilityChangeTime());
        listedAbilities[randomvalue].UseAbility();
    }


    private void RandomizeAction()
    {
        // The int overload excludes the maximum, so the index always stays inside listedAbilities.
        randomvalue = Random.Range(0, listedAbilities.Count);
    }


    private void ShowNotificationCanvas()
    {
        thinkUI.Show();
    }

    private void HideNotificationCanvas()
    {
        thinkUI.Hide();
    }
}
