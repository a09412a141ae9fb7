/*
 * Updates a character's look on each call from shared fields, with rates scaled by Time.deltaTime.
 * Hat swaps the child under hatPos whenever reqHatNumber differs from nowHatNumber, and reacts
 * while myHat holds a hat other than myHat00. Face sets eyes, eyelids, brows, cheeks and mouth
 * from mood, anger, sleep, eating and capture values. Skin picks a material for three hair meshes
 * from temperature, health and dirt. All three also write shared state such as kanjouTime,
 * ikariTime, sleepTime and smileTime, so they change behaviour as well as appearance.
 */
using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour {  // Tゆっくりの移動用 //

	void Hat () {
		// A non-null myHat outside water and with no parent drops kanjouTime straight to -3.
		// Values already at or below -3 are left alone.
		if (myHat != null && waterTime <= 0f && transform.parent == null && kanjouTime > -3f) {
			kanjouTime = -3f;
		}
		// && binds tighter than ||, so this holds when myHat is set and is not the same object as
		// myHat00. kaeshiteTime is reset to 3 on every such call.
		if (myHat != null && myHat00 == null || (myHat != null && myHat00 != null && myHat != myHat00)) {
			kaeshiteTime = 3f;
			// With seikaku at 50 or less, ikariTime grows by elapsed time, but only while
			// kanjouTime is non-negative. Above 50, the mood is pushed down to -3 instead. If the
			// first check already set kanjouTime to -3 in this call, the low-seikaku path adds no
			// anger.
			if (seikaku <= 50f) {
				if (kanjouTime >= 0f) {
					ikariTime += Time.deltaTime;
				}
			} else if (kanjouTime >= -3f) {
				kanjouTime = -3f;
			}
		}

        // ハット変更チェック 
        if (nowHatNumber != reqHatNumber) {
			if (reqHatNumber > 0) {

				//初期化
				if (hatPos.childCount > 0) {
					// Only the first child is removed, so hatPos is expected to hold at most one
					// hat. Unity's Destroy takes effect at the end of the frame.
					Destroy (hatPos.GetChild (0).gameObject);
                }

				// hatReimu is the fallback: 1 and any positive number not matched below all get
				// it.
				GameObject hat = yukkuriSpawn.hatReimu;   //　帽子検索  
				if (reqHatNumber == 2) {

					hat = yukkuriSpawn.hatMarisa;
				} else if (reqHatNumber == 3) {

					hat = yukkuriSpawn.hatAlice;
				} else if (reqHatNumber == 4) {

					hat = yukkuriSpawn.hatPachu;
				} else if (reqHatNumber == 5) {

					hat = yukkuriSpawn.hatMyon;
				} else if (reqHatNumber == 6) {

					hat = yukkuriSpawn.hatSakuya;
				} else if (reqHatNumber == 11 || reqHatNumber == 10) {
					// 10 is folded into 11 before nowHatNumber is copied, so both end at 11 and
					// the next call does not rebuild again. 20 becomes 21 in the same way.
					reqHatNumber = 11;

					hat = yukkuriSpawn.hatChirno;
				} else if (reqHatNumber == 21 || reqHatNumber == 20) {
					reqHatNumber = 21;

					hat = yukkuriSpawn.hatRemi;
				} else if (reqHatNumber == 22) {

					hat = yukkuriSpawn.hatFran;
				} else if (reqHatNumber == 50) {

					hat = yukkuriSpawn.hatAngel;
				} else if (reqHatNumber == 51) {

					hat = yukkuriSpawn.hatApple;
				} else if (reqHatNumber == 52) {

					hat = yukkuriSpawn.hatFrog;
				} else if (reqHatNumber == 53) {

					hat = yukkuriSpawn.hatGomi;
				} else if (reqHatNumber == 54) {

					hat = yukkuriSpawn.hatKotatsu;
				} else if (reqHatNumber == 55) {

					hat = yukkuriSpawn.hatLemon;
				} else if (reqHatNumber == 56) {

					hat = yukkuriSpawn.hatMelon;
				} else if (reqHatNumber == 57) {

					hat = yukkuriSpawn.hatRabbit;
				} else if (reqHatNumber == 58) {

					hat = yukkuriSpawn.hatSanta;
				} else if (reqHatNumber == 59) {

					hat = yukkuriSpawn.hatUnchi;
				} else if (reqHatNumber == 60) {

					hat = yukkuriSpawn.hatMugi;
				} else if (reqHatNumber == 61) {

					hat = yukkuriSpawn.hatKasa;
                } else if (reqHatNumber == 62) {

                    hat = yukkuriSpawn.hatBalloon;
                } else if (reqHatNumber == 63) {

                    hat = yukkuriSpawn.hatUkiwa01;
                } else if (reqHatNumber == 70) {

					hat = yukkuriSpawn.hatKaiA01;
				} else if (reqHatNumber == 71) {

					hat = yukkuriSpawn.hatKaiA02;
				} else if (reqHatNumber == 72) {

					hat = yukkuriSpawn.hatKaiB01;
				} else if (reqHatNumber == 73) {

					hat = yukkuriSpawn.hatKaiB02;
				} else if (reqHatNumber == 74) {

					hat = yukkuriSpawn.hatKaiC01;
				} else if (reqHatNumber == 75) {

					hat = yukkuriSpawn.hatKaiC02;
				} else if (reqHatNumber == 76) {

					hat = yukkuriSpawn.hatFish01;
				} else if (reqHatNumber == 77) {

					hat = yukkuriSpawn.hatFish02;
				}
				nowHatNumber = reqHatNumber;
				GameObject clone = Instantiate (hat);
				// Setting parent keeps the world transform, so local scale, rotation and position
				// are reset afterwards to seat the hat exactly at hatPos.
				clone.transform.parent = hatPos;
				clone.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				clone.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
				clone.transform.localPosition = new Vector3 (0f, 0f, 0f);
				// When a new hat is put on, a held myHat is let go. The object in its Hat
				// component's myMaster gets this gameObject as uramiObj, and clearing myHat ends
				// the mismatch reaction at the top.
				if (myHat != null) {
					myHat.GetComponent<Hat> ().myMaster.GetComponent<YukkuriMove2> ().uramiObj = gameObject;
					myHat = null;
				}
			} else {
				nowHatNumber = reqHatNumber;
				if (hatPos.childCount > 0) {
					Destroy (hatPos.GetChild (0).gameObject);
				}

			}
		}
	}

	/// <summary>
	/// Poses the face in passes where later assignments overwrite earlier ones. It also changes
	/// eyeTime, swimTime, unkoTime, taichou, eatTime, ikariTime, sleepTime, surisuriTime, aijouTime
	/// and uramiObj.
	/// </summary>
	void Face () {
		if (!ikareFlag && songTime < 60f) {
			if (kanjouTime <= -30f) {
				// kanjouTime at -30 or lower shrinks the eyes to 0.9, otherwise they go back to 1.
				// The size checks skip rewriting a scale that is already in place.
				if (eyeL.localScale.x > 0.9f) {
					eyeL.localScale = new Vector3 (0.9f, 0.9f, 0.9f); 
					eyeR.localScale = new Vector3 (0.9f, 0.9f, 0.9f); 
				}
			} else {
				if (eyeL.localScale.x < 1f) {
					eyeL.localScale = new Vector3 (1f, 1f, 1f); 
					eyeR.localScale = new Vector3 (1f, 1f, 1f);
				}
			}
			// eyeTime is how long the current eye pose lasts. At zero, a new span of 0.5 to 6 and
			// a new eyeNumber from 0 to 9 are drawn; the int overload of Random.Range excludes 10.
			if (eyeTime <= 0f) {
				eyeTime = Random.Range (0.5f, 6f);
				eyeNumber = Random.Range (0, 10);
			} else {
				// sleepTime of 490 or more counts as asleep here: the countdown stops and brows
				// and eyes are zeroed, so the pose drawn before sleep returns afterwards.
				if (sleepTime < 490f) {
					// While ikariTime is positive, the timer is frozen and the eyes tilt by -5 on
					// x instead.
					if (ikariTime <= 0f) {
						if (ikareFlag) {
							eyeTime -= Time.deltaTime * 4f;
						} else {
							eyeTime -= Time.deltaTime;
						}
						// eyeNumber 6 to 9 each give one tilt and 0 to 5 keep the eyes straight,
						// so about four draws in ten produce a tilt.
						if (eyeNumber == 6) {
							eyeR.localRotation = Quaternion.Euler (0f, 0f, 15f);
							eyeL.localRotation = Quaternion.Euler (0f, 0f, 15f);
						} else if (eyeNumber == 7) {
							eyeR.localRotation = Quaternion.Euler (0f, 0f, -15f);
							eyeL.localRotation = Quaternion.Euler (0f, 0f, -15f);
						} else if (eyeNumber == 8) {
							eyeR.localRotation = Quaternion.Euler (-15f, 0f, 0f);
							eyeL.localRotation = Quaternion.Euler (-15f, 0f, 0f);
						} else if (eyeNumber == 9) {
							eyeR.localRotation = Quaternion.Euler (10f, 0f, 0f);
							eyeL.localRotation = Quaternion.Euler (10f, 0f, 0f);
						} else {
							eyeR.localRotation = Quaternion.Euler (0f, 0f, 0f);
							eyeL.localRotation = Quaternion.Euler (0f, 0f, 0f);
						}
					} else {
						eyeR.localRotation = Quaternion.Euler (-5f, 0f, 0f);
						eyeL.localRotation = Quaternion.Euler (-5f, 0f, 0f);
					} 
				} else {
					mayuR.localRotation = Quaternion.Euler (0f, 0f, 0f);
					mayuL.localRotation = Quaternion.Euler (0f, 0f, 0f);
					eyeR.localRotation = Quaternion.Euler (0f, 0f, 0f);
					eyeL.localRotation = Quaternion.Euler (0f, 0f, 0f);
				}
			}
			// myType 20 with orijinalMomiStyleL of 3 or less gets fixed eyelid angles and zeroed
			// eyes, which overrides the tilt set above.
			if (myType == 20 && orijinalMomiStyleL <= 3) {
				mabutaUpR.localRotation = Quaternion.Euler (20f, 0f, 0f);
				mabutaDownR.localRotation = Quaternion.Euler (-58f, 0f, 0f);
				mabutaUpL.localRotation = Quaternion.Euler (20f, 0f, 0f);
				mabutaDownL.localRotation = Quaternion.Euler (-58f, 0f, 0f);
				eyeR.localRotation = Quaternion.Euler (0f, 0f, 0f);
				eyeL.localRotation = Quaternion.Euler (0f, 0f, 0f);
			} else if (ikariTime <= 0f) {
				if (sleepTime < 490f) {
					// Each branch below zeroes the eyes and cancels a tilt. This happens when
					// swimming with captureTime over 6, during surisuri, at low health, or when
					// well fed, healthy and not hot while smiling, holding wee, or with aijouTime
					// over 150.
					if (swimTime > 0f && captureTime > 6f) {
						eyeR.localRotation = Quaternion.Euler (0f, 0f, 0f);
						eyeL.localRotation = Quaternion.Euler (0f, 0f, 0f);
					//気絶
					} else if ((surisuriTime > 0f && surisuriTime < 10f) || surisuriTime >= 10f && !animator.GetBool ("Osu")	|| healthTime <= 20f) {
						eyeR.localRotation = Quaternion.Euler (0f, 0f, 0f);
						eyeL.localRotation = Quaternion.Euler (0f, 0f, 0f);
					} else if (sleepTime < 400f && kuufukuTime >= 100f && healthTime > 40f && bodyTemp < 30f) {
						if (smileTime > 0f) {
							eyeR.localRotation = Quaternion.Euler (0f, 0f, 0f);
							eyeL.localRotation = Quaternion.Euler (0f, 0f, 0f);
						//ウエハース
						} else if (wee != null || aijouTime > 150f) {
							eyeR.localRotation = Quaternion.Euler (0f, 0f, 0f);
							eyeL.localRotation = Quaternion.Euler (0f, 0f, 0f);
						}
					}
				} else if (nowHatNumber >= 76 && nowHatNumber <= 77) {
					// In this branch, a sleeper wearing hat 76 or 77 has swimTime held at 2 on
					// every call.
					swimTime = 2f;
				}
			}
		}

		if (ikariTime <= 0f) {
			// Swimming with swimLevel under 2, or having a parent with captureTime over 6, gives
			// puffed cheeks and an open mouth.
			if (swimTime > 0f && swimLevel < 2f || (transform.parent != null && captureTime > 6f)) {
				hoppeR.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				// The left cheek rests at 0.3937008 while the right rests at 1, so left scales are
				// derived from the right times that factor; 1.5 gives about 0.5906.
				hoppeL.localScale = hoppeR.localScale * 0.3937008f;
				kuchi.localRotation = Quaternion.Euler (-30f, 0f, 0f);
				kuchiUp.localRotation = Quaternion.Euler (0f, 0f, 0f);
			} else if (eatTime > 0f) {
				if (surisuriTime > 0f) {
					surisuriTime = 0f;
				}
				if (unkoTime < 550f) {
					unkoTime += Time.deltaTime * seichouEiyou * 300f;
				}
				taichou += Time.deltaTime * seichouEiyou / 2f;
				eatTime -= Time.deltaTime;
				// A chewing pattern is drawn only while the right cheek is exactly 1, so one
				// pattern holds through a meal. Pattern 1 uses 1.01 so that it is not redrawn.
				if (hoppeR.localScale.x == 1f) {
					hoppeRandom = Random.Range (0, 3);
				}
				// Pattern 0 puffs only the right cheek, with the left at rest. Pattern 1 mostly
				// puffs the left (1.01 × 1.5 × 0.3937008 ≈ 0.5965). Pattern 2 puffs both.
				if (hoppeRandom == 0) {
					hoppeR.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
					hoppeL.localScale = new Vector3 (0.3937008f, 0.3937008f, 0.3937008f);
				} else if (hoppeRandom == 1) {
					hoppeR.localScale = new Vector3 (1.01f, 1.01f, 1.01f);
					hoppeL.localScale = hoppeR.localScale * 1.5f * 0.3937008f;
				} else {
					hoppeR.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
					hoppeL.localScale = hoppeR.localScale * 0.3937008f;
				}
			} else {
				// Returning the cheeks to rest is also what allows the next meal to draw a new
				// pattern.
				hoppeR.localScale = new Vector3 (1f, 1f, 1f);
				hoppeL.localScale = new Vector3 (0.3937008f, 0.3937008f, 0.3937008f);
			}
			// Negative mood or a positive mazuiTime clears aijouTime. While awake, the brows
			// frown, and kanjouTime at -30 or lower also tilts kuchiUp by -10.
			if (kanjouTime <= -1f || mazuiTime > 0f) {
 				aijouTime = 0f;

				if (wee == null && Random.Range (0, 100) == 1) {

				}
				if (sleepTime < 490f) {
					if (kanjouTime <= -30f) {
						kuchiUp.localRotation = Quaternion.Euler (-10f, 0f, 0f);
						mayuR.localRotation = Quaternion.Euler (40f, 40f, 0f);
						mayuL.localRotation = Quaternion.Euler (40f, -40f, 0f);
					} else if (healthTime <= 40f && kanjouTime >= 0f) {
						mayuR.localRotation = Quaternion.Euler (40f, 40f, 0f);
						mayuL.localRotation = Quaternion.Euler (40f, -40f, 0f);
					} else {
						mayuR.localRotation = Quaternion.Euler (40f, 40f, 0f);
						mayuL.localRotation = Quaternion.Euler (40f, -40f, 0f);
					}
				}
			} else if (kanjouTime >= 1f) {
				if (sleepTime < 490f) {
					if (healthTime <= 40f && kanjouTime >= 0f) {
						mayuR.localRotation = Quaternion.Euler (40f, 40f, 0f);
						mayuL.localRotation = Quaternion.Euler (40f, -40f, 0f);
					} else {
						mayuR.localRotation = Quaternion.Euler (-40f, 0f, 0f);
						mayuL.localRotation = Quaternion.Euler (-40f, 0f, 0f);
					}
				}
			} else {
				if (sleepTime < 490f) {
					if (healthTime <= 40f && kanjouTime >= 0f) {
						mayuR.localRotation = Quaternion.Euler (40f, 40f, 0f);
						mayuL.localRotation = Quaternion.Euler (40f, -40f, 0f);
					} else {
						mayuR.localRotation = Quaternion.Euler (0f, 0f, 0f);
						mayuL.localRotation = Quaternion.Euler (0f, 0f, 0f);
					}
				}
			}
		} else {
			// While angry and awake, a 1-in-10 draw on each call runs KakegoeSelect.
			if (sleepTime < 490f && Random.Range (0, 10) == 1) {
				KakegoeSelect ();
			}
			// Anger winds down only while damageTime is not positive. During damage, the pained
			// face below is shown and ikariTime is left as it is.
			if (damageTime <= 0f) {
				surisuriTime = 0f;
				// ikariTime is capped at 60 and then falls by 1 per second, so at most 60 seconds
				// of anger remain once damage stops. sleepTime at 400 or more is lowered by a
				// random 5 to 60 on each call.
				if (ikariTime > 60f) {
					ikariTime = 60f;
				}
				if (sleepTime >= 400f) {
					sleepTime -= Random.Range (5f, 60f);
				}
				if (ikariTime > 0f) {
					ikariTime -= Time.deltaTime * 1f;
					// The uramiObj set when a hat was taken is dropped when the anger runs out.
					if (ikariTime <= 0f && uramiObj != null) {
						uramiObj = null;
					}
				}
				mayuR.localRotation = Quaternion.Euler (90f, 0f, 0f);
				mayuL.localRotation = Quaternion.Euler (90f, 0f, 0f);
				hoppeR.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				hoppeL.localScale = hoppeR.localScale * 0.3937008f;
				kuchi.localRotation = Quaternion.Euler (-30f, 0f, 0f);
				kuchiUp.localRotation = Quaternion.Euler (0f, 0f, 0f);
			} else {
				kuchiUp.localRotation = Quaternion.Euler (-10f, 0f, 0f);
				mayuR.localRotation = Quaternion.Euler (40f, 40f, 0f);
				mayuL.localRotation = Quaternion.Euler (40f, -40f, 0f);
				hoppeR.localScale = new Vector3 (1f, 1f, 1f);
				hoppeL.localScale = new Vector3 (0.3937008f, 0.3937008f, 0.3937008f);
			}
		}

		//目を見開く痛み
		if (ikareFlag) {
			// Applied last, so while ikareFlag is on the wide, enlarged eyes override every eye
			// rotation and scale set above.
			eyeR.localRotation = Quaternion.Euler (-20f, 0f, 0f);
			eyeL.localRotation = Quaternion.Euler (-20f, 0f, 0f);
			eyeR.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
			eyeL.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
		}

	}

	/// <summary>
	/// Works out a skin code in reqSkin and applies mood and health effects along the way. skinTime
	/// is set to 1 only when the material changes, so the method, side effects included, runs on
	/// every call except during the second after a change.
	/// </summary>
	void Skin () {
		if (skinTime <= 0f) {
			if (healthTime >= 40f) {
				// With temp above 0, no damage and waterTime positive: a non-baby with sleepTime
				// of 400 or more is reset to 300 to 349 (the int Random.Range excludes 350), and a
				// non-negative kanjouTime rises by 3 per second.
				if (temp > 0f && damageTime <= 0f && waterTime > 0f) {
					if (sleepTime >= 400f && !iamBaby) {
						sleepTime = Random.Range (300, 350);
					}
					if (kanjouTime >= 0f) {
						kanjouTime += Time.deltaTime * 3f;
					}
				}
				//底冷え
				if (bodyTemp <= 0f || (healthTime <= 0f && bodyTemp < 30f)) {
					if (smileTime > 0f) {
						smileTime = 0f;
					}
					if (kanjouTime > -10f) {
						kanjouTime = -10f;
					} else {
						kanjouTime -= Time.deltaTime * 0.05f;
					}
					if (healthTime > 0f) {
						healthTime -= Time.deltaTime * 0.1f;
					}
					reqSkin = -10;
				} else if (bodyTemp >= 30f) {
					//ウエハース化
					if (bodyTemp >= 35f) {
						// At 35 or more, koukando falls and sutoresu rises by 0.02 per second, and
						// ikiTime is capped at 0.3. taichou above 1 is multiplied by about 0.999
						// per call, so its loss per second depends on call rate: about 6% at 60
						// calls per second.
						koukando -= Time.deltaTime * 0.02f;
						sutoresu += Time.deltaTime * 0.02f;
						if (taichou > 1f) {
							taichou *= 0.999f * (1f - (Time.deltaTime * 0.0001f));
						}
						if (ikiTime > 0.3f) {
							ikiTime = 0.3f;
						}
						reqSkin = 20;
						// Without water, the heat costs 0.05 health per second and pins the mood
						// at -10 and sinking. With water, the smile is set to 10 and the mood is
						// raised to at least 10, then climbs by 3 per second. Both cases reset the
						// sleep of a non-baby.
						if (waterTime <= 0f) {
							if (sleepTime >= 400f && !iamBaby) {
								sleepTime = Random.Range (300, 350);
							}
							if (smileTime > 0f) {
								smileTime = 0f;
							}
							if (healthTime > 0f) {
								healthTime -= Time.deltaTime * 0.05f;
							}
							if (kanjouTime > -10f) {
								kanjouTime = -10f;
							} else {
								kanjouTime -= Time.deltaTime * 0.05f;
							}
						} else {
							if (sleepTime >= 400f && !iamBaby) {
								sleepTime = Random.Range (300, 350);
							}
							if (smileTime <= 0f) {
								smileTime = 10f;
							}
							if (kanjouTime < 10f) {
								kanjouTime = 10f;
							} else {
								kanjouTime += Time.deltaTime * 3f;
							}
						}
					//熱い
					} else {
						// From 30 up to 35, taichou falls by 0.001 per second while above 0.2, and
						// mood and smile lift only when in water.
						if (taichou > 0.2f) {
							taichou -= Time.deltaTime * 0.001f;
						}
						reqSkin = 10;
						if (waterTime > 0f) {
							if (sleepTime >= 400f && !iamBaby) {
								sleepTime = Random.Range (300, 350);
							}
							if (smileTime <= 0f) {
								smileTime = 10f;
							}
							if (kanjouTime < 10f) {
								kanjouTime = 10f;
							} else {
								kanjouTime += Time.deltaTime * 3f;
							}
						}
					}
				} else if (yogoreTime <= 10f) {
					reqSkin = 0;
				} else {
					reqSkin = 30;
				}
			} else {
				// Below 40 health no mood effects apply. The skin is 20 at 35 or more and -10
				// otherwise, whatever the temperature.
				if (bodyTemp >= 35f) {
					if (ikiTime > 0.3f) {
						ikiTime = 0.3f;
					}
					reqSkin = 20;
				} else {
					reqSkin = -10;
				}
			}

			//肌の色変更
			if (nowSkin != reqSkin) {
				// Codes map to materials as 0 normal01, 10 hot01, 20 hotHot01, 30 yogore01, and
				// anything else cold01. The one-second hold limits how often materials are
				// swapped.
				skinTime = 1f;
				if (reqSkin == 0) {
					// ninshinType 0 selects the Old variant of each material. Each Find expects a
					// child named Hair00, Hair01 or Hair02 under yukkuriCore that has a
					// SkinnedMeshRenderer.
					if (ninshinType == 0) {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.normal01Old;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.normal01Old;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.normal01Old;
					} else {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.normal01;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.normal01;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.normal01;
					}
				} else if (reqSkin == 10) {
					if (ninshinType == 0) {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hot01Old;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hot01Old;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hot01Old;
					} else {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hot01;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hot01;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hot01;
					}
				} else if (reqSkin == 20) {
					if (ninshinType == 0) {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hotHot01Old;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hotHot01Old;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hotHot01Old;
					} else {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hotHot01;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hotHot01;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.hotHot01;
					}
				} else if (reqSkin == 30) {
					if (ninshinType == 0) {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.yogore01Old;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.yogore01Old;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.yogore01Old;
					} else {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.yogore01;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.yogore01;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.yogore01;
					}
				} else {
					if (ninshinType == 0) {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.cold01Old;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.cold01Old;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.cold01Old;
					} else {
						yukkuriCore.Find ("Hair01").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.cold01;
						yukkuriCore.Find ("Hair02").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.cold01;
						yukkuriCore.Find ("Hair00").GetComponent<SkinnedMeshRenderer> ().material = yukkuriSpawn.cold01;
					}
				}
				nowSkin = reqSkin;
			}
		}else {
			// While this counts down, none of the skin logic above runs, including its health and
			// mood changes.
			skinTime -= Time.deltaTime;
		}
	}
}
