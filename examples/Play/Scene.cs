// Unity's part, first half: the scene and the prefabs that Unity would load, built in code with
// each object named as the scripts look it up. Sprites and clips are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

static class Scene
{
    /// <summary>
    /// Every object built with no parent, in the order made; Build clears the list, then awakes
    /// each one.
    /// </summary>
    static readonly System.Collections.Generic.List<GameObject> roots = new System.Collections.Generic.List<GameObject>();

    /// <summary>
    /// The parent is set before localPosition, so x and y are taken relative to it: gun1's x of -3
    /// is counted from HandgunMenu.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        else roots.Add(go);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static Sprite Blank(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// An existing collider is resized rather than doubled. Its depth of 1 around z 0 lies across
    /// the rays that Camera.ScreenPointToRay sends forward from the camera.
    /// </summary>
    static BoxCollider Box(GameObject go, float width, float height)
    {
        BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, 1);
        return box;
    }

    public static void Build()
    {
        roots.Clear();
        GameObject camera = Obj("Main Camera", null);
        // At z -10 the camera sits in front of every box, so each ray from it starts outside them.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        // The Mirror starts disabled, so Engine.Awake skips its OnEnable and the picture is not
        // flipped until something enables it.
        camera.AddComponent<Mirror>().enabled = false;
        foreach (string name in new[] { "menuMusic", "MenuAudio", "SwitchAudio", "ClipAudio", "Click" })
            Obj(name, null).AddComponent<AudioSource>();
        Obj("poz", null).AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);

        GameObject theGame = Obj("TheGame", null);
        _gameControl game = theGame.AddComponent<_gameControl>();
        game.panelExit = Obj("panelExit", theGame);
        game.moreGamesPanel = Obj("moreGamesPanel", theGame);
        // Both panels start hidden, so Show reports panel none until one is shown.
        game.panelExit.SetActive(false);
        game.moreGamesPanel.SetActive(false);
        theGame.AddComponent<_gplay>();
        theGame.AddComponent<detectSwipe>();

        GameObject canvas = Obj("Canvas", null);
        canvas.AddComponent<Animator>();
        guicontrol gui = canvas.AddComponent<guicontrol>();
        // These references are set before the Awake loop at the end of Build, so they are in place
        // when guicontrol's Awake and Start run.
        gui.cam = camera;
        gui.TheGame = theGame;

        zoom zoomButton = Obj("Zoom", canvas).AddComponent<zoom>();
        zoomButton.Z0 = Blank("Z0");
        zoomButton.Z1 = Blank("Z1");
        Obj("ZoomIcon", zoomButton.gameObject).AddComponent<Image>();
        GameObject ammo = Obj("Ammo", canvas);
        ammo.AddComponent<Text>();
        ammo.AddComponent<count>();
        GameObject toggle = Obj("MirrorToggle", canvas);
        toggle.AddComponent<Toggle>();
        toggle.AddComponent<toggleBut>().cam = camera;
        Obj("_Univerzalni_IAP", null).AddComponent<Stores.Billing>();

        GameObject handguns = Obj("HandgunMenu", null, 0, -4.2f);
        handguns.AddComponent<_gunMenu>().elements = 3;
        for (int i = 1; i <= 3; i++)
        {
            // Items sit at x -3, 0 and 3 for i = 1, 2 and 3, each numbered by NumObj and carrying
            // its own text child.
            GameObject item = Obj("gun" + i, handguns, 3 * i - 6);
            item.AddComponent<SpriteRenderer>();
            item.AddComponent<Animator>();
            Box(item, 2, 1);
            thisObj t = item.AddComponent<thisObj>();
            t.NumObj = i;
            t.TextObj = Obj("text" + i, item);
            t.TextObj.AddComponent<Animator>();
            t.TextObj.AddComponent<TextMesh>();
        }

        // The legacy wheels, clear of the menu, the wheel, the handgun list and the weapons: swipeXY's
        // strip is wide enough that a swipe of 200 pixels ends on it at every aspect band.
        GameObject legacy = Obj("swipeMenu", null, 6.5f);
        legacy.AddComponent<AudioSource>();
        Box(legacy, 2, 2);
        legacy.AddComponent<swipeMenu>().on = Clip("on");
        GameObject xy = Obj("swipeXY", null, 0, 4.2f);
        xy.AddComponent<AudioSource>();
        Box(xy, 8, 1.2f);
        xy.AddComponent<swipeXY>();

        // Factories for Resources.Load by name; "caura" and "fire" are the shell and the flash
        // that Control.caura and Control.pucaj create on a shot.
        Resources.Register("Menu", Menu);
        Resources.Register("MeniRotate", MeniRotate);
        Resources.Register("caura", Shell);
        Resources.Register("fire", Flash);
        // Slot 10 builds the M32, 6 and 8 the sniper, 9 and 11 the machine gun, and 1 to 5 and 7 a
        // pistol.
        for (int slot = 1; slot <= 11; slot++)
        {
            // The loop variable is one variable shared by every lambda and ends at 12, so without
            // this copy every slot would build a pistol.
            int n = slot;
            Resources.Register(n.ToString(), () => n == 10 ? M32() : n == 6 || n == 8 ? Rifle(true) : n == 9 || n == 11 ? Rifle(false) : Pistol());
        }

        // A copy is walked because roots grows when an Awake builds an object with no parent;
        // objects added that way are not awoken by this loop.
        foreach (GameObject root in roots.ToArray())
            Engine.Awake(root);
    }

    static GameObject Menu()
    {
        GameObject root = Obj("Menu", null);
        GameObject button = Obj("HandGunsButtOn", root);
        button.AddComponent<SpriteRenderer>();
        Box(button, 3, 2);
        _startMenu menu = button.AddComponent<_startMenu>();
        menu.weapons = button;
        menu.S0 = Blank("S0");
        menu.S1 = Blank("S1");
        return root;
    }

    static GameObject MeniRotate()
    {
        GameObject root = Obj("MeniRotate", null);
        root.AddComponent<AudioSource>();
        Box(root, 6, 6);
        swipeX wheel = root.AddComponent<swipeX>();
        wheel.choose = Clip("choose");
        wheel.swipe = Clip("swipe");
        return root;
    }

    static GameObject Shell()
    {
        GameObject root = Obj("caura", null);
        root.AddComponent<Animator>();
        root.AddComponent<AudioSource>();
        // Control.caura parents each shell to the weapon body that fired it.
        root.AddComponent<caura>();
        root.AddComponent<unisti>();
        return root;
    }

    static GameObject Flash()
    {
        GameObject root = Obj("fire", null);
        root.AddComponent<fire>();
        root.AddComponent<pozicija>();
        root.AddComponent<unisti>();
        return root;
    }

    static GameObject Body(GameObject root, string slide)
    {
        // Show finds the weapon body by this name.
        GameObject telo = Obj("Telo", root);
        telo.AddComponent<Animator>();
        telo.AddComponent<AudioSource>();
        telo.AddComponent<shakeRotate>();
        Obj("FireHold", telo, 3, 1);
        // With no slide name, as for the M32, no gizmo is made. Control_Rifle.Awake needs one
        // below its body, which Rifle always passes.
        if (slide != null)
        {
            gizmo g = Obj(slide, telo).AddComponent<gizmo>();
            g.XlockMin = 0;
            g.XlockMax = -1;
            Box(g.gameObject, 3, 1);
            g.gameObject.AddComponent<Animator>();
        }
        return telo;
    }

    static GameObject Pistol()
    {
        GameObject root = Obj("pistol", null);
        // The pistol's Control keeps its default magazine of 7.
        Body(root, "slide").AddComponent<Control>();
        GameObject kocnica = Obj("kocnica", root, -3, -2);
        kocnica.AddComponent<Animator>();
        swipe_detection lever = kocnica.AddComponent<swipe_detection>();
        lever.minSwipeDistX = 50;
        lever.minSwipeDistY = 50;
        return root;
    }

    static GameObject Rifle(bool sniper)
    {
        GameObject root = Obj(sniper ? "sniper" : "machine gun", null);
        GameObject telo = Body(root, sniper ? "bolt" : "handle");
        // The slide Body just made is found again by name to set its kind. sniper is set before
        // Control_Rifle is added, whose Awake copies it.
        gizmo g = telo.transform.Find(sniper ? "bolt" : "handle").GetComponent<gizmo>();
        g.sniper = sniper;
        g.machine = !sniper;
        // Five rounds for the sniper, thirty for the machine gun.
        telo.AddComponent<Control_Rifle>().sarzer = sniper ? 5 : 30;
        // Only the machine gun gets a safety lever with a box that a tap can hit; the sniper has
        // no lever, and the pistol's lever has no box.
        if (!sniper)
        {
            GameObject kocnica = Obj("kocnica", root, -3, -2);
            kocnica.AddComponent<Animator>();
            kocnica.AddComponent<AudioSource>();
            Box(kocnica, 1, 1);
            tommyLock lever = kocnica.AddComponent<tommyLock>();
            lever.on = Clip("on");
            lever.off = Clip("off");
        }
        return root;
    }

    static GameObject M32()
    {
        GameObject root = Obj("M32", null);
        GameObject telo = Body(root, null);
        telo.AddComponent<Animation>();
        // Six rounds, as many as M32_bullets.Bullets starts with.
        telo.AddComponent<Control>().sarzer = 6;
        GameObject trigger = Obj("trigger", root, 0, -1);
        trigger.AddComponent<Animation>();
        trigger.AddComponent<AudioSource>();
        Box(trigger, 1, 1);
        triggerM32 t = trigger.AddComponent<triggerM32>();
        t.Launch = Clip("Launch");
        t.Explode = Clip("Explode");
        t.Locked = Clip("Locked");
        Obj("eff_pucaj", root).AddComponent<ParticleSystem>();
        return root;
    }
}
