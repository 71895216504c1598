/*
 * Flips the object horizontally at spawn when _gameControl.mirror is set; otherwise it resets the
 * scale to 1.
 */
using UnityEngine;

public class fire : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (_gameControl.mirror)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
