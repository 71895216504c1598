using UnityEngine;
using System.Collections;

/// <summary>
/// Body ("Telo") of the pistols and of the M32: magazine, chamber, safety, jam and the shot.
/// firstRecoil is true while a round is chambered; brojmetkova counts the rounds left, the
/// chambered one included.
/// </summary>
public class Control : MonoBehaviour
{
    public static bool stuck;
    public static bool okidacOn;
    public static float rafalFloat = 0.15f;
    public static bool cauraOff;
    public static bool repetirOn;
    public static int brojmetkova;
    public static bool firstRecoil;
    public static bool dugmeOn;
    public static bool kocnicaOn;
    public static bool rafalBo;

    public int sarzer = 7;
    Animator anim;

    // Awake, so that triggerM32.Start can still turn the safety on for the M32.
    void Awake()
    {
        anim = GetComponent<Animator>();
        brojmetkova = sarzer;
        count.brojMetkova = sarzer;
        count.brojMaxMetkova = sarzer;
        firstRecoil = false;
        stuck = false;
        kocnicaOn = false;
        repetirOn = false;
        dugmeOn = false;
    }

    void OkidacGui()
    {
        if (firstRecoil && kocnicaOn == false && stuck == false)
        {
            metak();
            if (_gameControl.rafal || rafalBo)
            {
                StartCoroutine("rafalPucaj");
            }
        }
    }

    IEnumerator rafalPucaj()
    {
        yield return new WaitForSeconds(rafalFloat);
        while (okidacOn && firstRecoil && kocnicaOn == false && stuck == false)
        {
            metak();
            yield return new WaitForSeconds(rafalFloat);
        }
    }

    void metak()
    {
        // A small chance to jam; the shell reads stuck when it starts.
        stuck = Random.Range(0, 30) == 0;
        pucaj(this);
        caura(transform);
        if (!_gameControl.ammo && brojmetkova > 0)
        {
            brojmetkova--;
            count.decBull();
        }
        // After the last round nothing is chambered and the slide stays back.
        if (brojmetkova == 0)
        {
            firstRecoil = false;
            repetirOn = true;
        }
    }

    /// <summary>
    /// What every shot does, pistol or rifle: animation, sound, flash, vibration and the total.
    /// </summary>
    public static void pucaj(MonoBehaviour telo)
    {
        telo.GetComponent<Animator>().Play("shot");
        AudioSource zvuk = telo.GetComponent<AudioSource>();
        zvuk.pitch = _gameControl.slowmo ? 0.5f : 1f;
        zvuk.Play();
        if (_gameControl.flash)
        {
            Instantiate(Resources.Load("fire"));
        }
        if (_gameControl.vibrate)
        {
            Handheld.Vibrate();
        }
        _gplay.ukupnometkova++;
    }

    public static void caura(Transform telo)
    {
        GameObject shell = Instantiate(Resources.Load("caura")) as GameObject;
        shell.transform.parent = telo;
    }

    void okidacStopGui()
    {
        okidacOn = false;
        StopCoroutine("rafalPucaj");
    }

    void recoilBut()
    {
        repetirDown();
    }

    void repetirDown()
    {
        stuck = false;
        repetirOn = false;
        firstRecoil = brojmetkova > 0;
    }

    void recoil()
    {
        stuck = false;
    }

    void dugmePre()
    {
        dugmeOn = !dugmeOn;
        brojmetkova = dugmeOn ? 0 : sarzer;
        count.brojMetkova = brojmetkova;
    }

    void kocnicaMode()
    {
        kocnicaOn = !kocnicaOn;
    }

    void metakOn()
    {
        anim.Play("metakOn");
    }

    void repetirReflection()
    {
        anim.Play("repetirReflection");
    }

    void SlideDown()
    {
        anim.Play("SlideDown");
        repetirOn = false;
    }
}
