// The engine's part, not the game's: one scene built in code as the engine would load it from a
// scene file. Prefabs are blank placeholders that carry exactly the children and components the
// scripts look up; sounds are silent clips of a length.

using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds one scene in code and keeps a reference to each object the runner later reads or pokes.
/// Build fills the fields in a fixed order; Run, Touch, Pets, SaveKey and SetField are static and
/// work on whatever scene is loaded at that moment.
/// </summary>
public class GameScene {
    /// <summary>
    /// The ground mask built from this layer is 1 &lt;&lt; 8 = 256, and every spawner and pet gets
    /// that mask.
    /// </summary>
    public const int GroundLayer = 8;
    public const int PetLayer = 9;
    /// <summary>
    /// One frame is about 0.0167 s, so Run(1f) steps about 60 frames.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    public GameObject mainCamera;
    public YukkuriSpawn spawn;
    public TOD_Sky sky;
    public MoveRoom room;
    public CreateYukkuri spawner;
    public CreateYukkuri flowerBed;
    public CreateYukkuri wildlife;
    public CreateYukkuri sea;
    public CreateYukkuri vending;
    public GameObject moneyIcon;
    public MoveLimitter food;
    public MoveLimitter heart;
    public MoveLimitter heart2;
    public MoveLimitter toy;
    public MoveLimitter car;
    public MoveLimitter chaser;
    public MoveLimitter wanderer;
    public GameObject bin;
    public GameObject fireBall;
    public LeLoft loft;
    /// <summary>
    /// FillSpawn sets this before Build makes the ball, so the toy gets the fear-sphere prefab and
    /// not null.
    /// </summary>
    GameObject kyoufuSphere;

    // Replaces the scene; the frames that follow run Start and the rest.
    public static GameScene Load(int stage, int month, float hour) {
        // The fields stay empty until Engine.LoadScene calls Build, so the scene should not be
        // read before Load returns.
        GameScene scene = new GameScene();
        Application.loadedLevel = 3;
        Engine.LoadScene(() => scene.Build(stage, month, hour));
        // The first rig is the one kept; a later copy destroys itself in Awake.
        scene.loft = LeLoft.instance;
        return scene;
    }

    public static void Run(float seconds) {
        // The float sum can fall just short of the limit. Run(0.1f) may step six frames or seven.
        for (float t = 0; t < seconds; t += FrameTime) {
            Engine.Frame(FrameTime);
        }
    }

    // The player walks up to the target and clicks the middle of the screen; hold keeps the
    // button down after the click frame.
    public void Click(GameObject target, bool hold = false) {
        // Aiming comes first, so the press frame sees the mouse at the screen centre, which points
        // at the target.
        Aim(target);
        Input.SetMouseButton(0, true);
        // In MoveRoom.Update the button counts as pressed on this frame only, and that is when the
        // raycast and OnMouseDown2 happen. With hold the caller has to release the button later.
        Engine.Frame(FrameTime);
        if (!hold) {
            Input.SetMouseButton(0, false);
            Engine.Frame(FrameTime);
        }
    }

    void Aim(GameObject target) {
        // The rig moves to 1 unit above and 1.5 units behind the target. The camera is a child of
        // the rig, so it moves too and then turns to face the target.
        room.transform.position = target.transform.position + new Vector3(0, 1, -1.5f);
        mainCamera.transform.LookAt(target.transform.position);
        // Camera.main finds this camera only because Build tags it "MainCamera".
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
    }

    // The first pet with the tag that a click reaches, with nothing in front of it.
    public YukkuriMove2 PetInReach(string tag = "Yukkuri") {
        // Each pet is tried in turn, and the camera is left aimed at the last one tried, even when
        // the method returns null.
        foreach (YukkuriMove2 pet in Pets(tag)) {
            Aim(pet.gameObject);
            RaycastHit hit;
            // Another collider in front of the pet makes the hit miss it, so that pet is skipped.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == pet.gameObject) {
                return pet;
            }
        }
        return null;
    }

    // Contact as the physics engine would report it to the first object.
    public static void Touch(Component item, GameObject other) {
        // Collision is built from the other object alone, so any handler that reads contact points
        // gets nothing real.
        item.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
    }

    public static YukkuriMove2[] Pets(string tag = "Yukkuri") {
        List<YukkuriMove2> pets = new List<YukkuriMove2>();
        foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) {
            // A tagged object without YukkuriMove2 puts null into the array.
            pets.Add(go.GetComponent<YukkuriMove2>());
        }
        return pets.ToArray();
    }

    // The key the scripts save a pet under: the stage right-aligned to 2, the slot to 3.
    public static string SaveKey(int stage, int slot) {
        // "{0, 2}" pads on the left without cutting. Stage 1 and slot 5 give "yukkuri 1  5", and
        // stage 12 with slot 105 gives "yukkuri12105".
        return "yukkuri" + string.Format("{0, 2}", stage) + string.Format("{0, 3}", slot);
    }

    // A field the engine fills from the scene file, private ones too.
    public static void SetField(object target, string field, object value) {
        // GetField returns null for an unknown name, and SetValue then throws. Private fields
        // declared on a base class are not found with these flags.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    void Build(int stage, int month, float hour) {
        // The mask selects only the ground layer. Pets and spawners get it so they can tell the
        // floor apart from other colliders.
        LayerMask ground = 1 << GroundLayer;

        GameObject rig = new GameObject("Player", typeof(MoveRoom));
        rig.transform.position = new Vector3(0, 1.5f, -3);
        room = rig.GetComponent<MoveRoom>();
        // The camera carries the spawner and the sky, so both share the rig's transform.
        mainCamera = Child(rig, "Main Camera", typeof(Camera), typeof(YukkuriSpawn), typeof(TOD_Sky));
        mainCamera.tag = "MainCamera";
        spawn = mainCamera.GetComponent<YukkuriSpawn>();
        sky = mainCamera.GetComponent<TOD_Sky>();
        sky.Cycle.Month = month;
        sky.Cycle.Hour = hour;
        spawn.stageNum = stage;
        spawn.todSky = sky;
        // FillSpawn must run before the items are made, because it creates kyoufuSphere, which the
        // ball needs.
        FillSpawn(ground);

        GameObject floor = new GameObject("Ground", typeof(BoxCollider));
        floor.layer = GroundLayer;
        // The box is 1 unit tall and centred at -0.5, so its top face is at y = 0, the height the
        // spawn points use.
        floor.transform.position = new Vector3(0, -0.5f, 0);
        floor.transform.localScale = new Vector3(100, 1, 100);

        spawner = Spawner("YukkuriSpawner", ground, new Vector3(-2, 0, 0), new Vector3(-1, 0, 1));
        // Only this spawner gets spawn points on both sides of the origin and a minimum of three
        // pets.
        spawner.minYukkuri = 3;
        flowerBed = Spawner("FlowerBed", ground);
        flowerBed.plant = true;
        flowerBed.transform.position = new Vector3(3, 0, 0);
        flowerBed.transform.localScale = new Vector3(3, 1, 3);
        wildlife = Spawner("Wildlife", ground, new Vector3(-8, 0, 6), new Vector3(8, 0, 8));
        wildlife.animals = true;
        sea = Spawner("SeaSpawner", ground);
        sea.sea = true;
        // The sea spawner exists with its flag set but is told not to create.
        sea.dontCreate = true;
        vending = Spawner("VendingMachine", ground);
        vending.vend = true;
        vending.gameObject.AddComponent<BoxCollider>();
        // 44100 samples at 44100 Hz make a one-second silent clip. The coin clip below is half a
        // second and the bite clip a quarter.
        vending.gameObject.AddComponent<AudioSource>().clip = AudioClip.Create("sale", 44100, 1, 44100, false);
        vending.transform.position = new Vector3(3, 1, 4);
        // The machine is 1 by 2 by 1 and centred at y = 1, so it stands on the floor and a click
        // aimed at its centre hits its box.
        vending.transform.localScale = new Vector3(1, 2, 1);

        moneyIcon = new GameObject("MoneyIcon", typeof(RectTransform), typeof(AudioSource));
        moneyIcon.tag = "MoneyIcon";
        moneyIcon.GetComponent<AudioSource>().clip = AudioClip.Create("coin", 22050, 1, 44100, false);

        food = Item("Donut", "Food", new Vector3(1.5f, 0.15f, -2), 0.3f);
        food.food = true;
        // The heart items are Untagged, so Target's search for "Food" never picks them, even
        // though their food flag is set.
        heart = Item("HeartItem", "Untagged", new Vector3(2.5f, 0.15f, -2.5f), 0.3f);
        heart.food = true;
        heart.heart = true;
        heart2 = Item("HeartItem", "Untagged", new Vector3(2.5f, 0.15f, -3f), 0.3f);
        heart2.food = true;
        heart2.heart = true;
        toy = Item("Ball", "Ball", new Vector3(1, 0.2f, -2.5f), 0.4f);
        toy.kyoufuObj = kyoufuSphere;
        car = Item("Car", "Untagged", new Vector3(2.5f, 0.2f, -1.5f), 0.5f);
        car.thiIsCar = true;
        chaser = Item("AutoCar", "Untagged", new Vector3(-6, 0.2f, -3), 0.5f);
        chaser.autoCar = true;
        chaser.chaseMode = true;
        chaser.myAmmo = Prefab("ToyGunAmmo", "Ammo", typeof(Rigidbody), typeof(BoxCollider));
        // Both ammo slots share one prefab.
        chaser.myAmmo02 = chaser.myAmmo;
        // The wanderer is an auto car with chaseMode left off.
        wanderer = Item("AutoCar", "Untagged", new Vector3(-6, 0.2f, 3), 0.5f);
        wanderer.autoCar = true;

        bin = new GameObject("GomiBako", typeof(BoxCollider));
        bin.tag = "GomiBako";
        // The bin is a trigger, so items pass into it and do not bounce off.
        bin.GetComponent<BoxCollider>().isTrigger = true;
        bin.transform.position = new Vector3(5, 0.5f, -2);
        fireBall = Prefab("FireBall2", "FireBall", typeof(BoxCollider));

        // The loft rig is built last, after everything the scene's scripts look up.
        BuildLoft();
    }

    void FillSpawn(LayerMask ground) {
        string[] species = { "reimu", "marisa", "alice", "pachu", "myon", "sakuya", "chirno", "remi", "fran" };
        // Species and types are paired by index and have the same length, nine. "chirno" at index
        // 6 gets type 10.
        int[] types = { 0, 1, 2, 3, 4, 5, 10, 20, 21 };
        Dictionary<string, GameObject> effects = new Dictionary<string, GameObject>();
        foreach (string effect in new[] { "heartObj", "flowerObj", "starObj", "punchObj", "punch02Obj", "namidaObj", "kokohoreObj" }) {
            // There is one prefab per effect, shared by all nine pets. Each key must be a field
            // name on YukkuriMove2, or SetField throws.
            effects[effect] = Prefab(effect, "Untagged", typeof(AudioSource));
        }
        MoveLimitter unko = Prefab("Unko", "Unko", typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(MoveLimitter)).GetComponent<MoveLimitter>();
        unko.food = true;
        GameObject momiage = Prefab("Momiage", "Untagged", typeof(AudioSource));
        // The tip is three levels down from the prefab root.
        Child(Child(Child(momiage, "MomiageBone04L"), "Momiage"), "MomiageTip");
        kyoufuSphere = Prefab("KyoufuSphere", "Untagged", typeof(DestroySphere));
        for (int i = 0; i < species.Length; i++) {
            GameObject pet = Pet(species[i], types[i], ground);
            YukkuriMove2 y = pet.GetComponent<YukkuriMove2>();
            foreach (KeyValuePair<string, GameObject> effect in effects) {
                SetField(y, effect.Key, effect.Value);
            }
            y.unko = unko.gameObject;
            y.momiageObj = momiage;
            y.kyoufuSphereObj = kyoufuSphere;
            // YukkuriSpawn needs one public field for each species name, and that field holds the
            // species' pet prefab.
            typeof(YukkuriSpawn).GetField(species[i]).SetValue(spawn, pet);
        }
        // GetFields() with no flags lists only public fields. Any public Material or hat
        // GameObject on YukkuriSpawn is filled, whatever its name.
        foreach (FieldInfo f in typeof(YukkuriSpawn).GetFields()) {
            if (f.FieldType == typeof(Material)) {
                // Each material is named after its field, so a printed material shows where it
                // came from.
                f.SetValue(spawn, new Material { name = f.Name });
            }
            else if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("hat")) {
                GameObject hat = Prefab(f.Name, "Hat", typeof(Hat), typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource));
                // A hat on a head takes no clicks; Damage turns its collider on when it falls.
                hat.GetComponent<BoxCollider>().enabled = false;
                hat.GetComponent<Rigidbody>().isKinematic = true;
                hat.GetComponent<Rigidbody>().useGravity = false;
                f.SetValue(spawn, hat);
            }
        }
        foreach (string find in new[] { "donguriObj", "kinokoObj", "orangeObj", "bananaObj" }) {
            // Tag "Food" and the food flag together make these finds targets for a hungry pet in
            // Target.
            GameObject item = Prefab(find, "Food", typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(MoveLimitter));
            item.GetComponent<MoveLimitter>().food = true;
            typeof(YukkuriSpawn).GetField(find).SetValue(spawn, item);
        }
        foreach (string find in new[] { "rockBallObj", "ballObj", "nutObj", "shoeObj", "ringObj" }) {
            // Of these objects only the ball is tagged "Ball", the tag the scene's toy also has.
            typeof(YukkuriSpawn).GetField(find).SetValue(spawn, Prefab(find, find == "ballObj" ? "Ball" : "Untagged", typeof(Rigidbody), typeof(BoxCollider)));
        }
        spawn.house01Obj = Prefab("House01", "House");
        spawn.house02Obj = Prefab("House02", "House");
        spawn.DeathSound01 = Prefab("DeathSound01", "Untagged", typeof(AudioSource));
        spawn.DeathSound02 = Prefab("DeathSound02", "Untagged", typeof(AudioSource));
        foreach (string animal in new[] { "quailObj", "ghostObj", "antObj", "ladybugObj", "butterflyObj", "frogObj", "spiderObj", "beeObj", "dragonflyObj" }) {
            // Animals are tagged "Enemy", the tag Program counts as wildlife.
            typeof(YukkuriSpawn).GetField(animal).SetValue(spawn, Prefab(animal, "Enemy", typeof(BoxCollider)));
        }
        spawn.babyPlant = Prefab("BabyPlant", "Untagged");
        spawn.yukkuriFlower = Prefab("YukkuriFlower", "Flower", typeof(YukkuriFlower));
        // The seat sits half a unit above the flower's origin.
        Child(spawn.yukkuriFlower, "Seat").transform.localPosition = new Vector3(0, 0.5f, 0);
    }

    // The "Yukkuri" tree that YukkuriMove2.Start walks.
    static GameObject Pet(string name, int type, LayerMask ground) {
        GameObject pet = Prefab(name, "Yukkuri", typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(YukkuriMove2));
        pet.layer = PetLayer;
        // Every bone below hangs from this "Yukkuri" child, so yukkuriCore lookups such as
        // Find("Hair0" + i) depend on these exact names and levels.
        GameObject body = Child(pet, "Yukkuri", typeof(Animator));
        GameObject onaka = Child(Child(body, "Root"), "Onaka");
        Child(onaka, "WeePos");
        GameObject spine = Child(onaka, "Spine");
        Child(Child(spine, "Hip"), "OnaraPos");
        GameObject jaw = Child(spine, "Jaw");
        Child(Child(jaw, "Bero0"), "Bero1");
        Child(jaw, "Yodare");
        Child(spine, "JawUp");
        Child(Child(spine, "HoppeRight"), "HoppeR", typeof(MeshRenderer));
        Child(Child(spine, "HoppeLeft"), "HoppeL", typeof(MeshRenderer));
        foreach (string bone in new[] { "MayuRight", "MayuLeft", "RightMabutaUp", "LeftMabutaUp" }) {
            Child(spine, bone);
        }
        foreach (string lid in new[] { "RightMabutaDown", "LeftMabutaDown" }) {
            GameObject mabuta = Child(spine, lid);
            // Each lower lid carries its own tear meshes, so both eyes can show tears.
            Child(mabuta, "Namida", typeof(MeshRenderer));
            Child(mabuta, "NamidaBall", typeof(MeshRenderer));
        }
        Child(spine, "HatPosition");
        Child(Child(Child(spine, "MomiageBone01R"), "MomiageR"), "MomiageTipR");
        Child(Child(Child(Child(spine, "MomiageBone04L"), "MomiageL"), "MomiageTipL"), "Weapon");
        foreach (string bone in new[] { "CarryPos", "PlantPos", "RightEye", "LeftEye", "WeaponPos" }) {
            Child(spine, bone);
        }
        foreach (string mesh in new[] { "Okurumi", "Hair00", "Hair01", "Hair02" }) {
            // Hair00 to Hair02 match the 0 to 2 loop in Hair(), which turns on exactly one of
            // them.
            Child(body, mesh, typeof(SkinnedMeshRenderer));
        }
        YukkuriMove2 y = pet.GetComponent<YukkuriMove2>();
        y.myType = type;
        // whatGround is set by reflection, like a scene-file value, because the script does not
        // expose it publicly.
        SetField(y, "whatGround", ground);
        y.kakegoe = Voices("kakegoe");
        y.kaeshiteVoice = Voices("kaeshite");
        y.atsuiVoice = Voices("atsui");
        return pet;
    }

    static AudioClip[] Voices(string name) {
        // The two clips are 1 s and 0.5 s long. KakegoeSelect picks an index from 0 to Length - 1.
        return new[] { AudioClip.Create(name + "1", 44100, 1, 44100, false), AudioClip.Create(name + "2", 22050, 1, 44100, false) };
    }

    CreateYukkuri Spawner(string name, LayerMask ground, params Vector3[] points) {
        CreateYukkuri c = new GameObject(name, typeof(CreateYukkuri)).GetComponent<CreateYukkuri>();
        SetField(c, "ground", ground);
        foreach (Vector3 p in points) {
            GameObject point = Child(c.gameObject, "SpawnPoint");
            // Points are given in world space, and each becomes a 2 by 2 area. FlowerBed, sea and
            // the vending machine pass none.
            point.transform.position = p;
            point.transform.localScale = new Vector3(2, 1, 2);
        }
        return c;
    }

    MoveLimitter Item(string name, string tag, Vector3 position, float size) {
        GameObject go = new GameObject(name, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(MoveLimitter));
        go.tag = tag;
        go.transform.position = position;
        // The size scales all three axes, so a 0.3 item is a 0.3 cube.
        go.transform.localScale = Vector3.one * size;
        go.GetComponent<AudioSource>().clip = AudioClip.Create("bite", 11025, 1, 44100, false);
        MoveLimitter item = go.GetComponent<MoveLimitter>();
        item.gokkun = AudioClip.Create("gokkun", 22050, 1, 44100, false);
        return item;
    }

    // Three viewpoints, two setups behind a flash, and styles for each setup, all under the rig,
    // which keeps itself across scene loads.
    void BuildLoft() {
        GameObject rig = new GameObject("LeLoft", typeof(LeLoft));
        LeLoft leLoft = rig.GetComponent<LeLoft>();
        leLoft.cam = Child(rig, "LoftCamera").transform;
        // The curve is linear from (0, 0) to (1, 1).
        leLoft.myCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        leLoft.cameras = new LeLoftCameras[3];
        for (int i = 0; i < 3; i++) {
            GameObject view = Child(rig, "View" + i);
            // The views sit at x = 0, 4 and 8 and turn 0, 30 and 60 degrees. limitX comes out as
            // 90, 180 and 270.
            view.transform.position = new Vector3(i * 4, 2, -6);
            view.transform.rotation = Quaternion.Euler(10, i * 30, 0);
            leLoft.cameras[i] = new LeLoftCameras { tr = view.transform, name = view.name, limitX = 90 + i * 90 };
        }
        leLoft.setups = new[] { Child(rig, "SetupA"), Child(rig, "SetupB") };
        // Only setup A starts active, and the flash stays hidden until a switch.
        leLoft.setups[1].SetActive(false);
        leLoft.flashObject = Child(rig, "Flash", typeof(MeshRenderer));
        leLoft.flashObject.SetActive(false);
        // Every style shares this one material, so any SetColors call recolours the same walls.
        Material walls = new Material { name = "Walls" };
        leLoft.styles = Styles(walls, new Color(1, 1, 1), new Color(0.8f, 0.7f, 0.6f));
        // The first list gives two styles and the second gives three, one per colour passed in.
        leLoft.stylesSecond = Styles(walls, new Color(0.2f, 0.3f, 0.4f), new Color(0.5f, 0.5f, 0.5f), new Color(0.1f, 0.1f, 0.1f));
    }

    static LeLoftStyle[] Styles(Material material, params Color[] colors) {
        LeLoftStyle[] styles = new LeLoftStyle[colors.Length];
        for (int i = 0; i < colors.Length; i++) {
            // Each style has one colour and one material, so SetColors runs its loop exactly once.
            styles[i] = new LeLoftStyle { colors = new[] { colors[i] }, materials = new[] { material } };
        }
        return styles;
    }

    static GameObject Prefab(string name, string tag, params System.Type[] components) {
        GameObject go = Engine.CreatePrefab(name, components);
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// Resetting the local transform puts the child at its parent's origin, so only positions set
    /// afterwards move it.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params System.Type[] components) {
        GameObject go = new GameObject(name, components);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
