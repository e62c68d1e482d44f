// Stand-in for the bl_MiniMap asset's bl_MiniMapItem: marks its object on the minimap. Shown tells
// whether the icon is visible.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool Shown = true;

    public void ShowItem()
    {
        Shown = true;
    }

    public void HideItem()
    {
        Shown = false;
    }

    // Removes the item with its object at the end of the frame (immediate only skips the icon's
    // fade-out, which the stand-in does not have).
    public void DestroyItem(bool immediate)
    {
        Shown = false;
        Destroy(gameObject);
    }
}
