/*
 * Skews the main camera's frustum by writing horizOblValue and vertOblValue into projection matrix
 * entries [0,2] and [1,2], once at Start and, with LateUpCall, again every LateUpdate.
 */
using UnityEngine;

public class CameraObliqueFrustum : MonoBehaviour
{
    public bool DebugCheck, LateUpCall;
    public float horizOblValue = 5.0f;
    public float vertOblValue = 5.0F;
	
	// Use this for initialization
	void Start () 
    {
        SetObliqueness(horizOblValue, vertOblValue);
    }

    private void LateUpdate()
    {
        if(LateUpCall)
        {
            SetObliqueness(horizOblValue, vertOblValue);
        }
    }

    private void SetObliqueness(float horizObl, float vertObl)
    {
        if(DebugCheck)
        {
            Debug.Log("horizObl = " + horizObl + " vertObl = " + vertObl);
        }
        // Matrix4x4 is a struct, so the matrix is copied out, edited and assigned back for the
        // change to take effect.
        Matrix4x4 mat = Camera.main.projectionMatrix;
        mat[0, 2] = horizObl;
        mat[1, 2] = vertObl;
        Camera.main.projectionMatrix = mat;
    }
	
}
