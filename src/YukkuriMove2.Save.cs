/*
 * Saves one creature's state to PlayerPrefs under slot keys built from a stage number and a slot
 * number, and frees or moves that record. SaveSystem first claims a slot whose flag reads 0. It
 * then writes a fixed-width status string, a name, a float and a fixed-width ID string under that
 * slot's key. KazokuSearch runs just before the ID string is built: it links each relative by ID
 * or zeroes the IDs that no scene object carries. DeleteData frees the slot and, given a scene
 * number, writes the record again into that scene's block through SaveSystem before retagging the
 * object. The state these share is myNumber (the claimed slot, 0 meaning none), the saveTime
 * countdown and the yukkuries array.
 */
using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour {

	public void SaveSystem(int saveScene){
		// && binds before ||, so saving runs for a "Yukkuri"-tagged object once loadedLevel is 2
		// or more, or for any non-"Food" object holding myPlant at any level.
		if(Application.loadedLevel >= 2 && gameObject.tag == "Yukkuri" || myPlant != null && gameObject.tag != "Food"){
			// A nonzero saveScene saves at once; otherwise saveTime counts down by deltaTime, and
			// on expiry it is re-rolled to 3–6 seconds even when the stage filter below then skips
			// writing.
			if(saveTime <= 0 || saveScene != 0){
				saveTime = Random.Range(3f,6f);
				sceneNum = yukkuriSpawn.stageNum;
				// Periodic saves skip stages 3, 10, 11 and 17 upward; a transfer (saveScene
				// nonzero) always writes.
				if(saveScene == 0 && sceneNum != 3 && sceneNum != 10 && sceneNum != 11 && sceneNum < 17 || saveScene != 0){
					string sceneNumStr = null;
					if(saveScene != 0){
						// "{0, 2}" right-aligns in two characters, so scene 5 with slot 503 gives
						// the key "yukkuri 5503".
						sceneNumStr = string.Format ("{0, 2}", saveScene);
						// Zeroing myNumber forces a fresh slot in the target scene's block instead
						// of reusing the slot number from the current stage.
						myNumber = 0;
					}else{
						sceneNumStr = string.Format ("{0, 2}", sceneNum);
					}
					string playerKeyStr = null;
					if(myNumber == 0){

						int yukkuriNumber = 1;
						// Stage 0 and stages from 10 up use slots 1..20, the block that loading
						// reads for them.
						int maxNumber = 20;
						int minNumber = 1;
						if(saveScene != 0){
							// For a transfer the block is saveScene*100+1 to +20, e.g. saveScene 8
							// gives 801..820.
							minNumber = saveScene * 100 + 1;
							maxNumber = saveScene * 100 + 20;
						}else if(sceneNum == 0){
							maxNumber = 20;
						}else if(sceneNum == 1){
							minNumber = 101;
							maxNumber = 120;
						}else if(sceneNum == 2){
							minNumber = 201;
							maxNumber = 220;
						}else if(sceneNum == 3){
							minNumber = 301;
							maxNumber = 320;
						}else if(sceneNum == 4){
							minNumber = 401;
							maxNumber = 420;
						}else if(sceneNum == 5){
							minNumber = 501;
							maxNumber = 520;
						}else if(sceneNum == 6){
							minNumber = 601;
							maxNumber = 620;
						}else if(sceneNum == 7){
							minNumber = 701;
							maxNumber = 720;
						}else if(sceneNum == 8){
							minNumber = 801;
							maxNumber = 820;
						}else if(sceneNum == 9){
							minNumber = 901;
							maxNumber = 920;
						}
						// yukkuriPlusNumber raises the top of every block; its start stays fixed.
						maxNumber = maxNumber + yukkuriSpawn.yukkuriPlusNumber;

						//全ゆっくりのデータキーチェック
						bool saved = false;
						// The first slot whose flag reads 0 is claimed; PlayerPrefs.GetInt also
						// returns 0 for a key never written.
						for(yukkuriNumber = minNumber; yukkuriNumber <= maxNumber && !saved; yukkuriNumber++){
							playerKeyStr = "yukkuri" + sceneNumStr + string.Format ("{0, 3}", yukkuriNumber);
							if(PlayerPrefs.GetInt(playerKeyStr) == 0){
								myNumber = yukkuriNumber;
								//ゆっくりのキーを保存済みにする
								PlayerPrefs.SetInt(playerKeyStr,1);
								saved = true;
							}else if(saveScene != 0 && yukkuriNumber == maxNumber){
								// The int overload of Random.Range excludes its upper bound, hence
								// maxNumber+1.
								yukkuriNumber = Random.Range(minNumber, maxNumber+1);
								PlayerPrefs.SetInt("yukkuri" + sceneNumStr + string.Format ("{0, 3}", yukkuriNumber), 0);
								yukkuriNumber--;
							}
						}
					}
					if(myNumber > 0){
						playerKeyStr = "yukkuri" + sceneNumStr + string.Format ("{0, 3}", myNumber);

						//ステータス記憶
						string saveText = string.Format ("{0, 2}", myType);

						int healthNum = 0;
						string health = null;
						// Transferred creatures are saved with health 99.
						if(saveScene != 0){
							healthNum = 99;
						}else if(healthTime < 1 ){
							healthNum = 0;
						}else{
							healthNum = Mathf.FloorToInt(healthTime);
						}
						health = string.Format ("{0, 3}", healthNum);

						string inroom = null;
						if(saveScene != 0){
							inroom = "1";
						}else if(!inRoom){
							inroom = "0";
						}else{
							inroom = "1";
						}

						string ninshinTypeStr = string.Format ("{0, 1}", ninshinType);

						int ninshin = 0;
						// Pregnancy time from 10 up to 60 is saved as 60, e.g. 25.3 gives 60,
						// while 5.7 gives 5 and 75.2 gives 75.
						if(ninshinTime >= 10 && ninshinTime < 60){
							ninshin = 60;
						}else{
							ninshin = Mathf.FloorToInt(ninshinTime);
						}
						string ninshinStr = string.Format ("{0, 3}", ninshin);

						string modelNumStr = string.Format ("{0, 2}", babyModelNum);

						float time = 0;
						//セーブからの読み込み時は寿命は適当に設定
						if(saveScene != 0){
							// Int overload, so the new lifetime is 5000 to 8999.
							jumyouTime = Random.Range(5000,9000);
							//プレイ時間を記録していたので寿命は記録しない、マイナスの値だけ0にする
						}else if(jumyouTime < 0){
							jumyouTime = 0;
						}

						time = Mathf.FloorToInt(jumyouTime);

						string jumyouTimeStr = string.Format ("{0, 4}", time);

						if(saveScene != 0){
							kuufukuTime = 3600;
						}else if(kuufukuTime < 0){
							kuufukuTime = 0;
						}
						float kuufukuTi = Mathf.FloorToInt(kuufukuTime);
						string kuufukuStr = string.Format ("{0, 4}", kuufukuTi);

						// These clamps write back into the fields, so the live object keeps the
						// clamped value after saving; 0..99 fits the two-character field.
						if(seikaku00 > 99){
							seikaku00 = 99;
						}else if(seikaku00 < 0){
							seikaku00 = 0;
						}
						float seikakuTemp00 = Mathf.FloorToInt(seikaku00);
						string seikakuStr00 = string.Format ("{0, 2}", seikakuTemp00);
						string reqHairNum = string.Format("{0, 2}", reqHairNumber);
						string reqHatNum = string.Format("{0, 2}", reqHatNumber);
						string reqCostumeNum = string.Format("{0, 2}", reqCostume);
						if(swimLevel < 0){
							swimLevel = 0;
						}
						float swimLevelTemp = Mathf.FloorToInt(swimLevel);
						string swimLevelStr = string.Format ("{0, 1}", swimLevelTemp);
						float seiyokuTemp = Mathf.FloorToInt(seiyoku);
						string seiyokuStr = string.Format ("{0, 4}", seiyokuTemp);
						if(koukando < 0){
							koukando = 0;
						}
						if(koukando > 99){
							koukando = 99;
						}
						float koukandoTemp = Mathf.FloorToInt(koukando);
						string koukandoStr = string.Format ("{0, 2}", koukandoTemp);
						string orijinalMomiStyleRNum = string.Format("{0, 1}", orijinalMomiStyleR);
						string orijinalMomiStyleLNum = string.Format("{0, 1}", orijinalMomiStyleL);
						string reqMomiStyleRNum = string.Format("{0, 1}", reqMomiStyleR);
						string reqMomiStyleLNum = string.Format("{0, 1}", reqMomiStyleL);
						string babyHatModelNumStr = string.Format("{0, 2}", babyHatModelNum);

						// Dirt time is held to 0..20 before it fills its two characters.
						if(yogoreTime > 20){
							yogoreTime = 20;
						}else if(yogoreTime < 0){
							yogoreTime = 0;
						}
						float yogoreTimeTemp = Mathf.FloorToInt(yogoreTime);
						string yogoreTimeStr = string.Format ("{0, 2}", yogoreTimeTemp);

						if(sutoresu < 0){
							sutoresu = 0;
						}
						if(sutoresu > 99){
							sutoresu = 99;
						}
						float sutoresuTemp = Mathf.FloorToInt(sutoresu);
						string sutoresuStr = string.Format ("{0, 2}", sutoresuTemp);

						// Field order is the record layout: 45 characters when every value fits
						// its width. "{0,n}" pads but never truncates, so a wider value would
						// shift every later field.
						saveText = saveText + health + inroom + ninshinTypeStr + ninshinStr + modelNumStr + jumyouTimeStr + kuufukuStr + seikakuStr00 + reqHairNum + reqHatNum + reqCostumeNum + swimLevelStr + seiyokuStr + koukandoStr + orijinalMomiStyleRNum + orijinalMomiStyleLNum + reqMomiStyleRNum + reqMomiStyleLNum + babyHatModelNumStr + yogoreTimeStr + sutoresuStr;
						PlayerPrefs.SetString(playerKeyStr + "Stat" , saveText);

						PlayerPrefs.SetString(playerKeyStr + "Name" , myName);
						//体調はセーブからの読み込み時で最低値以下なら少し上げる
						if(saveScene != 0 && taichou < 0.2f){
							PlayerPrefs.SetFloat(playerKeyStr + "Taichou" , 0.2f);
						}else{
							PlayerPrefs.SetFloat(playerKeyStr + "Taichou" , taichou);
						}

						//ゆっくり家族
						// The scene list is cached only for KazokuSearch and emptied again
						// afterwards.
						yukkuries = GameObject.FindGameObjectsWithTag("Yukkuri");
						// Types 0..11 are koibito, mama, papa, three children, three ane and three
						// imo, the same order used in the ID string. Searching before the ID
						// string is built means IDs of relatives absent from the scene are saved
						// as zero.
						if(yukkuries.Length > 0){
							KazokuSearch(0);
							KazokuSearch(1);
							KazokuSearch(2);
							KazokuSearch(3);
							KazokuSearch(4);
							KazokuSearch(5);
							KazokuSearch(6);
							KazokuSearch(7);
							KazokuSearch(8);
							KazokuSearch(9);
							KazokuSearch(10);
							KazokuSearch(11);
						}
						yukkuries = new GameObject[0];
						//ID保存
						string idText = string.Format ("{0, 4}", myId) + string.Format ("{0, 4}", koibitoId) + string.Format ("{0, 4}", mamaId) + string.Format ("{0, 4}", papaId) + string.Format ("{0, 4}", child1Id) + string.Format ("{0, 4}", child2Id) + string.Format ("{0, 4}", child3Id) + string.Format ("{0, 4}", ane1Id) + string.Format ("{0, 4}", ane2Id) + string.Format ("{0, 4}", ane3Id) + string.Format ("{0, 4}", imo1Id) + string.Format ("{0, 4}", imo2Id) + string.Format ("{0, 4}", imo3Id);
						PlayerPrefs.SetString(playerKeyStr + "Id" , idText);
					}
				}
			}else{
				saveTime -= Time.deltaTime;
			}
		}
	}

	//家族のセーブデータ
	void KazokuSearch (int type){
		// Selects the reference and ID for one relative by type (any value other than 0..10
		// selects imo3). Only an ID that is set but has no linked object triggers a scan of the
		// cached yukkuries array.
		int i = 0;
		bool haveKazoku = false;
		GameObject kazoku = null;
		string kazokuId = null;
		if(type == 0){
			kazoku = myKoibito;
			kazokuId = koibitoId;
		}else if(type == 1){
			kazoku = myMama;
			kazokuId = mamaId;
		}else if(type == 2){
			kazoku = myPapa;
			kazokuId = papaId;
		}else if(type == 3){
			kazoku = myChild1;
			kazokuId = child1Id;
		}else if(type == 4){
			kazoku = myChild2;
			kazokuId = child2Id;
		}else if(type == 5){
			kazoku = myChild3;
			kazokuId = child3Id;
		}else if(type == 6){
			kazoku = myAne1;
			kazokuId = ane1Id;
		}else if(type == 7){
			kazoku = myAne2;
			kazokuId = ane2Id;
		}else if(type == 8){
			kazoku = myAne3;
			kazokuId = ane3Id;
		}else if(type == 9){
			kazoku = myImo1;
			kazokuId = imo1Id;
		}else if(type == 10){
			kazoku = myImo2;
			kazokuId = imo2Id;
		}else{
			kazoku = myImo3;
			kazokuId = imo3Id;
		}

		// "   0" and "    " are the four-wide forms of zero and of a blank ID.
		if(kazokuId != "   0" && kazokuId != "    " && kazoku == null){
			for(i = 0; yukkuries.Length > 0 && GameObject.FindGameObjectsWithTag("Yukkuri").Length > 0 && i < GameObject.FindGameObjectsWithTag("Yukkuri").Length && !haveKazoku; i++){
				// The first object whose myId equals the stored ID is linked, and haveKazoku ends
				// the scan.
				if(yukkuries[i] != null && yukkuries[i].GetComponent<YukkuriMove2>().myId != null && yukkuries[i].GetComponent<YukkuriMove2>().myId != string.Empty && kazokuId == yukkuries[i].GetComponent<YukkuriMove2>().myId){
					if(type == 0){
						myKoibito = yukkuries[i];
					}else if(type == 1){
						myMama = yukkuries[i];
					}else if(type == 2){
						myPapa = yukkuries[i];
					}else if(type == 3){
						myChild1 = yukkuries[i];
					}else if(type == 4){
						myChild2 = yukkuries[i];
					}else if(type == 5){
						myChild3 = yukkuries[i];
					}else if(type == 6){
						myAne1 = yukkuries[i];
					}else if(type == 7){
						myAne2 = yukkuries[i];
					}else if(type == 8){
						myAne3 = yukkuries[i];
					}else if(type == 9){
						myImo1 = yukkuries[i];
					}else if(type == 10){
						myImo2 = yukkuries[i];
					}else{
						myImo3 = yukkuries[i];
					}
					haveKazoku = true;
				}else if(i == yukkuries.Length - 1){
					if(type == 0){
						koibitoId = string.Format("{0,4}",0);
					}else if(type == 1){
						mamaId = string.Format("{0,4}",0);
					}else if(type == 2){
						papaId = string.Format("{0,4}",0);
					}else if(type == 3){
						child1Id = string.Format("{0,4}",0);
					}else if(type == 4){
						child2Id = string.Format("{0,4}",0);
					}else if(type == 5){
						child3Id = string.Format("{0,4}",0);
					}else if(type == 6){
						ane1Id = string.Format("{0,4}",0);
					}else if(type == 7){
						ane2Id = string.Format("{0,4}",0);
					}else if(type == 8){
						ane3Id = string.Format("{0,4}",0);
					}else if(type == 9){
						imo1Id = string.Format("{0,4}",0);
					}else if(type == 10){
						imo2Id = string.Format("{0,4}",0);
					}else{
						imo3Id = string.Format("{0,4}",0);
					}
				}
			}
		}
	}
	//ゆっくりのデータ削除
	public void DeleteData(int saveNum){
		//死亡時の関係リセット
		DestroyOther();
		//ゆっくりの場合
		if(gameObject.tag == "Yukkuri"){
			// Same key layout SaveSystem uses: the current stage and the current myNumber.
			string playerKeyStr = "yukkuri" + string.Format ("{0, 2}", yukkuriSpawn.stageNum) + string.Format ("{0, 3}", myNumber);
			//ゆっくりのキーを消去済みにする
			PlayerPrefs.SetInt(playerKeyStr,0);
			PlayerPrefs.SetFloat(playerKeyStr + "posRange",0);
			// SaveSystem runs while the tag is still "Yukkuri", which its entry condition needs. A
			// nonzero saveNum claims a slot in that scene's block and writes the record there,
			// moving it away from this stage.
			if(saveNum != 0)
				SaveSystem(saveNum);
			// Retagging afterwards stops periodic saves through the "Yukkuri" branch and drops
			// this object from FindGameObjectsWithTag("Yukkuri") lookups.
			gameObject.tag = "YukkuriBaby";
		//ゆっくりの茎の場合
		}else if(myPlant != null){
			// Saved into block 801..820 under scene key " 8" before the plant is destroyed;
			// SaveSystem skips it if the object is tagged "Food".
			SaveSystem(8);
			//成っていない果物の場合(おくさんの茎から生えた果物等)
			if(myPlant.tag == "Flower")
				myPlant.GetComponent<YukkuriFlower>().DeleteData();
			Destroy(myPlant);
		}
	}
}
