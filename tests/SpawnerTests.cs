/*
 * Writes save records into PlayerPrefs in a fresh scene before its first frame, then checks how
 * the spawners restore, renumber, top up and drop pets and wildlife. Save writes the four keys of
 * one record, Ids builds its thirteen concatenated ids, and ById and Animals look up what the
 * scene then holds. Records have to be written after NewScene, which deletes every preference, and
 * before Frame, which runs Start. Spawner settings such as dontCreate, reset, minYukkuri and
 * maxYukkuri are set in that same gap to turn off, clear or widen the random top-up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// CreateYukkuri filling a stage, wildlife, flower babies, sea drops, vending.
public class SpawnerTests : SceneTest {
    // A 45-character Stat with a distinct value per field; species 20 is remi.
    const string Stat = "20" + " 77" + "1" + "1" + "345" + " 4" + "6789" + "1234" + "56" + "11" + "52" + " 7" + "3"
        + "4321" + "88" + "2" + "4" + "5" + "1" + "13" + "19" + "42";
    // Species 3 (pachu), health 50.
    const string PachuStat = " 3" + " 50";

    /// <summary>
    /// Thirteen consecutive numbers joined without spaces; starting at 1001 gives thirteen
    /// four-digit ids, read back in the order own, partner, mother, father, three children, three
    /// elder and three younger sisters.
    /// </summary>
    static string Ids(int first) {
        return string.Concat(Enumerable.Range(first, 13));
    }

    static void Frame() {
        // One frame at the scene's fixed frame time, enough for Start to restore and spawn.
        Engine.Frame(GameScene.FrameTime);
    }

    static void Save(string key, string stat, string ids, float taichou = 0.5f) {
        // A record is its flag key plus the Stat, Id and Taichou keys that share its name as a
        // prefix.
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetString(key + "Stat", stat);
        PlayerPrefs.SetString(key + "Id", ids);
        PlayerPrefs.SetFloat(key + "Taichou", taichou);
    }

    static YukkuriMove2 ById(string id) {
        // Single fails the test when no pet or more than one pet carries the id.
        return GameScene.Pets().Single(p => p.myId == id);
    }

    static string[] Animals() {
        // Wildlife is tagged "Enemy"; stripping "Obj(Clone)" turns "frogObj(Clone)" into "frog".
        return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.name.Replace("Obj(Clone)", "")).ToArray();
    }

    [Fact]
    public void StageFillsFromSaveCarryAndTopUp() {
        NewScene(1, 1);
        // Slot 105 is the only saved record, so it moves down to 101, and the carry record then
        // takes 102.
        Save(GameScene.SaveKey(1, 105), Stat, Ids(1001));
        Save("Carry  6", PachuStat, Ids(2001));
        Frame();
        YukkuriMove2 saved = ById("1001");
        Assert.Equal("remi(Clone)", saved.name);
        Assert.Equal(101, saved.myNumber);
        Assert.Equal(0, PlayerPrefs.GetInt(GameScene.SaveKey(1, 105)));
        YukkuriMove2 carried = ById("2001");
        Assert.Equal("pachu(Clone)", carried.name);
        Assert.Equal(102, carried.myNumber);
        Assert.Equal(1, PlayerPrefs.GetInt(GameScene.SaveKey(1, 102)));
        // A carried pet is saved into the stage at once and its carry record is cleared.
        Assert.Equal(0, PlayerPrefs.GetInt("Carry  6"));
        // Random pets top up to minYukkuri 3 .. maxYukkuri - 1.
        Assert.InRange(GameScene.Pets().Length, 3, 5);
    }

    [Fact]
    public void ResetWipesTheSaveBeforeRestoring() {
        GameScene scene = NewScene(1, 1);
        Save(GameScene.SaveKey(1, 101), Stat, Ids(1001));
        Save("Plant 1101", Stat, Ids(1001));
        PlayerPrefs.SetFloat("money", 300);
        // With reset set, saved pets, flower records and money are all wiped before anything is
        // restored.
        scene.spawner.reset = true;
        Frame();
        Assert.DoesNotContain(GameScene.Pets(), p => p.myId == "1001");
        Assert.Empty(GameScene.Pets("YukkuriBaby"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("money"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void StatAndIdRecordsAreReadBackByPosition(bool carried) {
        NewScene(2, 1);
        // The same Stat is read through a slot record or through a carry record; the taichou 0.7
        // comes from the Taichou key.
        Save(carried ? "Carry  1" : GameScene.SaveKey(1, 101), Stat, Ids(1001), 0.7f);
        Frame();
        YukkuriMove2 p = ById("1001");
        Assert.Equal("remi(Clone)", p.name);
        // Positions in Stat: species 0-1, health 2-4, inRoom 5, ninshinType 6, ninshinTime 7-9,
        // babyModelNum 10-11, jumyouTime 12-15, hunger 16-19, personality 20-21 into both fields,
        // then hair, hat, costume, swim level, seiyoku, koukando, four tuft styles, baby hat,
        // yogore and stress.
        Assert.Equal(new object[] { 77f, true, 1, 345f, 4, 6789f, 56f, 56f, 11, 52, 7, 3f, 4321f, 88f, 2, 4, 5, 1, 13, 19f, 42f, 0.7f },
            new object[] { p.healthTime, p.inRoom, p.ninshinType, p.ninshinTime, p.babyModelNum, p.jumyouTime, p.seikaku00, p.seikaku,
                p.reqHairNumber, p.reqHatNumber, p.reqCostume, p.swimLevel, p.seiyoku, p.koukando, p.orijinalMomiStyleR, p.orijinalMomiStyleL,
                p.reqMomiStyleR, p.reqMomiStyleL, p.babyHatModelNum, p.yogoreTime, p.sutoresu, p.taichou });
        // Hunger above 400 gets 15 more on restore only.
        Assert.Equal(carried ? 1234f : 1249f, p.kuufukuTime);
        // Joined in field order, the thirteen id fields must rebuild the Ids string exactly.
        Assert.Equal(Ids(1001), p.myId + p.koibitoId + p.mamaId + p.papaId + p.child1Id + p.child2Id + p.child3Id
            + p.ane1Id + p.ane2Id + p.ane3Id + p.imo1Id + p.imo2Id + p.imo3Id);
    }

    // Records move down to the lowest free slot of the stage's block; stage 10 uses block 1..20.
    [Theory]
    [InlineData(2, "203 205", "201 202")]
    [InlineData(9, "901 920", "901 902")]
    [InlineData(10, "1 3", "1 2")]
    public void RecordsCompactToTheLowestFreeSlot(int stage, string from, string to) {
        GameScene scene = NewScene(3, stage);
        // dontCreate stops random pets, so only the saved records fill the stage.
        scene.spawner.dontCreate = true;
        int[] olds = from.Split(' ').Select(int.Parse).ToArray();
        int[] news = to.Split(' ').Select(int.Parse).ToArray();
        foreach (int slot in olds) {
            // Both records carry the same ids, which is why the pets are picked out by id 1001 and
            // compared by slot number only.
            Save(GameScene.SaveKey(stage, slot), Stat, Ids(1001));
        }
        Frame();
        // Stage 2 moves 203 and 205 to 201 and 202; stage 9 keeps 901 and moves 920 to 902.
        Assert.Equal(news, GameScene.Pets().Where(p => p.myId == "1001").Select(p => p.myNumber).OrderBy(n => n));
        foreach (int slot in news) {
            Assert.Equal(1, PlayerPrefs.GetInt(GameScene.SaveKey(stage, slot)));
            Assert.Equal(Stat, PlayerPrefs.GetString(GameScene.SaveKey(stage, slot) + "Stat"));
        }
        // A vacated slot ends with its flag at 0; a slot a record stays in is not in this list.
        foreach (int slot in olds.Except(news)) {
            Assert.Equal(0, PlayerPrefs.GetInt(GameScene.SaveKey(stage, slot)));
        }
    }

    // Stage 3 makes no automatic saves: the moved or carried record alone brings the pet back.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CompactedOrCarriedPetKeepsItsIdsOnTheNextVisit(bool carried) {
        NewScene(4, 3).spawner.dontCreate = true;
        Save(carried ? "Carry  1" : GameScene.SaveKey(3, 303), Stat, Ids(1001));
        Frame();
        // Loading stage 3 again without NewScene keeps the preferences written during the first
        // visit.
        GameScene.Load(3, 5, 10f).spawner.dontCreate = true;
        Frame();
        Assert.Contains(GameScene.Pets(), p => p.name == "remi(Clone)" && p.myId == "1001" && p.mamaId == "1003");
    }

    // A full block: carried pets take the top slots downwards, one pet goes per carry.
    [Theory]
    [InlineData(1, 1)]
    [InlineData(0, 2)]
    public void CarriedPetOverflowingAFullBlockTakesTheTopSlot(int stage, int carries) {
        NewScene(5, stage);
        // Stage 1 gives a top slot of 120 over slots 101..120, and stage 0 gives 20 over slots
        // 1..20.
        int top = stage * 100 + 20;
        for (int slot = top - 19; slot <= top; slot++) {
            Save(GameScene.SaveKey(stage, slot), Stat, Ids(1001));
        }
        for (int i = 1; i <= carries; i++) {
            // The format pads the number to width 3, giving keys "Carry  1" and "Carry  2".
            Save("Carry" + string.Format("{0, 3}", i), PachuStat, Ids(i * 1000 + 1000));
        }
        Frame();
        for (int i = 1; i <= carries; i++) {
            // Carry 1 takes the top slot and carry 2 the one below it, e.g. 120 then 119.
            Assert.Equal(top + 1 - i, ById((i * 1000 + 1000).ToString()).myNumber);
            Assert.Equal(1, PlayerPrefs.GetInt(GameScene.SaveKey(stage, top + 1 - i)));
        }
        YukkuriMove2[] pets = GameScene.Pets();
        // The stage still holds exactly 20 pets with 20 distinct slot numbers.
        Assert.Equal(20, pets.Length);
        Assert.Equal(20, pets.Select(p => p.myNumber).Distinct().Count());
    }

    // The saved inroom flag is 0; sleep comes preset on the prefab as 300.
    [Theory]
    [InlineData(3, false, false, 300f)]
    [InlineData(4, true, true, 300f)]
    [InlineData(6, false, true, 300f)]
    [InlineData(8, true, true, 0f)]
    [InlineData(9, true, true, 490f)]
    [InlineData(10, false, false, 300f)]
    public void StageRulesForIndoorsAndSleep(int stage, bool savedInRoom, bool carriedInRoom, float sleep) {
        GameScene scene = NewScene(6, stage);
        // Set on the prefab before the first frame so each restored pet starts with sleep 300.
        scene.spawn.remi.GetComponent<YukkuriMove2>().sleepTime = 300;
        // The slot record is the first of the stage's block, 1 for stage 10 and up, and both
        // records have their inRoom character at position 5 replaced by "0".
        Save(GameScene.SaveKey(stage, stage < 10 ? stage * 100 + 1 : 1), Stat.Remove(5, 1).Insert(5, "0"), Ids(1001));
        Save("Carry  1", PachuStat + "0", Ids(2001));
        Frame();
        Assert.Equal(savedInRoom, ById("1001").inRoom);
        Assert.Equal(sleep, ById("1001").sleepTime);
        Assert.Equal(carriedInRoom, ById("2001").inRoom);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(2)]
    public void HousesOnlyInLevel3ForPetsOfSizeAQuarterUp(int level) {
        NewScene(7, 1);
        // Houses are tied to level 3, so level 2 must produce none.
        Application.loadedLevel = level;
        for (int slot = 101; slot <= 120; slot++) {
            // Even slots save a taichou of 1 and odd slots 0.2; every housed pet must be one of
            // the size-1 ones.
            Save(GameScene.SaveKey(1, slot), Stat, Ids(1001), slot % 2 == 0 ? 1f : 0.2f);
        }
        Frame();
        YukkuriMove2[] housed = GameScene.Pets().Where(p => p.myHouse != null).ToArray();
        Assert.Equal(level == 3, housed.Length > 0);
        Assert.Equal(housed.Length, GameObject.FindGameObjectsWithTag("House").Length);
        foreach (YukkuriMove2 p in housed) {
            Assert.Equal(1f, p.taichou);
            Assert.Equal(Vector3.one, p.myHouse.transform.localScale);
            // A house has unit scale and sits 0.5 below the pet it belongs to.
            Assert.Equal(p.transform.position.y - 0.5f, p.myHouse.transform.position.y, 4);
        }
    }

    // Random pets: a seasonal hat by month, or hat 50 or 62 from the later roll.
    [Theory]
    [InlineData(1, "53 57 54")]
    [InlineData(4, "53 57")]
    [InlineData(6, "53 52 61")]
    [InlineData(7, "53 60")]
    [InlineData(9, "53 51 55 56")]
    [InlineData(12, "53 54 58")]
    public void SeasonalHatsByMonthOnRandomPets(int month, string season) {
        GameScene scene = NewScene(8, 1, month);
        // Sixty to sixty-one random pets make it near certain that some roll a seasonal hat.
        scene.spawner.minYukkuri = 60;
        scene.spawner.maxYukkuri = 61;
        Frame();
        int[] hats = season.Split(' ').Select(int.Parse).ToArray();
        int[] worn = GameScene.Pets().Select(p => p.reqHatNumber).ToArray();
        // Every hat must be 0, 50, 62 or in the month's list; 53 is in every month's list, so a
        // hat other than 53 from the list is what shows the month.
        Assert.All(worn, h => Assert.Contains(h, hats.Concat(new[] { 0, 50, 62 })));
        Assert.Contains(worn, h => h != 53 && hats.Contains(h));
    }

    [Fact]
    public void WildlifeAppearsAtStart() {
        NewScene(5, 1);
        // The preference is written after NewScene's wipe and before the first frame so Start
        // reads it.
        PlayerPrefs.SetInt("animal", 1);
        Frame();
        // Spring daytime: cap 6, so at most 5 passes.
        Assert.InRange(Animals().Length, 1, 5);
        Assert.All(Animals(), a => Assert.Contains(a, new[] { "ant", "ladybug", "butterfly", "frog" }));
    }

    // "animal" 2 fixes 20 passes at start.
    [Theory]
    [InlineData(1, 22f, "ghost")]
    [InlineData(2, 10f, "quail")]
    [InlineData(5, 6f, "quail")]
    [InlineData(5, 22f, "ghost frog")]
    [InlineData(8, 10f, "ant butterfly spider bee")]
    [InlineData(8, 22f, "ghost frog ant")]
    [InlineData(10, 10f, "ant dragonfly spider")]
    [InlineData(10, 22f, "ghost ant spider")]
    public void WildlifeSpeciesByMonthAndHour(int month, float hour, string species) {
        NewScene(3, 1, month, hour);
        PlayerPrefs.SetInt("animal", 2);
        Frame();
        Assert.NotEmpty(Animals());
        // Each animal found must be one of the species for the month and hour, e.g. month 2 at 10
        // o'clock gives only quail.
        Assert.All(Animals(), a => Assert.Contains(a, species.Split(' ')));
    }

    // Seed 5 brings wildlife with "animal" 1; 0 switches it off, Update's top-up too, leaving the
    // cap that Start computed for spring daytime, and 2 fixes 20.
    [Theory]
    [InlineData(0, 0, 0, 6)]
    [InlineData(2, 7, 20, 20)]
    public void AnimalPrefSwitchesWildlifeOffOrFixesTwenty(int animal, int min, int max, int cap) {
        GameScene scene = NewScene(5, 1);
        PlayerPrefs.SetInt("animal", animal);
        GameScene.Run(1f);
        Assert.InRange(Animals().Length, min, max);
        // With "animal" 0 nothing appears within one second, and the cap stays 6; with 2 between 7
        // and 20 appear and the cap is 20.
        Assert.Equal(cap, scene.wildlife.maxYukkuri);
    }

    [Fact]
    public void WildlifeIsToppedUpByUpdate() {
        GameScene scene = NewScene(3, 3);
        PlayerPrefs.SetInt("animal", 1);
        Frame();
        foreach (GameObject a in GameObject.FindGameObjectsWithTag("Enemy")) {
            // Every animal made at start is removed, so any found after thirty seconds was added
            // by Update.
            Object.Destroy(a);
        }
        GameScene.Run(30f);
        // The month table caps spring at 10.
        Assert.Equal(10, scene.wildlife.maxYukkuri);
        Assert.InRange(Animals().Length, 1, 10);
    }

    [Fact]
    public void FlowerBabyComesBackAndIsLiftedOff() {
        GameScene scene = NewScene(3, 1);
        // The flower record has an empty Id string; it is found at 1105 and saved back as 1101.
        Save("Plant 1105", Stat, "");
        Frame();
        YukkuriMove2 baby = GameScene.Pets("YukkuriBaby").Single();
        YukkuriFlower flower = baby.myPlant.GetComponent<YukkuriFlower>();
        Assert.True(baby.iamBaby);
        Assert.Equal(0.1f, baby.taichou);
        Assert.Equal("Plant 1101", flower.saveTitle);
        Assert.Equal(1, PlayerPrefs.GetInt("Plant 1101"));
        Assert.Equal(0, PlayerPrefs.GetInt("Plant 1105"));
        // The baby sits exactly at the flower's first child.
        Assert.Equal(flower.transform.GetChild(0).position, baby.transform.position);

        scene.spawn.pickMode = true;
        // Picking the baby makes it an adult pet, destroys the flower, clears its record, saves
        // the pet into 101..120 with species 20, and leaves it in the player's hand.
        scene.Click(baby.gameObject);
        Assert.Equal("Yukkuri", baby.tag);
        Assert.False(baby.iamBaby);
        // Unity's overloaded equality reports a destroyed object as null, so this checks that the
        // flower is gone.
        Assert.True(flower == null);
        Assert.Equal(0, PlayerPrefs.GetInt("Plant 1101"));
        Assert.InRange(baby.myNumber, 101, 120);
        Assert.StartsWith("20", PlayerPrefs.GetString(GameScene.SaveKey(1, baby.myNumber) + "Stat"));
        Assert.Equal(baby.gameObject, scene.room.carryObj);
    }

    [Fact]
    public void SeaDropsPetsOnTheGroundUpToTheCap() {
        NewScene(3, 3).spawner.dontCreate = true;
        GameScene.Run(15f);
        // Stage 3 caps at (20 + 0) / 2; the ground's top is at 0.
        Assert.Equal(10, GameScene.Pets().Length);
        // Each dropped pet rests at height 1.
        Assert.All(GameScene.Pets(), p => Assert.Equal(1f, p.transform.position.y, 3));
    }

    // Stage 11 drops within 5 units of the camera and caps at 3 to 10; rays from far away miss.
    [Theory]
    [InlineData(10, false, 6, 6)]
    [InlineData(11, false, 3, 10)]
    [InlineData(1, false, 0, 0)]
    [InlineData(3, true, 0, 0)]
    public void SeaDropsOnlyInSeaStagesWhereARayHits(int stage, bool far, int min, int max) {
        GameScene scene = NewScene(4, stage);
        scene.spawner.dontCreate = true;
        if (far) {
            // Moving the room 500 units away makes every drop ray miss, so stage 3 gets no pets.
            scene.room.transform.position = new Vector3(500, 1.5f, 500);
        }
        GameScene.Run(15f);
        // Stage 10 gets exactly 6 pets and stage 11 from 3 to 10; stage 1 never drops any.
        Assert.InRange(GameScene.Pets().Length, min, max);
        foreach (YukkuriMove2 p in GameScene.Pets()) {
            Assert.Equal(1f, p.transform.position.y, 3);
            // On stage 11 every pet must land within 5 units of x 0.
            Assert.True(stage != 11 || Mathf.Abs(p.transform.position.x) <= 5);
        }
    }

    [Fact]
    public void VendingMachineSellsAPetFor100() {
        GameScene scene = NewScene(3, 1);
        GameScene.Run(0.1f);
        int before = GameScene.Pets().Length;
        PlayerPrefs.SetFloat("money", 100);
        // At 100 money a click sells one pet and leaves 0.
        scene.Click(scene.vending.gameObject);
        Assert.Equal(before + 1, GameScene.Pets().Length);
        Assert.Equal(0f, PlayerPrefs.GetFloat("money"));
    }

    // Clicked from 2 units or from 9.5.
    [Theory]
    [InlineData(99f, 2f)]
    [InlineData(500f, 9.5f)]
    public void VendingWithTooLittleMoneyOrFromFarSellsNothing(float money, float distance) {
        GameScene scene = NewScene(3, 1);
        AudioSource icon = scene.moneyIcon.GetComponent<AudioSource>();
        GameScene.Run(0.1f);
        int before = GameScene.Pets().Length;
        PlayerPrefs.SetFloat("money", money);
        // The room is placed the given distance behind the machine along z before the direct
        // OnMouseDown call.
        scene.room.transform.position = scene.vending.transform.position + -Vector3.forward * distance;
        scene.vending.gameObject.SendMessage("OnMouseDown");
        Frame();
        // Beyond 9 units the machine does nothing; within range but short of money it plays the
        // money icon's sound and triples the icon's scale, and in neither case is a pet sold or
        // money taken.
        bool far = distance > 9;
        Assert.Equal(before, GameScene.Pets().Length);
        Assert.Equal(money, PlayerPrefs.GetFloat("money"));
        Assert.Equal(!far, icon.isPlaying);
        Assert.Equal(far ? Vector3.one : Vector3.one * 3, scene.moneyIcon.transform.localScale);
    }
}
