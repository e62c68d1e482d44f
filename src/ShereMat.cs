/*
 * Each time the object is enabled, sets This_Material as the shared material of this object's
 * renderer. It then spawns twenty copies of This_Object next to it.
 */
using UnityEngine;

public class ShereMat : MonoBehaviour
{

	public GameObject This_Object;
	public Renderer This_renderer;
	public Material This_Material;
	private Transform This_transform;

    private Vector3 ThisPos;


	void OnEnable()
    {
		if (!This_transform)
		{
			This_transform = gameObject.transform;
		}
		This_transform.position = transform.position;
		This_transform.rotation = transform.rotation;

		This_renderer = GetComponent<Renderer>();
		This_renderer.sharedMaterial = This_Material;

		ThisPos = transform.position;

		ObjectInit();
	}
    private void ObjectInit()
    {
        for (int i = 0; i < 20; i++)
        {
            // The position is rebuilt from transform on every pass, so all 20 copies land at the
            // same point, 2 units along world x.
            ThisPos = new Vector3(transform.position.x + 2f, transform.position.y, transform.position.z);
			Instantiate(This_Object, ThisPos,transform.rotation);
        }
    }
}
