using UnityEngine;

[CreateAssetMenu(menuName = "Stats")]
public class Stats : ScriptableObject
{
    [HeaderAttribute("Base")]
    public int maxHealth;

}
