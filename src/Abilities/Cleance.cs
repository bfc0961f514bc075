using UnityEngine;

public class Cleance : Ability, IAbility
{
    public override void UseAbility()
    {
        // Effect and turn switch happen only when the cooldown has run out.
        if (currentAbilityColdown <= 0)
        {
            switch (whoIam)
            {
                case MyType.Player:
                    Player.Instance.GetComponent<Health>().Cleance();
                    break;
                case MyType.Enemy:
                    EnemyAI.Instance.GetComponent<Health>().Cleance();
                    break;
            }
            TurnManager.Instance.SwitchTurn();
            TurnManager.Instance.CheeckTurn();
        }
        else
        {
            switch (whoIam)
            {
                case MyType.Player:
                    Debug.Log("Cleance_Ability is on CD");
                    break;
                case MyType.Enemy:
                    // A pick that is on cooldown makes the enemy decide again.
                    EnemyAI.Instance.MadeDecisionAndAct();
                    break;
            }
            return;
        }
        // Reached only after a successful use, after the turn switch.
        base.UseAbility();
        Debug.Log("Ability Used _ Cleance");
    }
}
