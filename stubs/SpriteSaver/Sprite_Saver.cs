// Stand-in for the cross-promotion holder Sprite_Saver: s1Link is the store link of the promoted
// game; empty means none, and PlayManager.Gamelink then opens its own default link.
using UnityEngine;

public class Sprite_Saver : MonoBehaviour
{
    public static Sprite_Saver _Instance;

    public string s1Link = "";

    void Awake()
    {
        _Instance = this;
    }
}
