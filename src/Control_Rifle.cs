/*
 * Keeps a rifle's magazine, chamber and safety in statics that Show and the count display read,
 * and fires on the trigger messages. A shot needs a chambered round (uCevi), firstRecoil false and
 * the safety off, and Awake turns the safety on. The machine gun takes a round a shot and
 * rechambers itself, firing on in auto every Control.rafalFloat seconds while Control.okidacOn
 * stays true. The sniper empties its chamber on each shot, and recoilBut chambers the next round
 * and takes it from the count.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Body ("Telo") of the rifles. The bolt-action sniper is cycled by its gizmo, which takes each
/// round itself, or by the rack button, which takes it here; the machine gun takes a round a shot
/// and fires on in auto (rafalBo).
/// </summary>
public class Control_Rifle : MonoBehaviour
{
    public static bool repetirOn;
    public static int brojmetkova;
    public static bool firstRecoil;
    public static bool shooted;
    public static bool kocnicaOn;
    public static bool rafalBo;

    public int sarzer = 30;
    Animator anim;
    bool sniper;
    bool uCevi;

    void Awake()
    {
        anim = GetComponent<Animator>();
        sniper = GetComponentInChildren<gizmo>().sniper;
        brojmetkova = sarzer;
        count.brojMetkova = sarzer;
        count.brojMaxMetkova = sarzer;
        firstRecoil = false;
        shooted = false;
        kocnicaOn = true;
        repetirOn = false;
        Control.stuck = false;
        Control.dugmeOn = false;
    }

    void Update()
    {
        // Copied every frame, so the count display follows brojmetkova here without the
        // count.decBull calls that Control makes.
        count.brojMetkova = brojmetkova;
    }

    void OkidacGui()
    {
        if (uCevi && firstRecoil == false && kocnicaOn == false)
        {
            metak();
            if (rafalBo)
            {
                StartCoroutine("rafalPucaj");
            }
        }
    }

    IEnumerator rafalPucaj()
    {
        yield return new WaitForSeconds(Control.rafalFloat);
        // Checked before each further shot, so okidacStopGui, the safety or an empty chamber ends
        // the burst.
        while (Control.okidacOn && rafalBo && uCevi && kocnicaOn == false)
        {
            metak();
            yield return new WaitForSeconds(Control.rafalFloat);
        }
    }

    void metak()
    {
        Control.pucaj(this);
        shooted = true;
        if (sniper)
        {
            uCevi = false;
            return;
        }
        Control.caura(transform);
        if (!_gameControl.ammo && brojmetkova > 0)
        {
            brojmetkova--;
        }
        uCevi = brojmetkova > 0;
        repetirOn = !uCevi;
    }

    void okidacStopGui()
    {
        Control.okidacOn = false;
        StopCoroutine("rafalPucaj");
    }

    void recoilBut()
    {
        repetirDown();
        // For a sniper with 5 rounds, the first rack chambers a round and leaves 4, and the fifth
        // leaves 0 with a round chambered, so five shots in all. A sixth rack chambers nothing.
        if (sniper && uCevi && !_gameControl.ammo)
        {
            brojmetkova--;
        }
    }

    void repetirDown()
    {
        repetirOn = false;
        uCevi = brojmetkova > 0;
    }

    void dugmePre()
    {
        Control.dugmeOn = !Control.dugmeOn;
        brojmetkova = Control.dugmeOn ? 0 : sarzer;
    }

    void kocnicaMode()
    {
        kocnicaOn = !kocnicaOn;
    }

    void BulletsAnim()
    {
        anim.Play("Bullets");
    }

    void ShellsAnim()
    {
        Control.caura(transform);
    }

    void RepBackSnd()
    {
        GetComponent<AudioSource>().Play();
    }

    void RepFwdSnd()
    {
        GetComponent<AudioSource>().Play();
    }

    void ShellsSnd()
    {
        GetComponent<AudioSource>().Play();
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
