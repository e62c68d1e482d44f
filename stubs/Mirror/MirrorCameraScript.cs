// Stand-in for the mirror asset's MirrorCameraScript: renders the mirror's reflection. Nothing is
// drawn; RenderCount counts the renders asked for.
using UnityEngine;

public class MirrorCameraScript : MonoBehaviour
{
    public int RenderCount;

    public void RenderMirror()
    {
        RenderCount++;
    }
}
