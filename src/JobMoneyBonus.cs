/*
 * Shows a job money bonus prefixed with € on this object's Text, refreshed every frame from
 * _rewards using default float formatting. Setting _startCounter or _dbgTest copies _earnedRewards
 * across, and the counter flag clears once the values match.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobMoneyBonus : MonoBehaviour {

    public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;
    public bool _dbgTest;
    // Use this for initialization
    void Start()
    {

        _thistext = gameObject.GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {

        if (_dbgTest)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            _thistext.text = _rewards.ToString();
        }

        if (_startCounter)
        {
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
        _thistext.text = "€" + _rewards.ToString();
    }
}
