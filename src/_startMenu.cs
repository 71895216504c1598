/*
 * Main-menu object. On start it caches two audio sources, plays the start sound after 0.3 s and
 * sizes the camera by aspect ratio. On mouse release it raycasts, and if the hit object has the
 * same name as weapons while neither info nor more-games is open, it sets _gameControl.menuInt to
 * 1 so the loading coroutine builds weapon selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class _startMenu : MonoBehaviour
{

    public GameObject weapons;
    public GameObject MeniRotate;
    public Sprite S0;
    public Sprite S1;

    AudioSource OnMenuSwitch;
    AudioSource OnStartSound;

    void Start()
    {
        OnMenuSwitch = GameObject.Find("ClipAudio").GetComponent<AudioSource>();
        OnStartSound = GameObject.Find("MenuAudio").GetComponent<AudioSource>();
        StartCoroutine(FirstSound());

        // The aspect thresholds and sizes match those in _gameControl's loading for screen 2.
        if (Camera.main.aspect >= 1.7)
        {
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;
        }
        else if (Camera.main.aspect >= 1.5)
        {
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
        }
        else if (Camera.main.aspect < 1.5)
        {
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
        }
    }
    IEnumerator FirstSound()
    {
        yield return new WaitForSeconds(0.3f);
        OnStartSound.Play();
    }


    void OnMouseDown()
    {
        // Any press on this object's collider swaps the button sprite to S1, whatever the raycast
        // on release later finds.
        GameObject.Find("HandGunsButtOn").GetComponent<SpriteRenderer>().sprite = S1;
        Debug.Log("down");
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // The raycast fires only on mouse release, so a press that is dragged off the button
            // and released elsewhere does not switch screens.
            if (Physics.Raycast(ray, out hit) && guicontrol.infoOn == false && hit.collider.gameObject.name == weapons.name && guicontrol.moreGamesActive == false)
            {
                _gameControl.revoBool = false;
                _gameControl.menuInt = 1;
                PlayerPrefs.GetInt("pozOruzja");
                OnMenuSwitch.Play();
                GameObject.Find("HandGunsButtOn").GetComponent<SpriteRenderer>().sprite = S1;
            }

        }
    }
}
