/*
 * Asset that stores a single integer item value, created from the item menu.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "item/item")]

public class ItemClass : ScriptableObject {

    public int item;
}
