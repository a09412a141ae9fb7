/*
 * Drives single pets through the scene helpers and checks their fields, their saved preferences
 * and the scene objects after fixed stretches of simulated time. Load builds a seeded scene and
 * lets it run half a second, and Spawn instantiates a species prefab and gives it a tenth of a
 * second so its first frames run. Part reaches a named child under the pet's "Yukkuri" node. Most
 * tests set fields directly, advance time with GameScene.Run or a single Engine.Frame, or call a
 * pet method such as SaveSystem, Damage or UnkoShot, then assert on the outcome.
 */
using UnityEngine;
using Xunit;

// A pet's life, its saves and family, births, droppings and the player's hand.
public class PetTests : SceneTest {
    static GameScene Load(int seed) {
        // The half-second run lets the scene's Start and its first Update frames finish before a
        // test touches it.
        GameScene scene = NewScene(seed);
        GameScene.Run(0.5f);
        return scene;
    }

    // A pet made from the species prefab, as the spawners make them, placed on the ground.
    static YukkuriMove2 Spawn(GameObject prefab, Vector3 position) {
        // The tenth of a second after instantiating lets the new pet's Start run, so fields such
        // as hatPos and jumyouTime are set before the test reads them.
        YukkuriMove2 pet = Object.Instantiate(prefab, position, Quaternion.identity).GetComponent<YukkuriMove2>();
        GameScene.Run(0.1f);
        return pet;
    }

    static Transform Part(YukkuriMove2 pet, string name) {
        // Body parts sit one level down, under the child named "Yukkuri", not directly under the
        // pet's root.
        return pet.transform.Find("Yukkuri").Find(name);
    }

    [Fact]
    public void APetLivesEachFrame() {
        GameScene scene = Load(3);
        YukkuriMove2 pet = Spawn(scene.spawn.reimu, new Vector3(-1, 0.2f, 0));
        // A new pet's lifespan is drawn from 5000 to 8999.
        Assert.InRange(pet.jumyouTime, 5000, 8999);
        Assert.NotNull(pet.hatPos);
        // Hat 2, hair 1, costume 98, a body temperature of 36 and hunger 150 are requested
        // together, then six seconds show each applied.
        pet.reqHatNumber = 2;
        pet.reqHairNumber = 1;
        pet.reqCostume = 98;
        pet.reqMomiStyleR = 2;
        pet.bodyTemp = 36;
        pet.kuufukuTime = 150;
        pet.runTime = 6;
        GameScene.Run(6f);
        Assert.Equal("hatMarisa(Clone)", pet.hatPos.GetChild(0).name);
        Assert.True(Part(pet, "Hair01").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.False(Part(pet, "Hair02").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.True(Part(pet, "Okurumi").GetComponent<SkinnedMeshRenderer>().enabled);
        // ninshinType 0 expects the hotHot01Old material on Hair00, and any other value expects
        // hotHot01.
        Material hot = pet.ninshinType == 0 ? scene.spawn.hotHot01Old : scene.spawn.hotHot01;
        Assert.Same(hot, Part(pet, "Hair00").GetComponent<SkinnedMeshRenderer>().material);
        Assert.True(pet.kuufukuTime < 150);
        // Hunger has fallen below 150 by now, and the mood sits at -40, the value the band table
        // in HungerBandsSetTheMood gives at 150.
        Assert.Equal(-40f, pet.kanjouTime, 0);
        Assert.True(pet.eyeR.parent.Find("RightMabutaDown").Find("NamidaBall").GetComponent<MeshRenderer>().enabled);
        Assert.Equal(new Vector3(0.4f, 0.4f, 0.4f), pet.arm0R.localScale);
        Assert.Same(scene.food.gameObject, pet.targetObj);
        Assert.NotNull(pet.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void HungerBandsSetTheMood() {
        GameScene scene = Load(4);
        YukkuriMove2 pet = Spawn(scene.spawn.marisa, new Vector3(-1, 0.2f, 0));
        // Each row pairs a hunger value with the mood one frame must produce, e.g. hunger 250
        // gives -20; affection 50 is set again each pass and must come back as 0.
        float[,] bands = { { 350, -10 }, { 250, -20 }, { 150, -40 }, { 50, -60 } };
        for (int i = 0; i < 4; i++) {
            pet.kuufukuTime = bands[i, 0];
            pet.aijouTime = 50;
            Engine.Frame(GameScene.FrameTime);
            Assert.Equal(bands[i, 1], pet.kanjouTime);
            Assert.Equal(0f, pet.aijouTime);
        }
        // Hunger above the cap comes back as 1800 after one frame, and a good mood of 5 is not
        // pulled down.
        pet.kuufukuTime = 2500;
        pet.kanjouTime = 5;
        Engine.Frame(GameScene.FrameTime);
        Assert.Equal(1800f, pet.kuufukuTime);
        Assert.True(pet.kanjouTime > 4);
    }

    [Fact]
    public void PetsSaveThemselvesAndADeadPetsLinksAreCleared() {
        Load(5);
        // Seven seconds give the scene time to spawn pets and for each to save itself.
        GameScene.Run(7f);
        YukkuriMove2[] pets = GameScene.Pets();
        Assert.True(pets.Length >= 2);
        foreach (YukkuriMove2 pet in pets) {
            Assert.InRange(pet.myNumber, 101, 120);
            // Each pet on stage 1 holds a slot from 101 to 120, with its flag at 1, a 45-character
            // Stat and an Id string that begins with its own id.
            Assert.Equal(1, PlayerPrefs.GetInt(GameScene.SaveKey(1, pet.myNumber)));
            Assert.Equal(45, PlayerPrefs.GetString(GameScene.SaveKey(1, pet.myNumber) + "Stat").Length);
            Assert.StartsWith(pet.myId, PlayerPrefs.GetString(GameScene.SaveKey(1, pet.myNumber) + "Id"));
        }
        YukkuriMove2 dead = pets[0], partner = pets[1];
        // Links are set both ways, by object and by id, so that deleting the record is seen to
        // clear both.
        partner.myKoibito = dead.gameObject;
        partner.koibitoId = dead.myId;
        // DeleteData(0) clears the save flag, retags the pet as "YukkuriBaby", and resets the
        // partner's object link to null and its id to "   0".
        dead.DeleteData(0);
        Assert.Equal(0, PlayerPrefs.GetInt(GameScene.SaveKey(1, dead.myNumber)));
        Assert.Equal("YukkuriBaby", dead.tag);
        Assert.Null(partner.myKoibito);
        Assert.Equal("   0", partner.koibitoId);
    }

    // Stages from 10 up save into slots 1..20, the block that loading reads for them.
    [Fact]
    public void PetsOnStageTwelveSaveIntoTheFirstBlock() {
        NewScene(5, 12);
        GameScene.Run(7f);
        Assert.NotEmpty(GameScene.Pets());
        foreach (YukkuriMove2 pet in GameScene.Pets()) {
            Assert.InRange(pet.myNumber, 1, 20);
            Assert.Equal(1, PlayerPrefs.GetInt(GameScene.SaveKey(12, pet.myNumber)));
        }
    }

    [Fact]
    public void AnExplicitSaveClaimsASlotEvenInAFullGroup() {
        GameScene scene = Load(6);
        YukkuriMove2 pet = Spawn(scene.spawn.alice, new Vector3(-1, 0.2f, 0));
        // The first explicit save on stage 8 takes slot 801, and its Stat opens with species " 2"
        // and health " 99", with hunger 3600 at characters 16 to 19.
        pet.SaveSystem(8);
        Assert.Equal(801, pet.myNumber);
        string stat = PlayerPrefs.GetString("yukkuri 8801Stat");
        Assert.Equal(" 2 99", stat.Substring(0, 5));
        Assert.Equal("3600", stat.Substring(16, 4));
        // Slots 802 to 820 are marked taken, so the whole block of 20 is full; the second save
        // must still land inside 801..820 with its flag set.
        for (int slot = 802; slot <= 820; slot++) {
            PlayerPrefs.SetInt("yukkuri 8" + slot, 1);
        }
        pet.SaveSystem(8);
        Assert.InRange(pet.myNumber, 801, 820);
        Assert.Equal(1, PlayerPrefs.GetInt("yukkuri 8" + pet.myNumber));
    }

    [Fact]
    public void SavingFindsFamilyByIdAndResetsALostLink() {
        GameScene scene = Load(7);
        YukkuriMove2 a = Spawn(scene.spawn.reimu, new Vector3(-1, 0.2f, 0));
        YukkuriMove2 b = Spawn(scene.spawn.marisa, new Vector3(-2, 0.2f, 0));
        // The partner is named only by id and the mother by an id no pet has; saving resolves the
        // first to its object and resets the second to "   0".
        a.koibitoId = b.myId;
        a.mamaId = "9999";
        a.SaveSystem(8);
        Assert.Same(b.gameObject, a.myKoibito);
        Assert.Equal("   0", a.mamaId);
        // Ids are four characters each, so the first 12 characters of the Id record are own id,
        // partner id and mother id in that order.
        Assert.Equal(a.myId + b.myId + "   0", PlayerPrefs.GetString("yukkuri 8801Id").Substring(0, 12));
    }

    // Both kinds: 0 grows the stem far above and drops the baby from onaraPos, 1 grows it on the head.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void APregnancyEndsInABirth(int kind) {
        GameScene scene = Load(8);
        YukkuriMove2 mother = Spawn(scene.spawn.pachu, new Vector3(-1, 0.2f, 0));
        mother.ninshinType = kind;
        // Pregnancy time 60 yields a baby on a stem within 0.2 seconds, and 30 more seconds bring
        // the birth.
        mother.ninshinTime = 60;
        GameScene.Run(0.2f);
        YukkuriMove2 baby = mother.myPlantBaby.GetComponent<YukkuriMove2>();
        Assert.Equal("YukkuriBaby", baby.tag);
        GameScene.Run(30f);
        Assert.Same(baby.gameObject, mother.myChild1);
        Assert.Equal(baby.myId, mother.child1Id);
        Assert.Equal(mother.myId, baby.mamaId);
        Assert.Equal("Yukkuri", baby.tag);
        Assert.False(baby.iamBaby);
        // The newborn's requested hat is the mother's type plus one.
        Assert.Equal(mother.myType + 1, baby.reqHatNumber);
        Assert.Equal(1, PlayerPrefs.GetInt(GameScene.SaveKey(1, baby.myNumber)));
        Assert.Null(mother.myPlantBaby);
    }

    [Fact]
    public void EachBirthLinksTheSiblings() {
        GameScene scene = Load(9);
        YukkuriMove2 mother = Spawn(scene.spawn.reimu, new Vector3(-1, 0.2f, 0));
        YukkuriMove2[] born = new YukkuriMove2[4];
        // Four pregnancies in turn from the same mother give four children, eldest first in born.
        for (int i = 0; i < 4; i++) {
            mother.ninshinTime = 60;
            GameScene.Run(0.2f);
            born[i] = mother.myPlantBaby.GetComponent<YukkuriMove2>();
            GameScene.Run(30f);
        }
        // Siblings link both ways: the second child's ane1 is the first, and the first child's
        // imo1 and imo2 are the second and third.
        Assert.Same(born[0].gameObject, born[1].myAne1);
        Assert.Same(born[1].gameObject, born[0].myImo1);
        Assert.Equal(born[1].myId, born[0].imo1Id);
        Assert.Same(born[2].gameObject, born[0].myImo2);
        // A fourth child pushes the others down the list.
        Assert.Same(born[3].gameObject, mother.myChild1);
        Assert.Same(born[0].gameObject, mother.myChild2);
        Assert.Same(born[1].gameObject, mother.myChild3);
    }

    [Fact]
    public void ADroppingFallsOrThePetIsPushed() {
        GameScene scene = Load(10);
        YukkuriMove2 pet = Spawn(scene.spawn.marisa, new Vector3(-1, 0.2f, 0));
        // With mood at -5, UnkoShot spawns one dropping, flipped upside down by its negative y
        // scale and moving upwards.
        pet.kanjouTime = -5;
        pet.UnkoShot();
        GameObject[] droppings = GameObject.FindGameObjectsWithTag("Unko");
        Assert.Single(droppings);
        Assert.True(droppings[0].transform.localScale.y < 0);
        Assert.True(droppings[0].GetComponent<Rigidbody>().velocity.y > 0);

        // With costume 1 and onaraTime set, a second UnkoShot adds no dropping; it pushes the pet
        // upwards and zeroes onaraTime.
        pet.reqCostume = 1;
        pet.onaraTime = 5;
        pet.rigidY.velocity = Vector3.zero;
        pet.UnkoShot();
        Assert.Single(GameObject.FindGameObjectsWithTag("Unko"));
        Assert.True(pet.rigidY.velocity.y > 0);
        Assert.Equal(0f, pet.onaraTime);
    }

    [Fact]
    public void ThePlayerPetsPicksUpAndPokes() {
        GameScene scene = Load(11);
        YukkuriMove2 pet = scene.PetInReach();
        pet.kanjouTime = 0;
        // A plain click on a pet in a neutral mood pays 1 money, lifts its mood above 7 and leaves
        // a flowerObj effect.
        scene.Click(pet.gameObject);
        Assert.Equal(1f, PlayerPrefs.GetFloat("money"));
        Assert.True(pet.kanjouTime > 7);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), effect => effect.name == "flowerObj(Clone)");

        scene.spawn.pickMode = true;
        scene.Click(pet.gameObject);
        Assert.Same(pet.gameObject, scene.room.carryObj);
        // Holding the button, moving the mouse 100 by 50 pixels and releasing it throws the pet:
        // its velocity is about eight times the camera-to-pet vector, within 0.5.
        scene.Click(pet.gameObject, true);
        Input.mousePosition += new Vector3(100, 50, 0);
        GameScene.Run(0.1f);
        Assert.True(pet.osoraFlag && scene.room.osoraFlag);
        Input.SetMouseButton(0, false);
        GameScene.Run(0.1f);
        Assert.False(pet.osoraFlag);
        Assert.True(Vector3.Distance(pet.rigidY.velocity, (pet.transform.position - Camera.main.transform.position) * 8f) < 0.5f);

        scene.spawn.pickMode = false;
        // In touch mode 2 a click hurts the pet by at least 3 health, and its mother, linked
        // through myMama, bears a grudge against the camera with anger above 9.9.
        scene.room.touchMode = 2;
        YukkuriMove2 mother = Spawn(scene.spawn.reimu, pet.transform.position + Vector3.right);
        pet.myMama = mother.gameObject;
        float health = pet.healthTime;
        scene.Click(pet.gameObject);
        Assert.True(pet.healthTime <= health - 3);
        Assert.Same(Camera.main.gameObject, mother.uramiObj);
        Assert.True(mother.ikariTime > 9.9f);
    }

    // Type 10 and up aim at a doorway on their own height, so they turn without tilting.
    [Fact]
    public void ADoorwayIsAimedAtOnTheirOwnHeight() {
        GameScene scene = Load(14);
        YukkuriMove2 pet = Spawn(scene.spawn.chirno, new Vector3(-1, 0.2f, 0));
        GameObject door = new GameObject("Genkan");
        door.tag = "Genkan";
        // The door is 3 units right and 3 units up; a forward x above 0.99 means the pet turned
        // towards it and did not tilt up.
        door.transform.position = pet.transform.position + new Vector3(3, 3, 0);
        // High hunger and zero unkoTime keep the pet from retargeting away from the door during
        // the second of running.
        pet.kuufukuTime = 900;
        pet.unkoTime = 0;
        pet.targetObj = door;
        GameScene.Run(1f);
        Assert.Same(door, pet.targetObj);
        Assert.True(pet.transform.forward.x > 0.99f, "forward " + pet.transform.forward);
    }

    // Anger by personality band: 25 or less +60, 50 or less +30, above that none.
    [Fact]
    public void DamageFollowsThePersonalityBand() {
        GameScene scene = Load(12);
        YukkuriMove2 pet = Spawn(scene.spawn.marisa, new Vector3(-1, 0.2f, 0));
        // No ribbon, so no loss of it adds to the damage time.
        pet.reqHairNumber = 0;
        GameScene.Run(0.1f);
        // Each row is personality, expected anger and expected damage time, e.g. personality 40
        // gives anger 30 and damage time 3.
        float[,] bands = { { 20, 60, 2 }, { 40, 30, 3 }, { 80, 0, 4 } };
        for (int i = 0; i < 3; i++) {
            pet.seikaku = bands[i, 0];
            pet.kanjouTime = 0;
            pet.ikariTime = 0;
            pet.damageTime = 0;
            // Each hit also sets the toy, the source of the damage, as the object the pet resents.
            pet.Damage(scene.toy.gameObject);
            Assert.Equal(bands[i, 1], pet.ikariTime);
            Assert.Equal(bands[i, 2], pet.damageTime);
            Assert.Same(scene.toy.gameObject, pet.uramiObj);
        }
    }

    // A sword always takes the hat first; without one, a step of ribbon and the tufts.
    [Fact]
    public void ASwordTakesTheHatThenTheRibbonAndTufts() {
        GameScene scene = Load(13);
        // The object's name alone makes this a sword; it has no components.
        GameObject sword = new GameObject("HandSword(Clone)");
        YukkuriMove2 pet = Spawn(scene.spawn.reimu, new Vector3(-1, 0.2f, 0));
        pet.reqHatNumber = 1;
        GameScene.Run(0.1f);
        GameObject hat = pet.hatPos.GetChild(0).gameObject;
        // The first hit drops the hat: it is unparented, keeps the pet as its master, gets a
        // working collider, and the pet's hat request becomes 0 and its hair request 2.
        pet.Damage(sword);
        Assert.Null(hat.transform.parent);
        Assert.Same(pet.gameObject, hat.GetComponent<Hat>().myMaster);
        Assert.True(hat.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, pet.reqHatNumber);
        Assert.Equal(2, pet.reqHairNumber);
        GameScene.Run(0.1f);

        // With no hat left, the next hit steps the hair request down from 2 to 1 and sets both
        // tuft styles to 0, while the tuft objects still exist.
        pet.Damage(sword);
        Assert.Equal(1, pet.reqHairNumber);
        Assert.Equal(0, pet.reqMomiStyleL);
        Assert.Equal(0, pet.reqMomiStyleR);
        Assert.NotNull(pet.myMomiageL);
        Assert.NotNull(pet.myMomiageR);
    }
}
