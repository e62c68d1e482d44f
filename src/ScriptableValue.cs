using UnityEngine;

/// <summary>
/// Asset holding a name and a list of manage values, created from the ScriptVal/Item menu.
/// </summary>
[CreateAssetMenu(menuName = "ScriptVal/Item")]
public class ScriptableValue : ScriptableObject
{
    public enum manage { name, value }
    public new string name;
    public manage[] itemList;
}
