// The host's part, which the Unity editor and player do for the real game: it builds the DeerMenu
// and DeerPlay scenes in code (no scene files are written), runs the frames and calls the buttons'
// methods from typed commands, one a line. Every art asset and sound is a blank placeholder with a
// name.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Reads commands until the end of input. A command that throws, such as one with a missing
    /// word or an unknown name, prints its message and the loop goes on with the next line.
    /// </summary>
    public static void Main()
    {
        // Start has to come before any command, because it installs the scene builder that every
        // LoadLevel relies on.
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>Opens the menu, on a device that is online.</summary>
    public static void Start()
    {
        // Any name other than "DeerMenu" builds the play scene, so a misspelt scene name gives
        // DeerPlay rather than an error.
        Engine.SceneBuilder = name => { if (name == "DeerMenu") BuildMenu(); else BuildPlay(); };
        // Set before the load because loading sends OnEnable to the new scene's scripts at once.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Called outside a frame, so the menu is built and enabled here, before the first command
        // is read.
        Application.LoadLevel("DeerMenu");
    }

    public static void Command(string line)
    {
        // Runs of spaces split as one, so "wait  2" gives two words and a blank line gives none.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait":
                // The seconds are read in the invariant culture, so the decimal point is always a
                // dot; "wait 1.5" runs Round(1.5 / 0.02) = 75 frames of 0.02 seconds.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            // "play L G" takes a level from 1 to 9 and a gun from 0 to 3. For example, "play 3 1"
            // starts level 3 with Gun2.
            case "play":
                // Stands for the level and gun screens, which are not in these scripts.
                Deer_Loader.Deer_CurrentLevel = int.Parse(words[1]);
                GameManager.SelectedGUNNumber = int.Parse(words[2]);
                Application.LoadLevel("DeerPlay");
                break;
            case "aim":
                // The target's world position is the sum of the local positions above it. A Deer
                // at (-15, 0, 30) under Herd under Player at the origin ends up at (-15, 0, 30).
                Vector3 target = Find(words[1]).transform.position;
                // Both objects are turned because a stub rotation is each object's own and is not
                // passed from the camera to its child.
                foreach (string name in new[] { "Main Camera", "GunAndHands" })
                {
                    Transform turned = Find(name).transform;
                    // From the camera at (0, 1.6, 0), the Deer above gives a direction of (-15,
                    // -1.6, 30). Forward is turned onto it, so the camera's ray passes through the
                    // target's centre.
                    turned.rotation = Quaternion.FromToRotation(Vector3.forward, target - turned.position);
                }
                break;
            case "touch":
                // Delivers OnTriggerEnter, with the named object's collider, to every script on
                // GunAndHands, since no physics step produces triggers. An object without a
                // collider passes null.
                Find("GunAndHands").SendMessage("OnTriggerEnter", Find(words[1]).GetComponent<Collider>());
                break;
            case "show":
                Show();
                break;
            default:
                // Any other first word is taken as the name of a button method; see Press.
                Press(words[0]);
                break;
        }
    }

    static GameObject Find(string name)
    {
        // GameObject.Find sees only active objects in the scene. The throw turns a hidden or
        // absent name into a message that Main prints.
        return GameObject.Find(name) ?? throw new ArgumentException("nothing named " + name + " is on screen");
    }

    /// <summary>Each active object with a Text, Image or Button: its text, sprite and whether it can be pressed.</summary>
    static void Show()
    {
        // Only Behaviour components are gathered, so an object with nothing but a Transform never
        // appears. Distinct gives one line per object even when it has several components.
        foreach (GameObject go in Object.FindObjectsOfType<Behaviour>().Select(c => c.gameObject).Distinct())
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Button button = go.GetComponent<Button>();
            if (text == null && image == null && button == null) continue;
            // An example line is BtnSound [BtnSound] (button), or for a label, txtlevelno "1".
            Console.WriteLine(go.name + (text == null ? "" : " \"" + text.text + "\"") + (image == null ? "" : " [" + image.sprite.name + "]")
                + (button == null ? "" : button.interactable ? " (button)" : " (button, not interactable)"));
        }
    }

    /// <summary>What a button's OnClick does: calls its public method on the scene's active scripts.</summary>
    static void Press(string method)
    {
        // Only public, parameterless, void instance methods match. Every active script that has
        // one is called, in hierarchy order, so a name shared by two scripts runs both.
        var found = Object.FindObjectsOfType<MonoBehaviour>()
            .Select(script => (script, call: script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes)))
            .Where(pair => pair.call != null && pair.call.ReturnType == typeof(void)).ToList();
        // An unmatched name prints this line and changes nothing.
        if (found.Count == 0) Console.WriteLine("no button calls " + method);
        foreach (var (script, call) in found) call.Invoke(script, null);
    }

    /// <summary>
    /// Only parentless objects are added to Engine.roots; a child is in the scene through its
    /// parent. Deactivating during a build sends nothing, because the load enables everything only
    /// after the builder returns.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent == null) Engine.roots.Add(go);
        else go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>A panel, screen or button face: an object with an Image.</summary>
    static GameObject Panel(string name, Transform parent, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        // The sprite takes the panel's name, so that Show can print it.
        go.AddComponent<Image>().sprite = new Sprite { name = name };
        return go;
    }

    /// <summary>An effect prefab, outside the scene, that removes itself a second after it appears.</summary>
    static GameObject Effect(string name)
    {
        // Not passed through Make, so the object is kept out of Engine.roots: it stays hidden
        // until Instantiate copies it into the scene.
        GameObject go = new GameObject(name);
        go.AddComponent<DestroyAfter>().LifeTime = 1;
        return go;
    }

    static void BuildMenu()
    {
        GameObject ads = Panel("Main_ADS", null, false);
        GameObject menu = Panel("DeerMenu", null);
        Panel("LoadingImage", menu.transform, false);
        Panel("BtnSound", menu.transform);
        // Deer_menu is added after its children exist, and it gets its ADS panel and both audio
        // sprites before the load enables it.
        Deer_menu script = menu.AddComponent<Deer_menu>();
        script.Main_ADS = ads;
        script.OnAudio = new Sprite { name = "OnAudio" };
        script.OffAudio = new Sprite { name = "OffAudio" };
        // This builds the nesting facebookAds, NativeAdHolder, NativeAd, and NativeAdTest sits on
        // the innermost panel.
        Panel("NativeAd", Make("NativeAdHolder", Make("facebookAds").transform).transform).AddComponent<NativeAdTest>();
        Panel("GunPanel", Make("DeerGUN").transform, false);
    }

    static void BuildPlay()
    {
        GameObject player = Make("Player");
        // The MainCamera tag is what Camera.main looks for. The camera sits 1.6 above the player.
        GameObject cam = Make("Main Camera", player.transform, tag: "MainCamera");
        cam.transform.localPosition = new Vector3(0, 1.6f, 0);
        cam.AddComponent<Camera>();
        cam.AddComponent<Skybox>();

        GameObject hands = Make("GunAndHands", cam.transform);
        // Scripts are reached in component order, so Deer_Player_GameOver gets Start and Update
        // before Deer_Player in each frame.
        Deer_Player_GameOver over = hands.AddComponent<Deer_Player_GameOver>();
        Deer_Player gun = hands.AddComponent<Deer_Player>();
        // This collider sits at the camera's position and so holds the ray origin. The stub
        // raycast skips a collider that holds the origin, so it never blocks the shot.
        hands.AddComponent<CapsuleCollider>();
        hands.AddComponent<AudioSource>();
        hands.AddComponent<LineRenderer>().enabled = false;
        gun.golistartpos = Make("Muzzle", hands.transform).transform;
        GameObject[] guns = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The four guns start hidden and are named Gun1 to Gun4, matching SelectedGUNNumber 0
            // to 3.
            guns[i] = Make("Gun" + (i + 1), hands.transform, false);
            guns[i].AddComponent<Animation>();
        }
        (gun.Gun1, gun.Gun2, gun.Gun3, gun.Gun4) = (guns[0], guns[1], guns[2], guns[3]);
        over.timeupsound = Make("timeupsound", hands.transform).AddComponent<AudioSource>();
        over.timeupsound.clip = new AudioClip { name = "timeup" };
        over.Hit_Blood = Panel("Hit_Blood", hands.transform, false);
        over.levelfinishSound = new AudioClip { name = "levelfinish" };
        gun.gun_shoot_sound = new AudioClip { name = "gunshot" };
        gun.Gun_reload_sound = new AudioClip { name = "reload" };
        gun.tank_floor_sound = new AudioClip { name = "floorblast" };
        // All six effects are prefabs kept outside the scene.
        gun.bulletSpwnPatri = Effect("MuzzleFlash");
        gun.bullet_shot = Effect("Bullet");
        gun.gun_point_partical = Effect("HitSpark");
        gun.bloodHitPrtcl = Effect("BloodHit");
        gun.bloodSpry = Effect("BloodSpray");
        gun.FloorBlast = Effect("FloorBlast");

        // The animals stand round the player, so that they are in front of it at every level's start.
        Transform herd = Make("Herd", player.transform).transform;
        // Each target stands 30 units ahead, spread from x = -15 to 20. The tag given to each is
        // the second argument. WolfHead is 1.5 above the Wolf, and Ground is 10 below the others.
        Target(herd, "Deer", "DeerWalk", -15, 0).AddComponent<DeerRayCast>();
        Target(herd, "RunningDeer", "DeerRun", -10, 0).AddComponent<Deer_Run>();
        Target(herd, "IdleDeer", "DeerIdel", -5, 0).AddComponent<Deer_Idel>();
        Target(herd, "Ibex", "IbexRayCast", 5, 0).AddComponent<IbexWalk>();
        Target(herd, "Wolf", "Enemydeadbody", 10, 0).AddComponent<WolfRunObj>();
        // WolfHead, WolfPack, Rock and Ground carry no script; they are only colliders and tags.
        Target(herd, "WolfHead", "Enemyhead", 10, 1.5f);
        Target(herd, "WolfPack", "WolfRayCast", 15, 0);
        Target(herd, "Rock", "Untagged", 20, 0);
        Target(herd, "Ground", "Land", 0, -10);

        Transform hud = Panel("Canvas", Make("DeerControl").transform).transform;
        foreach (string name in new[] { "txtlevelno", "txttimner", "BulletCounter" }) Make(name, hud).AddComponent<Text>();
        // Found by name among the HUD's direct children.
        gun.txtShootCount = hud.Find("BulletCounter").GetComponent<Text>();
        Panel("btnshoot", hud).AddComponent<Button>();
        // Two objects are named Canvas, but GameObject.Find skips inactive ones, so while the
        // pause panel is hidden, "Canvas" means the HUD.
        Panel("Canvas", Make("UIPause").transform, false).AddComponent<DeerPause>();
        Panel("GameOverPanel", Make("UIGameOver").transform, false);
        Panel("RatePanel", Make("UIRate").transform, false).AddComponent<Deer_Rate>();
        Panel("RewardPanel", Make("ShowRewardVideo").transform, false);
        // Nine Deer_n holders, one per level, each with a hidden Jungle_n.
        for (int level = 1; level <= 9; level++) Make("Jungle_" + level, Make("Deer_" + level).transform, false);
        Make("Deer_Environment_1");
        Make("Deer_Environment_2");

        // PlayLoader is the last root added, so its OnEnable and Start come after those of every
        // other script in the scene.
        Deer_PlayLoader loader = Make("PlayLoader").AddComponent<Deer_PlayLoader>();
        loader.playerOBJ = player;
        loader.wold_voice = Make("wold_voice", null, false);
        loader.maincam4sky = cam;
        loader.skyDawnDusk = new Material { name = "skyDawnDusk" };
        loader.skyOvercast = new Material { name = "skyOvercast" };
        loader.skySunny1 = new Material { name = "skySunny1" };
        loader.skySunny2 = new Material { name = "skySunny2" };
        loader.skySunny3 = new Material { name = "skySunny3" };
    }

    /// <summary>An animal or thing to shoot at, 30 units ahead: a collider, and child 0 where a tracer starts.</summary>
    static GameObject Target(Transform herd, string name, string tag, float x, float y)
    {
        // The herd is parented to the player, so a local z of 30 is 30 units ahead of the player.
        GameObject go = Make(name, herd, tag: tag);
        go.transform.localPosition = new Vector3(x, y, 30);
        go.AddComponent<CapsuleCollider>();
        // The first child sits at the target's own position, since its local position is zero.
        Make(name + "Point", go.transform);
        return go;
    }
}
