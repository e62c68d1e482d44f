using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds an editor-filled list of spawn-point transforms. In the Scene view it draws each one as a
/// translucent red cube aligned with its transform.
/// </summary>
public class PointContainer : MonoBehaviour
{
    [Header("Points List")]
    public List<Transform> points = new List<Transform>();



    [Header("Use Box Collider")]
    public bool AdBoxColliderToPoint = false;

    void OnDrawGizmos()
    {
        
        for (int i = 0; i < points.Count; i++)
        {
            Gizmos.matrix = points[i].transform.localToWorldMatrix;
            Gizmos.color = new Color(1f, 0, 0, 0.25f);

            // The matrix already applies the point's scale, and localScale is also passed as the
            // size. An unparented point scaled 2 therefore draws a cube 4 units wide.
            Gizmos.DrawCube(Vector3.zero, points[i].transform.localScale);
        }
    }
    
}
