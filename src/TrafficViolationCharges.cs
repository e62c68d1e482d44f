/*
 * Shows _rewards in a dollar-prefixed Text. Starting the counter sets it to _earnedRewards in one
 * frame and stops on the next, and _dbgTest makes the same jump once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficViolationCharges : MonoBehaviour
{
    public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;

    public bool _dbgTest = false;

    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites any Inspector assignment with this object's own Text, so the component
        // must sit on a Text.
        _thistext = gameObject.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if(_dbgTest)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            _thistext.text = _rewards.ToString();
        }
        if(_startCounter==true){
            if(_rewards < _earnedRewards) {
                _rewards = _earnedRewards;
            }
            else if (_rewards >= _earnedRewards)
            {
                _rewards = _earnedRewards;
                _startCounter = false;
            }

        }
        _thistext.text = "$" + _rewards.ToString();
    }
}
