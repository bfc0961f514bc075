using UnityEngine;

public class Attack : Ability, IAbility
{
    [SerializeField]private int attackDamage=8;
    /// <summary>
    /// Always usable: no cooldown check here, and base.UseAbility is never called.
    /// </summary>
    public override void UseAbility()
    {
        switch (whoIam)
        {
            case MyType.Player:
                // Damage is passed as a negative health change.
                EnemyAI.Instance.GetComponent<Health>().HealthInteraction(-attackDamage);
                break;
            case MyType.Enemy:
                Player.Instance.GetComponent<Health>().HealthInteraction(-attackDamage);
                break;
        }
        TurnManager.Instance.SwitchTurn();
        TurnManager.Instance.CheeckTurn();
        Debug.Log("Ability Used _ Attack");
    }
}
