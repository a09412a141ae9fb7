/*
 * Drives one physics object in one of several roles chosen by public flags: a self-moving autoCar
 * that hops toward a target and shoots at it or wanders, a thiIsCar vehicle that pulls in and
 * joints to a Yukkuri-tagged rider, a prop the player pushes or drags with the mouse, or food that
 * Yukkuri-tagged objects eat. Start caches the Rigidbody and AudioSource and rolls the random shot
 * timings that Update later uses. Collision callbacks pick partners (targetObj, myDriver,
 * yukkuriMove), and Update acts on those partners every frame. FixedUpdate only runs the mouse
 * drag that OnMouseDown2 starts by setting osoraFlag. A bite, from a collision or from Update
 * while the food sits under the eater's bero transform, shrinks the food and adds this object's
 * nutrient fields into the eater's YukkuriMove2 counters. Update destroys food once it is small
 * enough, and the "money" float in PlayerPrefs is raised when food attaches, when fireballs
 * destroy the object and when it enters a GomiBako trigger.
 */
using UnityEngine;

/// <summary>
/// Public flags (autoCar, chaseMode, thiIsCar, food, heart, animal, lockRot) choose which branches
/// of Update and the collision handlers run. Nothing in this class assigns any of them, so each
/// keeps the value the object starts with.
/// </summary>
public class MoveLimitter : MonoBehaviour
{

    /// <summary>
    /// minTime and maxTime bound the random delay between shots. Start draws minTime from 0.5 to 2
    /// and maxTime from 2 to 10 times that, so a minTime of 1.2 gives a maxTime between 2.4 and 12.
    /// </summary>
    float maxTime, minTime;

    /// <summary>
    /// myAmmo is the projectile prefab fired in chase mode, and Start swaps in myAmmo02 one time in
    /// five. A non-null myAmmo also makes OnTriggerEnter skip its fireball check, so an armed
    /// object is never destroyed by fireballs.
    /// </summary>
    public GameObject myAmmo02, myAmmo;


    /// <summary>
    /// moveTime counts down to the next chase-mode hop. It starts at 3 seconds, is held at 3 while
    /// the object has a parent, and is reset to 0.2 seconds after each hop.
    /// </summary>
    float moveTime = 3;
    /// <summary>
    /// happy, kuufuku and health are added to the eater's YukkuriMove2 on each bite: happy to
    /// kanjouTime (and 40% of it to aijouTime), kuufuku divided by the eater's taichou to
    /// kuufukuTime, and health to healthTime. A kuufuku of exactly 123 also switches several food
    /// branches: no shrink or sound on the attaching bite, a smaller destroy size and a random
    /// chance to be eaten regardless of size.
    /// </summary>
    public float happy = 10;
    public float kuufuku = 30;
    /// <summary>
    /// A health of 30 or more is what lets a bite roll for changes to the eater's hair and momi
    /// style fields.
    /// </summary>
    public float health = 1f;
    /// <summary>
    /// seichouEiyou overwrites the eater's own value rather than adding to it. A value of 0.0003 or
    /// more also adds 1 to the "money" value each time the food attaches to an eater.
    /// </summary>
    public float seichouEiyou = 0.0001f;

    /// <summary>
    /// startTime is a grace period that starts at 1 second and only counts down in the non-autoCar
    /// branch of Update. Until it reaches 0, both collision handlers do nothing, OnMouseDown2
    /// neither pushes nor picks up, and food neither decays nor is destroyed by size. An autoCar
    /// zeroes it once onOff is true, and an autoCar that is never turned on keeps it at 1.
    /// </summary>
    float startTime = 1;
    /// <summary>
    /// ammoTime is the countdown to the next shot. Chase mode seeds it in Start with 2 to 10
    /// seconds, so the first shot is delayed.
    /// </summary>
    float ammoTime;

    /// <summary>
    /// Runs once before the first Update. The object must carry a Rigidbody and an AudioSource,
    /// because myRigid and audios are used throughout without null checks.
    /// </summary>
    void Start()
    {
        myRigid = GetComponent<Rigidbody>();
        audios = GetComponent<AudioSource>();
        // oriRot keeps the starting rotation so that Update can pin the object to it every frame
        // after the grace period.
        if(lockRot)
        oriRot = transform.rotation;
        // chaseMode turns the object on at once, so Update's autoCar branch runs without waiting
        // for OnMouseDown2.
        if (chaseMode)
        {
            onOff = true;
            ammoTime = Random.Range(2.0f, 10.0f);
        }
        minTime = Random.Range(0.5f, 2);
        // With minTime 0.5 the reload delay ranges from 1 to 5 seconds; with minTime 2 it ranges
        // from 4 to 20.
        maxTime = Random.Range(minTime * 2, (minTime * 10));
        // The int overload of Random.Range excludes its upper bound and returns 0 to 4, so
        // matching 1 happens one time in five.
        if (Random.Range(0, 5) == 1)
        {
            myAmmo = myAmmo02;
        }
    }

    /// <summary>
    /// targetTime and randomTargetPos are the wander timer and wander point for an autoCar outside
    /// chase mode. targetTime starts at 0, so the first on frame picks a point at once.
    /// </summary>
    float targetTime;
    Vector3 randomTargetPos;
    public bool chaseMode;
    /// <summary>
    /// onOff gates all autoCar motion. It is set true by chaseMode in Start or by OnMouseDown2 and
    /// is never cleared.
    /// </summary>
    bool onOff;
    /// <summary>
    /// targetObj is set in OnCollisionEnter to the last Yukkuri-tagged object an autoCar touched,
    /// and chase mode turns toward it and shoots.
    /// </summary>
    public GameObject targetObj;
    public bool autoCar;

    /// <summary>
    /// ymove is the driver's YukkuriMove2 for the car role. It is set with myDriver in
    /// OnCollisionEnter and dropped by Update once a car has no driver. It is separate from
    /// yukkuriMove, which holds the eater in the food role.
    /// </summary>
    YukkuriMove2 ymove;

    Rigidbody myRigid;

    public bool thiIsCar;
    /// <summary>
    /// myDriver is the Rigidbody of the Yukkuri-tagged object this car picked up. Update releases
    /// it by setting it to null when the pair drift too far apart or either one gets a parent.
    /// </summary>
    public Rigidbody myDriver;
    /// <summary>
    /// myJoint is a HingeJoint added to the driver's GameObject, not to this one, and connected to
    /// this car's Rigidbody. Update destroys it on separation, which lets the car fall back to the
    /// pull-in branch.
    /// </summary>
    HingeJoint myJoint;

    /// <summary>
    /// eatTime is this food's own bite cooldown in Update, drawn from 1 to 3 seconds. The eater's
    /// eatTime is a separate field on YukkuriMove2.
    /// </summary>
    private float eatTime;

    /// <summary>
    /// heart marks food that changes a Yukkuri's ninshinTime on contact instead of being eaten. It
    /// acts only once, because it zeroes its own scale.
    /// </summary>
    public bool heart;
    /// <summary>
    /// noSale stops the GomiBako trigger from paying out and destroying the object.
    /// </summary>
    public bool noSale;

    /// <summary>
    /// dontDelete suppresses the 1% shrink every ten seconds in Update. For kuufuku 123 food,
    /// Update clears it once the food is parented or has shrunk below 0.14 while loose.
    /// </summary>
    public bool dontDelete;
    /// <summary>
    /// animal skips the push and pick-up in OnMouseDown2 and every non-car contact effect in
    /// OnCollisionEnter.
    /// </summary>
    public bool animal;

    public bool lockRot;
    Quaternion oriRot;

    public bool food;

    /// <summary>
    /// osoraFlag is true while the player drags this object with the left mouse button.
    /// OnMouseDown2 sets it along with the camera parent's MoveRoom.osoraFlag, and FixedUpdate
    /// clears both when the button is released.
    /// </summary>
    bool osoraFlag;

    /// <summary>
    /// damage is added to the eater's damageTime on each bite; a negative value lowers it.
    /// </summary>
    public float damage;

    /// <summary>
    /// A sleep of exactly 0 is a special case: a bite then replaces the eater's sleepTime with a
    /// random value or resets it to 0, rather than adding to it.
    /// </summary>
    public float sleep;

    /// <summary>
    /// hotTemp is added to the eater's hotTime. A negative hotTemp also caps the eater's bodyTemp
    /// at 20.
    /// </summary>
    public float hotTemp;

    /// <summary>
    /// yukkuriMove is the eater whose bero may hold this food. While it is set, Update keeps taking
    /// bites whenever the cooldowns allow.
    /// </summary>
    YukkuriMove2 yukkuriMove;

    /// <summary>
    /// gokkun replaces the AudioSource clip when a bite leaves the food below 0.14 in x scale, so
    /// the final bite plays it.
    /// </summary>
    public AudioClip gokkun;

    public GameObject kyoufuObj;
    /// <summary>
    /// sphere holds the spawned kyoufuObj instance, so at most one exists at a time. Once that
    /// instance is destroyed, Unity's null comparison lets a new one be made.
    /// </summary>
    GameObject sphere;
    /// <summary>
    /// foodTime accumulates frame time for the ten-second decay steps of food.
    /// </summary>
    float foodTime;

    /// <summary>
    /// Moves the dragged object during the physics step. While osoraFlag is set and the left button
    /// is held, the velocity steers the body toward a point under the cursor. When the button is
    /// released, the drag ends and the object is thrown.
    /// </summary>
    void FixedUpdate()
    {
        if (osoraFlag)
        {
            if (Input.GetMouseButton(0))
            {
                Vector3 pos = Input.mousePosition;
                // Input.mousePosition has z 0, so adding 1 asks ScreenToWorldPoint for the point
                // one unit in front of the camera. The extra half unit along the camera's forward
                // pushes the goal slightly further out.
                pos.z += 1;
                // The velocity is ten times the remaining offset, so a 0.2-unit gap gives 2 units
                // per second, and the motion slows as the object closes in. That keeps it from
                // overshooting the cursor point.
                myRigid.velocity = (Camera.main.ScreenToWorldPoint(pos) - transform.position + Camera.main.transform.forward * 0.5f) * 10;
            }
            else
            {
                // Releasing clears both the MoveRoom flag and this one, and also the parent, so
                // the two components agree the drag has ended. The throw then sets a velocity of
                // 10 along the camera's view direction, replacing any earlier motion.
                Camera.main.transform.parent.GetComponent<MoveRoom>().osoraFlag = false;
                osoraFlag = false;
                transform.parent = null;
                myRigid.velocity = (Camera.main.transform.forward * 10);
            }
        }
    }
    /// <summary>
    /// audios is cached in Start. Once its clip is switched to gokkun, every later Play uses that
    /// clip.
    /// </summary>
    AudioSource audios;
    /// <summary>
    /// Per-frame logic is split by autoCar. An active autoCar hops and shoots, or wanders. Every
    /// other object runs car driving, a height limit, the startTime countdown, food decay and
    /// destruction, kuufuku 123 bookkeeping and repeated bites by yukkuriMove, in that order.
    /// </summary>
    void Update()
    {
        if (autoCar)
        {
            if (onOff)
            {
                // Zeroing startTime here lets the collision handlers and OnMouseDown2 react
                // immediately once the autoCar is on.
                startTime = 0;
                if (chaseMode)
                {
                    // While the object has a parent, its hop timer is pinned at 3, so hopping
                    // resumes three seconds after it is released.
                    if (transform.parent != null)
                    moveTime = 3;
                    // A hop sets the velocity to one unit forward and half a unit up, then
                    // restarts a 0.2-second timer, so a free chaser hops about five times a
                    // second. Gravity and collisions act between hops.
                    if (moveTime <= 0)
                    {
                        moveTime = 0.2f;
                        myRigid.velocity = (transform.forward * 1 + Vector3.up * 0.5f);
                    }
                    else
                    {
                        moveTime -= Time.deltaTime;
                    }
                    if (targetObj != null)
                    {
                        // A shot fires only when ammoTime has reached 0. The projectile spawns 0.3
                        // units ahead, is scaled to 0.1 and is given speed 10 along this object's
                        // forward, and the next delay is drawn between minTime and maxTime. The
                        // prefab must carry a Rigidbody, because its velocity is set directly.
                        if (myAmmo != null && ammoTime <= 0)
                        {
                            GameObject shot = Instantiate(myAmmo, transform.position + (transform.forward * 0.3f), transform.rotation);
                            shot.transform.localScale = Vector3.one * 0.1f;
                            shot.GetComponent<Rigidbody>().velocity = (transform.forward * 10);
                            ammoTime = Random.Range(minTime, maxTime);
                        }
                        // The countdown only runs while a target exists, so a chaser with no
                        // targetObj keeps its shot ready.
                        if (ammoTime > 0)
                        {
                            ammoTime -= Time.deltaTime;
                        }
                        // Copying this object's height into the target point keeps the turn
                        // horizontal. Slerp by deltaTime moves the rotation that fraction of the
                        // remaining angle each frame, so the turn eases in rather than running at
                        // a fixed angular speed.
                        Vector3 pos = targetObj.transform.position;
                        pos.y = transform.position.y;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos - transform.position), Time.deltaTime * 1);
                    }
                }
                else
                {
                    // Force is applied along negative forward, so the object is pushed opposite to
                    // the way it faces, and only while its speed is under 30.
                    if (myRigid.velocity.magnitude < 30)
                    {
                        myRigid.AddForce(transform.forward * -15);
                    }
                    targetTime -= Time.deltaTime;
                    // Every 5 to 10 seconds a new wander point is picked within 10 units on x and
                    // z of the current position.
                    if (targetTime <= 0)
                    {
                        targetTime = Random.Range(5.0f, 10.0f);
                        randomTargetPos = transform.position + new Vector3(Random.Range(-10.0f, 10.0f), transform.position.y, Random.Range(-10.0f, 10.0f));
                    }
                    // The rotation aims from this object's position at the wander point. Each frame
                    // turns it 0.6 * deltaTime of the way there.
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(randomTargetPos - transform.position), Time.deltaTime * 0.6f);
                }
            }
        }
        else
        {
            // Car role. Steering and the joint logic run only while neither the driver nor the car
            // has a parent; otherwise the joint is destroyed and the driver released.
            if (myDriver != null)
            {
                if (myDriver.transform.parent == null && transform.parent == null)
                {
                    // The driver's flyTime is held at 0 on every frame of driving.
                    ymove.flyTime = 0;
                    // The car aims at a point 10 units ahead along the driver's forward, at the
                    // car's own height. It turns a 0.2 times deltaTime fraction per frame, slower
                    // than an autoCar turns.
                    Vector3 pos = myDriver.transform.position + myDriver.transform.forward * 10;
                    pos.y = transform.position.y;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos - transform.position), Time.deltaTime * 0.2f);
                    // With the joint in place, the car drives itself along its forward at four
                    // times the driver's x scale, so a driver of scale 0.5 gives speed 2. If
                    // ymove.onaraPos has any child, the driver's rigidY is pushed forward and down
                    // with force 60 instead, as long as its speed is under 100.
                    if (myJoint != null)
                    {
                        if (ymove.onaraPos.childCount > 0)
                        {
                            if (ymove.rigidY.velocity.magnitude < 100)
                            {
                                ymove.rigidY.AddForce((transform.forward + Vector3.down) * 60);
                            }
                        }
                        else
                        {
                            // When the driver's damageTime and ikariTime are at most 0 and its
                            // kanjouTime is at least 0, its smileTime, kanjouTime and aijouTime
                            // are set to 999 on each frame of driving.
                            if (ymove.damageTime <= 0 && ymove.kanjouTime >= 0 && ymove.ikariTime <= 0)
                            {
                                ymove.smileTime = 999;
                                ymove.kanjouTime = 999;
                                ymove.aijouTime = 999;
                            }
                            myRigid.velocity = (transform.forward * (myDriver.transform.localScale.x * 4));
                        }
                        // The joint is removed once the driver is more than one driver-scale away,
                        // for example 0.5 units at scale 0.5. After Destroy takes effect, myJoint
                        // compares equal to null, so a later frame falls into the pull-in branch.
                        if (Vector3.Distance(myDriver.transform.position, transform.position) > myDriver.transform.localScale.x * 1)
                        {
                            Destroy(myJoint);
                        }
                    }
                    else
                    {
                        if (ymove.onaraPos.childCount > 0)
                        {
                            if (ymove.rigidY.velocity.magnitude < 100)
                            {
                                ymove.rigidY.AddForce((transform.forward + Vector3.down) * 60);
                            }
                        }
                        else
                        {
                            // Without a joint, the car's velocity is thirty times its offset from
                            // a point one driver-scale below the driver, which drags it under the
                            // driver. The driver gets a small upward force of 5 at the same time.
                            myRigid.velocity = ((myDriver.transform.position - transform.position + Vector3.down * myDriver.transform.localScale.x) * 30);
                            ymove.rigidY.AddForce(Vector3.up * 5);
                        }
                        // The thresholds scale with the driver's x scale: at 0.5 the joint forms
                        // within 0.4 units, the driver is dropped beyond 1.0, and in between the
                        // pull continues. Because the joint lives on the driver, OnCollisionEnter
                        // in another car sees it and will not take a jointed driver.
                        if (Vector3.Distance(myDriver.transform.position, transform.position) <= myDriver.transform.localScale.x * 0.8f)
                        {
                            myJoint = myDriver.gameObject.AddComponent<HingeJoint>();
                            myJoint.connectedBody = myRigid;
                        }
                        else if (Vector3.Distance(myDriver.transform.position, transform.position) > myDriver.transform.localScale.x * 2)
                        {
                            myDriver = null;
                        }
                    }
                }
                else
                {
                    // Driving stops as soon as the driver or the car has a parent.
                    if (myJoint != null)
                    {
                        Destroy(myJoint);
                    }
                    myDriver = null;
                }
            }
            // Once a car has no driver, its ymove reference is dropped too.
            if (thiIsCar && myDriver == null)
            {
                if (ymove != null)
                {
                    ymove = null;
                }
            }
            // Each frame the object is more than 6 units above the camera, a small downward force
            // of 1 is added.
            if (transform.position.y >= Camera.main.transform.position.y + 6)
            {
                myRigid.AddForce(Vector3.down * 1);
            }
            // Everything inside this check waits for the startTime grace period to end.
            if (startTime <= 0)
            {
                if (lockRot)
                {
                    // Resetting the rotation every frame cancels any spin that physics gives the
                    // body.
                    transform.rotation = oriRot;
                }
                if (food)
                {
                    // The destroy size depends on kuufuku. Normal food goes below 0.14 x scale,
                    // but only after its sound has stopped, so the last bite's clip is not cut
                    // off. kuufuku 123 food goes below 0.06 regardless of audio.
                    if (((kuufuku != 123 && transform.localScale.x < 0.14f && !audios.isPlaying)) || (kuufuku == 123 && transform.localScale.x < 0.06f))
                    {
                        Destroy(gameObject);
                    }
                    // Each time foodTime passes 10 seconds it restarts, and food without
                    // dontDelete shrinks by 1%: x scale 0.2 becomes 0.198. From 0.2 it takes 36
                    // such steps, about six minutes, to fall below 0.14.
                    if (foodTime > 10)
                    {
                        foodTime = 0;
                        if (!dontDelete)
                        {
                            transform.localScale *= 0.99f;
                        }
                    }
                    else
                    {
                        foodTime += Time.deltaTime;
                    }
                }
            }
            else
            {
                startTime -= Time.deltaTime;
            }
            // For kuufuku 123 food, dontDelete is lifted while the food is parented, or once it is
            // loose and below 0.14. yukkuriMove is dropped unless the parent is named "Bero1",
            // which stops the Update biting loop for any other holder.
            if (kuufuku == 123)
            {
                if (transform.parent == null)
                {
                    if (transform.localScale.x < 0.14f)
                    {
                        dontDelete = false;
                    }
                }
                else
                {
                    dontDelete = false;
                }
                if (transform.parent == null || (transform.parent != null && transform.parent.name != "Bero1"))
                {
                    yukkuriMove = null;
                }
            }
            // Update biting. While yukkuriMove is set and the food is at least 0.14 in x scale,
            // the eater must pass the kuufukuTime, seikaku or foodSearchTime test and the
            // healthTime and jumyouTime test used in OnCollisionStay, and its own eatTime must be
            // 0 or less. Food tagged Unko is bitten only while kuufukuTime is 400 or less.
            if (food && yukkuriMove != null)
            {
                if (((transform.localScale.x >= 0.14f) && tag != "Unko") || (transform.localScale.x >= 0.14f && tag == "Unko" && yukkuriMove.kuufukuTime <= 400))
                {
                    if ((yukkuriMove.kuufukuTime <= 400 || yukkuriMove.seikaku < 50 || yukkuriMove.foodSearchTime <= 0))
                    {
                        if (yukkuriMove.healthTime > 0 && yukkuriMove.jumyouTime > 0 && yukkuriMove.eatTime <= 0)
                        {
                            // The local cooldown counts down only while every condition above
                            // holds, so it pauses whenever the eater is busy or the food is too
                            // small.
                            if (eatTime <= 0)
                            {
                                // A normal bite here scales by 0.95 and then subtracts 0.1 from
                                // each axis, much more than a collision bite. Traced: x 0.3
                                // becomes 0.185, and the next bite leaves 0.0758, which is below
                                // 0.14, so that bite switches the clip to gokkun. kuufuku 123 food
                                // neither shrinks nor plays a sound.
                                if(kuufuku != 123)
                                {
                                    transform.localScale *= 0.95f;
                                    transform.localScale = new Vector3(transform.localScale.x - 0.1f, transform.localScale.y - 0.1f, transform.localScale.z - 0.1f);
                                }
                                if(kuufuku != 123)
                                {
                                    if(transform.localScale.x < 0.14f)
                                    {
                                        audios.clip = gokkun;
                                    }
                                    audios.Play();
                                }
                                // The next bite from this food comes 1 to 3 seconds later.
                                eatTime = Random.Range(1.0f, 3.0f);
                                if(tag == "Unko")
                                {
                                    // Biting food tagged Unko raises the eater's sutoresu by 1.
                                    yukkuriMove.sutoresu++;
                                }
                                yukkuriMove.lastFood = gameObject.name;
                                // The eater's eatTime grows by 2 to 4 seconds per bite and is
                                // capped at 10 on this path, while the collision bites cap it at
                                // 5.
                                yukkuriMove.eatTime = yukkuriMove.eatTime + Random.Range(2.0f, 4.0f);
                                if (yukkuriMove.eatTime > 10)
                                {
                                    yukkuriMove.eatTime = 10;
                                }
                                // kuufuku is divided by the eater's taichou: kuufuku 30 with
                                // taichou 2 adds 15, so a larger taichou gains less per bite.
                                yukkuriMove.kuufukuTime += kuufuku * ((1.0f / yukkuriMove.taichou) * 1.0f);
                                yukkuriMove.healthTime += health;
                                yukkuriMove.kanjouTime += happy;
                                yukkuriMove.hotTime += hotTemp;
                                yukkuriMove.seichouEiyou = seichouEiyou;
                                if(hotTemp < 0)
                                {
                                    if(yukkuriMove.bodyTemp > 20)
                                    {
                                        yukkuriMove.bodyTemp = 20;
                                    }
                                }
                                yukkuriMove.damageTime += damage;
                                // If kanjouTime is still non-negative after adding happy, a 50%
                                // roll sets smileTime to 3, and aijouTime gains 40% of happy
                                // (happy 10 adds 4). Separately, one bite in ten adds 1% of happy
                                // to koukando.
                                if (yukkuriMove.kanjouTime >= 0)
                                {
                                    if (Random.Range(0, 2) == 1)
                                    {
                                        yukkuriMove.smileTime = 3;
                                    }
                                    yukkuriMove.aijouTime += happy * 0.40f;
                                }
                                if (Random.Range(0, 10) == 1)
                                {
                                    yukkuriMove.koukando += happy * 0.01f;
                                }
                                // With sleep 0, a sleepTime below 495 is replaced by a random
                                // whole number from 300 to 349, because the int overload excludes
                                // 350, and a sleepTime of 495 or more is reset to 0. A non-zero
                                // sleep is added instead, with the total capped at 491.
                                if (sleep == 0)
                                {
                                    if (yukkuriMove.sleepTime < 495)
                                    {
                                        yukkuriMove.sleepTime = Random.Range(300, 350);
                                    }
                                    else
                                    {
                                        yukkuriMove.sleepTime = 0;
                                    }
                                }
                                else
                                {
                                    yukkuriMove.sleepTime += sleep;
                                    if (yukkuriMove.sleepTime > 491)
                                    {
                                        yukkuriMove.sleepTime = 491;
                                    }
                                }
                                // Hair changes need health of 30 or more. An eater with hairNumber
                                // 0 gets a 1-in-30 chance to raise reqHairNumber, and one with
                                // hairNumber 1 gets a 1-in-40 chance.
                                if (health >= 30 && yukkuriMove.hairNumber == 0 && Random.Range(0, 30) == 1)
                                {
                                    yukkuriMove.reqHairNumber += 1;
                                }
                                else if (health >= 30 && yukkuriMove.hairNumber >= 1)
                                {
                                    if (yukkuriMove.hairNumber == 1 && Random.Range(0, 40) == 1)
                                    {
                                        yukkuriMove.reqHairNumber += 1;
                                    }
                                    // For these myType values, a 1-in-30 roll sets a reqMomiStyleL
                                    // of 0 back from orijinalMomiStyleL when the two differ. If
                                    // the original is 2 or more, half of those rolls use one less
                                    // than the original. This path also accepts myType 5, which
                                    // the collision paths leave out.
                                    if ((yukkuriMove.myType >= 0 && yukkuriMove.myType <= 1) || (yukkuriMove.myType == 5 || (yukkuriMove.myType >= 10)))
                                    {
                                        if (yukkuriMove.reqMomiStyleL == 0)
                                        {
                                            if (yukkuriMove.orijinalMomiStyleL != yukkuriMove.reqMomiStyleL)
                                            {
                                                if (Random.Range(0, 30) == 2)
                                                {
                                                    if (yukkuriMove.orijinalMomiStyleL >= 2 && Random.Range(0, 2) == 1)
                                                    {
                                                        yukkuriMove.reqMomiStyleL = yukkuriMove.orijinalMomiStyleL - 1;
                                                    }
                                                    else
                                                    {
                                                        yukkuriMove.reqMomiStyleL = yukkuriMove.orijinalMomiStyleL;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The right side has its own 1-in-30 roll, gated by
                                    // momiageSizeR00 being 0 rather than by comparing
                                    // reqMomiStyleR with its original.
                                    if ((yukkuriMove.myType == 0)
                                        || (yukkuriMove.myType == 5)
                                        || (yukkuriMove.myType >= 10))
                                    {
                                        if (yukkuriMove.momiageSizeR00 == 0)
                                        {
                                            if (Random.Range(0, 30) == 3)
                                            {
                                                if (yukkuriMove.orijinalMomiStyleR >= 2 && Random.Range(0, 2) == 1)
                                                {
                                                    yukkuriMove.reqMomiStyleR = yukkuriMove.orijinalMomiStyleR - 1;
                                                }
                                                else
                                                {
                                                    yukkuriMove.reqMomiStyleR = yukkuriMove.orijinalMomiStyleR;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                eatTime -= Time.deltaTime;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Player click handler. It turns the object on, restores gravity and makes the collider solid
    /// before any range check. That undoes the trigger and no-gravity state food takes on when
    /// attached to an eater.
    /// </summary>
    void OnMouseDown2()
    {
        onOff = true;
        myRigid.useGravity = true;
        GetComponent<Collider>().isTrigger = false;
        // The object acts only when it is within 15 units of the camera, is not an animal and is
        // past the grace period. A push or pick-up further needs the right mouse button released
        // and a distance of 6 or less.
        if (startTime <= 0 && !animal
             && Vector3.Distance(transform.position, Camera.main.transform.position) <= 15)
        {
            if (!Input.GetMouseButton(1)
                && Vector3.Distance(Camera.main.transform.position, transform.position) <= 6)
            {
                // In pickMode, a click requests carrying through MoveRoom.reqCarryObj when no
                // request is pending. A click on the object MoveRoom already has as carryObj
                // instead starts the drag that FixedUpdate runs. The camera must have a parent
                // with MoveRoom, and the camera itself must carry YukkuriSpawn.
                if (Camera.main.transform.GetComponent<YukkuriSpawn>().pickMode)
                {
                    if (Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj == gameObject)
                    {
                        osoraFlag = true;
                        Camera.main.transform.parent.GetComponent<MoveRoom>().osoraFlag = true;
                    }
                    else if (Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj == null)
                    {
                        Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj = gameObject;
                    }
                }
                else
                {
                    // Outside pickMode, the object is shoved away from the camera with a force
                    // proportional to its offset and mass. At 2 units with mass 1 the force is
                    // 600, so nearer objects get a smaller push.
                    Vector3 pos = transform.position - Camera.main.transform.position;
                    myRigid.AddForce(pos * myRigid.mass * 300);
                    audios.Play();
                    if (kyoufuObj != null)
                    {
                        // The spawned sphere is tagged Mezamashi and gets limitSize 30 and this
                        // object as myMaster. kyoufuObj must carry a DestroySphere component.
                        if (sphere == null)
                        {
                            sphere = Instantiate(kyoufuObj, transform.position, transform.rotation);
                            sphere.tag = "Mezamashi";
                            sphere.GetComponent<DestroySphere>().limitSize = 30;
                            sphere.GetComponent<DestroySphere>().myMaster = gameObject;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Lets food resting against a larger Yukkuri-tagged object go into its mouth. After the grace
    /// period, food of at least 0.14 x scale that touches a larger one records it as yukkuriMove.
    /// If the eater passes its tests and its bero holds nothing, the food attaches and takes one
    /// bite; if not, loose food can become the eater's myTakara.
    /// </summary>
    void OnCollisionStay(Collision col)
    {
        if (food)
        {
            if (startTime <= 0)
            {
                if ((transform.localScale.x >= 0.14f)
                    && col.gameObject.tag == "Yukkuri")
                {
                    if (transform.localScale.x < col.gameObject.transform.localScale.x)
                    {
                        // This local ymove hides the car field of the same name, and only
                        // yukkuriMove carries the eater beyond this call.
                        YukkuriMove2 ymove = col.gameObject.GetComponent<YukkuriMove2>();
                        yukkuriMove = ymove;
                        if (ymove.kuufukuTime <= 400 || ymove.seikaku < 50 || ymove.foodSearchTime <= 0)
                        {
                            if (ymove.healthTime > 0 && ymove.jumyouTime > 0 && ymove.bero.childCount == 0)
                            {
                                // Parenting to bero at local zero places the food in the mouth.
                                // Turning off gravity and making the collider a trigger stops
                                // physics from pushing it out and also ends collision callbacks
                                // for it, so every later bite comes from Update through
                                // yukkuriMove.
                                transform.parent = ymove.bero;
                                transform.localPosition = Vector3.zero;
                                myRigid.useGravity = false;
                                GetComponent<Collider>().isTrigger = true;
                                if (seichouEiyou >= 0.0003f)
                                {
                                    PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + 1);
                                }

                                // Collision bites shrink the food by 5% only, so 0.2 becomes 0.19.
                                transform.localScale *= 0.95f;
                                // gokkun is swapped in only when nothing is playing, and the
                                // current clip is played either way.
                                if (transform.localScale.x < 0.14f && !audios.isPlaying)
                                {
                                    audios.clip = gokkun;
                                }
                                audios.Play();
                                ymove.lastFood = gameObject.name;
                                // The eater's eatTime grows by 2 to 4 seconds and is capped at 5
                                // on this path.
                                ymove.eatTime = ymove.eatTime + Random.Range(2.0f, 4.0f);
                                if (ymove.eatTime > 5)
                                {
                                    ymove.eatTime = 5;
                                }
                                ymove.kuufukuTime += kuufuku * ((1.0f / ymove.taichou) * 1.0f);
                                ymove.healthTime += health;
                                ymove.kanjouTime += happy;
                                ymove.hotTime += hotTemp;
                                ymove.seichouEiyou = seichouEiyou;
                                if (hotTemp < 0)
                                {
                                    if (ymove.bodyTemp > 20)
                                    {
                                        ymove.bodyTemp = 20;
                                    }
                                }

                                ymove.damageTime += damage;
                                if (ymove.kanjouTime >= 0)
                                {
                                    if (Random.Range(0, 2) == 1)
                                    {
                                        ymove.smileTime = 3;
                                    }
                                    ymove.aijouTime += happy * 0.40f;
                                }
                                if (Random.Range(0, 10) == 1)
                                {
                                    ymove.koukando += happy * 0.01f;
                                }
                                if (sleep == 0)
                                {
                                    if (ymove.sleepTime < 495)
                                    {
                                        ymove.sleepTime = Random.Range(300, 350);
                                    }
                                    else
                                    {
                                        ymove.sleepTime = 0;
                                    }
                                }
                                else
                                {
                                    ymove.sleepTime += sleep;
                                    if (ymove.sleepTime > 491)
                                    {
                                        ymove.sleepTime = 491;
                                    }
                                }
                                if (health >= 30 && ymove.hairNumber == 0 && Random.Range(0, 30) == 1)
                                {
                                    ymove.reqHairNumber += 1;
                                }
                                else if (health >= 30 && ymove.hairNumber >= 1)
                                {
                                    if (ymove.hairNumber == 1 && Random.Range(0, 40) == 1)
                                    {
                                        ymove.reqHairNumber += 1;
                                    }
                                    // Unlike the Update bite, this path gives myType 5 no momi
                                    // changes.
                                    if ((ymove.myType >= 0 && ymove.myType <= 1) || (ymove.myType >= 10))
                                    {
                                        if (ymove.reqMomiStyleL == 0)
                                        {
                                            if (ymove.orijinalMomiStyleL != ymove.reqMomiStyleL)
                                            {
                                                if (Random.Range(0, 30) == 2)
                                                {
                                                    if (ymove.orijinalMomiStyleL >= 2 && Random.Range(0, 2) == 1)
                                                    {
                                                        ymove.reqMomiStyleL = ymove.orijinalMomiStyleL - 1;
                                                    }
                                                    else
                                                    {
                                                        ymove.reqMomiStyleL = ymove.orijinalMomiStyleL;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if ((ymove.myType == 0)
                                        || (ymove.myType >= 10))
                                    {
                                        if (ymove.momiageSizeR00 == 0)
                                        {
                                            if (Random.Range(0, 30) == 3)
                                            {
                                                if (ymove.orijinalMomiStyleR >= 2 && Random.Range(0, 2) == 1)
                                                {
                                                    ymove.reqMomiStyleR = ymove.orijinalMomiStyleR - 1;
                                                }
                                                else
                                                {
                                                    ymove.reqMomiStyleR = ymove.orijinalMomiStyleR;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When the eater fails its tests, loose food becomes the eater's
                            // myTakara, unless the current myTakara is itself tagged Food. One
                            // piece of food therefore does not take over from another as the
                            // target.
                            if (transform.parent == null)
                            {
                                if (ymove.myTakara == null || (ymove.myTakara != null && ymove.myTakara.tag != "Food"))
                                {
                                    if (ymove.myTakara != null && ymove.myTakara.transform.parent != null && ymove.myTakara.transform.parent == ymove.carryPos)
                                    {
                                        ymove.myTakara = null;
                                    }
                                    ymove.myTakara = gameObject;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles first contact after the grace period, according to the role flags. An autoCar locks
    /// onto a Yukkuri as targetObj, and a car takes one as driver. A plain prop plays its sound and
    /// spawns its kyoufuObj sphere. Food is eaten or bitten, and heart food changes ninshinTime.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (startTime <= 0)
        {
            if (autoCar)
            {
                if (col.gameObject.tag == "Yukkuri")
                {
                    targetObj = col.gameObject;
                }
            }
            else
            {
                if (!autoCar && thiIsCar)
                {
                    if (col.gameObject.tag == "Yukkuri")
                    {
                        // A Yukkuri becomes the driver only when the car has none and the Yukkuri
                        // has no HingeJoint. The car is then resized to a uniform scale equal to
                        // the driver's x scale.
                        if (myDriver == null && col.gameObject.GetComponent<HingeJoint>() == null)
                        {
                            myDriver = col.gameObject.GetComponent<Rigidbody>();
                            ymove = myDriver.GetComponent<YukkuriMove2>();
                            transform.localScale = Vector3.one * myDriver.transform.localScale.x;
                        }
                    }
                }
                // Cars and animals stop here; only other objects go on to the prop and food
                // effects.
                if(!animal)
                {
                    if(!thiIsCar)
                    {
                        // A non-food prop plays its sound on every qualifying hit, but it spawns a
                        // new kyoufuObj sphere only when the last one is gone.
                        if (!food)
                        {
                            audios.Play();
                            if (kyoufuObj != null)
                            {
                                if (sphere == null)
                                {
                                    sphere = Instantiate(kyoufuObj, transform.position, transform.rotation);
                                    sphere.tag = "Mezamashi";
                                    sphere.GetComponent<DestroySphere>().limitSize = 30;
                                    sphere.GetComponent<DestroySphere>().myMaster = gameObject;
                                }
                            }
                        }
                        else
                        {
                            if (col.gameObject.tag == "Yukkuri")
                            {
                                if (!heart)
                                {
                                    // && binds tighter than ||. Food therefore bites either when
                                    // it is at least 0.14 and smaller than the Yukkuri, or, for
                                    // kuufuku 123 food, on a 1-in-5 roll regardless of size, since
                                    // Random.Range(0,5) returns 0 to 4.
                                    if ((transform.localScale.x >= 0.14f) && transform.localScale.x < col.gameObject.transform.localScale.x
                                        || (kuufuku == 123 && Random.Range(0,5) == 0))
                                    {
                                        YukkuriMove2 ymove = col.gameObject.GetComponent<YukkuriMove2>();
                                        yukkuriMove = ymove;
                                        // Only a Yukkuri with positive healthTime and jumyouTime
                                        // and an empty bero takes the food into its mouth. Food
                                        // tagged Unko also needs kuufukuTime of 200 or less, a
                                        // stricter limit than the 400 used in Update.
                                        if (ymove.healthTime > 0 && ymove.jumyouTime > 0)
                                        {
                                            if (ymove.bero.childCount == 0)
                                            {
                                                if (tag != "Unko" || (tag == "Unko" && ymove.kuufukuTime <= 200))
                                                {
                                                    transform.parent = ymove.bero;
                                                    transform.localPosition = Vector3.zero;
                                                    myRigid.useGravity = false;
                                                    GetComponent<Collider>().isTrigger = true;
                                                    if (seichouEiyou >= 0.0003f)
                                                    {
                                                        PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + 1);
                                                    }
                                                    // kuufuku 123 food keeps its size and stays silent
                                                    // on this attaching bite.
                                                    if (kuufuku != 123)
                                                        transform.localScale *= 0.95f;
                                                    if (kuufuku != 123)
                                                    {
                                                        if (transform.localScale.x < 0.14f && !audios.isPlaying)
                                                        {
                                                            audios.clip = gokkun;
                                                        }
                                                        audios.Play();
                                                    }
                                                    // The stat changes match the OnCollisionStay bite,
                                                    // with the eater's eatTime capped at 5.
                                                    ymove.lastFood = gameObject.name;
                                                    ymove.eatTime = ymove.eatTime + Random.Range(2.0f, 4.0f);
                                                    if (ymove.eatTime > 5)
                                                    {
                                                        ymove.eatTime = 5;
                                                    }
                                                    ymove.kuufukuTime += kuufuku * ((1.0f / ymove.taichou) * 1.0f);
                                                    ymove.healthTime += health;
                                                    ymove.kanjouTime += happy;
                                                    ymove.hotTime += hotTemp;
                                                    ymove.seichouEiyou = seichouEiyou;
                                                    if (hotTemp < 0)
                                                    {
                                                        if (ymove.bodyTemp > 20)
                                                        {
                                                            ymove.bodyTemp = 20;
                                                        }
                                                    }

                                                    ymove.damageTime += damage;
                                                    if (ymove.kanjouTime >= 0)
                                                    {
                                                        if (Random.Range(0, 2) == 1)
                                                        {
                                                            ymove.smileTime = 3;
                                                        }
                                                        ymove.aijouTime += happy * 0.40f;
                                                    }
                                                    if (Random.Range(0, 10) == 1)
                                                    {
                                                        ymove.koukando += happy * 0.01f;
                                                    }
                                                    if (sleep == 0)
                                                    {
                                                        if (ymove.sleepTime < 495)
                                                        {
                                                            ymove.sleepTime = Random.Range(300, 350);
                                                        }
                                                        else
                                                        {
                                                            ymove.sleepTime = 0;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ymove.sleepTime += sleep;
                                                        if (ymove.sleepTime > 491)
                                                        {
                                                            ymove.sleepTime = 491;
                                                        }
                                                    }
                                                    if (health >= 30 && ymove.hairNumber == 0 && Random.Range(0, 30) == 1)
                                                    {
                                                        ymove.reqHairNumber += 1;
                                                    }
                                                    else if (health >= 30 && ymove.hairNumber >= 1)
                                                    {
                                                        if (ymove.hairNumber == 1 && Random.Range(0, 40) == 1)
                                                        {
                                                            ymove.reqHairNumber += 1;
                                                        }
                                                        if ((ymove.myType >= 0 && ymove.myType <= 1) || (ymove.myType >= 10))
                                                        {
                                                            if (ymove.reqMomiStyleL == 0)
                                                            {
                                                                if (ymove.orijinalMomiStyleL != ymove.reqMomiStyleL)
                                                                {
                                                                    if (Random.Range(0, 30) == 2)
                                                                    {
                                                                        if (ymove.orijinalMomiStyleL >= 2 && Random.Range(0, 2) == 1)
                                                                        {
                                                                            ymove.reqMomiStyleL = ymove.orijinalMomiStyleL - 1;
                                                                        }
                                                                        else
                                                                        {
                                                                            ymove.reqMomiStyleL = ymove.orijinalMomiStyleL;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        if ((ymove.myType == 0)
                                                            || (ymove.myType >= 10))
                                                        {
                                                            if (ymove.momiageSizeR00 == 0)
                                                            {
                                                                if (Random.Range(0, 30) == 3)
                                                                {
                                                                    if (ymove.orijinalMomiStyleR >= 2 && Random.Range(0, 2) == 1)
                                                                    {
                                                                        ymove.reqMomiStyleR = ymove.orijinalMomiStyleR - 1;
                                                                    }
                                                                    else
                                                                    {
                                                                        ymove.reqMomiStyleR = ymove.orijinalMomiStyleR;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (kuufuku != 123 && ymove.eatTime <= 0 && ymove.bero.childCount == 0)
                                            {
                                                if (kuufuku != 123)
                                                {
                                                    if (transform.localScale.x < 0.14f && !audios.isPlaying)
                                                    {
                                                        audios.clip = gokkun;
                                                    }
                                                    audios.Play();
                                                }
                                                transform.localScale *= 0.95f;
                                                ymove.lastFood = gameObject.name;
                                                ymove.eatTime = ymove.eatTime + Random.Range(2.0f, 4.0f);
                                                if (ymove.eatTime > 5)
                                                {
                                                    ymove.eatTime = 5;
                                                }
                                                ymove.kuufukuTime += kuufuku * ((1.0f / ymove.taichou) * 1.0f);
                                                ymove.healthTime += health;
                                                ymove.kanjouTime += happy;
                                                ymove.hotTime += hotTemp;
                                                ymove.seichouEiyou = seichouEiyou;
                                                if (hotTemp < 0)
                                                {
                                                    if (ymove.bodyTemp > 20)
                                                    {
                                                        ymove.bodyTemp = 20;
                                                    }
                                                }

                                                ymove.damageTime += damage;
                                                if (ymove.kanjouTime >= 0)
                                                {
                                                    if (Random.Range(0, 2) == 1)
                                                    {
                                                        ymove.smileTime = 3;
                                                    }
                                                    ymove.aijouTime += happy * 0.40f;
                                                }
                                                if (Random.Range(0, 10) == 1)
                                                {
                                                    ymove.koukando += happy * 0.01f;
                                                }
                                                if (sleep == 0)
                                                {
                                                    if (ymove.sleepTime < 495)
                                                    {
                                                        ymove.sleepTime = Random.Range(300, 350);
                                                    }
                                                    else
                                                    {
                                                        ymove.sleepTime = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    ymove.sleepTime += sleep;
                                                    if (ymove.sleepTime > 491)
                                                    {
                                                        ymove.sleepTime = 491;
                                                    }
                                                }
                                                if (health >= 30 && ymove.hairNumber == 0 && Random.Range(0, 30) == 1)
                                                {
                                                    ymove.reqHairNumber += 1;
                                                }
                                                else if (health >= 30 && ymove.hairNumber >= 1)
                                                {
                                                    if (ymove.hairNumber == 1 && Random.Range(0, 40) == 1)
                                                    {
                                                        ymove.reqHairNumber += 1;
                                                    }
                                                    if ((ymove.myType >= 0 && ymove.myType <= 1) || (ymove.myType >= 10))
                                                    {
                                                        if (ymove.reqMomiStyleL == 0)
                                                        {
                                                            if (ymove.orijinalMomiStyleL != ymove.reqMomiStyleL)
                                                            {
                                                                if (Random.Range(0, 30) == 2)
                                                                {
                                                                    if (ymove.orijinalMomiStyleL >= 2 && Random.Range(0, 2) == 1)
                                                                    {
                                                                        ymove.reqMomiStyleL = ymove.orijinalMomiStyleL - 1;
                                                                    }
                                                                    else
                                                                    {
                                                                        ymove.reqMomiStyleL = ymove.orijinalMomiStyleL;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if ((ymove.myType == 0)
                                                        || (ymove.myType >= 10))
                                                    {
                                                        if (ymove.momiageSizeR00 == 0)
                                                        {
                                                            if (Random.Range(0, 30) == 3)
                                                            {
                                                                if (ymove.orijinalMomiStyleR >= 2 && Random.Range(0, 2) == 1)
                                                                {
                                                                    ymove.reqMomiStyleR = ymove.orijinalMomiStyleR - 1;
                                                                }
                                                                else
                                                                {
                                                                    ymove.reqMomiStyleR = ymove.orijinalMomiStyleR;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Food that fails the size test still gets a bite without
                                        // attaching, provided the Yukkuri's eatTime is 0 or less
                                        // and its bero is empty. This path has no healthTime,
                                        // jumyouTime or Unko test. It shrinks the food by 5% even
                                        // for kuufuku 123 food.
                                        YukkuriMove2 ymove = col.gameObject.GetComponent<YukkuriMove2>();
                                        yukkuriMove = ymove;
                                        if (ymove.eatTime <= 0 && ymove.bero.childCount == 0)
                                        {
                                            if (kuufuku != 123)
                                            {
                                                if (transform.localScale.x < 0.14f && !audios.isPlaying)
                                                {
                                                    audios.clip = gokkun;
                                                }
                                                audios.Play();
                                            }
                                            transform.localScale *= 0.95f;
                                            ymove.lastFood = gameObject.name;
                                            ymove.eatTime = ymove.eatTime + Random.Range(2.0f, 4.0f);
                                            if (ymove.eatTime > 5)
                                            {
                                                ymove.eatTime = 5;
                                            }
                                            ymove.kuufukuTime += kuufuku * ((1.0f / ymove.taichou) * 1.0f);
                                            ymove.healthTime += health;
                                            ymove.kanjouTime += happy;
                                            ymove.hotTime += hotTemp;
                                            ymove.seichouEiyou = seichouEiyou;
                                            if (hotTemp < 0)
                                            {
                                                if (ymove.bodyTemp > 20)
                                                {
                                                    ymove.bodyTemp = 20;
                                                }
                                            }

                                            ymove.damageTime += damage;
                                            if (ymove.kanjouTime >= 0)
                                            {
                                                if (Random.Range(0, 2) == 1)
                                                {
                                                    ymove.smileTime = 3;
                                                }
                                                ymove.aijouTime += happy * 0.40f;
                                            }
                                            if (Random.Range(0, 10) == 1)
                                            {
                                                ymove.koukando += happy * 0.01f;
                                            }
                                            if (sleep == 0)
                                            {
                                                if (ymove.sleepTime < 495)
                                                {
                                                    ymove.sleepTime = Random.Range(300, 350);
                                                }
                                                else
                                                {
                                                    ymove.sleepTime = 0;
                                                }
                                            }
                                            else
                                            {
                                                ymove.sleepTime += sleep;
                                                if (ymove.sleepTime > 491)
                                                {
                                                    ymove.sleepTime = 491;
                                                }
                                            }
                                            if (health >= 30 && ymove.hairNumber == 0 && Random.Range(0, 30) == 1)
                                            {
                                                ymove.reqHairNumber += 1;
                                            }
                                            else if (health >= 30 && ymove.hairNumber >= 1)
                                            {
                                                if (ymove.hairNumber == 1 && Random.Range(0, 40) == 1)
                                                {
                                                    ymove.reqHairNumber += 1;
                                                }
                                                if ((ymove.myType >= 0 && ymove.myType <= 1) || (ymove.myType >= 10))
                                                {
                                                    if (ymove.reqMomiStyleL == 0)
                                                    {
                                                        if (ymove.orijinalMomiStyleL != ymove.reqMomiStyleL)
                                                        {
                                                            if (Random.Range(0, 30) == 2)
                                                            {
                                                                if (ymove.orijinalMomiStyleL >= 2 && Random.Range(0, 2) == 1)
                                                                {
                                                                    ymove.reqMomiStyleL = ymove.orijinalMomiStyleL - 1;
                                                                }
                                                                else
                                                                {
                                                                    ymove.reqMomiStyleL = ymove.orijinalMomiStyleL;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                if ((ymove.myType == 0)
                                                    || (ymove.myType >= 10))
                                                {
                                                    if (ymove.momiageSizeR00 == 0)
                                                    {
                                                        if (Random.Range(0, 30) == 3)
                                                        {
                                                            if (ymove.orijinalMomiStyleR >= 2 && Random.Range(0, 2) == 1)
                                                            {
                                                                ymove.reqMomiStyleR = ymove.orijinalMomiStyleR - 1;
                                                            }
                                                            else
                                                            {
                                                                ymove.reqMomiStyleR = ymove.orijinalMomiStyleR;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Heart food acts once. It needs a scale above 0 and then sets
                                    // its scale to zero. That lets Update destroy it after the
                                    // grace period: at once for kuufuku 123, otherwise once its
                                    // sound ends.
                                    if (transform.localScale.x > 0)
                                    {
                                        YukkuriMove2 ymove = col.gameObject.GetComponent<YukkuriMove2>();
                                        // A ninshinTime of 0 or less becomes 600, above 60 it is
                                        // cut to 60, and anything from just above 0 up to 60
                                        // becomes 20. Traced: a Yukkuri at 0 goes to 600, a second
                                        // heart drops it to 60 and a third to 20.
                                        if (ymove.ninshinTime <= 0)
                                        {
                                            ymove.ninshinTime = 600;
                                        }
                                        else
                                        if (ymove.ninshinTime > 60)
                                        {
                                            ymove.ninshinTime = 60;
                                        }
                                        else
                                        {
                                            ymove.ninshinTime = 20;
                                        }
                                        if(kuufuku != 123)
                                        audios.Play();
                                        transform.localScale = Vector3.zero;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Objects without ammo are destroyed by fireball triggers. A fireball must match both the tag
    /// and the exact instance name, and Instantiate names an instance after its source object with
    /// "(Clone)" appended.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if(myAmmo == null)
        {
            if ((col.gameObject.tag == "FireBall" && col.gameObject.name == "FireBall2(Clone)") || (col.gameObject.tag == "FireBallLove" && col.gameObject.name == "FireBall2Love(Clone)"))
            {
                // For a Rope, the child at index 2 under its first child is released before the
                // rope is destroyed. Its HingeJoint is removed, its YukkuriMove2.rope is cleared
                // and it is unparented, so it does not go down with the rope's hierarchy. That
                // child must carry both components.
                if (gameObject.tag == "Rope")
                {
                    if (transform.GetChild(0).childCount > 2)
                    {
                        Destroy(transform.GetChild(0).GetChild(2).GetComponent<HingeJoint>());
                        transform.GetChild(0).GetChild(2).GetComponent<YukkuriMove2>().rope = false;
                        transform.GetChild(0).GetChild(2).parent = null;
                    }
                }
                // Anything not tagged Food adds 1 to the money value when destroyed this way.
                if (gameObject.tag != "Food")
                {
                    PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + 1);
                }
                Destroy(gameObject);
            }
        }
        // A Press trigger sets the velocity away from its position at ten times the offset, so 0.3
        // units away gives speed 3. This still runs after a Destroy above, since Destroy takes
        // effect at the end of the frame.
        if (col.gameObject.tag == "Press")
        {
            myRigid.velocity = (transform.position - col.gameObject.transform.position) * 10;
        }
    }

    /// <summary>
    /// Inside a GomiBako trigger, an object without noSale adds 10 to the money value, spawns
    /// YukkuriSpawn.DeathSound01 at its own position and is destroyed. The main camera must carry
    /// YukkuriSpawn.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "GomiBako")
        {
            if (!noSale)
            {
                PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + 10);
                Instantiate(Camera.main.transform.GetComponent<YukkuriSpawn>().DeathSound01, transform.position, transform.rotation).transform.position = transform.position;
                Destroy(gameObject);
            }
        }
    }
}
