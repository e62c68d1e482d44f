/*
 * Registers itself as the static instance on Awake. On Start it asks Unity to render at FrameRate
 * frames per second and sets timeleft to updateInterval.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetFrameRate : MonoBehaviour {
    public static TargetFrameRate instance;


	public string TargetFRate;
 
	public bool ActiveFPS = true;
	public int FrameRate = 60;


	public int nbDecimal = 1;

	public float frequency = 0.5f;
	public float Upfrequency = 0.1f;
	public float Fixedfrequency = 0.4f;
	public Text FrameText;

	public float updateInterval = 0.5f;

	private float accum;
	private int frames;
	private float timeleft;

    private void Awake()
    {
		// Each Awake overwrites the static field, so with several of these components the last one
		// awakened is the instance.
		instance = this;
    }

    void Start()
    {
       Application.targetFrameRate = FrameRate;
    	timeleft = updateInterval;
    }

}
