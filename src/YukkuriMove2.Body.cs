/*
 * Runs a pet's pregnancy per frame, shapes its side-hair, and fires its dropping or push. Once
 * ninshinTime reaches 5, Ninshin spawns a plant on one frame and a baby on a later one. It then
 * counts ninshinTime down and, below 10, either releases the baby or restarts the countdown at
 * 120. On release, the baby gets a mixed personality and the parent's saved position keys. It is
 * filed into one of the parent's three child slots, with Ane linking siblings, and the partner's
 * slots mirror the parent's. Momi applies a requested side-hair style only when it differs from
 * the one last applied. UnkoShot either spawns a scaled, thrown dropping or pushes the pet's own
 * body.
 */
using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour {

	void Ninshin(){
		// The release check below needs a value under 10, so release happens only while
		// ninshinTime lies between 5 and 10 on some frame. A baby is created one step per frame:
		// the plant first, then the baby, then the countdown.
		if(ninshinTime >= 5){
		// Type 0 leaves the plant unparented in world space. Any other type parents the plant to
		// plantPos.
		if(ninshinType == 0){
			if(plant == null){
				plant = Instantiate(yukkuriSpawn.babyPlant);
				// The plant is placed 1000 units above the pet and is not parented, so it does not
				// follow the pet.
				plant.transform.position = transform.position + Vector3.up * 1000;
			}else if(myPlantBaby == null){
				GameObject myPrefab = null;
				// babyModelNum stays nonzero until release resets it, so the body choice is made
				// once per pregnancy. With a partner, Random.Range(0,2) returns 0 or 1, giving an
				// even chance for either parent. For example, myType 1 gives 2, which selects
				// marisa.
				if(babyModelNum == 0){
				if(myKoibito == null || (myKoibito != null && Random.Range(0,2) == 1)){
				babyModelNum = myType + 1;
				}else {
				babyModelNum = myKoibito.GetComponent<YukkuriMove2>().myType + 1;
				}				
				}

				// Only 1 to 6, 11, 21 and 22 are mapped to a prefab.
				if(babyModelNum == 1){
					myPrefab = yukkuriSpawn.reimu;
				}else if(babyModelNum == 2){
					myPrefab = yukkuriSpawn.marisa;
				}else if(babyModelNum == 3){
					myPrefab = yukkuriSpawn.alice;
				}else if(babyModelNum == 4){
					myPrefab = yukkuriSpawn.pachu;
				}else if(babyModelNum == 5){
					myPrefab = yukkuriSpawn.myon;
				}else if(babyModelNum == 6){
					myPrefab = yukkuriSpawn.sakuya;
				}else if(babyModelNum == 11){
					myPrefab = yukkuriSpawn.chirno;
				}else if(babyModelNum == 21){
					myPrefab = yukkuriSpawn.remi;
				}else if(babyModelNum == 22){
					myPrefab = yukkuriSpawn.fran;
				}

				// From the next frame on, a non-null myPlantBaby sends Ninshin into the countdown
				// branch.
				myPlantBaby = Instantiate(myPrefab,plantPos.position,transform.rotation);
				myPlantBaby.tag = "YukkuriBaby";

				// The hat comes from the chosen parent's reqHatNumber when that is nonzero.
				// Otherwise it falls back to the partner's myType + 1, or to the pet's own with no
				// partner.
				if(babyHatModelNum == 0){
					// This coin flip is separate from the body choice, so the hat and the body can
					// come from different parents. For example, suppose the pet wins the flip with
					// reqHatNumber 0 and the partner has myType 2; the hat becomes 3.
					if(myKoibito == null || (myKoibito != null && Random.Range(0,2) == 1)){
						if(reqHatNumber != 0){
							babyHatModelNum = reqHatNumber;
						}
					}else if(myKoibito.GetComponent<YukkuriMove2>().reqHatNumber != 0){
						babyHatModelNum = myKoibito.GetComponent<YukkuriMove2>().reqHatNumber;
					}
					if(babyHatModelNum == 0)babyHatModelNum = (myKoibito != null ? myKoibito.GetComponent<YukkuriMove2>().myType : myType) + 1;
				}
				myPlantBaby.GetComponent<YukkuriMove2>().reqHatNumber = babyHatModelNum;

				myPlantBaby.GetComponent<YukkuriMove2>().iamBaby = true;
				// taichou is the size factor that UnkoShot also multiplies by, so the new baby
				// starts at 0.05.
				myPlantBaby.GetComponent<YukkuriMove2>().taichou = 0.05f;

				myPlantBaby.GetComponent<YukkuriMove2>().myMama = gameObject;

				myPlantBaby.GetComponent<YukkuriMove2>().mamaId = myId;

				// Both parents now hold the same myPlantBaby. The partner's reference is cleared
				// at release.
				if(myKoibito != null){
					myPlantBaby.GetComponent<YukkuriMove2>().myPapa = myKoibito;
					myPlantBaby.GetComponent<YukkuriMove2>().papaId = koibitoId;
					myKoibito.GetComponent<YukkuriMove2>().myPlantBaby = myPlantBaby;
				}
				myPlantBaby.GetComponent<YukkuriMove2>().myPlant = plant;
				// The baby becomes a trigger with no gravity, so it stays at plantPos. Release
				// reverses both settings.
				myPlantBaby.GetComponent<Collider>().isTrigger = true;
				myPlantBaby.GetComponent<Rigidbody>().useGravity = false;
			}else{
				// The countdown runs at 2 per second while sleepTime is under 400 and pauses
				// otherwise. From 120 it takes 30 seconds to reach 60 and 25 more to reach 10.
				if(sleepTime < 400)ninshinTime -= Time.deltaTime * 2;

				// Below 60, the pet holds still, plays UnkoFlag and turns toward straight up. The
				// Slerp of 0.1 per frame eases the rotation over several frames.
				if(ninshinTime < 60){
					korokoroTime = 0;
					KakegoeSelect();

					kanjouTime = -50;
					animator.SetBool("EatFlag",false);
					animator.SetFloat("RunSpeed",0.0f);
					animator.SetBool("UnkoFlag",true);

					targetPos = Vector3.up*10 + transform.position;
					transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(targetPos-transform.position),0.1f);

					//nejiredoki
					if(ninshinTime < 10){
						// The spawner's yukkuriUmeruyo flag decides the outcome: release, or a
						// restart from 120 in the else branch.
						if(yukkuriSpawn.yukkuriUmeruyo){
							// Each release shortens jumyouTime by a fifth, so 100 becomes 80.
							jumyouTime *= 0.8f;

							onaraTime = 999;
							animator.SetBool("UnkoFlag",false);

							kanjouTime = 999;
							smileTime = 999;
							aijouTime = 999;
							
							// The baby's physics is restored, its plant is destroyed, and its tag
							// changes from YukkuriBaby to Yukkuri.
							myPlantBaby.GetComponent<Collider>().isTrigger = false;
							myPlantBaby.GetComponent<Rigidbody>().useGravity = true;

							Destroy(plant);
							myPlantBaby.tag = "Yukkuri";

							targetObj = myPlantBaby;

							YukkuriMove2 babyYukkuri = myPlantBaby.GetComponent<YukkuriMove2>();

							babyYukkuri.sleepTime = 0;
							// Only this branch moves the baby to onaraPos; the other branch leaves
							// it at plantPos.
							myPlantBaby.transform.position = onaraPos.position;
							if(inRoom)babyYukkuri.inRoom = true;
							babyYukkuri.kanjouTime = 999;
							babyYukkuri.aijouTime = 999;
							babyYukkuri.saveTime = 0;

							// Random.Range(0,6) == 1 is a 1 in 6 chance. Within it, a 1 in 4
							// chance adds the full seikaku00 and otherwise half. If the first roll
							// fails, a fresh roll halves the baby's value 1 time in 4. For
							// example, with baby 10 and mother 6 the result is 16, 13, 5 or an
							// unchanged 10.
							if(Random.Range(0,6) == 1){
								if(Random.Range(0,4) == 2){
									babyYukkuri.seikaku00 += seikaku00;
								}else {
									babyYukkuri.seikaku00 += seikaku00/2;
								}
							}else if(Random.Range(0,4) == 1){
								babyYukkuri.seikaku00 /= 2;
							}

							// The partner pass repeats the same odds. With no partner, only the
							// halving roll applies, so a baby can be halved twice.
							if(myKoibito != null && Random.Range(0,6) == 1){
								if(Random.Range(0,4) == 2){
									babyYukkuri.seikaku00 += myKoibito.GetComponent<YukkuriMove2>().seikaku00;
								}else {
									babyYukkuri.seikaku00 += myKoibito.GetComponent<YukkuriMove2>().seikaku00/2;
								}
							}else if(Random.Range(0,4) == 1){
								babyYukkuri.seikaku00 /= 2;
							}


							babyYukkuri.seikaku = babyYukkuri.seikaku00;
							babyYukkuri.SaveSystem(0);
							babyYukkuri.iamBaby = false;

							sceneNum = yukkuriSpawn.stageNum;

							// "{0, 2}" and "{0, 3}" right-align with spaces. For example, sceneNum
							// 3 and myNumber 7 give the key "yukkuri 3  7".
							string sceneNumStr = string.Format("{0, 2}", sceneNum);
							string babyKeyStr = "yukkuri" + sceneNumStr + string.Format("{0, 3}",babyYukkuri.myNumber);
							string parentKeyStr = "yukkuri" + sceneNumStr + string.Format("{0, 3}",myNumber);

							// The baby inherits the parent's stored position data.
							// PlayerPrefs.GetFloat returns 0 for a missing key.
							PlayerPrefs.SetFloat(babyKeyStr + "posRange",PlayerPrefs.GetFloat(parentKeyStr + "posRange"));
							PlayerPrefs.SetFloat(babyKeyStr + "posX",PlayerPrefs.GetFloat(parentKeyStr + "posX"));
							PlayerPrefs.SetFloat(babyKeyStr + "posY",PlayerPrefs.GetFloat(parentKeyStr + "posY"));
							PlayerPrefs.SetFloat(babyKeyStr + "posZ",PlayerPrefs.GetFloat(parentKeyStr + "posZ"));

							// The baby takes the first empty child slot. Ane then links it with
							// the children in the other two slots. The baby is saved after Ane
							// runs, so the sibling links it gained are written too.
							if(myChild1 == null){
								myChild1 = myPlantBaby;
								child1Id = babyYukkuri.myId;
								Ane(2);Ane(3);
								babyYukkuri.saveTime = 0;
								babyYukkuri.SaveSystem(0);
							}else if(myChild2 == null){
								myChild2 = myPlantBaby;
								child2Id = babyYukkuri.myId;
								Ane(1);Ane(3);
								babyYukkuri.saveTime = 0;
								babyYukkuri.SaveSystem(0);
							}else if(myChild3 == null){
								myChild3 = myPlantBaby;
								child3Id = babyYukkuri.myId;
								Ane(1);Ane(2);
								babyYukkuri.saveTime = 0;
								babyYukkuri.SaveSystem(0);
							}else{
								// With all three slots full, the children shift down and the
								// oldest slot's reference is dropped. For example, children A, B
								// and C become new, A and B.
								myChild3 = myChild2;
								child3Id = child2Id;
								myChild2 = myChild1;
								child2Id = child1Id;
								myChild1 = myPlantBaby;
								child1Id = babyYukkuri.myId;
								Ane(2);Ane(3);
								babyYukkuri.saveTime = 0;
								babyYukkuri.SaveSystem(0);
							}

							// The partner is given the same three slots and ids, its myPlantBaby
							// is cleared, and it saves immediately.
							if(myKoibito != null){
								myKoibito.GetComponent<YukkuriMove2>().myPlantBaby = null;
								myKoibito.GetComponent<YukkuriMove2>().myChild3 = myChild3;
								myKoibito.GetComponent<YukkuriMove2>().child3Id = child3Id;
								myKoibito.GetComponent<YukkuriMove2>().myChild2 = myChild2;
								myKoibito.GetComponent<YukkuriMove2>().child2Id = child2Id;
								myKoibito.GetComponent<YukkuriMove2>().myChild1 = myChild1;
								myKoibito.GetComponent<YukkuriMove2>().child1Id = child1Id;
								myKoibito.GetComponent<YukkuriMove2>().saveTime = 0;
								myKoibito.GetComponent<YukkuriMove2>().SaveSystem(0);
							}

							// Clearing babyModelNum and babyHatModelNum lets the next pregnancy
							// choose again. ninshinTime 0 is below the gate of 5, so Ninshin stays
							// idle. myPlantBaby is cleared last because every step above reads it.
							babyModelNum = 0;
							babyHatModelNum = 0;
							ninshinTime = 0;
							saveTime = 0;
							SaveSystem(0);

							myPlantBaby = null;

						}else {
							// At 120, the pet runs the full countdown from 60-plus again before
							// the next release check.
							ninshinTime = 120;
							unkoTime = 999;						
						}
					}
				}
			}
		 }else {
			if(plant == null){
				plant = Instantiate(yukkuriSpawn.babyPlant);
				// Here the plant rides on plantPos at local zero, rotated 90 degrees about X, at
				// unit local scale.
				plant.transform.parent = plantPos;					
				plant.transform.localPosition = Vector3.zero;
				plant.transform.localRotation = Quaternion.Euler(90.0f,0,0);	
				plant.transform.localScale = new Vector3(1,1,1);

			}else if(myPlantBaby == null){		
				GameObject myPrefab = null;

				// The model and hat choices repeat the first branch's rules exactly.
				if(babyModelNum == 0){
				if(myKoibito == null || (myKoibito != null && Random.Range(0,2) == 1)){
				babyModelNum = myType + 1;
				}else {
				babyModelNum = myKoibito.GetComponent<YukkuriMove2>().myType + 1;
				}				
				}

				if(babyModelNum == 1){
					myPrefab = yukkuriSpawn.reimu;
				}else if(babyModelNum == 2){
					myPrefab = yukkuriSpawn.marisa;
				}else if(babyModelNum == 3){
					myPrefab = yukkuriSpawn.alice;
				}else if(babyModelNum == 4){
					myPrefab = yukkuriSpawn.pachu;
				}else if(babyModelNum == 5){
					myPrefab = yukkuriSpawn.myon;
				}else if(babyModelNum == 6){
					myPrefab = yukkuriSpawn.sakuya;
				}else if(babyModelNum == 11){
					myPrefab = yukkuriSpawn.chirno;
				}else if(babyModelNum == 21){
					myPrefab = yukkuriSpawn.remi;
				}else if(babyModelNum == 22){
					myPrefab = yukkuriSpawn.fran;
				}			
				
				myPlantBaby = Instantiate(myPrefab,plantPos.position,transform.rotation);
				myPlantBaby.tag = "YukkuriBaby";
				
				if(babyHatModelNum == 0){
					if(myKoibito == null || (myKoibito != null && Random.Range(0,2) == 1)){
						if(reqHatNumber != 0){
							babyHatModelNum = reqHatNumber;
						}
					}else if(myKoibito.GetComponent<YukkuriMove2>().reqHatNumber != 0){
						babyHatModelNum = myKoibito.GetComponent<YukkuriMove2>().reqHatNumber;
					}
					if(babyHatModelNum == 0)babyHatModelNum = (myKoibito != null ? myKoibito.GetComponent<YukkuriMove2>().myType : myType) + 1;
				}
				myPlantBaby.GetComponent<YukkuriMove2>().reqHatNumber = babyHatModelNum;
				

				myPlantBaby.GetComponent<YukkuriMove2>().iamBaby = true;
				myPlantBaby.GetComponent<YukkuriMove2>().taichou = 0.05f;
				
				myPlantBaby.GetComponent<YukkuriMove2>().myMama = gameObject;
				
				myPlantBaby.GetComponent<YukkuriMove2>().mamaId = myId;
				

				
				
				if(myKoibito != null){
					myPlantBaby.GetComponent<YukkuriMove2>().myPapa = myKoibito;
					myPlantBaby.GetComponent<YukkuriMove2>().papaId = koibitoId;
					myKoibito.GetComponent<YukkuriMove2>().myPlantBaby = myPlantBaby;
				}
				// Unlike the first branch, the baby keeps its collider and gravity settings here.
				myPlantBaby.GetComponent<YukkuriMove2>().myPlant = plant;
			}else{
				if(sleepTime < 400)ninshinTime -= Time.deltaTime * 2;
				
				if(ninshinTime < 60){
					korokoroTime = 0;
					KakegoeSelect();
					
					// In this branch the labour pose sets RunSpeed to 10 instead of playing
					// UnkoFlag.
					smileTime = 999;
					aijouTime = 999;
					animator.SetBool("EatFlag",false);
					animator.SetFloat("RunSpeed",10.0f);
					
					targetPos = Vector3.up*10 + transform.position;
					transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(targetPos-transform.position),0.1f);
					
					//nejiredoki
					if(ninshinTime < 10){
						// Release matches the first branch, except that the baby's physics and
						// position are not changed.
						if(yukkuriSpawn.yukkuriUmeruyo){
							jumyouTime *= 0.8f;

							kanjouTime = 999;
							smileTime = 999;
							aijouTime = 999;
							
							Destroy(plant);
							myPlantBaby.tag = "Yukkuri";
							
							targetObj = myPlantBaby;
							
							YukkuriMove2 babyYukkuri = myPlantBaby.GetComponent<YukkuriMove2>();
							
							babyYukkuri.sleepTime = 0;
							
							if(inRoom)babyYukkuri.inRoom = true;

							babyYukkuri.kanjouTime = 999;
							babyYukkuri.aijouTime = 999;
							babyYukkuri.saveTime = 0;
							
							if(Random.Range(0,6) == 1){
								if(Random.Range(0,4) == 2){
									babyYukkuri.seikaku00 += seikaku00;
								}else {
									babyYukkuri.seikaku00 += seikaku00/2;
								}
							}else if(Random.Range(0,4) == 1){
								babyYukkuri.seikaku00 /= 2;
							}
							
							if(myKoibito != null && Random.Range(0,6) == 1){
								if(Random.Range(0,4) == 2){
									babyYukkuri.seikaku00 += myKoibito.GetComponent<YukkuriMove2>().seikaku00;
								}else {
									babyYukkuri.seikaku00 += myKoibito.GetComponent<YukkuriMove2>().seikaku00/2;
								}
							}else if(Random.Range(0,4) == 1){
								babyYukkuri.seikaku00 /= 2;
							}
							babyYukkuri.seikaku = babyYukkuri.seikaku00;
							babyYukkuri.SaveSystem(0);
							babyYukkuri.iamBaby = false;
							
							sceneNum = yukkuriSpawn.stageNum;
							
							string sceneNumStr = string.Format("{0, 2}", sceneNum);
							string babyKeyStr = "yukkuri" + sceneNumStr + string.Format("{0, 3}",babyYukkuri.myNumber);
							string parentKeyStr = "yukkuri" + sceneNumStr + string.Format("{0, 3}",myNumber);
							
							PlayerPrefs.SetFloat(babyKeyStr + "posRange",PlayerPrefs.GetFloat(parentKeyStr + "posRange"));
							PlayerPrefs.SetFloat(babyKeyStr + "posX",PlayerPrefs.GetFloat(parentKeyStr + "posX"));
							PlayerPrefs.SetFloat(babyKeyStr + "posY",PlayerPrefs.GetFloat(parentKeyStr + "posY"));
							PlayerPrefs.SetFloat(babyKeyStr + "posZ",PlayerPrefs.GetFloat(parentKeyStr + "posZ"));
							
							if(myChild1 == null){
								myChild1 = myPlantBaby;
								child1Id = babyYukkuri.myId;
								Ane(2);Ane(3);
								babyYukkuri.saveTime = 0;
								babyYukkuri.SaveSystem(0);
							}else if(myChild2 == null){
								myChild2 = myPlantBaby;
								child2Id = babyYukkuri.myId;
								Ane(1);Ane(3);
								babyYukkuri.saveTime = 0;
								babyYukkuri.SaveSystem(0);
							}else if(myChild3 == null){
								myChild3 = myPlantBaby;
								child3Id = babyYukkuri.myId;
								Ane(1);Ane(2);
								babyYukkuri.saveTime = 0;
								babyYukkuri.SaveSystem(0);
							}else{
								myChild3 = myChild2;
								child3Id = child2Id;
								myChild2 = myChild1;
								child2Id = child1Id;
								myChild1 = myPlantBaby;
								child1Id = babyYukkuri.myId;
								Ane(2);Ane(3);
								babyYukkuri.saveTime = 0;
								babyYukkuri.SaveSystem(0);
							}
							
							if(myKoibito != null){
								myKoibito.GetComponent<YukkuriMove2>().myPlantBaby = null;
								myKoibito.GetComponent<YukkuriMove2>().myChild3 = myChild3;
								myKoibito.GetComponent<YukkuriMove2>().child3Id = child3Id;
								myKoibito.GetComponent<YukkuriMove2>().myChild2 = myChild2;
								myKoibito.GetComponent<YukkuriMove2>().child2Id = child2Id;
								myKoibito.GetComponent<YukkuriMove2>().myChild1 = myChild1;
								myKoibito.GetComponent<YukkuriMove2>().child1Id = child1Id;
								myKoibito.GetComponent<YukkuriMove2>().saveTime = 0;
								myKoibito.GetComponent<YukkuriMove2>().SaveSystem(0);
							}	
							
							babyModelNum = 0;
							babyHatModelNum = 0;
							ninshinTime = 0;
							saveTime = 0;
							SaveSystem(0);
							
							myPlantBaby = null;						
	
						}else {
							ninshinTime = 120;
							unkoTime = 999;						
						}
					}
				}
			}	
		 }
		}
	}
	/// <summary>
	/// Ane makes the child in slot aneNum an elder sibling of myPlantBaby, so it must run before
	/// myPlantBaby is cleared. Any aneNum other than 1 or 2 means slot 3, and an empty slot does
	/// nothing.
	/// </summary>
	private void Ane(int aneNum){
		YukkuriMove2 myPlantBabyMove = myPlantBaby.GetComponent<YukkuriMove2>();

		bool youJigan = false;
		GameObject targetAne = null;
		string targetId = null;

		if(aneNum == 1){
			targetAne = myChild1;
			targetId = child1Id;			
		}else if(aneNum == 2){
			targetAne = myChild2;
			targetId = child2Id;
		}else {
			targetAne = myChild3;
			targetId = child3Id;
		}

		// The reverse link is added only when the baby had a free slot among its three. If the
		// sibling's own three slots are full, the baby keeps the link but the sibling gains none.
		// The sibling is saved in either case.
		if(targetAne != null){				
			youJigan = false;
			if(myPlantBabyMove.myAne1 == null){
				myPlantBabyMove.myAne1 = targetAne;
				myPlantBabyMove.ane1Id = targetId;
				youJigan = true;
			}else if(myPlantBabyMove.myAne2 == null){
				myPlantBabyMove.myAne2 = targetAne;
				myPlantBabyMove.ane2Id = targetId;
				youJigan = true;
			}else if(myPlantBabyMove.myAne3 == null){
				myPlantBabyMove.myAne3 = targetAne;
				myPlantBabyMove.ane3Id = targetId;
				youJigan = true;
			}
			if(youJigan){
				if(targetAne.GetComponent<YukkuriMove2>().myImo1 == null){
					targetAne.GetComponent<YukkuriMove2>().myImo1 = myPlantBaby;
					targetAne.GetComponent<YukkuriMove2>().imo1Id = myPlantBabyMove.myId;
				}else if(targetAne.GetComponent<YukkuriMove2>().myImo2 == null){
					targetAne.GetComponent<YukkuriMove2>().myImo2 = myPlantBaby;
					targetAne.GetComponent<YukkuriMove2>().imo2Id = myPlantBabyMove.myId;
				}else if(targetAne.GetComponent<YukkuriMove2>().myImo3 == null){
					targetAne.GetComponent<YukkuriMove2>().myImo3 = myPlantBaby;
					targetAne.GetComponent<YukkuriMove2>().imo3Id = myPlantBabyMove.myId;
				}
				targetAne.GetComponent<YukkuriMove2>().saveTime = 0;
				targetAne.GetComponent<YukkuriMove2>().SaveSystem(0);
			}
		}

	}
	void Momi(){
		// nowMomiStyleR records the style last applied, so this block runs once per change rather
		// than every frame.
		if(nowMomiStyleR != reqMomiStyleR){
			// For myType 5, styles 1, 4 and above become 3, and the clamped value is written back
			// to reqMomiStyleR.
			if(myType == 5){
				if(reqMomiStyleR == 1 || reqMomiStyleR >= 4){
					reqMomiStyleR = 3;
				}
			}
			nowMomiStyleR = reqMomiStyleR;
			// Style 0 zeroes the parent scale to hide the hair but leaves the two segment sizes as
			// they were. Style 4, for example, gives a parent scale of 1, an arm0R scale of 1 and
			// an arm2R scale of 1.4. Values above 5 change no size but are still recorded.
			if(reqMomiStyleR == 0){
				//nomomi
				momiageSizeR00 = 0;
				arm0R.parent.localScale = new Vector3(momiageSizeR00,momiageSizeR00,momiageSizeR00);
			}else if(reqMomiStyleR == 1){
				
				momiageSizeR00 = 1;
				arm0R.parent.localScale = new Vector3(momiageSizeR00,momiageSizeR00,momiageSizeR00);
				
				momiageSizeR01 = 0.3f;
				momiageSizeR03 = 0.6f;
			}else if(reqMomiStyleR == 2){//tyuuhomi
				momiageSizeR00 = 1;
				arm0R.parent.localScale = new Vector3(momiageSizeR00,momiageSizeR00,momiageSizeR00);
				
				momiageSizeR01 = 0.4f;
				momiageSizeR03 = 1f;
			}else if(reqMomiStyleR == 3){
				momiageSizeR00 = 1;
				arm0R.parent.localScale = new Vector3(momiageSizeR00,momiageSizeR00,momiageSizeR00);
				
				momiageSizeR01 = 1;
				momiageSizeR03 = 1;
			}else if(reqMomiStyleR == 4){//dekahomi
				momiageSizeR00 = 1;
				arm0R.parent.localScale = new Vector3(momiageSizeR00,momiageSizeR00,momiageSizeR00);
				
				momiageSizeR01 = 1;
				momiageSizeR03 = 1.4f;
			}else if(reqMomiStyleR == 5){
				momiageSizeR00 = 0.6f;
				arm0R.parent.localScale = new Vector3(momiageSizeR00,momiageSizeR00,momiageSizeR00);
				
				momiageSizeR01 = 0.1f;
				momiageSizeR03 = 28f;
			}
			
			// For myType 1 to 4 the right side is forced to 1, 1, 1, whatever was requested, style
			// 0 included.
			if(myType == 1 || myType == 2 || myType == 3 || myType == 4){
				momiageSizeR00 = 1;
				arm0R.parent.localScale = new Vector3(momiageSizeR00,momiageSizeR00,momiageSizeR00);
				
				momiageSizeR01 = 1;
				momiageSizeR03 = 1;
			}
			
			arm0R.localScale = new Vector3(momiageSizeR01,momiageSizeR01,momiageSizeR01);
			arm2R.localScale = new Vector3(momiageSizeR03,momiageSizeR03,momiageSizeR03);
		}
		
		if(nowMomiStyleL != reqMomiStyleL){
			if(myType == 5){
				if(reqMomiStyleL == 1 || reqMomiStyleL >= 4){
					reqMomiStyleL = 3;
				}
			}
			nowMomiStyleL = reqMomiStyleL;
			if(reqMomiStyleL == 0){
				//nomomi
				momiageSizeL00 = 0;
				arm0L.parent.localScale = new Vector3(momiageSizeL00,momiageSizeL00,momiageSizeL00);
			}else if(reqMomiStyleL == 1){
				// The left side uses a negative parent scale, so its geometry is mirrored relative
				// to the right side.
				momiageSizeL00 = -1;
				arm0L.parent.localScale = new Vector3(momiageSizeL00,momiageSizeL00,momiageSizeL00);
				
				momiageSizeL01 = 0.3f;
				momiageSizeL03 = 0.6f;
			}else if(reqMomiStyleL == 2){
				momiageSizeL00 = -1;
				arm0L.parent.localScale = new Vector3(momiageSizeL00,momiageSizeL00,momiageSizeL00);
				
				momiageSizeL01 = 0.4f;
				momiageSizeL03 = 1f;
			}else if(reqMomiStyleL == 3){
				momiageSizeL00 = -1;
				arm0L.parent.localScale = new Vector3(momiageSizeL00,momiageSizeL00,momiageSizeL00);
				
				momiageSizeL01 = 1;
				momiageSizeL03 = 1;
			}else if(reqMomiStyleL == 4){
				momiageSizeL00 = -1;
				arm0L.parent.localScale = new Vector3(momiageSizeL00,momiageSizeL00,momiageSizeL00);
				
				momiageSizeL01 = 1;
				momiageSizeL03 = 1.4f;
			}else if(reqMomiStyleL == 5){
				momiageSizeL00 = -0.6f;
				arm0L.parent.localScale = new Vector3(momiageSizeL00,momiageSizeL00,momiageSizeL00);
				
				momiageSizeL01 = 0.1f;
				momiageSizeL03 = 28f;
			}
			
			// The left-side override leaves out myType 1, so that type follows its requested left
			// style.
			if(myType == 2 || myType == 3 || myType == 4){
				momiageSizeL00 = -1;
				arm0L.parent.localScale = new Vector3(momiageSizeL00,momiageSizeL00,momiageSizeL00);
				
				momiageSizeL01 = 1;
				momiageSizeL03 = 1;
			}
			
			arm0L.localScale = new Vector3(momiageSizeL01,momiageSizeL01,momiageSizeL01);
			arm2L.localScale = new Vector3(momiageSizeL03,momiageSizeL03,momiageSizeL03);
		}
	}



	public void UnkoShot(){
		KakegoeSelect();

		// A dropping is spawned only with no costume and nothing attached under onaraPos.
		// Otherwise the pet's body is pushed.
		if(reqCostume == 0 && onaraPos.childCount == 0){
			GameObject unkoC = Instantiate(unko);
			// The dropping starts half a taichou below centre along the pet's up axis and uses the
			// pet's rotation.
			unkoC.transform.position = transform.position - transform.up*taichou/2;
			unkoC.transform.rotation = transform.rotation;
			if(gameObject.tag == "Food"){
				unkoC.tag = "Food";
				unkoC.GetComponent<MoveLimitter>().happy = 2;
			}
			// A negative kanjouTime gives a negative Y scale, which flips the dropping upside
			// down. Each axis is scaled by its own random factor from 0.8 to 2.0 times taichou.
			if(kanjouTime < 0){
				unkoC.transform.localScale = new Vector3(taichou * Random.Range(0.8f,2.0f),-taichou * Random.Range(0.8f,2.0f),taichou * Random.Range(0.8f,2.0f));
			}else{
				unkoC.transform.localScale = new Vector3(taichou * Random.Range(0.8f,2.0f),taichou * Random.Range(0.8f,2.0f),taichou * Random.Range(0.8f,2.0f));
			}
			// The launch velocity combines 4 to 8 up and 1 to 8 backward with random world-axis
			// drift, all times taichou. At taichou 0.05 the upward part is 0.2 to 0.4.
			unkoC.GetComponent<Rigidbody>().velocity = Vector3.up*taichou*Random.Range(4.0f,8.0f) 
				- transform.forward*taichou*Random.Range(1.0f,8.0f) + Vector3.forward*taichou*Random.Range(-4.0f,4.0f) + Vector3.right*taichou*Random.Range(-4.0f,4.0f);
		}else{
			// The integer Random.Range excludes its maximum, so the upward factor is 100 to 199
			// and each side factor is -200 to 199, times taichou.
			rigidY.AddForce(Vector3.up * taichou * Random.Range(100,200) 
			                + Vector3.right * taichou * Random.Range(-200,200) 
			                + Vector3.forward * taichou * Random.Range(-200,200));
		
			onaraTime = 0;
		}
	}

}
