using UnityEngine;

public class Barrier : Ability, IAbility
{
    [SerializeField] private int barrierPower=5;
    [SerializeField] private int barrierDuration=2;
    public override void UseAbility()
    {
        // The barrier is applied and the turn switched only when the cooldown has run out.
        if (currentAbilityColdown <= 0)
        {
            switch (whoIam)
            {
                case MyType.Player:
                    Player.Instance.GetComponent<Health>().AddBarrier(barrierPower, barrierDuration);
                    break;
                case MyType.Enemy:
                    EnemyAI.Instance.GetComponent<Health>().AddBarrier(barrierPower, barrierDuration);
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
                    Debug.Log("Barrier_Ability is on CD");
                    break;
                case MyType.Enemy:
                    // A pick that is on cooldown makes the enemy decide again, so its turn still
                    // ends in an action.
                    EnemyAI.Instance.MadeDecisionAndAct();
                    break;
            }
            return;
        }
        // Reached only after a successful use, after SwitchTurn and CheeckTurn have already run.
        base.UseAbility();
        Debug.Log("Ability Used _ Barrier");
    }
}
