/*
 * Animates a euro-prefixed Text counting _rewards up to _earnedRewards while _startCounter is set,
 * then clamps to the target and stops. _dbgTest jumps straight to the target once.
 */
using UnityEngine;
using UnityEngine.UI;
public class TotalRevenueBonus : MonoBehaviour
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
        Debug.Log("€");
    }

    // Update is called once per frame
    void Update()
    {
        if(_dbgTest)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            // This plain value is replaced by the euro-prefixed text at the end of the same
            // Update.
            _thistext.text = _rewards.ToString();
        }
        if(_startCounter==true){
            if(_rewards < _earnedRewards) {
                // Adds 9000 per second, truncated to whole units each frame: at 60 fps that is 150
                // per frame, and any overshoot is clamped on the next frame.
                _rewards = _rewards + ( (int) (9000*Time.deltaTime));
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
