/*
 * Runs a creature's hunger, its reaction to being hit, and its reaction to a player click. Kuufuku
 * drains a hunger timer while the creature is awake. Below 400 it sets a negative mood and
 * sometimes makes the creature jump and call out, more or less often by hunger band. Damage lowers
 * health and mood and pushes the creature away from the hitter; depending on what hit it, it may
 * knock off the hat, hair ribbon or side-locks. OnMouseDown2 either requests a carry or handles
 * stroking, and in touch modes other than 0 it pokes the creature by calling Damage with the
 * camera as the hitter.
 */
using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour
{
	//空腹
	private void Kuufuku()
	{
		// Hunger changes only while sleepTime is below 490.
		if (sleepTime < 490)
		{
			// If this runs once per frame, the timer drops by a quarter unit per second.
			kuufukuTime -= Time.deltaTime / 4;
			// Values of 400 or less count as hungry; above the band the timer is capped at 1800.
			if (kuufukuTime <= 400)
			{
				float speed = moveSpeed * taichou;
				float jump = jumpPower * taichou;
				//進化中のゆっくりちぇん
				if (nowHatNumber >= 70 && nowHatNumber <= 77)
				{
					// Hat numbers 70 to 77 replace the normal speed and jump with fixed values
					// times taichou.
					speed = 10.0f * taichou;
					jump = 6.0f * taichou;
				}

				if (healthTime <= 40)
				{
					speed = speed / 2;
					jump = jump / 2;
				}
				
				// Both values get a floor of 0.1 before the 1.4 boost. For example, moveSpeed 2,
				// taichou 0.5 and healthTime 30 give 1, halved to 0.5, then 0.7.
				if (speed < 0.1f) {speed = 0.1f;}
				if (jump < 0.1f) {jump = 0.1f;}
				speed *= 1.4f;
				jump *= 1.4f;
				
				// Bands: 300 to 400 gives mood -10 and a 1 in 50 chance; 200 to 300 gives -20 and
				// 1 in 20; 100 to 200 gives -40 and 1 in 100 with a smaller jump; below 100 gives
				// -60 and only the call. The integer Random.Range excludes its maximum, so 0 to 49
				// matches 1 one time in 50.
				if (kuufukuTime >= 400 - 100)
				{
					kanjouTime = -10;
					if (Random.Range(0,50) == 1)
					{
						if (grounded)
						{
							// The jump force is applied only when grounded, but the call happens
							// either way.
							rigidY.AddForce(Vector3.up * jump * 2);
							}
						KakegoeSelect();
					}
				}
				else if (kuufukuTime < 400 - 100 && kuufukuTime >= 400 - 200)
				{
					kanjouTime = -20;
					if (Random.Range(0,20) == 1)
					{
						if (grounded)
						{
							rigidY.AddForce(Vector3.up * jump * 2);
							}
						KakegoeSelect();
					}
				}
				else if (kuufukuTime < 400 - 200 && kuufukuTime >= 400 - 300)
				{
					kanjouTime = -40;
					if (Random.Range(0,100) == 1)
					{
						if (grounded)
						{
							rigidY.AddForce(Vector3.up * jump * 1);
							}
						KakegoeSelect();
					}
				}
				else
				{
					kanjouTime = -60;
					if (Random.Range(0,100) == 1)
					{
						KakegoeSelect();
					}
				}
				// The timer is floored at 0, and a non-negative affection is reset to 0 while
				// hungry.
				if (kuufukuTime < 0) {kuufukuTime = 0;}
				if (aijouTime >= 0) {aijouTime = 0;}
			}        
			else if (kuufukuTime > 400 + 1400) {kuufukuTime = 400 + 1400;}
		}
	}

	//ダメージ判定
	public void Damage(GameObject myGameObj)
	{
		// A death count between 1 and 5 is restarted at 1 by any hit.
		if (deadCount >= 1 && deadCount <= 5)
		{
			deadCount = 1.0f;
		}

		//非視認
		if (myGameObj.tag != "Rocket")
		{
			// The hitter becomes the grudge target unless costume 98 is worn; Rocket hits set it
			// later regardless.
			if (nowCostume != 98)
			{
				uramiObj = myGameObj;
			}
		}
		
		if (myGameObj != Camera.main.gameObject)
		{
			//幅0.1はダメ
			if (myGameObj.transform.localScale.x != 0.1f)
			{
				// A hitter exactly 0.1 wide causes no stat loss. Health loss is 0.5 times (10.1
				// minus taichou), so taichou 1 costs 4.55.
				koukando -= 0.02f;
				sutoresu += 0.02f;
				healthTime -= (0.5f * (10.1f - taichou));
				if (myGameObj.tag == "Press")
				{
					// A Press wider than 0.1 costs ten times more favour and stress.
					if (myGameObj.transform.localScale.x > 0.1f)
					{
						koukando -= 0.2f;
						sutoresu += 0.2f;
					}
				}
			}
		}
		
		//しーしーしちゃうかも
		if (Random.Range(0, 2 + (100 - seikaku) * 0.5f) > 6)
		{
			// The float roll runs from 0 to 2 plus (100 minus seikaku) times 0.5. At seikaku 100
			// it never passes 6; at seikaku 0 it usually does. unkoTime is raised to 550 to 569
			// only when it is below 550.
			if (unkoTime < 400 + 150)
			{
				unkoTime = Random.Range(400 + 150, 400 + 170);
			}
		}
		smileTime = 0;

		// A non-baby with sleepTime of 400 or more is woken to 300 to 349.
		if (sleepTime >= 400 && !iamBaby)
		{
			sleepTime = Random.Range(300,350);
		}

		aijouTime = 0;

		//ダメージ時の感情
		if (seikaku <= 25)
		{
			// Personality tiers: seikaku up to 25 keeps 80% of a positive mood and drops 2; up to
			// 50 keeps half and drops 4; above 50 zeroes it, drops 8 and never gets angry. For
			// example, mood 50 at seikaku 20 gives 38, which is above -30, so anger rises by 60.
			if (kanjouTime > 0)
			{
				kanjouTime *= 0.8f;
			}
			kanjouTime -= 2;
			
			if (kanjouTime > -30)
			{
				ikariTime += 60;
			}
			else
			{
				ikariTime = 0;
			}
			damageTime += 2;
		}
		
		else if (seikaku <= 50)
		{
			if (kanjouTime > 0)
			{
				kanjouTime *= 0.5f;
			}
			kanjouTime -= 4;
			if (kanjouTime > -20)
			{
				ikariTime += 30;
			}
			else
			{
				ikariTime = 0;
			}
			damageTime += 3;
		}
		else
		{
			if (kanjouTime > 0)
			{
				kanjouTime = 0;
			}
			kanjouTime -= 8;
			ikariTime = 0;
			damageTime += 4;
		}
		
		//れいむパンチ
		if (myGameObj.tag == "Rocket")
		{
			// A Rocket hit always sets the grudge, clears anger and adds a large mood and damage
			// penalty on top of the tier.
			uramiObj = myGameObj;
			kanjouTime -= 60;
			ikariTime = 0;
			damageTime += 40;
		}
		
		//被ダメージ時の噛み付き
		Vector3 force = Vector3.zero;
		// Non-camera hits add 10 to each loss roll's range, so 1 in 3 becomes 1 in 13.
		int lossRollExtra = 0;
		
		//マイルーム→スティック
		if (myGameObj == Camera.main.gameObject)
		{
			// With the camera as the hitter, touch mode 1 pushes mostly upward without stat loss;
			// other modes cost health 3 and add random jitter.
			if (Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 1)
			{	
				force = (transform.position + Vector3.up * 3) - Camera.main.transform.position + Vector3.up * Random.Range(3f,4f);
				CreateKazokuHelp();
			}
			else
			{
				koukando -= 0.02f;
				sutoresu += 0.02f;
				CreateKazokuHelp();
				healthTime -= 3;
				force = (transform.position + Vector3.up * 3) - Camera.main.transform.position + Vector3.forward * Random.Range(-1.0f,1.0f) + Vector3.up * Random.Range(-1.0f,1.0f) + Vector3.right * Random.Range(-1.0f,1.0f);
			}
		}
		else
		{
			lossRollExtra = 10;
			// Knockback from an object scales with its width, pointing from the hitter to a spot 3
			// units above the creature.
			force = (transform.position + Vector3.up * 3 - myGameObj.transform.position) * (2 * myGameObj.transform.localScale.x);
		}
		
		// A FootParent press pushes four times harder than other hits.
		if (myGameObj.tag == "Press" && myGameObj.name == "FootParent(Clone)")
		{
			rigidY.AddForce(force * 100);
		}
		else
		{
			rigidY.AddForce(force * 25);
		}
		
		//噛み付き音
		GameObject biteSound = null;
		// Without a mouth transform, no sound is made and the Cow branch is skipped.
		if (kuchi != null)
		{
			if (myGameObj.tag != "Cow")
			{
				biteSound = Instantiate(punchObj,kuchi.position,Quaternion.Euler(-90,0,0));
			}
			else
			{
				CreateSphere();
				//牛
				//幅0.1じゃない
				if (myGameObj.transform.localScale.x != 0.1f)
				{
					// shazaiTime jumps to 30 if below it, otherwise rises by 1 until it reaches
					// 40. For example, 29 becomes 30, 35 becomes 36, and 40 stays 40.
					if (shazaiTime < 40)
					{
						if (shazaiTime < 30)
						{
							shazaiTime = 30;
						}
						else
						{
							++shazaiTime;
						}
					}
					kanjouTime = -60;
					healthTime -= 3;
					taichou *= 0.8f;
					biteSound = Instantiate(yukkuriSpawn.DeathSound02,kuchi.position,Quaternion.Euler(-90,0,0));
				}
			}
			if (biteSound != null)
			{
				biteSound.transform.rotation = Quaternion.Euler(-90,0,0);
			}
		}
		
		//帽子や髪飾り
		if (hatPos != null && !iamBaby)
		{
			//帽子
			if (hatPos.childCount > 0)
			{
				// The hat falls on a 1 in (3 plus extra) roll, and always for ToyGunAmmo,
				// HandSword or while parented to Bero1. Its physics are enabled and it is detached
				// after all GetChild(0) uses.
				if (Random.Range(0,3 + lossRollExtra) == 1 || myGameObj.name == "ToyGunAmmo(Clone)" || myGameObj.name == "HandSword(Clone)" || (transform.parent != null && transform.parent.name == "Bero1"))
				{
					hatPos.GetChild(0).GetComponent<BoxCollider>().enabled = true;
					hatPos.GetChild(0).GetComponent<Rigidbody>().useGravity = true;
					hatPos.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
					myHat = hatPos.GetChild(0).gameObject;
					myHat.GetComponent<Hat>().myMaster = gameObject;
					myHat.GetComponent<AudioSource>().Play();
					hatPos.GetChild(0).parent = null;
					reqHatNumber = 0;
					if (biteSound != null)
					{
						biteSound.GetComponent<AudioSource>().Stop();
					}
					// Losing the hat halves sleepTime, so it also disturbs sleep.
					sleepTime *= 0.5f;
				}
			}
			else if (myGameObj !=  Camera.main.gameObject || (myGameObj ==  Camera.main.gameObject && Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 2) || myGameObj.name == "HandSword(Clone)" || (transform.parent != null && transform.parent.name == "Bero1"))
			{
				//髪の毛
				if (hairNumber >= 1)
				{
					//黄色リボン
					if ((hairNumber == 2 && Random.Range(0,5 + lossRollExtra) == 1) || (hairNumber == 2 && myGameObj.name == "HandSword(Clone)") || (hairNumber == 2 && transform.parent != null && transform.parent.name == "Bero1"))
					{
						// Hair loss is tried only without a hat, and a camera hit counts only in
						// touch mode 2. A yellow ribbon (hairNumber 2) falls at 1 in (5 plus
						// extra) and leaves hairNumber 1; a red one falls at 1 in (30 plus extra)
						// and leaves 0.
						sutoresu += 5.0f;
						reqHairNumber = 1;
						sleepTime *= 0.5f;
						damageTime += 6;
						kanjouTime = -60;
						if (biteSound != null)
						{
							// The bite sound is replaced by the punch02 effect.
							Destroy(biteSound);
						}
						GameObject punch02 = Instantiate(punch02Obj,kuchi.position,Quaternion.Euler(-90,0,0));
						punch02.transform.rotation = Quaternion.Euler(-90,0,0);
					}
					//赤リボン
					else if ((hairNumber == 1 && Random.Range(0,30 + lossRollExtra) == 1) || (hairNumber == 1 && myGameObj.name == "HandSword(Clone)") || (hairNumber == 1 && transform.parent != null && transform.parent.name == "Bero1"))
					{
						sutoresu += 5.0f;
						reqHairNumber = 0;
						sleepTime *= 0.5f;
						damageTime += 6;
						kanjouTime = -60;
						if (biteSound != null)
						{
							Destroy(biteSound);
						}
						GameObject punch02 = Instantiate(punch02Obj,kuchi.position,Quaternion.Euler(-90,0,0));
						punch02.transform.rotation = Quaternion.Euler(-90,0,0);
					}
				}
				
				//もみあげ
				if (hairNumber >= 1 && nowMomiStyleL > 0 && Random.Range(0,15 + lossRollExtra) == 1 || (hairNumber >= 1 && nowMomiStyleL > 0 && myGameObj.name == "HandSword(Clone)") || (hairNumber >= 1 && nowMomiStyleL > 0 && transform.parent != null && transform.parent.name == "Bero1"))
				{
					//もみあげがないちぇん、らんしゃまは除外
					if (myType != 2 && myType != 3 && myType != 4)
					{
						// The left side-lock check pairs && before ||, so the random clause needs
						// hair and a left style as well. Types 2, 3 and 4 are excluded, and a
						// detached side-lock object is spawned at the arm root.
						sutoresu += 5.0f;
						reqMomiStyleL = 0;
						sleepTime *= 0.5f;
						
						GameObject momiage = Instantiate(momiageObj,arm0L.parent.position,arm0L.parent.rotation);
						momiage.transform.localScale = transform.localScale;
						//旧ゆっくり用
						if (myType < 10)
						{
							// Types below 10 copy the three arm bone scales onto the spawned
							// side-lock.
							momiage.transform.Find("MomiageBone04L").localScale = arm0L.parent.localScale;
							momiage.transform.Find("MomiageBone04L").GetChild(0).localScale = arm0L.localScale;
							momiage.transform.Find("MomiageBone04L").GetChild(0).GetChild(0).localScale = arm2L.localScale;
						}
						momiage.GetComponent<AudioSource>().Play();
						
						if (biteSound != null)
						{
							biteSound.GetComponent<AudioSource>().Stop();
						}
						myMomiageL = momiage;
						damageTime += 6;
						kanjouTime = -60;
					}
				}
				//もみあげ
				if (hairNumber >= 1 && nowMomiStyleR > 0 && Random.Range(0,15 + lossRollExtra) == 1 || (hairNumber >= 1 && nowMomiStyleR > 0 && myGameObj.name == "HandSword(Clone)") || (hairNumber >= 1 && nowMomiStyleR > 0 && transform.parent != null && transform.parent.name == "Bero1"))
				{
					//もみあげがないちぇん、らんしゃま、みょんは除外
					if (myType != 1 && myType != 2 && myType != 3 && myType != 4)
					{
						// The right side excludes type 1 as well as types 2 to 4.
						sutoresu += 5.0f;
						reqMomiStyleR = 0;
						sleepTime *= 0.5f;
						
						GameObject momiage = Instantiate(momiageObj,arm0R.parent.position,arm0R.parent.rotation);
						momiage.transform.localScale = transform.localScale;
						//旧ゆっくり用
						if (myType < 10)
						{
							momiage.transform.Find("MomiageBone04L").localScale = arm0R.parent.localScale;
							momiage.transform.Find("MomiageBone04L").GetChild(0).localScale = arm0R.localScale;
							momiage.transform.Find("MomiageBone04L").GetChild(0).GetChild(0).localScale = arm2R.localScale;
						}
						momiage.GetComponent<AudioSource>().Play();
						
						if (biteSound != null)
						{
							biteSound.GetComponent<AudioSource>().Stop();
						}
						myMomiageR = momiage;
						damageTime += 6;
						kanjouTime = -60;
					}
				}
			}
		}
		
		//噛み付き音再生(スティック以外)
		if (biteSound != null && myGameObj == Camera.main.gameObject && Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 1)
		{
			// Camera pokes in touch mode 1 make no bite sound.
			Destroy(biteSound);
		}
		
		//スティック登録
		if (myGameObj != Camera.main.gameObject || (myGameObj ==  Camera.main.gameObject && Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 2))
		{
			// Dirt rises with every hit except camera hits outside touch mode 2.
			yogoreTime ++;
		}

		//押しつぶし
		if (myGameObj.tag == "Press")
		{
			if (myGameObj.transform.localScale.x == 0.1f)
			{
				// A press exactly 0.1 wide, which caused no stat loss above, is destroyed after
				// one hit.
				Destroy(myGameObj);
			}
		}

		//ベロ切断
		if (myGameObj != null && myGameObj.name == "HandSword(Clone)")
		{
			// A HandSword hit also shrinks taichou and adds 8 stress.
			taichou -= 0.03f;
			sutoresu += 8;
		}
	}
	
	void OnMouseDown2()
	{
		// A click counts only without the right mouse button and within 6 units; scene 11 ignores
		// the distance.
		if ((!Input.GetMouseButton(1) && Vector3.Distance(Camera.main.transform.position, transform.position) <= 6) || (sceneNum == 11 && !Input.GetMouseButton(1)))
		{
			//持ち上げモード
			if (yukkuriSpawn.pickMode)
			{
				// Adults with either tag and babies without a plant qualify; a baby on a Flower
				// qualifies only when yukkuriUmeruyo is set.
				if ((!iamBaby && gameObject.tag == "Yukkuri") || (!iamBaby && gameObject.tag == "YukkuriBaby") || iamBaby && myPlant == null || (iamBaby && myPlant != null && myPlant.tag == "Flower" && yukkuriSpawn.yukkuriUmeruyo))
				{
					if ((myPlant != null && myPlant.tag == "Flower"))
					{
						// Picking from a flower gives it physics, sets sleepTime 499, makes it an
						// adult Yukkuri, saves, then destroys the plant.
						GetComponent<Collider>().isTrigger = false;
						rigidY.useGravity = true;
						rigidY.isKinematic = false;
						sleepTime = 499;
						myPlant.GetComponent<YukkuriFlower>().DeleteData();
						gameObject.tag = "Yukkuri";
						iamBaby = false;
						myNumber = 0;
						saveTime = 0;
						SaveSystem(0);
						Destroy(myPlant);
					}
					//おそらをとんでるみたい
					if (Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj == gameObject)
					{
						// Clicking while already carried sets the sky flag; a content, fed, calm,
						// awake creature gets maximum mood and smile.
						osoraFlag = true;
						Camera.main.transform.parent.GetComponent<MoveRoom>().osoraFlag = true;
						if (kanjouTime >= 0 && kuufukuTime > 400 && ikariTime <= 0 && sleepTime < 400)
						{
							kanjouTime = 999;
							smileTime = 999;
							koukando += 0.02f;
							sutoresu -= 0.02f;
						}
						else
						{
							koukando += 0.01f;
							sutoresu -= 0.01f;
						}
					}
					else if ((transform.parent != Camera.main.transform && Camera.main.transform.childCount < 6) || Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj == null)
					{
						// A carry is requested if it is not on the camera and the camera has fewer
						// than 6 children, or if no request is pending.
						Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj = gameObject;
						transform.LookAt(Camera.main.transform.position);
					}
				}
			}
			//撫でり回すモード
			else
			{
				if (seikaku < 50)
				{
					onaraTime = 0;
				}
				if (transform.parent == Camera.main.transform && Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj != gameObject)
				{
					if (transform.parent != null && transform.parent.tag == "Rope")
					{
  						Destroy(GetComponent<HingeJoint>());
						rope = false;
  					}
					// Stroking a creature that is on the camera but not requested re-requests the
					// carry.
					Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj = gameObject;
				}

				if (Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 0)
				{
					// songTime rises by 5 per stroke; reaching 60 sets it to 70 to 79.
					songTime += 5;
					if (songTime >= 60)
					{
						songTime = Random.Range(70,80);
					}
            		
					if (ikariTime > 0)
					{
						ikariTime -= 3;
						if (ikariTime <= 0)
						{
							uramiObj = null;
						}
					}
					if (kimochiiTime < 1 && Random.Range(0,2) == 1)
					{
						kimochiiTime = 1;
					}
					if (shazaiTime > 0)
					{
						shazaiTime = 0;
					}
					// Each stroke adds 1 to the saved money value.
					PlayerPrefs.SetFloat("money",PlayerPrefs.GetFloat("money") + 1);
					if (sleepTime < 495)
					{
						// Below 495 a stroke lowers sleepTime by 4; at 495 or more it raises it by
						// 1.
						sleepTime -= 4;
					}
					else
					{
						++sleepTime;
					}
					rigidY.AddForce(Vector3.up * 100);
					rigidY.AddTorque(new Vector3(Random.Range(-100.0f, 100.0f),Random.Range(-100.0f, 100.0f),Random.Range(-100.0f, 100.0f)));
					yogoreTime -= 0.2f;
					// After +8 mood, a non-negative mood shows a heart when affection reaches 100,
					// otherwise a flower; a negative mood shows a star. The effect's sound is
					// stopped when seikaku is below 50.
					kanjouTime += 8;
				
					//ポジティブ
					if (kanjouTime >= 0)
					{
						smileTime += 1.5f;
						aijouTime += 3;
						if (Random.Range(0,10) == 1)
						{
							koukando += 0.4f;
							sutoresu -= 0.4f;
						}
						//ハート
						if (aijouTime >= 100)
						{
							GameObject effect = Instantiate(heartObj,kuchi.position,Quaternion.Euler(-90,0,0));
							effect.transform.rotation = Quaternion.Euler(-90,0,0);
							if (seikaku < 50)
							{
								effect.GetComponent<AudioSource>().Stop();
							}
							natsukiTime += 5;
							seikaku00 += 0.5f;
							seikaku += 0.05f;
						}
						//花
						else
						{
							GameObject effect = Instantiate(flowerObj,kuchi.position,Quaternion.Euler(-90,0,0));
							effect.transform.rotation = Quaternion.Euler(-90,0,0);
							if (seikaku < 50)
							{
								effect.GetComponent<AudioSource>().Stop();
							}
						}
					}
					//音符
					else
					{
						GameObject effect = Instantiate(starObj,kuchi.position,Quaternion.Euler(-90,0,0));
						effect.transform.rotation = Quaternion.Euler(-90,0,0);
						if (seikaku < 50)
						{
							effect.GetComponent<AudioSource>().Stop();
						}
					}
					//赤ちゃんはしゃべらない処理
					if (!iamBaby)
					{
						// mustVoice is set before KakegoeSelect; babies stay silent.
						mustVoice = 1;
						KakegoeSelect();
					}
				}
				//スティック撫で撫で
				else
				{
					if (bero.childCount > 1)
					{
						if (bero.GetChild(0).tag == "Food" || bero.GetChild(0).tag == "Unko")
						{
							// The tongue's first child is hidden by scaling it to zero if it is
							// Food or Unko, otherwise the second child.
							bero.GetChild(0).localScale *= 0;
						}
						else if (bero.GetChild(1) != null)
						{
							bero.GetChild(1).localScale *= 0;
						}
					}
					// Touch mode 1 raises seikaku slightly; other modes raise it by 1 and lower
					// seikaku00.
					if (Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 1)
					{
						Camera.main.transform.parent.GetComponent<MoveRoom>().handRTime = 3;
						seikaku00 += 0.01f;
						seikaku += 0.2f;
					}
					else
					{
						seikaku00 -= Random.Range(0.1f,0.2f);
						seikaku += 1;
					}
					transform.LookAt(Camera.main.transform.position);
            		
					if (shazaiTime < 40)
					{
						if (shazaiTime < 30)
						{
							shazaiTime = 30;
						}
						else
						{
							// Same rule as the cow bite, but it rises by 3 below 40.
							shazaiTime += 3;
						}
					}
					koukando -= 0.1f;
					sutoresu += 0.1f;
					// Running Damage with the camera as the hitter takes the camera branch, so the
					// poke also costs stats.
					Damage(Camera.main.gameObject);
					if (myMama != null)
					{
						// A mother within 6 units with sleepTime below 490 turns her grudge and
						// anger on the camera.
						if (Vector3.Distance(transform.position,myMama.transform.position) <= 6)
						{
							YukkuriMove2 mama = myMama.GetComponent<YukkuriMove2>();
							if (mama.sleepTime < 490)
							{
								mama.eatTime = 0;
								mama.uramiObj = Camera.main.gameObject;
								mama.ikariTime += 10;
								if (mama.kanjouTime >= 0)
								{
									mama.kanjouTime = -5;
								}
								mama.kanjouTime -= 1;
							}
						}
					}
				}
			}
		}
	}	
}
