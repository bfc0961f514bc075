using UnityEngine;

public class Regeneration : Ability, IAbility
{
    /// <summary>
    /// Both values stay 0 unless set in the inspector, since they have no default.
    /// </summary>
    [SerializeField] private int regenerationPower;
    [SerializeField] private int regenerationDuration;
    public override void UseAbility()
    {
        // Regeneration goes on the caster, and the turn switches only off cooldown.
        if(currentAbilityColdown <= 0)
        {
            switch (whoIam)
            {
                case MyType.Player:
                    Player.Instance.GetComponent<Health>().StartRegeneration(regenerationPower, regenerationDuration);
                    break;
                case MyType.Enemy:
                    EnemyAI.Instance.GetComponent<Health>().StartRegeneration(regenerationPower, regenerationDuration);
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
                    Debug.Log("Regeneration_Ability is on CD");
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
        Debug.Log("Ability Used _ Regeneration");
    }
}
