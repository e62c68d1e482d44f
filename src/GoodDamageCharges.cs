/*
 * Shows a goods-damage charge as a whole-number € amount, rewritten every frame from _rewards.
 * Setting _startCounter or _dbgTest copies _earnedRewards into _rewards, and the counter flag
 * clears itself once the two values match.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodDamageCharges : MonoBehaviour {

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
            _thistext.text = _rewards.ToString("f0");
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

        // Mathf.Abs drops the sign and "f0" rounds, so -12.6 shows as €13.
        _thistext.text = "€" + Mathf.Abs(_rewards).ToString("f0");
    }
}
