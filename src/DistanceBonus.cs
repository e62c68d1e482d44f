/*
 * Shows a reward amount on this object's Text, prefixed with €, and rewrites the label every frame
 * from _rewards. Setting _startCounter or _dbgTest copies _earnedRewards into _rewards in one
 * step. The counter flag clears itself once the two values match.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceBonus : MonoBehaviour {

	public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;
    public bool _dbgTest;
   

    // Use this for initialization
    void Start () {

        _thistext = gameObject.GetComponent<Text>();

        Debug.Log("€");
    }
	
	// Update is called once per frame
	void Update () {

        if (_dbgTest)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            _thistext.text = _rewards.ToString();
        }

        if (_startCounter)
        {
                // Both branches copy _earnedRewards, so a larger _rewards is lowered too. If
                // _rewards started below, the flag clears one frame later.
                if (_rewards < _earnedRewards)
                {
                    _rewards = _earnedRewards;
                }
                else if (_rewards >= _earnedRewards)
                {
                    _rewards = _earnedRewards;
                    _startCounter = false;
                }

        }
        _thistext.text = "€"+ _rewards.ToString();
    }
}
