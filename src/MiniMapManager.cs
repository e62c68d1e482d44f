using UnityEngine;

public class MiniMapManager : MonoBehaviour {

    public GameObject _mapCamera;
    public GameObject _mainTruck;
	// Use this for initialization
	void Start () {
        _mapCamera = GameObject.FindGameObjectWithTag("miniMapCamera");
	}
	
	// Update is called once per frame
	void Update () {
	}
    /// <summary>
    /// Call only after Start has found the map camera and a truck tagged mainTruck exists.
    /// </summary>
    public void SetCameraChild()
    {

        _mainTruck = GameObject.FindGameObjectWithTag("mainTruck");
        _mapCamera.transform.SetParent(_mainTruck.transform);
    }
}
