/*
 * Asset holding an array of integer item values, made via the item menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "item/itemList")]

public class ItemListClass : ScriptableObject
{

    public int[] item;
}
