/*
 * Draggable handle that moves along local x. OnMouseDown stores a drag offset, and OnMouseDrag
 * moves the handle; once x drops below XlockMax, it sends repetirDown, metakOn and related
 * messages to the Telo object, and in sniper mode it also steps Control_Rifle's round state.
 * OnMouseUp starts the return animation when sniper is false and arms shell ejection when the
 * handle is released at or beyond XlockMin. Update clamps x between the two locks, or pins it at
 * XlockMax while both controllers report repetirOn.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]

public class gizmo : MonoBehaviour
{

    AudioSource TrigerAudio;
    public float XlockMin, XlockMax;
    Vector3 screenPoint;
    Vector3 offset;
    float lockedYPosition;

    /// <summary>
    /// Set on a press while the gun is not stuck and cleared when a pull completes, so one press
    /// runs the pull logic at most once.
    /// </summary>
    public static bool isOn = false;
    public bool machine;
    public bool sniper;
    /// <summary>
    /// Set on release after a completed pull; lets the next sniper pull eject a shell if
    /// Control_Rifle.shooted is set.
    /// </summary>
    bool desno;
    /// <summary>
    /// Set when a pull completes and turned into desno on release at or beyond XlockMin.
    /// </summary>
    bool levo;
    /// <summary>
    /// Pairs the sniper sounds: it is cleared when RepBackSnd is sent and set again when RepFwdSnd
    /// is sent.
    /// </summary>
    bool sent;
    SpriteRenderer metakCevS;
    Animator repet;
    GameObject objectB, metakCev;


    // Use this for initialization
    void Start()
    {
        sent = true;
        levo = false;
        desno = false;
        objectB = GameObject.Find("Telo");
        repet = GetComponent<Animator>();
        TrigerAudio = GameObject.Find("Click").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Because of the ||, the handle is pinned at XlockMax only when both Control.repetirOn and
        // Control_Rifle.repetirOn are true.
        if (Control.repetirOn == false || Control_Rifle.repetirOn == false)
        {
            if (_gameControl.mirror)
            {
                transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, XlockMin, XlockMax), 0, 0);
            }
            else
            {
                transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, XlockMax, XlockMin), 0, 0);
            }
        }
        else
        {
            transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, XlockMax, XlockMax), 0, 0);
        }
    }

    void OnMouseDown()
    {
        if(guicontrol.settingsBool == false)
        {

        // While stuck, a press sends recoil to Telo instead of starting a drag.
        if (Control.stuck == false)
        {
            isOn = true;
            shakeRotate.rotateFloat = 0.1f;
            shakeRotate.rotate = 1;
            if (machine)
            {
                shakeRotate.rotate = 0;
            }


            // The animator is stopped so it does not fight the drag over the handle's position.
            repet.speed = 0;
            GetComponent<Animator>().enabled = false;
            // The screen y is fixed at 0, so only the mouse's x moves the handle.
            lockedYPosition = 0;
            // Convert world position to screen position.
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The stored offset keeps the handle from jumping to the cursor on the first drag
            // frame.
            offset = gameObject.transform.localPosition - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, lockedYPosition, screenPoint.z));
        }
        else
        {
            objectB = GameObject.Find("Telo");
            objectB.SendMessage("recoil");
        }
        if (GameObject.Find("ruckaDole") != null)
        {
            GameObject.Find("ruckaDole").GetComponent<Animator>().Play("ruckaUp");
        }
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, lockedYPosition, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.localPosition = curPosition;
        // Each drag frame above XlockMax / 5 starts one StartSound while sent is false.
        if (sniper && !sent)
        {
            if (transform.localPosition.x > XlockMax / 5)
            {
                StartCoroutine(StartSound());
            }
        }
        if (isOn == true)
        {

            // metakOn fires when either controller has rounds and has not had its first recoil. In
            // ammo mode it also needs Control.dugmeOn to be false.
            if (((Control.brojmetkova > 0) && Control.firstRecoil == false) || ((Control_Rifle.brojmetkova > 0) && Control_Rifle.firstRecoil == false))
            {
                if (!_gameControl.ammo)
                {
                    objectB.SendMessage("metakOn");
                }
                else if (Control.dugmeOn==false)
                {
                    objectB.SendMessage("metakOn");
                }
            }

            if (transform.localPosition.x < XlockMax)
            {
                isOn = false;

                levo = true;

                objectB = GameObject.Find("Telo");
                objectB.SendMessage("repetirDown");
                objectB.SendMessage("metakOn");
                if (GameObject.Find("release") != null)
                {
                    objectB.SendMessage("SlideDown");
                }

                if (!sniper)
                {
                    objectB.SendMessage("repetirReflection");
                }
                else
                {
                    if (sent)
                    {
                        objectB.SendMessage("RepBackSnd");
                        sent = false;
                    }
                    // The first pull with a round loaded plays BulletsAnim and, unless ammo is on,
                    // spends one Control_Rifle round. Later pulls after a shot eject a shell
                    // instead.
                    if (Control_Rifle.firstRecoil == false && Control_Rifle.brojmetkova >= 1)
                    {
                        objectB.SendMessage("BulletsAnim");
                        if (!_gameControl.ammo)
                        {
                            Control_Rifle.brojmetkova--;
                        }
                        Control_Rifle.firstRecoil = true;
                    }
                    else if (desno == true && Control_Rifle.shooted == true)
                    {
                        objectB.SendMessage("ShellsAnim");
                        objectB.SendMessage("ShellsSnd");
                        desno = false;
                        Control_Rifle.shooted = false;
                        Control_Rifle.firstRecoil = true;
                    }
                }
                shakeRotate.rotateFloat = 0.1f;
                shakeRotate.rotate = 3;
                if (machine)
                {
                    shakeRotate.rotate = 1;
                }
            }
        }

    }

    /// <summary>
    /// Rechecks the position after 0.05 s, so the forward sound plays only if the handle is still
    /// above XlockMax / 5. Of several queued runs, the first one sets sent, so the rest send
    /// nothing.
    /// </summary>
    IEnumerator StartSound()
    {
        yield return new WaitForSeconds(0.05f);

        if (sniper && !sent)
        {
            if (transform.localPosition.x > XlockMax / 5)
            {
                objectB.SendMessage("RepFwdSnd");
                sent = true;

            }

        }
    }

    void OnMouseUp()
    {

        if (!sniper)
        {
            GetComponent<Animator>().enabled = true;
            // The return animation plays only after the handle has passed XlockMax; a shorter drag
            // leaves it where it was released.
            if (transform.localPosition.x < XlockMax)
            {
                repet.speed = 0.1f;
                repet.Play("repetir");
            }
        }
        shakeRotate.rotateFloat = 0.1f;
        shakeRotate.rotate = 0;

        if (transform.localPosition.x >= XlockMin && levo == true)
        {
            Control_Rifle.firstRecoil = false;
            levo = false;
            desno = true;
        }

        // In sniper mode with at least one round left, metakOn is sent again on release.
        if ((sniper) && Control_Rifle.brojmetkova >= 1)
        {
            StartCoroutine(metakShow());
        }
        if (GameObject.Find("ruckaDole") != null)
        {
            GameObject.Find("ruckaDole").GetComponent<Animator>().Play("ruckaDown");
        }

    }

    IEnumerator metakShow()
    {
        // This tiny wait only defers metakOn to a later frame.
        yield return new WaitForSeconds(0.0001f);
        objectB.SendMessage("metakOn");
    }



}
