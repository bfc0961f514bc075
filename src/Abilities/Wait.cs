using UnityEngine;

public class Wait : Ability, IAbility
{
    public override void UseAbility()
    {
        // Only logs and passes the turn, with no cooldown check and no health change.
        switch (whoIam)
        {
            case MyType.Player:
                Debug.Log("You skipped turn");
                break;
            case MyType.Enemy:
                Debug.Log("Enemy skipped turn");
                break;
        }
        TurnManager.Instance.SwitchTurn();
        TurnManager.Instance.CheeckTurn();
        Debug.Log("Ability Used _ Wait");
    }
}
