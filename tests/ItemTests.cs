/*
 * Builds a seeded scene, runs its frame loop, then drives the item scripts with touches, clicks
 * and hand-sent trigger and collision messages, and checks parents, scales, velocities, tag counts
 * and the money in PlayerPrefs. Input, Time and PlayerPrefs are static, so Load releases both
 * mouse buttons before each scene. The velocity checks can be exact because the stub Rigidbody
 * only adds force × fixedDeltaTime / mass and nothing moves bodies between frames.
 * Engine.Frame(Dt) steps a single frame by hand, which is also when pending Destroy calls take
 * effect.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Items, food, hearts, cars, clicks and triggers, run through the scene's frame loop.
public class ItemTests : SceneTest {
    /// <summary>
    /// One frame of the scene loop. Tests step Engine.Frame with it so a Destroy, an Update bite or
    /// a per-frame force shows up exactly once.
    /// </summary>
    const float Dt = GameScene.FrameTime;

    // A fresh scene; wait is past the items' one second start delay.
    static GameScene Load(int seed, float wait = 1.2f) {
        // Without this, a button still held down from an earlier test would read as a press or a
        // drag in the new scene.
        Input.SetMouseButton(0, false);
        Input.SetMouseButton(1, false);
        GameScene scene = NewScene(seed);
        GameScene.Run(wait);
        return scene;
    }

    // A pet in reach, larger than the food and hungry.
    static YukkuriMove2 Eater(GameScene scene) {
        YukkuriMove2 pet = scene.PetInReach();
        pet.taichou = 0.6f;
        pet.transform.localScale = Vector3.one * 0.6f;
        pet.kuufukuTime = 200;
        pet.ikariTime = 0;
        return pet;
    }

    /// <summary>
    /// Counts only objects that are active, not destroyed and not under a prefab, so a destroyed
    /// fear sphere stops counting once its frame ends.
    /// </summary>
    static int Count(string tag) {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }

    /// <summary>
    /// Compares by distance because values that pass through rotations and projections rarely match
    /// exactly; the message shows both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.001f) {
        Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void ItemsAreEatenFlickedAndSold() {
        // Runs only 0.5 s, so the first touch lands inside the delay; the later Run(0.7f) brings
        // the total to 1.2 s.
        GameScene scene = Load(1, 0.5f);
        YukkuriMove2 pet = Eater(scene);
        // Contacts count only after the start delay.
        GameScene.Touch(scene.food, pet.gameObject);
        Assert.Null(scene.food.transform.parent);
        GameScene.Run(0.7f);
        GameScene.Touch(scene.food, pet.gameObject);
        Assert.True(scene.food.transform.parent == pet.bero);
        Assert.True(pet.kuufukuTime > 200);

        // A click is expected to give the toy a speed above 1 and to leave exactly one Mezamashi
        // object.
        scene.Click(scene.toy.gameObject);
        Assert.True(scene.toy.GetComponent<Rigidbody>().velocity.magnitude > 1);
        Assert.Equal(1, Count("Mezamashi"));

        scene.toy.gameObject.SendMessage("OnTriggerStay", scene.bin.GetComponent<Collider>());
        // Destroy is pending until the frame ends, so the frame must run before the toy can read
        // as null.
        Engine.Frame(Dt);
        // The reference still exists; it reads as null through the stub's == once its destroyed
        // flag is set.
        Assert.True(scene.toy == null);
        Assert.Equal(10f, PlayerPrefs.GetFloat("money"));
    }

    // Food resting against a pet: a hungry one takes it into the mouth, a full one claims it.
    [Theory]
    [InlineData(200f)]
    [InlineData(900f)]
    public void FoodLeaningOnAPetIsEatenOrClaimed(float hunger) {
        GameScene scene = Load(10);
        YukkuriMove2 pet = Eater(scene);
        pet.kuufukuTime = hunger;
        pet.seikaku = 60;
        pet.foodSearchTime = 5;
        // The assertions put the limit at 400: with hunger 200 the food goes to pet.bero, and with
        // 900 it becomes pet.myTakara instead.
        scene.food.gameObject.SendMessage("OnCollisionStay", new Collision(pet.gameObject));
        Assert.Equal(hunger <= 400, scene.food.transform.parent == pet.bero);
        Assert.Equal(hunger > 400, pet.myTakara == scene.food.gameObject);
    }

    [Fact]
    public void FoodShrinksPerBiteAndGoesOnlyAfterTheSwallowSound() {
        GameScene scene = Load(2);
        YukkuriMove2 pet = Eater(scene);
        MoveLimitter food = scene.food;
        food.dontDelete = true;
        // The hunger each bite is expected to add: the food's kuufuku divided by the pet's
        // taichou, which Eater set to 0.6.
        float gain = food.kuufuku / pet.taichou;
        float gulp = food.gokkun.length;
        GameScene.Touch(food, pet.gameObject);
        // The first bite is expected to cut the food's world size from 0.3 by 5%, to 0.285.
        Assert.Equal(0.3f * 0.95f, food.transform.lossyScale.x, 4);
        Assert.Equal(200 + gain, pet.kuufukuTime, 2);

        // Later bites in Update: 5% off, then 0.1 off, each with the same hunger gain.
        float size = food.transform.localScale.x;
        int bites = 0;
        float swallowed = -1;
        // Stops when the food is gone, or after 40 simulated seconds as a bound; each frame first
        // records hunger so the gain from that frame's bite can be checked.
        for (float t = 0; t < 40 && food != null; t += Dt) {
            float hunger = pet.kuufukuTime;
            Engine.Frame(Dt);
            if (food != null && food.transform.localScale.x != size) {
                // Each later bite is expected to take 5% and then 0.1 off. For example, 0.4
                // becomes 0.4 × 0.95 − 0.1 = 0.28.
                Assert.Equal(size * 0.95f - 0.1f, food.transform.localScale.x, 4);
                Assert.Equal(hunger + gain, pet.kuufukuTime, 0.2f);
                size = food.transform.localScale.x;
                bites++;
                // The bite that takes the size below 0.14 is taken as the swallow, so its time is
                // recorded and the clip is expected to be gokkun.
                if (size < 0.14f) {
                    swallowed = Time.time;
                    Assert.Same(food.gokkun, food.GetComponent<AudioSource>().clip);
                }
            }
        }
        Assert.Equal(3, bites);
        Assert.True(food == null);
        // Removed on the first frame after the swallow sound's length.
        Assert.InRange(Time.time - swallowed, gulp, gulp + 2 * Dt);
    }

    [Theory]
    [InlineData(0f, 600f)]
    [InlineData(100f, 60f)]
    [InlineData(30f, 20f)]
    public void HeartItemSetsPregnancyOnce(float before, float after) {
        GameScene scene = Load(3);
        YukkuriMove2 pet = scene.PetInReach();
        pet.ninshinTime = before;
        GameScene.Touch(scene.heart, pet.gameObject);
        Assert.Equal(after, pet.ninshinTime);
        Assert.True(scene.heart.transform.localScale == Vector3.zero);
        GameScene.Touch(scene.heart, pet.gameObject);
        Assert.Equal(after, pet.ninshinTime);
    }

    [Fact]
    public void CarTakesADriverNearbyAndLetsGoWhenFar() {
        GameScene scene = Load(4);
        YukkuriMove2 pet = Eater(scene);
        MoveLimitter car = scene.car;
        Rigidbody body = car.GetComponent<Rigidbody>();
        float s = pet.transform.localScale.x;
        // Puts the car d pet-scales to the pet's world right. Since Eater set the scale to 0.6,
        // place(2.1f) puts it 1.26 units away.
        System.Action<float> place = d => car.transform.position = pet.transform.position + Vector3.right * d * s;

        // Farther than twice the driver's scale: let go.
        place(2.1f);
        GameScene.Touch(car, pet.gameObject);
        Assert.Equal(s, car.transform.localScale.x);
        Engine.Frame(Dt);
        Assert.True(car.myDriver == null);

        // Between: pulled toward a point one scale below the driver.
        place(0.9f);
        GameScene.Touch(car, pet.gameObject);
        Engine.Frame(Dt);
        Assert.True(car.myDriver == pet.rigidY);
        Assert.Null(pet.GetComponent<HingeJoint>());
        // With s = 0.6 and place(0.9f), the offset is (−0.54, 0, 0) plus a downward (0, −0.6, 0).
        // Times 30, the expected velocity is (−16.2, −18, 0).
        Near((pet.transform.position - car.transform.position + Vector3.down * s) * 30, body.velocity, 0.01f);

        // Within 0.8 of its scale: a joint on the driver, linked to the car; it drives.
        place(0.5f);
        Engine.Frame(Dt);
        HingeJoint joint = pet.GetComponent<HingeJoint>();
        Assert.NotNull(joint);
        Assert.Same(body, joint.connectedBody);
        Engine.Frame(Dt);
        // With s = 0.6, the driven car is expected to reach a speed of 2.4.
        Assert.Equal(s * 4, body.velocity.magnitude, 3);

        // Farther than its scale: the joint breaks, the driver stays.
        place(1.2f);
        Engine.Frame(Dt);
        Assert.Null(pet.GetComponent<HingeJoint>());
        Assert.True(car.myDriver == pet.rigidY);
    }

    [Fact]
    public void ChaserShootsAtItsTargetAndWandererBacksAway() {
        GameScene scene = Load(5);
        YukkuriMove2 pet = scene.PetInReach();
        MoveLimitter chaser = scene.chaser;
        // More than 10 s with no target must produce no Ammo, so any shots after the touch come
        // from targeting.
        GameScene.Run(10.5f);
        Assert.Equal(0, Count("Ammo"));

        GameScene.Touch(chaser, pet.gameObject);
        Assert.Same(pet.gameObject, chaser.targetObj);
        GameScene.Run(10.5f);
        GameObject[] shots = GameObject.FindGameObjectsWithTag("Ammo");
        Assert.NotEmpty(shots);
        foreach (GameObject shot in shots) {
            // Each shot is expected at 0.1 scale and a speed of 10.
            Near(Vector3.one * 0.1f, shot.transform.localScale);
            Assert.Equal(10f, shot.GetComponent<Rigidbody>().velocity.magnitude, 3);
        }

        // A wanderer is switched on by a click, then pushed backwards every frame.
        MoveLimitter wanderer = scene.wanderer;
        Rigidbody body = wanderer.GetComponent<Rigidbody>();
        scene.Click(wanderer.gameObject);
        Vector3 v = body.velocity;
        Vector3 forward = wanderer.transform.forward;
        Engine.Frame(Dt);
        // This equals a force of −15 along forward on a body of the default mass 1, passed through
        // the stub AddForce for one frame.
        Near(v - forward * 15 * Time.fixedDeltaTime, body.velocity);
    }

    // A wanderer turns toward a point within 10 units of it, and picks a new one every 5 to 10 s.
    [Fact]
    public void WandererTurnsToANewPointNearItEveryFewSeconds() {
        GameScene scene = Load(11);
        MoveLimitter wanderer = scene.wanderer;
        // randomTargetPos is an instance field that is not public, so it is read by reflection.
        FieldInfo point = typeof(MoveLimitter).GetField("randomTargetPos", BindingFlags.Instance | BindingFlags.NonPublic);
        scene.Click(wanderer.gameObject);
        Vector3 first = (Vector3)point.GetValue(wanderer);
        // At 4.9 s, still before the earliest 5 s repick, forward should point at the first point
        // within a 0.2 tolerance. The Run(5.2f) after it brings the total to 10.1 s, past the
        // latest repick.
        GameScene.Run(4.9f);
        Near((first - wanderer.transform.position).normalized, wanderer.transform.forward, 0.2f);
        GameScene.Run(5.2f);
        Assert.NotEqual(first, (Vector3)point.GetValue(wanderer));
    }

    [Fact]
    public void PickModeCarriesThenDragsAndThrows() {
        GameScene scene = Load(6);
        scene.spawn.pickMode = true;
        MoveLimitter toy = scene.toy;
        Rigidbody body = toy.GetComponent<Rigidbody>();
        scene.Click(toy.gameObject);
        Assert.Same(toy.gameObject, scene.room.carryObj);
        Assert.Null(scene.room.reqCarryObj);
        Assert.Equal(0, Count("Mezamashi"));

        scene.Click(toy.gameObject, true);
        Assert.True(scene.room.osoraFlag);
        // Moves the cursor 200 px right and 100 px up while the button from the second click is
        // still down.
        Input.mousePosition += new Vector3(200, 100, 0);
        Engine.Frame(Dt);
        Camera cam = Camera.main;
        // Adding Vector3.forward sets the screen depth to 1, so this is the world point one unit
        // in front of the camera under the cursor.
        Vector3 cursor = cam.ScreenToWorldPoint(Input.mousePosition + Vector3.forward);
        Near((cursor - toy.transform.position + cam.transform.forward * 0.5f) * 10, body.velocity, 0.01f);

        Input.SetMouseButton(0, false);
        Engine.Frame(Dt);
        Assert.False(scene.room.osoraFlag);
        // After release, the body is expected to fly straight along the camera's forward at speed
        // 10.
        Near(cam.transform.forward * 10, body.velocity);
    }

    [Fact]
    public void FlickPushesAwayWithOneFearSphereAtATime() {
        GameScene scene = Load(7);
        MoveLimitter toy = scene.toy;
        Rigidbody body = toy.GetComponent<Rigidbody>();
        scene.Click(toy.gameObject);
        Vector3 away = toy.transform.position - Camera.main.transform.position;
        // away is not normalized, so the expected push grows with the toy's distance from the
        // camera.
        Near(away * 300 * Time.fixedDeltaTime, body.velocity);
        GameObject sphere = GameObject.FindGameObjectWithTag("Mezamashi");
        Assert.NotNull(sphere);
        float size = sphere.transform.localScale.x;

        scene.Click(toy.gameObject);
        // The stub keeps velocity between clicks, so a second equal push doubles the first, from
        // 300 to 600 times fixedDeltaTime.
        Near(away * 600 * Time.fixedDeltaTime, body.velocity);
        Assert.Equal(1, Count("Mezamashi"));
        Assert.True(sphere.transform.localScale.x > size);

        GameScene.Run(1f);
        Assert.Equal(0, Count("Mezamashi"));
        scene.Click(toy.gameObject);
        Assert.Equal(1, Count("Mezamashi"));
    }

    [Fact]
    public void BinKeepsAnItemThatIsNotForSale() {
        GameScene scene = Load(8);
        scene.toy.noSale = true;
        scene.toy.gameObject.SendMessage("OnTriggerStay", scene.bin.GetComponent<Collider>());
        Engine.Frame(Dt);
        Assert.True(scene.toy != null);
        Assert.Equal(0f, PlayerPrefs.GetFloat("money"));
    }

    [Fact]
    public void FireballBurnsOnlyAmmoLessItemsAndPressPushes() {
        GameScene scene = Load(9);
        // The cases compare the original fireBall's collider with the collider of a copy made by
        // Instantiate; only the copy is expected to burn anything.
        Collider fire = Object.Instantiate(scene.fireBall).GetComponent<Collider>();
        // item, burning collider, burnt, money after
        (MoveLimitter item, Collider by, bool burnt, float money)[] cases = {
            (scene.heart, scene.fireBall.GetComponent<Collider>(), false, 0f),
            (scene.chaser, fire, false, 0f),
            (scene.toy, fire, true, 1f),
            (scene.food, fire, true, 1f),
        };
        foreach (var c in cases) {
            c.item.gameObject.SendMessage("OnTriggerEnter", c.by);
            Engine.Frame(Dt);
            // A burnt item reads as null once the frame has ended, through the stub's == on
            // destroyed objects.
            Assert.Equal(c.burnt, c.item == null);
            Assert.Equal(c.money, PlayerPrefs.GetFloat("money"));
        }

        GameObject press = new GameObject("Press", typeof(BoxCollider));
        press.tag = "Press";
        // With the press offset by (0.1, 0.3, 0), the expected push is (car − press) × 10 = (−1,
        // −3, 0).
        press.transform.position = scene.car.transform.position + new Vector3(0.1f, 0.3f, 0);
        scene.car.gameObject.SendMessage("OnTriggerEnter", press.GetComponent<Collider>());
        Near((scene.car.transform.position - press.transform.position) * 10, scene.car.GetComponent<Rigidbody>().velocity);
    }
}
