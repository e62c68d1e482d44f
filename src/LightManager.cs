/*
 * Holds inspector references for the left and right light objects, their renderers, and the
 * back-light on and off materials.
 */
using UnityEngine;

public class LightManager : MonoBehaviour
{
    public GameObject[] LightLeft;
    public GameObject[] LightRight;

    public MeshRenderer MeshRenderLeft;
    public MeshRenderer MeshRenderRight;

    public Material BackLightMatOn;
    public Material BackLightMatOff;
}
