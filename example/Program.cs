// The start: loads the scene that GameScene builds and plays a short session as a player would,
// one step per job, printing what each step changed. Arguments: stage, month and hour.

using System.Globalization;
using UnityEngine;

public static class Program {
    static GameScene scene;

    public static void Main(string[] args) {
        // int.Parse throws on text that is not a number. Missing arguments fall back to stage 1,
        // month 5 and hour 10.
        int stage = args.Length > 0 ? int.Parse(args[0]) : 1;
        int month = args.Length > 1 ? int.Parse(args[1]) : 5;
        // InvariantCulture makes "10.5" parse the same way whatever the machine's locale is.
        float hour = args.Length > 2 ? float.Parse(args[2], CultureInfo.InvariantCulture) : 10f;
        // A fixed seed makes the random pets and choices repeat from run to run.
        Random.InitState(2);
        // The player's settings: wildlife on.
        PlayerPrefs.SetInt("animal", 1);

        Step("First visit: random pets fill the stage and save themselves");
        scene = GameScene.Load(stage, month, hour);
        // Seven seconds is about 420 frames, which gives the spawners and the per-frame SaveSystem
        // time to act.
        GameScene.Run(7f);
        Print("pets", GameScene.Pets().Length);
        YukkuriMove2 pet = GameScene.Pets()[0];
        string key = GameScene.SaveKey(stage, pet.myNumber);
        Print("slot of " + pet.name, pet.myNumber);
        // The quotes make an empty record visible in the output.
        Print("Stat", "'" + PlayerPrefs.GetString(key + "Stat") + "'");
        Print("Id", "'" + PlayerPrefs.GetString(key + "Id") + "'");

        Step("Next visit: the save comes back, with a carried pet and a baby on a flower");
        PlayerPrefs.SetInt("Carry  1", 1);
        // The carry record copies the first pet's saved Stat, with Taichou 0.5.
        PlayerPrefs.SetString("Carry  1Stat", PlayerPrefs.GetString(key + "Stat"));
        PlayerPrefs.SetFloat("Carry  1Taichou", 0.5f);
        // For stage 1 the key is "Plant 1105". For stage 10, 1005 is wider than 3 and gives
        // "Plant101005".
        string plant = "Plant" + string.Format("{0, 2}", stage) + string.Format("{0, 3}", stage * 100 + 5);
        PlayerPrefs.SetInt(plant, 1);
        PlayerPrefs.SetString(plant + "Stat", PlayerPrefs.GetString(key + "Stat"));
        scene = GameScene.Load(stage, month, hour);
        GameScene.Run(1f);
        Print("pets", GameScene.Pets().Length);
        foreach (YukkuriMove2 p in GameScene.Pets()) {
            // This prints what each restored pet loaded from its record or from the carry record.
            Print("  " + p.name, "slot " + p.myNumber + ", id" + p.myId + ", hat " + p.nowHatNumber + ", hunger " + p.kuufukuTime.ToString("0") + ", inRoom " + p.inRoom);
        }
        Print("carry record left", PlayerPrefs.GetInt("Carry  1"));
        Print("flower babies", GameScene.Pets("YukkuriBaby").Length + ", flowers " + GameObject.FindGameObjectsWithTag("Flower").Length);
        Print("wildlife", GameObject.FindGameObjectsWithTag("Enemy").Length);

        Step("Time passes: hunger drains and the mood follows");
        // PetInReach returns null when no pet can be clicked, and the next line needs a pet.
        pet = scene.PetInReach();
        // 405 is just above the 400 at which Target starts looking for food, so 30 s of drain
        // shows whether it crosses that line.
        pet.kuufukuTime = 405;
        float mood = pet.kanjouTime;
        GameScene.Run(30f);
        Print(pet.name + " hunger", "405 -> " + pet.kuufukuTime.ToString("0.0"));
        Print(pet.name + " mood", mood.ToString("0.0") + " -> " + pet.kanjouTime.ToString("0.0"));
        Print("wildlife", GameObject.FindGameObjectsWithTag("Enemy").Length);

        Step("Petting");
        // A full stomach keeps the pet from heading for food while it is being petted.
        pet.kuufukuTime = 1500;
        GameScene.Run(1f);
        pet = scene.PetInReach();
        float money = PlayerPrefs.GetFloat("money");
        mood = pet.kanjouTime;
        // touchMode is 0 here, so the click counts as petting.
        scene.Click(pet.gameObject);
        Print("money", money + " -> " + PlayerPrefs.GetFloat("money"));
        Print(pet.name + " mood", mood.ToString("0.0") + " -> " + pet.kanjouTime.ToString("0.0") + ", love " + pet.aijouTime.ToString("0.0"));

        Step("Picking up, dragging and letting go");
        scene.spawn.pickMode = true;
        // The first click only asks to carry. MoveRoom turns the request into carryObj on the next
        // Update, so the second, held click starts the drag.
        scene.Click(pet.gameObject);
        Print("carried", scene.room.carryObj == pet.gameObject);
        scene.Click(pet.gameObject, true);
        Input.mousePosition += new Vector3(200, 100, 0);
        GameScene.Run(0.1f);
        Print("dragged", pet.osoraFlag + ", velocity " + pet.rigidY.velocity);
        float sleep = pet.sleepTime;
        Input.SetAxis("Mouse X", 3);
        Input.SetAxis("Mouse Y", 2);
        GameScene.Run(0.5f);
        // The axes are put back to zero, or every later frame would keep shaking the pet.
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 0);
        Print("shaken", "sleep " + sleep.ToString("0.0") + " -> " + pet.sleepTime.ToString("0.0") + ", mood " + pet.kanjouTime.ToString("0.0"));
        Input.SetMouseButton(0, false);
        GameScene.Run(0.1f);
        Print("let go", pet.osoraFlag + ", velocity " + pet.rigidY.velocity);

        Step("Lifting a baby off its flower");
        YukkuriMove2 baby = scene.PetInReach("YukkuriBaby");
        // A baby may be missing or hidden, and then this step prints nothing.
        if (baby != null) {
            scene.Click(baby.gameObject);
            Print("baby", baby.tag + ", iamBaby " + baby.iamBaby + ", slot " + baby.myNumber);
            Print("plant record", PlayerPrefs.GetInt(plant));
        }
        scene.spawn.pickMode = false;

        Step("A stick poke");
        pet = scene.PetInReach();
        scene.room.touchMode = 2;
        float health = pet.healthTime;
        scene.Click(pet.gameObject);
        Print(pet.name + " health", health.ToString("0.0") + " -> " + pet.healthTime.ToString("0.0") + ", anger " + pet.ikariTime.ToString("0.0") + ", mood " + pet.kanjouTime.ToString("0.0"));
        // touchMode goes back to 0 so that later clicks pet instead of poking.
        scene.room.touchMode = 0;

        Step("Feeding, once the anger has passed");
        // The 35 s wait lets the anger from the poke run out. While ikariTime is above 0, Target
        // chases the grudge instead of food.
        GameScene.Run(35f);
        pet.kuufukuTime = 300;
        // The body size and the scale are set together to 0.6.
        pet.taichou = 0.6f;
        pet.transform.localScale = Vector3.one * 0.6f;
        GameScene.Touch(scene.food, pet.gameObject);
        // A bite moves the food under the pet's tongue, so its parent becomes pet.bero.
        Print("food in the mouth", scene.food.transform.parent == pet.bero);
        GameScene.Run(25f);
        Print("food left", scene.food != null);
        Print(pet.name + " hunger", "300 -> " + pet.kuufukuTime.ToString("0.0"));

        Step("Pregnancy and birth");
        GameScene.Touch(scene.heart, pet.gameObject);
        Print("pregnancy", pet.ninshinTime + " (kind " + pet.ninshinType + ")");
        GameScene.Run(1f);
        // The second heart comes 1 s after the first, and the next print shows how ninshinTime
        // changed.
        GameScene.Touch(scene.heart2, pet.gameObject);
        Print("pregnancy", pet.ninshinTime);
        GameScene.Run(30f);
        Print("children", pet.myChild1 != null ? pet.myChild1.name + " id" + pet.child1Id : "none");
        Print("pets", GameScene.Pets().Length);

        Step("A dropping");
        pet.UnkoShot();
        GameScene.Run(0.1f);
        // The dropping prefab is tagged "Unko", so this counts the dropping and any copies made
        // from it.
        Print("droppings", GameObject.FindGameObjectsWithTag("Unko").Length);

        Step("Items");
        // The car is placed 0.2 units from the pet so the touch happens near it.
        scene.car.transform.position = pet.transform.position + Vector3.right * 0.2f;
        GameScene.Touch(scene.car, pet.gameObject);
        GameScene.Run(0.5f);
        Print("car driver", (scene.car.myDriver != null ? scene.car.myDriver.name : "none") + ", joint " + (pet.GetComponent<HingeJoint>() != null));
        GameScene.Touch(scene.chaser, pet.gameObject);
        GameScene.Run(12f);
        Print("auto-car target", scene.chaser.targetObj == pet.gameObject);
        Print("shots", GameObject.FindGameObjectsWithTag("Ammo").Length);
        scene.Click(scene.toy.gameObject);
        Print("flicked toy", "velocity " + scene.toy.GetComponent<Rigidbody>().velocity + ", fear spheres " + GameObject.FindGameObjectsWithTag("Mezamashi").Length);
        GameScene.Run(1.1f);
        // A fear sphere grows limitSize per second and destroys itself once it reaches limitSize,
        // so 1.1 s is enough for one made at the click to be gone.
        Print("fear spheres after a second", GameObject.FindGameObjectsWithTag("Mezamashi").Length);
        money = PlayerPrefs.GetFloat("money");
        // OnTriggerStay is sent by hand with the bin's trigger collider.
        scene.toy.gameObject.SendMessage("OnTriggerStay", scene.bin.GetComponent<Collider>());
        GameScene.Run(0.1f);
        Print("sold in the bin", (scene.toy == null) + ", money " + money + " -> " + PlayerPrefs.GetFloat("money"));
        GameObject fire = Object.Instantiate(scene.fireBall);
        scene.heart.gameObject.SendMessage("OnTriggerEnter", fire.GetComponent<Collider>());
        GameScene.Run(0.1f);
        Print("burnt by a fireball", scene.heart == null);

        Step("An explicit save into stage 8's slots, as moving a pet there does");
        // The record goes under stage 8's keys, which SaveKey(8, slot) reads back below.
        pet.SaveSystem(8);
        Print(pet.name + " slot", pet.myNumber + ", record '" + PlayerPrefs.GetString(GameScene.SaveKey(8, pet.myNumber) + "Stat") + "'");

        Step("Save and reload");
        // The count before the reload is compared with the count of pets restored after it.
        int before = GameScene.Pets().Length;
        scene = GameScene.Load(stage, month, hour);
        GameScene.Run(1f);
        Print("pets", before + " -> " + GameScene.Pets().Length);

        Step("Buying from the machine");
        // 20 is too little to buy, so the print shows the money icon's scale.
        PlayerPrefs.SetFloat("money", 20);
        scene.Click(scene.vending.gameObject);
        Print("too little money: icon scale", scene.moneyIcon.transform.localScale);
        PlayerPrefs.SetFloat("money", 120);
        before = GameScene.Pets().Length;
        scene.Click(scene.vending.gameObject);
        Print("bought", before + " -> " + GameScene.Pets().Length + " pets, money " + PlayerPrefs.GetFloat("money"));

        Step("Viewpoint switch");
        scene.loft.UpdateCam();
        // 1.2 s gives the camera move time to run before its position is printed.
        GameScene.Run(1.2f);
        Print("camera", scene.loft.cam.position);
        scene.loft.UpdateSetup();
        GameScene.Run(0.5f);
        scene.loft.UpdateStyle();
        Print("setup B active", scene.loft.setups[1].activeSelf);

        Step("A pet dies");
        pet = GameScene.Pets()[0];
        pet.DeleteData(0);
        // Reading the slot as an int shows what DeleteData left in it.
        Print(pet.name + " slot", PlayerPrefs.GetInt(GameScene.SaveKey(stage, pet.myNumber)) + ", tag " + pet.tag);
        Engine.Quit();
        // The count printed here comes after Quit, so it includes any error raised while quitting.
        Print("script errors", Engine.errors.Count);
        // A script error fails the run.
        System.Environment.ExitCode = Engine.errors.Count == 0 ? 0 : 1;
    }

    static void Step(string title) {
        System.Console.WriteLine();
        System.Console.WriteLine("== " + title);
    }

    static void Print(string what, object value) {
        // Concatenation prints a null value as an empty string and a bool as True or False.
        System.Console.WriteLine("   " + what + ": " + value);
    }
}
