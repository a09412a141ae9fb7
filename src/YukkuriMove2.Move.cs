/*
 * Drives a creature's facial state and movement from the timer and mood fields shared across this
 * partial class. Cry reads mood, trauma, health and affection to switch the MRhoppe, yodare and
 * tear renderers, grows tear balls and drops reusable namidaObj spheres, and pulls kanjouTime back
 * toward 0. Move manages myTakara, runs the timed kokohore cycle that can produce food, an item or
 * a house, and refreshes grounded through a throttled sphere cast. It then picks a target, turns
 * toward it, and applies short bursts of Rigidbody force scaled by size, health, hats and mood.
 * Timers step by Time.deltaTime, so rates are per second when called once per frame, and the two
 * voice pickers only write kakegoeClip.
 */
using UnityEngine;




//ゆっくりのクラス
public partial class YukkuriMove2 : MonoBehaviour
{
    //ゆっくりの"泣き"を管理する関数
    private void Cry()
    {
        // The MRhoppe renderers turn on when any one of three affection measures passes its
        // threshold: aijouTime 100, koukando 70 or surisuriTime 10. Otherwise both turn off, so
        // the state is recomputed on every call rather than latched.
        if (aijouTime >= 100f || koukando >= 70f || surisuriTime >= 10f)
        {
            MRhoppeR.enabled = true;
            MRhoppeL.enabled = true;
        }
        else
        {
            MRhoppeR.enabled = false;
            MRhoppeL.enabled = false;
        }
        //ストレスやツラい気持ちにより「よだれ」を出す
        if (seikaku < 10f || sutoresu >= 95f)
        { yodare.gameObject.SetActive(true); }
        else
        { yodare.gameObject.SetActive(false); }
        //ゆっくりに悲しい時や辛い時がやってきたら潤んだ目をしよう
        if (kanjouTime <= -1f || toraumaTime > 0f || healthTime <= 40f)
        {
            // The test includes kanjouTime of exactly -1, which already counts as sad above, so
            // any trauma resets kanjouTime to -5 unless it is already below -1.
            if (toraumaTime > 0f && kanjouTime >= -1f)
            {
                //トラウマがあるならそんなゆっくりが感情無い状態ってのはないので強制的に悲しいかおにして、怒れなくする。
                kanjouTime = -5f;
            }
            // Anger is zeroed on every call while toraumaTime is positive.
            if (toraumaTime > 0f && ikariTime > 0f)
            {
                ikariTime = 0f;
            }
            // With the floor of -60 and the climb of 0.5 per second on the next line, the deepest
            // sadness takes about 118 seconds of calls to rise to -1.
            if (kanjouTime < -60f)
            {
                kanjouTime = -60f;
            }
            kanjouTime += Time.deltaTime * 0.5f;
            MRnamidaBallR.enabled = true;
            MRnamidaBallL.enabled = true;
            // Once the right ball passes 2.5 it drops a tear. The sphere is created from namidaObj
            // on first use and only re-enabled after that, then placed at the ball, and the ball
            // restarts small.
            if (namidaScaleR > 2.5f)
            {
                if (namidaSphereR == null) { namidaSphereR = Instantiate(namidaObj); }
                else { namidaSphereR.SetActive(true); }
                namidaSphereR.transform.position = namidaBallR.position;
                // Parenting to mabutaDownL before setting localScale makes the sphere's world
                // scale namidaScaleR times that transform's scale. Clearing the parent afterwards
                // keeps that world scale, so the detached drop stays where it was left.
                namidaSphereR.transform.parent = mabutaDownL;
                namidaSphereR.transform.localScale = new Vector3(namidaScaleR, namidaScaleR, namidaScaleR);
                namidaSphereR.transform.parent = null;
                // The reset value is random for each side, so the two eyes reach 2.5 at different
                // times.
                namidaScaleR = Random.Range(0f, 0.1f);
            }
            else
            {
                // While sad, the growth rate is -kanjouTime/10 per second, so kanjouTime -20 grows
                // the ball by 2 per second and drops a tear about 1.25 s after a reset. With
                // kanjouTime at 0 or above (the low-health trigger), the rate is healthTime/10, so
                // healthTime 30 gives 3 per second.
                if (kanjouTime < 0f)
                {
                    namidaScaleR += -Time.deltaTime * (kanjouTime * 0.1f);
                }
                else
                {
                    namidaScaleR += Time.deltaTime * (healthTime * 0.1f);
                }
            }
            // The ball is squashed to 75% along its local X while Y and Z follow the scale
            // directly.
            namidaBallR.localScale = new Vector3(namidaScaleR * 0.75f, namidaScaleR, namidaScaleR);
            // The left side repeats the right-side logic with its own scale, ball and sphere.
            if (namidaScaleL > 2.5f)
            {
                if (namidaSphereL == null) { namidaSphereL = Instantiate(namidaObj); }
                else { namidaSphereL.SetActive(true); }
                namidaSphereL.transform.position = namidaBallL.position;
                namidaSphereL.transform.parent = mabutaDownL;
                namidaSphereL.transform.localScale = new Vector3(namidaScaleL, namidaScaleL, namidaScaleL);
                namidaSphereL.transform.parent = null;
                namidaScaleL = Random.Range(0f, 0.1f);
            }
            else
            {
                if (kanjouTime < 0f)
                {
                    namidaScaleL += -Time.deltaTime * (kanjouTime * 0.1f);
                }
                else
                {
                    namidaScaleL += Time.deltaTime * (healthTime * 0.1f);
                }
            }
            namidaBallL.localScale = new Vector3(namidaScaleL * 0.75f, namidaScaleL, namidaScaleL);
    }
        else
        {
            // Outside the sad states, kanjouTime of 1 or more counts as happy. It is capped at 60
            // and falls by 1 per second, so a full value takes about a minute to drop below 1.
            if (kanjouTime >= 1f)
            {
                if (kanjouTime > 60f) { kanjouTime = 60f; }
                kanjouTime -= Time.deltaTime;
                // With aijouTime at 150 or more the balls show and grow by 1 per second, resetting
                // once over 2.5. No sphere is dropped in this branch.
                if ((aijouTime >= 150f))
                {
                    MRnamidaBallR.enabled = true;
                    MRnamidaBallL.enabled = true;
                    if (namidaScaleR > 2.5f)
                    {
                        namidaScaleR = Random.Range(0.5f, 0.1f);
                    }
                    else
                    {
                        namidaScaleR += Time.deltaTime * 1f;
                    }
                    namidaBallR.localScale = new Vector3(namidaScaleR * 0.75f, namidaScaleR, namidaScaleR);
                    
                    if (namidaScaleL > 2.5f)
                    {
                        namidaScaleL = Random.Range(0.5f, 0.1f);
                    }
                    else
                    {
                        namidaScaleL += Time.deltaTime * 1f;
                    }
                    namidaBallL.localScale = new Vector3(namidaScaleL * 0.75f, namidaScaleL, namidaScaleL);
                    
                }
                
            }
            else
            {
                // Any kanjouTime between -1 and 1 that reaches this point snaps to 0 and hides
                // both balls. For example, -0.5 with no trauma and healthTime above 40 becomes 0.
                kanjouTime = 0f;
                MRnamidaBallR.enabled = false;
                MRnamidaBallL.enabled = false;
            }
        }
    }
    //ゆっくりの"行動"を管理する関数
    private void Move()
    {
        // CreateTalkSphere runs at the start of every call, before any state checks.
        CreateTalkSphere();
        if (kaeshiteTime > 0f)
        {
            kaeshiteTime -= Time.deltaTime;
        }
        // myTakara bookkeeping is skipped while the current target is tagged LookMe.
        if (targetObj == null || targetObj.tag != "LookMe")
        {


            if (myTakara != null)
            {
                // When takaraPlayTime reaches zero, a carried non-Food item is let go. The
                // creature targets the item only if it is undamaged and kuufukuTime is at least
                // 400.
                takaraPlayTime -= Time.deltaTime;
                if (takaraPlayTime <= 0f)
                {
                    if (myTakara.transform.parent == carryPos && myTakara.tag != "Food")
                    {
                        myTakara.transform.parent = null;
                    }
                    if (damageTime <= 0f && kuufukuTime >= 400f && myTakara.tag != "Food")
                    {
                        targetObj = myTakara;
                    }
                    // Thirty seconds past zero, the timer is re-rolled to a whole number from 5 to
                    // 29 (the int Range excludes its max). A Ball is destroyed, any other non-Food
                    // item is only forgotten, and Food stays in myTakara.
                    if (takaraPlayTime < -30f)
                    {
                        takaraPlayTime = Random.Range(5, 30);
                        if (myTakara.tag != "Food")
                        {
                            if (myTakara.tag == "Ball")
                            {
                                Destroy(myTakara);
                            }
                            else
                            {
                                myTakara = null;
                            }
                        }
                    }
                }
                // A loose item farther than 3 + taichou is given up the same way; with taichou 1
                // that is a 4-unit leash.
                if ((myTakara != null) && (myTakara.transform.parent == null) && Vector3.Distance(transform.position, myTakara.transform.position) > (3f + taichou))
                {
                    if (myTakara.tag == "Ball")
                    {
                        Destroy(myTakara);
                    }
                    else
                    {
                        myTakara = null;
                    }
                }
            }
        }
        // The kokohore cycle runs only outside a room, unparented and grounded. Otherwise the
        // final else below destroys any kokohore object without touching its timer.
        if ((!inRoom) && (transform.parent == null) && (grounded))
        {
            // Sleep (400 or more), damage, eating, helping or ikareFlag block the cycle. If the
            // timer had already run out, it is re-rolled to 60–599 seconds and the object removed,
            // so the cycle restarts from scratch later.
            if (sleepTime < 400
                && damageTime <= 0f
                && eatTime <= 0f
                && helpTime <= 0f
                && !ikareFlag)
            {
                // A kokohoreTime of 0 or below means the cycle is running; positive values count
                // down to the next start.
                if (kokohoreTime <= 0f)
                {
                    if (myTakara != null)
                    {
                        // On each call in the cycle, a loose or carried myTakara is let go and
                        // destroyed unless tagged BallVip, Enemy or Yukkuri.
                        if ((myTakara.transform.parent == null) || (myTakara.transform.parent == carryPos))
                        {
                            myTakara.transform.parent = null;
                            if (myTakara.tag != "BallVip" && myTakara.tag != "Enemy" && myTakara.tag != "Yukkuri")
                            {
                                Destroy(myTakara);
                            }
                        }
                    }
                    // The kokohore object is spawned once as a child rotated 270° about X, and
                    // later calls take the else path.
                    if (kokohore == null)
                    {
                        kokohore = Instantiate(kokohoreObj, transform.position, Quaternion.Euler(0, 0, 0));
                        kokohore.transform.parent = transform;
                        kokohore.transform.localRotation = Quaternion.Euler(270, 0, 0);
                    }
                    else
                    {
                        // The cycle times out when kokohoreTime reaches -20, about 20 seconds
                        // after it began, and gives no reward.
                        if (kokohoreTime <= -20f)
                        {
                            Destroy(kokohore);
                            kokohoreTime = Random.Range(60, 600);
                        }
                        else
                        {
                            yogoreTime += Time.deltaTime * 2f;
                            kokohoreTime -= Time.deltaTime;
                            // The success check is 1-in-100 times 1-in-4, so about 1 call in 400
                            // succeeds. At 60 calls per second that averages near 6.7 seconds,
                            // inside the 20-second limit.
                            if (Random.Range(0, 100) == 1 && Random.Range(0, 4) == 1)
                            {
                                Destroy(kokohore);
                                kokohoreTime = Random.Range(60, 600);
                                // The mood reward applies only when kanjouTime is not negative:
                                // +30 kanjouTime, aijouTime raised to at least 100, and +5
                                // smileTime.
                                if (kanjouTime >= 0f)
                                {
                                    kanjouTime += 30f;
                                    if (aijouTime < 100f)
                                    {
                                        aijouTime = 100f;
                                    }
                                    smileTime += 5f;
                                }

                                // Food is found on a coin flip, or always when kuufukuTime is
                                // below 50. Any myFood already held is destroyed first, so at most
                                // one exists from here.
                                if (Random.Range(0, 2) == 1 || kuufukuTime < 50f)
                                {
                                    if (myFood != null) { Destroy(myFood); }
                                    // foodRoll is 0–39. Weights: acorn 16, mushroom 15, orange 5, banana
                                    // 4 (out of 40). The last branch catches 36–39.
                                    int foodRoll = Random.Range(0, 40);
                                    if (foodRoll <= 15)
                                    {
                                        myFood = Instantiate(yukkuriSpawn.donguriObj, carryPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                    else if(foodRoll <= 30)
                                    {
                                        myFood = Instantiate(yukkuriSpawn.kinokoObj, carryPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                    else if(foodRoll <= 35)
                                    {
                                        myFood = Instantiate(yukkuriSpawn.orangeObj, carryPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                    else if(foodRoll <= 40)
                                    {
                                        myFood = Instantiate(yukkuriSpawn.bananaObj, carryPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                }
                                else
                                {
                                    // takaraRoll is 0–19. Weights: rock ball 3, ball 2, nut 2, shoe 2,
                                    // ring 2, house01 5, house02 4 (out of 20).
                                    int takaraRoll = Random.Range(0, 20);
                                    if (takaraRoll <= 2)
                                    {
                                        myTakara = Instantiate(yukkuriSpawn.rockBallObj, hatPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                    else if (takaraRoll <= 4)
                                    {
                                    myTakara = Instantiate(yukkuriSpawn.ballObj, hatPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                    else if (takaraRoll <= 6)
                                    {
                                        myTakara = Instantiate(yukkuriSpawn.nutObj, hatPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                    else if (takaraRoll <= 8)
                                    {
                                        myTakara = Instantiate(yukkuriSpawn.shoeObj, hatPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                    else if (takaraRoll <= 10)
                                    {
                                        myTakara = Instantiate(yukkuriSpawn.ringObj, hatPos.position, Quaternion.Euler(0, 0, 0));
                                    }
                                    else if (takaraRoll <= 15)
                                    {
                                        // Rolls 11–15 give a house01 scaled by taichou if myHouse
                                        // is empty. If a house already exists, the find becomes a
                                        // donguriObj at carryPos.
                                        if (myHouse == null)
                                        {
                                            myHouse = Instantiate(yukkuriSpawn.house01Obj, hatPos.position, Quaternion.Euler(0, 0, 0));
                                            myHouse.transform.localScale = Vector3.one * taichou;
                                        }
                                        else
                                        {
                                            myFood = Instantiate(yukkuriSpawn.donguriObj, carryPos.position, Quaternion.Euler(0, 0, 0));
                                        }
                                    }
                                    else
                                    {
                                        // Rolls 16–19 give a house02, or a rockBallObj when a
                                        // house exists, so this path never creates a second house.
                                        if (myHouse == null)
                                        {
                                        myHouse = Instantiate(yukkuriSpawn.house02Obj, hatPos.position, Quaternion.Euler(0, 0, 0));
                                        myHouse.transform.localScale = Vector3.one * taichou;
                                        }
                                        else
                                        {
                                        myTakara = Instantiate(yukkuriSpawn.rockBallObj, hatPos.position, Quaternion.Euler(0, 0, 0));
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                else
                {
                    // Counts down toward the next cycle start.
                    kokohoreTime -= Time.deltaTime;
                }
            }
            else
            {
                if (kokohoreTime <= 0)
                {
                    kokohoreTime = Random.Range(60, 600);
                    if (kokohore != null)
                    {
                        Destroy(kokohore);
                    }
                }
            }
        }
        else
        {
            if (kokohore != null)
            {
                Destroy(kokohore);
            }
        }
        // aijouTime is capped at 160 and then decays by 0.3 per second, so falling from 160 to 100
        // takes 200 seconds.
        if (aijouTime > 0f)
        {
            if (aijouTime > 160f) { aijouTime = 160f; }
            aijouTime -= Time.deltaTime * 0.3f;
        }
        // The ground cast is throttled: the counter steps 0, 1, 2, and at 3 it resets and casts,
        // so one call in four refreshes grounded. A hit also clears fallTime and osoraPower.
        if (groundCheckTime > 2)
        {
            groundCheckTime = 0;
            RaycastHit hit;

            // The sphere has radius taichou/3, starts half of taichou above the pivot, and sweeps
            // down transform.localScale.x × 0.8 against the whatGround layers.
            if (Physics.SphereCast(transform.position + Vector3.up * (taichou / 2f), taichou / 3f, Vector3.down, out hit, transform.localScale.x * 0.8f, whatGround))
            {
                grounded = true;
                fallTime = 0;
                osoraPower = 0;
                
           
            }
            else
            {
                grounded = false;
            }
        }
        else
        {
            groundCheckTime++;
        }
        if (damageTime > 0f)
        {
            // && binds tighter than ||, so the 1-in-10 shout needs sleepTime below 490. A
            // korokoroTime of 20 or more shouts on every damaged call regardless of sleep.
            if (sleepTime < 490 && Random.Range(0, 10) == 1 || korokoroTime >= 20f)
            {
                KakegoeSelect();
            }
            damageTime -= Time.deltaTime;
            
        }
        // Constraints are cleared when damaged, asleep (400 or more), or moving faster than 10 on
        // X or Y; Z speed is not checked. No line in this method restores them.
        if (damageTime > 0f
            || sleepTime >= 400
            || rigidY.velocity.x < -10f
            || rigidY.velocity.x > 10f
            || rigidY.velocity.y < -10f
            || rigidY.velocity.y > 10f
            )
        {
            rigidY.constraints = RigidbodyConstraints.None;
        }
        if (peroperoTime > 0f)
        {
            peroperoTime -= Time.deltaTime;
            // peroperoTarget is cleared only on the call where the timer crosses zero.
            if (peroperoTime <= 0f)
            {
                peroperoTarget = null;
            }
        }
        // All steering and pushing happen only when sleepTime is below 490 and the creature is
        // undamaged; the final else only idles the animation.
        if (sleepTime < 490
            && damageTime <= 0)
        {
            if (rndmTargetTime <= 0f)
            {
                // A new wander point is chosen every 2–6 seconds, using whole-number offsets from
                // -10 to 9 on X and Z around the current position.
                rndmTargetTime = Random.Range(2f, 6f);
                rndmTargetPos = transform.position + Vector3.forward * Random.Range(-10, 10) + Vector3.right * Random.Range(-10, 10);
            }
            else
            {
                rndmTargetTime -= Time.deltaTime;
            }
            if (smileTime > 0f)
            {
                if (smileTime > 60f) { smileTime = 60f; }
                smileTime -= Time.deltaTime;
            }
            // runTime grows on every call here, and the sprint logic below re-rolls it once it
            // passes 10.
            runTime += Time.deltaTime;
            if (targetObj != null)
            {
                // Creatures, balls, doorways and the camera are handled in the else branch.
                // Everything else is simply aimed at.
                if (targetObj.tag != "Yukkuri"
                    && targetObj.tag != "Ball"
                    && targetObj.tag != "Genkan"
                    && targetObj != Camera.main.gameObject)
                {
                    targetPos = targetObj.transform.position;
                    // A Hat sitting on another creature's HatPosition makes uramiObj the object
                    // six parents above the hat. This relies on that fixed hierarchy depth, and a
                    // null parent along the chain throws.
                    if (targetObj.tag == "Hat"
                        && targetObj.transform.parent != null
                        && targetObj.transform.parent != transform
                        && targetObj.transform.parent.name == "HatPosition")
                    {
                        uramiObj = targetObj.transform.parent.parent.parent.parent.parent.parent.gameObject;
                    }
                }
                else
                {
                    // myType 10 and above approach a Genkan at their own height, so they turn
                    // level instead of pitching.
                    if (myType >= 10 && targetObj.tag == "Genkan")
                    {
                        Vector3 tempPos = targetObj.transform.position;
                        tempPos.y = transform.position.y;
                        targetPos = tempPos;
                    }
                    else
                    {
                        targetPos = targetObj.transform.position;
                    }
                }
            }
            else
            {
                targetPos = rndmTargetPos;
            }
            // targetPos is never below the creature, so LookRotation can pitch it up but never
            // down. The toileTarget path sets its position after this floor.
            if (targetPos.y < transform.position.y)
            {
                targetPos.y = transform.position.y;
            }
            // A non-null toileTarget overrides the help, family and peroperoTarget choices.
            if (toileTarget == null)
            {
                bool peroperoStop = false;
                if (peroperoTime > 0f
                    && peroperoTarget != null)
                {
                    // Reach is taichou plus the target's X scale plus 0.1. Within reach the timer
                    // ends, the target gets +4 kanjouTime and -1 sutoresu, and it becomes
                    // targetObj. The target must carry a YukkuriMove2 component.
                    if (Vector3.Distance(transform.position, peroperoTarget.transform.position) <= (taichou + peroperoTarget.transform.localScale.x + 0.1f))
                    {
                        //やめてえ
                        peroperoTime = 0f;
                        peroperoTarget.GetComponent<YukkuriMove2>().kanjouTime += 4f;
                        peroperoTarget.GetComponent<YukkuriMove2>().sutoresu -= 1f;
                        targetObj = peroperoTarget;
                        peroperoStop = true;
                    }
                }
                // peroperoStop skips help and family targeting for this call so the new targetObj
                // is not overwritten.
                if (!peroperoStop)
                {
                // When helpTime runs out, helpObj is cleared. While helpTime runs, each call has a
                // 1-in-30 shout, and a set helpObj beats family as the target.
                if (helpTime <= 0f)
                {
                    if(helpObj != null)
                    { helpObj = null; }
                }
                else
                {
                    if (Random.Range(0, 30) == 1)
                    {
                        KakegoeSelect();
                    }
                    helpTime -= Time.deltaTime;
                }
                if (helpObj != null) {
                    targetObj = helpObj;
                    }
                else
                {
                    //もし家族に再会したら顔を見に行く
                    if (kazokuTime <= 0f)
                    {
                        // When kazokuTime is spent it is re-rolled to 0–29 whole seconds. The
                        // first relative within 10 units wins, checked in order: children,
                        // myKoibito, myMama, myPapa, myAne, myImo.
                        kazokuTime = Random.Range(0, 30);
                        if (myChild1 != null && Vector3.Distance(transform.position, myChild1.transform.position) <= 10f) {
                            targetObj = myChild1;
                            }
                        else if(myChild2 != null && Vector3.Distance(transform.position, myChild2.transform.position) <= 10f) {
                            targetObj = myChild2;
                            }
                        else if (myChild3 != null && Vector3.Distance(transform.position, myChild3.transform.position) <= 10f) {
                            targetObj = myChild3;
                        }
                        else if (myKoibito != null && Vector3.Distance(transform.position, myKoibito.transform.position) <= 10f) {
                            targetObj = myKoibito;
                        }
                        else if (myMama != null && Vector3.Distance(transform.position, myMama.transform.position) <= 10f) {
                            targetObj = myMama;
                        }
                        else if (myPapa != null && Vector3.Distance(transform.position, myPapa.transform.position) <= 10f) {
                             targetObj = myPapa;
                        }
                        else if (myAne1 != null && Vector3.Distance(transform.position, myAne1.transform.position) <= 10f) {
                        targetObj = myAne1;
                        }
                        else if (myAne2 != null && Vector3.Distance(transform.position, myAne2.transform.position) <= 10f) {
                        targetObj = myAne2;
                        }
                        else if (myAne3 != null && Vector3.Distance(transform.position, myAne3.transform.position) <= 10f) {
                        targetObj = myAne3;
                        }
                        else if (myImo1 != null && Vector3.Distance(transform.position, myImo1.transform.position) <= 10f) {
                        targetObj = myImo1;
                        }
                        else if (myImo2 != null && Vector3.Distance(transform.position, myImo2.transform.position) <= 10f) {
                        targetObj = myImo2;
                        }
                        else if (myImo3 != null && Vector3.Distance(transform.position, myImo3.transform.position) <= 10f) {
                        targetObj = myImo3;
                        }
                    }
                    else
                    {
                        kazokuTime -= Time.deltaTime;
                        // Once kazokuTime falls to 15 or below, any relative target is dropped. A
                        // roll of 25 keeps the creature watching for about 10 seconds, while a
                        // roll of 15 or less drops it on the next call.
                        if(kazokuTime <= 15f)
                        {
                            if(targetObj == myAne1
                            || targetObj == myAne2
                            || targetObj == myAne3
                            || targetObj == myChild1
                            || targetObj == myChild2
                            || targetObj == myChild3
                            || targetObj == myImo1
                            || targetObj == myImo2
                            || targetObj == myImo3
                            || targetObj == myKoibito
                            || targetObj == myMama
                            || targetObj == myPapa)
                            {
                                targetObj = null;
                            }
                        }
                    }
                }
                }
            }
            else
            {
                targetObj = toileTarget;
                targetPos = targetObj.transform.position;
            }
            // Once unkoTime reaches 550, any one of three cases triggers the pose: seikaku below
            // 50 with runTime at or below 0 and kanjouTime not negative; seikaku 50 or more,
            // kanjouTime not negative and toileGoTime past 3; or sutoresu 80 or more alone. The
            // pose stops the eat and run animations and turns the creature toward straight up.
            if ((seikaku < 50) && (unkoTime >= 550) && (runTime <= 0) && (kanjouTime >= 0f) || ((unkoTime >= 550f) && (seikaku >= 50f) && (kanjouTime >= 0f) && (toileGoTime > 3f)) || ((unkoTime >= 550f) && (sutoresu >= 80f)))
            {
                animator.SetBool("EatFlag", false);
                animator.SetFloat("RunSpeed", 0f);
                animator.SetBool("UnkoFlag", true);
                targetPos = Vector3.up * 10f + transform.position;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.1f);
            }
            else
            {
                // While parented to the camera, the creature faces the camera; otherwise it faces
                // targetPos. Each call closes 10% of the remaining angle.
                if (transform.parent == Camera.main.transform)
                {
                    targetPos = Camera.main.transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.1f);
                }
                else
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.1f);
                }
            }
            if (talkObj != null)
            {
                // While talking, moveTime is capped at 0.5 and drains 2 per second, so the next
                // burst can start within a quarter second.
                if (moveTime > 0.5f) { moveTime = 0.5f; }
                moveTime -= Time.deltaTime * 2f;//話してたら動かない
            }
            // pressControllA is a one-shot request consumed here. On foot, grounded is re-cast
            // immediately instead of waiting for the throttled check, and a hit pushes 800×taichou
            // both forward and up. In fly mode it sets flyTime to 6 and pushes up only.
            if (pressControllA)
            {
                pressControllA = false;
                if (!flyFlag)
                {
                    RaycastHit hit;

                    if (Physics.SphereCast(transform.position + Vector3.up * (taichou / 2f), taichou / 3f, Vector3.down, out hit, transform.localScale.x * 0.8f, whatGround))
                    {
                        grounded = true;
                    }
                    else
                    {
                        grounded = false;
                    }
                    if (grounded)
                    {

                        rigidY.AddForce(transform.forward * (taichou * 800) + (Vector3.up * taichou * 800));
                    }
                }
                else
                {
                    flyTime = 6;
                    rigidY.AddForce((Vector3.up * taichou * 800));
                }
            }
            // A burst starts when no kokohore cycle is active, moveTime is used up and the
            // creature is not eating. It retargets, shouts, and sets moveTime as the wait before
            // the next burst, longer when there is no target.
            if (kokohoreTime > 0f
            && moveTime <= 0f
            && !animator.GetBool("EatFlag"))
            {
                Target();
                KakegoeSelect();
                if (targetObj != null)
                {
                    moveTime = Random.Range(2f, 4f);             //Movetime = 少しの間だけ動く
                    // Low health stretches the wait by a factor of 2 + (4 - healthTime/10).
                    // healthTime 20 gives 4, turning 2–4 s into 8–16 s; 40 gives 2 and 0 gives 6.
                    // The result is then scaled by taichou.
                    if(healthTime <= 40f)
                    {
                        moveTime *= (2f + (4f - (healthTime / 10f)));
                    }
                }
                else
                {
                    moveTime = Random.Range(5f, 10f);             //Movetime = 少しの間だけ動く
                    if(healthTime <= 40f)
                    {
                        moveTime *= (2f + (4f - (healthTime / 10f)));
                    }
                }
                moveTime *= taichou;
                // These locals shadow the fields. Hats 70–77 replace them with 10 and 6 per
                // taichou, low health halves both, each is floored at 0.1, and then they are
                // scaled ×5 and ×30 into force units. For example, a field moveSpeed of 2 with
                // taichou 1 gives a push of 10.
                float moveSpeed = this.moveSpeed * taichou;
                float jumpPower = this.jumpPower * taichou;
                if (nowHatNumber >= 70 && nowHatNumber <= 77)
                {
                    moveSpeed = 10f * taichou;
                    jumpPower = 6f * taichou;
                }
                if (healthTime <= 40)
                {
                    moveSpeed /= 2f;
                    jumpPower /= 2f;
                }
                if (moveSpeed < 0.1f)
                {
                    moveSpeed = 0.1f;
                }
                if (jumpPower < 0.1f)
                {
                    jumpPower = 0.1f;
                }
                moveSpeed *= 5f;
                jumpPower *= 30f;
                    // songTime of 60 or more, or the active unko pose (the same tests as above
                    // plus UnkoFlag), zeroes both values. The flying branch below still applies
                    // its own minimum upward force.
                    if (songTime >= 60f
                    || ((seikaku < 50f) && (unkoTime >= 550f) && (runTime <= 0) && (kanjouTime >= 0f) && (animator.GetBool("UnkoFlag"))
                    || ((unkoTime >= 550f) && (seikaku >= 50f) && (kanjouTime >= 0f) && (toileGoTime > 3f) && (animator.GetBool("UnkoFlag"))
                    )))
                {
                    moveSpeed = 0f;
                    jumpPower = 0f;
                }
                // nowCostume 98 cuts both values to 40%.
                if (nowCostume == 98)
                {
                    moveSpeed *= 0.4f;
                    jumpPower *= 0.4f;
                }
                // Full movement runs when there is no talk partner or the partner is at least
                // 2×taichou away; a closer partner allows only a plain hop when grounded.
                if (talkObj == null || (talkObj != null && Vector3.Distance(transform.position, talkObj.transform.position) >= taichou * 2f))
                {
                    if (surisuriTime >= 10)
                    {
                        moveSpeed /= 2f;
                        jumpPower /= 2f;
                    }
                    // The seiyoku threshold depends on myType: 3000 for 0, 7000 for 1, and 9000
                    // for 2 and up when not flying. Above it, outside hats 70–77, push rises 1.4×
                    // and moveTime loses one frame's deltaTime.
                    if (((myType == 0 && seiyoku > 3000)
                        || (myType == 1 && seiyoku > 7000)
                        || (myType >= 2 && !flyFlag && seiyoku > 9000)))
                    {
                        //穴の開いた帽子いてると足が遅くなる
                        if (nowHatNumber < 70 || nowHatNumber > 77)
                        {
                            moveTime -= Time.deltaTime;
                            moveSpeed *= 1.4f;
                            jumpPower *= 1.4f;
                        }
                    }
                    if (nowHatNumber >= 76 && nowHatNumber <= 77)
                    {//浮遊帽子はジャンプ力を下げる
                        jumpPower *= 0.4f;
                    }
                    // Ground-style pushes apply while flyTime is under 15, or while a flying
                    // creature is more than 4 units above the camera; everything else takes the
                    // flying branch.
                    if (flyTime < 15 || (flyFlag && transform.position.y > Camera.main.transform.position.y + 4.0f))
                    {
                        // A negative flyTime pushes along the camera's forward axis plus a fixed
                        // 150 along the camera's up axis.
                        if (flyTime < 0)
                        {
                            rigidY.AddForce(Camera.main.transform.forward * (moveSpeed * 8) + Camera.main.transform.up * (150f));
                        }
                        else
                        {
                            //地面に平行な移動なので空中では移動できなくする
                            if (grounded)
                            {
                                // korokoroTime below 30 walks or runs. At 30 or more the creature
                                // rolls, with a 2× push, RunSpeed 21 and a fifth of the wait.
                                if (korokoroTime < 30)
                                {
                                    // runTime above 5 sprints: RunSpeed 11, a 1.05× push and a
                                    // fifth of the wait. Past 10, runTime re-rolls to between -4
                                    // and 2, so the next sprint needs another 3 to 9 seconds of
                                    // counting.
                                    if (runTime > 5)
                                    {
                                        moveTime *= 0.2f;
                                        if (runTime > 10)
                                        {
                                            runTime = Random.Range(-4f, 2f);
                                        }
                                        animator.SetFloat("RunSpeed", 11f);
                                        rigidY.AddForce(transform.forward * (moveSpeed * 1.05f));
                                    }
                                    else
                                    {
                                        animator.SetFloat("RunSpeed", 6f);
                                        // With a hat number below 70, 1 burst in 10 is a
                                        // double-height hop that also sets jumpTime to 1. Hats 70
                                        // and up always hop at half height.
                                        if (nowHatNumber < 70 && Random.Range(0, 10) == 1)
                                        {
                                            rigidY.AddForce(transform.forward * (moveSpeed * 1f) + Vector3.up * jumpPower * 2f);
                                            jumpTime = 1f;
                                        }
                                        else
                                        {

                                            if (nowHatNumber < 70)
                                            {
                                                rigidY.AddForce(transform.forward * moveSpeed + Vector3.up * jumpPower);
                                            }
                                            else
                                            {
                                                rigidY.AddForce(transform.forward * moveSpeed + Vector3.up * jumpPower / 2f);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    moveTime *= 0.2f;
                                    animator.SetFloat("RunSpeed", 21f);
                                    rigidY.AddForce(transform.forward * (moveSpeed * 2f));
                                }
                            }
                            else if (transform.parent == null)
                            {

                                // Airborne and unparented, the push is forward only, at 4× outside
                                // a sprint, with the same runTime re-roll rule. The 1-in-10 case
                                // differs only by setting jumpTime.
                                if (runTime > 5)
                                {
                                    if (runTime > 10)
                                    {
                                        runTime = Random.Range(-4f, 2f);
                                    }
                                    rigidY.AddForce(transform.forward * (moveSpeed * 1.05f));
                                }
                                else
                                {
                                    if (Random.Range(0, 10) == 1)
                                    {
                                        rigidY.AddForce(transform.forward * (moveSpeed * 4f));
                                        jumpTime = 1f;
                                    }
                                    else
                                    {
                                        rigidY.AddForce(transform.forward * (moveSpeed * 4f));
                                    }
                                }


                            }
                        }
                    }
                    else
                    {
                        // In the flying branch jumpPower is raised to at least 150. myType below
                        // 10 uses a fixed upward 200 with 1× forward, others use 2× forward plus
                        // jumpPower. The wait is 0.25–0.5 s, and a flyTime above 30 re-rolls to
                        // 0–4.
                        if (jumpPower < 150f)
                        {
                            jumpPower = 150f;
                        }
                        if (myType < 10
                            )
                        {
                            rigidY.AddForce(transform.forward * (moveSpeed * 1) + Vector3.up * 200);
                        }
                        else
                        {
                            rigidY.AddForce(transform.forward * (moveSpeed * 2) + Vector3.up * jumpPower * 1);
                        }
                        moveTime = Random.Range(0.25f, 0.5f);
                        if (flyTime > 30)
                        {
                            flyTime = Random.Range(0, 5);
                        }
                    }
                }
                else
                {
                    // The close-talk hop uses the full speed and double jump, but only on the
                    // ground.
                    if (grounded)
                    {
                        rigidY.AddForce(transform.forward * moveSpeed + Vector3.up * jumpPower * 2f);
                    }
                }
            }
            else if (talkObj == null || (talkObj != null && Vector3.Distance(transform.position, talkObj.transform.position) >= taichou * 6f))

            {
                // Between bursts, with no talk partner within 6×taichou, only the animation and a
                // leftover jumpTime push update. An active kokohore cycle shows RunSpeed 11.
                if (korokoroTime < 30)
                {
                    if (kokohoreTime > 0f)
                    {
                        if (eatTime <= 0f)
                        {
                            // Each call while jumpTime is positive adds a forward push of taichou
                            // and drains jumpTime by deltaTime.
                            if (jumpTime > 0) { jumpTime -= Time.deltaTime; rigidY.AddForce(transform.forward * (taichou)); }
                            if (!grounded)
                            {
                                animator.SetFloat("RunSpeed", 6f);
                            }
                            else if (runTime > 5)
                            {
                                // A grounded sprint drains moveTime 10 times faster, so the next
                                // burst comes sooner.
                                moveTime -= Time.deltaTime * 10f;
                                animator.SetFloat("RunSpeed", 11f);
                            }
                            else
                            {
                                animator.SetFloat("RunSpeed", 0f);
                            }
                        }
                    }
                    else
                    {
                        animator.SetFloat("RunSpeed", 11f);
                    }
                }
                else
                {
                    animator.SetFloat("RunSpeed", 21f);
                }
            }
            else
            {
                // A talk partner within 6×taichou sets RunSpeed to 0.
                if (talkObj != null)
                {
                    animator.SetFloat("RunSpeed", 0f);
                }
            }


        }
        else
        {
            // While sleepTime is 490 or more, or while damaged, every path here sets RunSpeed to
            // 0.
            if (talkObj == null || (talkObj != null && Vector3.Distance(transform.position, talkObj.transform.position) >= taichou * 6f))
            {
                if (korokoroTime <= 0f)
                {
                    animator.SetFloat("RunSpeed", 0f);
                }
                else
                {
                    animator.SetFloat("RunSpeed", 0f);
                }
            }
            else
            {
                if (talkObj != null)
                {
                    animator.SetFloat("RunSpeed", 0f);
                }
            }
        }
    }
    //返して台詞を選ぶ
    void KaeshiteVoiceSelect()
    {
        // The int Range excludes its max, so the index runs from 0 to Length-1. The array must not
        // be empty, or indexing element 0 throws. The pick overwrites kakegoeClip, which the other
        // voice picker also writes.
        int _rnd = Random.Range(0, kaeshiteVoice.Length);
        kakegoeClip = kaeshiteVoice[_rnd];
    }
    //暑がり台詞を決める
    void AtsuiVoiceSelect()
    {
        // Makes the same uniform pick from atsuiVoice into kakegoeClip and has the same non-empty
        // requirement.
        int _rnd = Random.Range(0, atsuiVoice.Length);
        kakegoeClip = atsuiVoice[_rnd];
    }
}
