/*
 * Shows _rewards in a euro-prefixed Text. While _startCounter is set, it copies _earnedRewards in
 * one step on the first frame and clears _startCounter on the next, with no gradual count.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalTImeBonus : MonoBehaviour
{
    public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;

    public bool _dbgTest = false;
    // Start is called before the first frame update
    void Start()
    {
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
        // Formatted every frame, counting or not, so outside changes to _rewards appear
        // immediately.
        _thistext.text = "€" + _rewards.ToString();
    }
}
