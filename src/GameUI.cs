using TMPro;
using UnityEngine;

/// <summary>
/// Holds no members and only provides a single GameUI reachable through Instance.
/// </summary>
public class GameUI : Singleton<GameUI>
{

}
