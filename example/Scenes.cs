// The host's scenes: each scene's objects, components and inspector values built in code when the
// stand-in loads the scene, as Unity would load its scene file. Components are added in the order
// their Start methods need. Missing art (sprites, textures, clips, materials) is a blank placeholder
// named for what it stands for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

/// <summary>
/// Builds each scene's objects in code on load. It also records which Selectable stands for each
/// handler call, so Program.Call can refuse a call whose element is hidden or disabled.
/// </summary>
public static class Scenes
{
    // The UI element a player clicks to call a handler, by "Type.Method args" or "Type.Method".
    public static readonly Dictionary<string, Selectable> ui = new Dictionary<string, Selectable>();
    /// <summary>
    /// Keeps Hook from subscribing twice, which would build every scene twice on one load.
    /// </summary>
    static bool hooked;

    public static void Hook()
    {
        if (hooked) return;
        hooked = true;
        // Every later scene load, including a reload of the same scene, runs Build with the
        // scene's name.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
    }

    public static void Build(string scene)
    {
        // Cleared first, so entries from the previous scene never point at its destroyed elements.
        ui.Clear();
        if (scene == "Menu") Menu();
        else if (scene == "OtoparkNormal" || scene == "OtoparkParkur" || scene == "Otoparktestsurusu" || scene == "Madmode") Game(scene);
        else Console.WriteLine("error: no scene " + scene);
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        // Passing false keeps the local values as set. A null parent leaves the object at the
        // root.
        g.transform.SetParent(parent, false);
        // Inactive objects are skipped by GameObject.Find, and their Start and Update do not run
        // until they are activated.
        g.SetActive(active);
        return g;
    }
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();
    static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };
    static T[] Many<T>(int n, Func<int, T> make) => Enumerable.Range(0, n).Select(make).ToArray();
    /// <summary>
    /// Sets the local position and a turn about y only; pitch and roll are zeroed.
    /// </summary>
    static GameObject At(GameObject g, float x, float y, float z, float yaw = 0)
    {
        g.transform.localPosition = new Vector3(x, y, z);
        g.transform.localEulerAngles = new Vector3(0, yaw, 0);
        return g;
    }
    static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }
    static T Click<T>(string name, Transform parent, bool active, params string[] calls) where T : Selectable, new()
    {
        T s = Add<T>(name, parent, active);
        // One element may answer to several calls. A later registration of the same call replaces
        // the earlier one.
        foreach (string call in calls) ui[call] = s;
        return s;
    }
    // A toggle whose On Value Changed calls its handler, as the scene file wires it.
    static Toggle Tgl(string name, Transform parent, string call, UnityEngine.Events.UnityAction handler)
    {
        Toggle t = Click<Toggle>(name, parent, true, call);
        // The listener ignores the new value, so the handler runs on every flip, whether on or
        // off.
        t.onValueChanged.AddListener(on => handler());
        return t;
    }
    static Button Btn(string name, Transform parent, params string[] calls) => Click<Button>(name, parent, true, calls);
    static lerp Panel(GameObject g, lerp.lerptype type)
    {
        lerp l = g.AddComponent<lerp>();
        l.lt = type;
        return l;
    }
    // A price label as customization reads it: its parent's child 1 is the lock shown until bought.
    static Text Price(string name, Transform parent)
    {
        Transform box = Obj(name + "kutu", parent).transform;
        Text t = Txt(name, box);
        // Created after the text, so the lock is the box's child 1 and the text is child 0.
        Obj("kilit", box);
        return t;
    }
    static void Loading(Transform canvas, int hints, out Transform screen, out Image image, out Text percent, out Slider bar, out Transform[] tips)
    {
        // Starts hidden. With hints = 2, the tips are "ipucu0" and "ipucu1", reading "hint 1" and
        // "hint 2".
        screen = Obj("yukleme", canvas, false).transform;
        image = Add<Image>("yuklemeresmi", screen);
        percent = Txt("yuklemeyuzde", screen);
        bar = Add<Slider>("yuklemebar", screen);
        // Out parameters cannot be used inside a lambda, so the screen is copied into a local
        // first.
        Transform s = screen;
        tips = Many(hints, i => Txt("ipucu" + i, s, "hint " + (i + 1)).transform);
    }

    public static void Menu()
    {
        Transform canvas = Obj("canvas").transform;
        // Children of this inactive root are inactive in the hierarchy, so the zaman copy under it
        // does not run its own Start or Update.
        Transform prefabs = Obj("prefabs", null, false).transform;
        GameObject zamanprefab = Obj("zaman", prefabs);
        zamanprefab.AddComponent<zaman>();
        GameObject[] wheels = Many(17, i => Obj("teker" + i, prefabs));

        EventCaller ec = Add<EventCaller>("eventcaller");
        ec.soundcheck = Tgl("ses", canvas, "EventCaller.ses", ec.ses);
        // Many passes each index as the lambda's parameter, so each closure keeps its own value.
        // The toggle "sensor2" calls sensorcs(2) and is registered as "EventCaller.sensorcs 2".
        ec.sensorcheck = Many(3, i => Tgl("sensor" + i, canvas, "EventCaller.sensorcs " + i, () => ec.sensorcs(i)));
        ec.dil = Many(2, i => Tgl("dil" + i, canvas, "EventCaller.SetDil " + i, () => ec.SetDil(i)));
        ec.lookback = Many(2, i => Tgl("lookback" + i, canvas, "EventCaller.SetLookBack " + i, () => ec.SetLookBack(i)));
        ec.bdahacheck = Tgl("birdaha", canvas, "EventCaller.birdahagosterme", ec.birdahagosterme);
        ec.oyunyuzde = Txt("oyunyuzde", canvas);
        ec.oynsure = Txt("oynsure", canvas);
        ec.topkupa = Txt("topkupa", canvas);
        ec.zamanprefab = zamanprefab;
        ec.zaman = true;
        Loading(canvas, 2, out ec.loadingscreen, out ec.loadingbaseimage, out ec.loadyuzde, out ec.loadbar, out ec.loadingscreenhints);
        ec.loadingimages = new[] { Art<Sprite>("yuklemearkaplan") };

        LevelAlma la = Add<LevelAlma>("levelalma");
        Transform grid = Obj("levelgrid", canvas).transform;
        // Object names count from 1 while the registered call counts from 0. "level1" calls
        // SetLevel 0, which matches the 0-based MenuLevelEditor.i.
        la.sp = Many(75, i =>
        {
            Image b = Add<Image>("level" + (i + 1), grid);
            // The Button sits on the same object as the Image, so the level's image also decides
            // whether Call can click it.
            ui["MenuLevelEditor.SetLevel " + i] = b.gameObject.AddComponent<Button>();
            Add<Image>("kupa" + (i + 1), b.transform);
            Txt("no" + (i + 1), b.transform);
            return b;
        });
        la.kupalar = new Image[75];
        la.sprites = new[] { Art<Sprite>("parkurkilitli"), Art<Sprite>("parkuracik"), Art<Sprite>("kilitli"), Art<Sprite>("normalacik") };
        la.kuplar = Many(4, i => Art<Sprite>("kupa" + i));
        la.otos = Txt("otos", canvas);
        la.otop = Txt("otop", canvas);
        la.kso = Txt("kso", canvas);
        la.ksp = Txt("ksp", canvas);
        // Cup counts for 75 normal levels and 50 courses.
        la.kupasayisio = new int[75];
        la.kupasayisip = new int[50];
        Add<MenuLevelEditor>("menuleveleditor");

        Transform stand = Add<rotator>("stand").transform;
        GameObject[] cars = Many(5, i => Obj("araba" + i, stand));
        customization cu = Add<customization>("customization");
        // Each of the five car objects gets four wheel objects, "jant0" to "jant3". Only the first
        // four cars are given to carwheels.
        cu.carwheels = Many(4, i => new customization.wheel { teker = Many(4, t => Obj("jant" + t, cars[i].transform)) });
        cu.wheels = wheels;
        cu.paran = Txt("para", canvas);
        cu.satinalma = Btn("satinal", canvas, "customization.buyitem").gameObject;
        cu.satinalma.SetActive(false);
        // Wheel i costs 100 + 50i, from 100 up to 700 for wheel 12. Vinyl i costs 150i, so vinyl 0
        // is free.
        cu.ogefiyatteker = Many(13, i => 100 + 50 * i);
        cu.ogefiyatvinyl = Many(4, i => 150 * i);
        cu.tekerfiyattext = Many(13, i => Price("tekerfiyat" + i, canvas));
        cu.vinylfiyattext = Many(4, i => Price("vinylfiyat" + i, canvas));
        cu.vinyls = Many(4, i => Art<Texture2D>("vinyl" + i));
        cu.bodymats = Many(4, i => Art<Material>("govde" + i));
        cu.Refprob = Art<Cubemap>("yansima");
        cu.buyWheel = Add<AudioSource>("tekersesi");
        cu.buySpray = Add<AudioSource>("spreysesi");

        CarSelect cs = Add<CarSelect>("carselect");
        cs.cars = cars;
        // The first and the last car cost nothing.
        cs.carfiyat = new[] { 0, 500, 1000, 2000, 0 };
        cs.arabaisim = new[] { "Sedan", "Hatchback", "Pickup", "Sport", "Concept" };
        cs.carname = Txt("arabaadi", canvas);
        // Index 0 is a plain select object. Index 1 is the buy button, which Call only clicks
        // while it is active.
        cs.Selectbuy = new[] { Obj("secbuton", canvas), Btn("satinalbuton", canvas, "CarSelect.BuyCar").gameObject };
        cs.rgb = Many(3, i => Obj("renk" + i, canvas));
        cs.tekervinyl = new[] { Btn("tekerler", canvas, "customization.ChangeWheels"), Btn("vinyller", canvas, "customization.ChangeVinyl") };
        cs.lockimg = Obj("kilitresmi", canvas);
        cs.arabafiyattext = Obj("arabafiyat", canvas);
        Txt("arabafiyattext", cs.arabafiyattext.transform);
        // Hidden, so its vote button cannot be clicked until the panel is shown.
        cs.votepanel = Obj("oylama", canvas, false);
        Btn("oylabuton", cs.votepanel.transform, "EventCaller.Votecar");
        cs.buySource = Add<AudioSource>("arabasesi");
        cs.buyclips = Many(4, i => Art<AudioClip>("satinalma" + (i + 1)));
        cs.CarColorText = Obj("arabarengi", canvas);

        Transform pivot = Obj("pivot").transform;
        cameraScript cam = Add<cameraScript>("camerascript");
        cam.handheld = Add<HandHeldCam>("kamera", pivot);
        cam.followspeed = 5;
        // Three camera points sit behind and to either side of the car stand. The handheld camera
        // starts at nokta0, the current point.
        cam.current = At(Obj("nokta0"), 0, 2, -6).transform;
        At(Obj("nokta1"), 3, 1, -3);
        At(Obj("nokta2"), -3, 1, -3);
        cam.handheld.transform.position = cam.current.position;
        cam.deactivatedPanels = new[] { Obj("anamenu", canvas) };
        cam.activatedPanels = new[] { Obj("garajmenu", canvas, false) };

        Panel(Obj("ayarlar", canvas), lerp.lerptype.position);
        // Starts at zero scale, collapsed until its lerp grows it.
        Panel(Obj("magaza", canvas), lerp.lerptype.scale).transform.localScale = new Vector3(0, 0, 0);
        Image parayok = Add<Image>("parayok", canvas);
        // Fully transparent at first; the alpha lerp raises it.
        parayok.color = new Color(1, 1, 1, 0);
        Panel(parayok.gameObject, lerp.lerptype.alpha);
        Text ipucu = Txt("ipucu", canvas, "Park without touching the cones");
        ipucu.color = new Color(1, 1, 1, 0);
        Panel(ipucu.gameObject, lerp.lerptype.alphatext);

        Add<ReklamInterstitial>("reklam");
        Reklamuyari(canvas);
        // Index 0 is English and index 1 is Turkish, matching the "lan" value advancedlocalization
        // reads. The first pair yields the object "playyazi".
        string[][] yazilar = { new[] { "Play", "Oyna" }, new[] { "Settings", "Ayarlar" } };
        foreach (string[] y in yazilar)
        {
            Txt(y[0].ToLowerInvariant() + "yazi", canvas).gameObject.AddComponent<advancedlocalization>().yazilar = y;
        }
    }

    // The ad notice: child 0 says the ad failed, child 1 is shown while waiting.
    static void Reklamuyari(Transform canvas)
    {
        // Tagged so it can be found by tag. Both children start hidden.
        Transform uyari = Obj("reklamuyari", canvas, true, "reklamuyari").transform;
        Txt("reklamhata", uyari, "No ad now, check your connection").gameObject.SetActive(false);
        Txt("reklambekle", uyari, "Loading ad").gameObject.SetActive(false);
    }

    // The four game scenes share the car, camera, loading screen and look; the parking scenes add
    // levels or courses, Mad mode its own levels.
    public static void Game(string scene)
    {
        bool normal = scene == "OtoparkNormal", course = scene == "OtoparkParkur", mad = scene == "Madmode";
        // Tagged "canvas" because Timerkr.bitti finds the canvas by that tag and fires "bitis1" on
        // its Animator.
        Transform canvas = Obj("canvas", null, true, "canvas").transform;
        Animator ani = canvas.gameObject.AddComponent<Animator>();
        EventCallerOtopark eo = Add<EventCallerOtopark>("eventcallerotopark");
        eo.ani = ani;
        eo.bg = Obj("siyaharkaplan", canvas, false);
        Loading(canvas, 3, out eo.loadingscreen, out eo.loadingbaseimage, out eo.loadyuzde, out eo.loadbar, out eo.loadingscreenhints);
        eo.loadingimages = new[] { Art<Sprite>("yuklemearkaplan") };
        eo.LookBackButton = Obj("arkabak", canvas);
        eo.sagsolbut = Obj("sagsol", canvas);

        // The shared shadow object. Each car's followme moves it to 5 above that car.
        Transform golge = Obj("golge").transform;
        GameObject[] cars = Many(4, i =>
        {
            // Tagged "Player" and placed 20 ahead of the origin.
            GameObject c = At(Obj("araba" + i, null, true, "Player"), 0, 0, 20);
            c.AddComponent<Rigidbody>();
            c.AddComponent<Collider>();
            c.AddComponent<VehicleParent>();
            followme f = c.AddComponent<followme>();
            f.follower = golge;
            f.pos = new Vector3(0, 5, 0);
            // The car's first child. The camera rig below targets GetChild(0), so this must stay
            // the first object made under the car.
            Obj("kamerahedef", c.transform);
            Obj("normalmod", c.transform, false);
            At(Obj("arka", c.transform), 0, 0, -2).AddComponent<Collider>();
            return c;
        });
        // Exists only in the course scene. It stays null elsewhere and is used only under
        // "course".
        Parkur pk = course ? Add<Parkur>("parkur") : null;
        Add<CarSpawner>("carspawner").cars = cars;

        if (normal || course)
        {
            // Starts hidden, so "attachtrailer.attach" is refused until the game shows the hitch
            // button.
            Button bagla = Click<Button>("baglabuton", canvas, false, "attachtrailer.attach");
            LevelEditor le = Add<LevelEditor>("leveleditor");
            Transform root = Obj("leveller").transform;
            // The normal scene gets 76 levels; the course scene gets an empty array.
            le.leveller = Many(normal ? 76 : 0, i => Level(i, root, bagla.gameObject));
            le.Car = cars;
            le.yonoku = Add<Image>("yonoku", canvas).gameObject;
            le.radarok = Obj("radarok", canvas).transform;
            le.bitisekran = Obj("bitisekran", canvas);
            le.katyr = Obj("katyr", canvas);
            le.katyardim = Txt("katyardim", le.katyr.transform);
            le.fadeobj = Add<Image>("fade", canvas);
            le.fadeobj.color = new Color(0, 0, 0, 0);
            lerp parkyeri = Panel(Add<Image>("parkyeri", canvas).gameObject, lerp.lerptype.alpha);
            // ParkManager fades this spot marker to 0 when the car parks, and Parkur.Restart
            // brings it back to 1.
            Add<ParkManager>("parkmanager").lerpit = new[] { parkyeri };
            Timerkr tk = Add<Timerkr>("timer");
            // Timerkr.bitti makes entry 0 interactable. It answers to both next-level calls, while
            // "tekrar" is registered for none.
            tk.nextrestart = new[] { Btn("sonraki", canvas, "EventCallerOtopark.NextLevel", "LevelEditor.StartNextLevel").gameObject, Btn("tekrar", canvas).gameObject };
            tk.levcomptext = Txt("levcomptext", canvas);
            // Timerkr.bitti finds this text by its tag and writes the coins earned there.
            Txt("odul", canvas).gameObject.tag = "paratext";
            Reklamuyari(canvas);
            for (int i = 0; i < 2; i++)
            {
                // Two obstacles stand at x -20 and x 20, 10 ahead.
                GameObject engel = At(Obj("engel" + i), i * 40 - 20, 0, 10);
                engel.AddComponent<GameOverObjects>();
                engel.AddComponent<Collider>();
            }
            Obj("yanmasesi", null, true, "yanmasesi").AddComponent<AudioSource>();
        }
        if (course)
        {
            Transform root = Obj("parkurlar").transform;
            // Fifty courses are spaced 100 apart along x.
            pk.parkurlar = Many(50, i => Course(i, root));
        }
        if (mad)
        {
            madmode mm = Add<madmode>("madmode");
            mm.levels = Many(10, i =>
            {
                // The ten levels start hidden and sit 50 apart. Level i's start turns 90i, so
                // level 3 faces 270.
                GameObject l = At(Obj("mad" + i, null, false), i * 50, 0, 0);
                At(Obj("baslangic", l.transform), 0, 1, 5, 90 * i);
                return l;
            });
            mm.car = cars.Select(c => c.transform).ToArray();
            // Disabled so its Update, which checks parking, never runs in Mad mode.
            Add<ParkManager>("parkmanager").enabled = false;
        }

        Add<MobileInput>("mobileinput");
        AutoCam rig = Add<AutoCam>("kamerarig");
        // The saved "cari" chooses the car; it reads 0 when unset, and a value outside 0 to 3
        // throws. Child 0 is that car's "kamerahedef".
        rig.targetz = cars[PlayerPrefs.GetInt("cari")].transform.GetChild(0);
        camdegisim cd = Add<camdegisim>("kamera", rig.transform);
        // The three views pair positions and angles by index: close behind, far behind, and nearly
        // overhead at 70 degrees.
        cd.pos = new[] { new Vector3(0, 1.5f, -3), new Vector3(0, 3, -7), new Vector3(0, 8, -2) };
        cd.rot = new[] { new Vector3(8, 0, 0), new Vector3(15, 0, 0), new Vector3(70, 0, 0) };
        cd.reversor = Txt("reversor", canvas);

        DayNight dn = Add<DayNight>("daynight");
        // Every public Material field of DayNight gets an asset named after the field.
        foreach (FieldInfo f in typeof(DayNight).GetFields().Where(f => f.FieldType == typeof(Material))) f.SetValue(dn, Art<Material>(f.Name));
        dn.parkuritem = Many(2, i => Art<Material>("parkuritem" + i));
        dn.carbody = Many(4, i => Art<Material>("carbody" + i));
        dn.othercars = Many(2, i => Art<Material>("othercars" + i));
        dn.konis = Many(2, i => Art<Material>("koni" + i));
        dn.LightPlate = Obj("isikplakasi");
        dn.enviromentsoundsoruce = Add<AudioSource>("ortamsesi");
        dn.sceneLight = Add<Light>("isik");
        dn.day = Look("gunduz", new Color(0.8f, 0.85f, 1f), new Color(0.2f, 0.5f, 0.2f));
        dn.night = Look("gece", new Color(0.1f, 0.1f, 0.2f), new Color(0.05f, 0.1f, 0.05f));
        Add<daynightactivation>("gecelambalari").act = false;
        Add<ReklamInterstitial>("reklam");
    }

    // A day or night set: blank textures, sky, sound and reflection named for the look, and its colours.
    static DayNight.dn Look(string name, Color ambient, Color tree)
    {
        // Held as an object so that, if dn is a value type, each SetValue below changes this one
        // boxed copy, which is then unboxed.
        object d = new DayNight.dn { ambient = ambient, agacrenk = tree, othercarsColor = tree, koniColor = ambient };
        // Each public Texture2D field gets an asset named for the look plus the field's name.
        foreach (FieldInfo f in typeof(DayNight.dn).GetFields().Where(f => f.FieldType == typeof(Texture2D))) f.SetValue(d, Art<Texture2D>(name + f.Name));
        DayNight.dn look = (DayNight.dn)d;
        look.Skybox = Art<Material>(name + "gokyuzu");
        look.environmentsound = Art<AudioClip>(name + "sesi");
        look.Carbodyreflection = Art<Cubemap>(name + "yansima");
        return look;
    }

    // A normal level: the spot itself, lying turned 90 about x as LevelEditor's restart expects, so
    // its local -z is up: its marker "ok" bounces 8 above it. Every tenth level has a trailer to
    // hitch first, 15 behind the spot. Levels run 10 apart on three floors: y 0, 4 and 8.
    static Transform Level(int i, Transform root, GameObject bagla)
    {
        // Twenty-six levels per floor, 10 apart. For example, level 30 sits at x 40, y 4, and
        // level 75 at x 230, y 8.
        Transform l = At(Obj("level" + i, root), i % 26 * 10, i / 26 * 4, 0).transform;
        l.localEulerAngles = new Vector3(90, 0, 0);
        // The marker starts at local z -8, and pingpong's z of -8 keeps it moving between -8 and
        // -7.
        At(Obj("ok", l), 0, 0, -8).AddComponent<pingpong>().z = -8;
        // Holds for indices 9, 19, ..., 69, which are the tenth, twentieth and so on in 1-based
        // order.
        if (i % 10 == 9)
        {
            GameObject t = At(Obj("trailer", l), 0, -15, 0);
            // The -90 cancels the level's 90 about x, so the trailer stands upright in the world.
            t.transform.localEulerAngles = new Vector3(-90, 0, 0);
            t.AddComponent<ConfigurableJoint>();
            t.AddComponent<Rigidbody>();
            t.AddComponent<Collider>();
            t.AddComponent<attachtrailer>().buton = bagla;
        }
        // Deactivated only after its children are built, so the whole level starts hidden.
        l.gameObject.SetActive(false);
        return l;
    }

    // A course: child 0 its parking spot, then its key and the gate the key opens, last the start pose.
    static Transform Course(int i, Transform root)
    {
        Transform c = At(Obj("parkur" + i, root), i * 100, 0, 0).transform;
        At(Obj("park", c), 0, 0, 30);
        GameObject key = At(Obj("anahtar", c), 0, 0, 10);
        key.AddComponent<MeshRenderer>();
        key.AddComponent<Collider>();
        key.AddComponent<AudioSource>();
        // The gate is child 2, after the spot (child 0) and the key (child 1).
        key.AddComponent<Anahtarparkur>().kapi = At(Obj("kapi", c), 0, 0, 20);
        // The last child, which Parkur.Restart reads as the start pose: the course origin with no
        // turn.
        Obj("baslangic", c);
        return c;
    }
}
