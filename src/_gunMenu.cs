/*
 * Keeps the shared _gameControl.gunNum between 1 and elements. gunPlus and gunMinus step it with
 * wrap-around and record the direction in right, while Update wraps values written elsewhere.
 */
using UnityEngine;

public class _gunMenu : MonoBehaviour
{
    public int elements;

    public static bool right;
    int rand;

    bool firstTime;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // With elements = 5, any value below 1 becomes 5 and any value above 5 becomes 1.
        if (_gameControl.gunNum < 1)
        {
            _gameControl.gunNum = elements;
        }
        if (_gameControl.gunNum > elements)
        {
            _gameControl.gunNum = 1;
        }
    }

    public void gunPlus()
    {
        right = true;
        if (_gameControl.gunNum < elements)
        {
            _gameControl.gunNum++;
        }
        else {
            _gameControl.gunNum = 1;
        }
    }
    public void gunMinus()
    {
        right = false;
        if (_gameControl.gunNum > 1)
        {
            _gameControl.gunNum--;
        }
        else {
            _gameControl.gunNum = elements;
        }
    }
}
