/*
 * Hands mirror rendering to a MirrorCameraScript searched for under the parent object, calling it
 * whenever a camera is about to draw this object.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class MirrorReflectionScript : MonoBehaviour 
{
   
    MirrorCameraScript childScript;
    // Use this for initialization
    void Start () 
    {
        childScript = gameObject.transform.parent.gameObject.GetComponentInChildren<MirrorCameraScript>();
        if(childScript == null)
        {
            Debug.LogError("Child script (MirrorCameraScript) should be in sibling object");
        }
    }

    void OnWillRenderObject()
    {
        childScript.RenderMirror();
    }
}
