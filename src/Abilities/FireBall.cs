using UnityEngine;

public class FireBall : Ability ,IAbility
{
    /// <summary>
    /// Both values stay 0 unless set in the inspector, since they have no default.
    /// </summary>
    [SerializeField] private int fireballDamage;
    [SerializeField] private int burnDuration;

    public override void UseAbility()
    {
        // Burn goes on the opponent, and the turn switches only off cooldown.
        if (currentAbilityColdown <= 0)
        {
            switch (whoIam)
            {
                case MyType.Player:
                    EnemyAI.Instance.GetComponent<Health>().StartBurn(fireballDamage, burnDuration);
                    break;
                case MyType.Enemy:
                    Player.Instance.GetComponent<Health>().StartBurn(fireballDamage, burnDuration);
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
                    Debug.Log("FireBall_Ability is on CD");
                    break;
                case MyType.Enemy:
                    // A pick that is on cooldown makes the enemy decide again.
                    EnemyAI.Instance.MadeDecisionAndAct();
                    break;
            }
            return;
        }
        // Reached only after a successful use.
        base.UseAbility();
        Debug.Log("Ability Used _ FireBall");
    }
}
