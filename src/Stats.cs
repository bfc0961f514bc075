using UnityEngine;

[CreateAssetMenu(menuName = "Stats")]
public class Stats : ScriptableObject
{
    [Header("Base")]
    public int maxHealth;

}
