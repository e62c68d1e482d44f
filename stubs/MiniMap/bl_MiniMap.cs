// Stand-in for the bl_MiniMap asset's bl_MiniMap: the minimap. Nothing is drawn; m_Target is the
// object it centres on and isFullScreen whether it fills the screen.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public static bl_MiniMap instance;
    public static bool isFullScreen;

    public GameObject m_Target;

    void Awake()
    {
        instance = this;
    }
}
