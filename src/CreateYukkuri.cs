/*
 * Spawns a stage's creatures at scene start and keeps their PlayerPrefs records in numbered slots.
 * Start runs once and takes one of two paths. On the pet path it rebuilds saved pets, packs them
 * into the lowest free slots, moves each flagged carry record into the stage, then adds a random
 * wild or animal batch. On the plant path it rebuilds Plant records as babies held on new flowers.
 * Update keeps topping up creatures near the camera on some stages and adds seasonal animals, and
 * OnMouseDown sells one random creature when vend is set. All paths read prefabs, the stage number
 * and the sky cycle from the YukkuriSpawn on the main camera, and share the cap in maxYukkuri.
 */
using UnityEngine;
/// <summary>
/// The inspector flags plant, sea, animals, vend and dontCreate decide which spawn paths run. Start
/// fills ySpawn and sceneNum, which Update and OnMouseDown then read.
/// </summary>
public class CreateYukkuri : MonoBehaviour {

	/// <summary>
	/// Optional scene objects that Start switches on; either may be left unassigned.
	/// </summary>
	public GameObject special01;
	public GameObject special02;
	/// <summary>
	/// When true, Start takes the plant branch instead of the pet, wild and animal spawns, and
	/// Update skips sea spawning.
	/// </summary>
	public bool plant =false;

	[SerializeField]
	LayerMask ground;

	/// <summary>
	/// When true, Start deletes every PlayerPrefs key, so saved slots, carry records and money are
	/// all gone before loading begins.
	/// </summary>
	public bool reset =false;
	/// <summary>
	/// Seconds until the next sea spawn attempt. Starting at 0 makes the first eligible frame spawn
	/// at once.
	/// </summary>
	float seaTime=0;
	/// <summary>
	/// Turns on timed ground spawns in Update for stages 3, 10 and 11, and skips the saved-pet load
	/// and the Start animal batch. The Start wild top-up still runs.
	/// </summary>
	public bool sea =false;
	/// <summary>
	/// Skips the whole create region of Start. Start also sets it when the animal preference is
	/// below 1.
	/// </summary>
	public bool dontCreate =false;

	/// <summary>
	/// Animal mode: Start spawns a seasonal batch and Update keeps adding animals. Start clears it
	/// when the animal preference is below 1.
	/// </summary>
	public bool animals = false;
	/// <summary>
	/// Countdown between animal spawns in Update. It only counts down while the Enemy count is
	/// under the cap.
	/// </summary>
	float animalTime=0;

	/// <summary>
	/// Lets OnMouseDown sell creatures, and sets the cap to 20 plus yukkuriPlusNumber.
	/// </summary>
	public bool vend = false;
	/// <summary>
	/// Lower and exclusive upper bounds when Start draws a batch size with Random.Range. maxYukkuri
	/// also caps the tagged count, and several branches below overwrite it.
	/// </summary>
	public int minYukkuri=0;
	public int maxYukkuri=6;

	/// <summary>
	/// Copied from YukkuriSpawn.stageNum in Start. It picks the save slot range and the per-stage
	/// rules below.
	/// </summary>
	int sceneNum=0;
	/// <summary>
	/// Source of the prefabs, the sky cycle and the extra slot count (yukkuriPlusNumber) that every
	/// path reads.
	/// </summary>
	YukkuriSpawn ySpawn;

	// Use this for initialization
	void Start () {

		if(reset){
			// This happens before any key is read, so the rest of Start sees an empty save.
			PlayerPrefs.DeleteAll();
		}

		// Needs a main camera that carries YukkuriSpawn. Without it, the next line throws.
		ySpawn = Camera.main.GetComponent<YukkuriSpawn>();
		
		sceneNum = ySpawn.stageNum;

		if(special01!= null){
			special01.SetActive(true);
		}
		if(special02!= null){
			special02.SetActive(true);
		}

		// plant picks between the pet branch here and the plant branch below. sea, vend and
		// animals then refine the pet branch.
		if(!plant){
			
			// Stage 3 without animals halves the slot count, rounding down: yukkuriPlusNumber 5
			// gives (20+5)/2 = 12.
			if(sceneNum==3&&!animals){
				maxYukkuri =(20+ySpawn.yukkuriPlusNumber)/2;
			}
			// Seasonal animal cap, except on stage 2, which keeps the inspector value. Day is hour
			// 5.5 to 17.5 inclusive and the rest is night. A month of 1 or lower and month 12
			// share the first case. Example: month 4 at hour 20 gives 4, and July gives 6 day or
			// night.
			if(animals){
				
				// Read once here; the hour is read from the cycle in each test.
				int cycleMonth = ySpawn.todSky.Cycle.Month;
					
				if (sceneNum != 2) {
					
					if (cycleMonth <= 1 || cycleMonth == 12) {
						if (ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f) {
							maxYukkuri = 4;
						} else if (ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f) {
							maxYukkuri = 3;
						}
					} else if (cycleMonth == 2) {
						if (ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f) {
							maxYukkuri = 4;
						} else if (ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f) {
							maxYukkuri = 3;
						}
					} else if (cycleMonth >= 3 && cycleMonth <= 6) {
						if (ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f) {
							maxYukkuri = 6;
						} else if (ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f) {
							maxYukkuri = 4;
						}
					} else if (cycleMonth >= 7 && cycleMonth <= 8) {
						if (ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f) {
							maxYukkuri = 6;
						} else if (ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f) {
							maxYukkuri = 6;
						}
					} else if (cycleMonth >= 9 && cycleMonth <= 10) {
						if (ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f) {
							maxYukkuri = 6;
						} else if (ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f) {
							maxYukkuri = 4;
						}
					} else if (cycleMonth == 11) {
						if (ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f) {
							maxYukkuri = 4;
						} else if (ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f) {
							maxYukkuri = 3;
						}
					}
						
				}
			}
			
			//ゆっくり販売機能
			if(vend){
				// The vending cap is the full slot count, 20 plus yukkuriPlusNumber, and replaces
				// any cap chosen above.
				maxYukkuri =20+ySpawn.yukkuriPlusNumber;
			}
			
			
			// The width-2, right-aligned stage text is joined with a width-3 slot number to form
			// every save key. Stage 3 slot 305 gives "yukkuri 3305", and stage 0 slot 1 gives
			// "yukkuri 0  1". Changing either width would stop existing keys from being found.
			string sceneNumStr = string.Format("{0, 2}", sceneNum);
			// Pets loaded into the top five slots of the range are kept here, so a carried pet can
			// push one out when every slot is full.
			GameObject topYukkuri1=null;
			GameObject newYukkuri=null;
			GameObject topYukkuri2=null;
			GameObject topYukkuri3=null;
			GameObject topYukkuri4=null;
			GameObject topYukkuri5=null;
			
			int yukkuriCount=0;
			int minNum=1;
			int maxNum=20;

			// First slot of the stage: stage n from 0 to 9 starts at n*100+1, and any other stage
			// number keeps slot 1.
			int loopMax=1;
			if(sceneNum==0){
				loopMax = 1;
				maxNum = 20;
			}else if(sceneNum==1){
				loopMax = 101;
				maxNum = 120;
			}else if(sceneNum==2){
				loopMax = 201;
				maxNum = 220;
			}else if(sceneNum==3){
				loopMax = 301;
				maxNum = 320;
			}else if(sceneNum==4){
				loopMax = 401;
				maxNum = 420;
			}else if(sceneNum==5){
				loopMax = 501;
				maxNum = 520;
			}else if(sceneNum==6){
				loopMax = 601;
				maxNum = 620;
			}else if(sceneNum==7){
				loopMax = 701;
				maxNum = 720;
			}else if(sceneNum==8){
				loopMax = 801;
				maxNum = 820;
			}else if(sceneNum==9){
				loopMax = 901;
				maxNum = 920;
			}

			maxNum +=ySpawn.yukkuriPlusNumber;
			
			
			minNum=loopMax;
			// This overrides the range chosen above. The slots run from minNum to
			// minNum+19+yukkuriPlusNumber inclusive. For stage 2 with 5 extra slots, that is 201
			// to 225.
			maxNum = minNum+19+ySpawn.yukkuriPlusNumber;
			// Saved and carried pets are only restored in plain pet mode. Sea, vending and animal
			// scenes start without them.
			if(!sea&&!vend&&!animals){
				
				int yukkuriNumber =0;
				int saveLength=0;
				
				YukkuriMove2 yukMove = null;
				Vector3 startPos =Vector3.zero;
				float posRange=0;
				
				string carry="";
				int i =0;
				for(i=1;i<=5 ; i++){	
					
					if(PlayerPrefs.GetInt("Carry"+string.Format("{0, 3}",i))!=0){
						yukkuriCount+=1;
					}
				}
				
				string yukkuriName;
				
				minNum=loopMax;
				
				maxNum = minNum+19;
				maxNum +=ySpawn.yukkuriPlusNumber;
				string yukkuriSaveTitle;
				
				
				// Visits each slot in ascending order. A nonzero int under the key marks the slot
				// as used. posRange, posX/Y/Z, Taichou, Name, Stat and Id sit under the same key
				// with those suffixes.
				for(int k=minNum ; k<=maxNum ; k++){
					
					carry = "yukkuri"+sceneNumStr+string.Format("{0, 3}",k);
					
					if(PlayerPrefs.GetInt(carry)!=0){
						
						// A nonzero posRange means a saved position. The pet reappears within that
						// distance horizontally, and between 0 and that height above it. Stage 5
						// ignores it and uses a child position exactly.
						posRange = PlayerPrefs.GetFloat(carry+"posRange");
						if(sceneNum!=5){
							if(posRange!=0){
								startPos =new Vector3(PlayerPrefs.GetFloat(carry+"posX")+Random.Range(-posRange,posRange),PlayerPrefs.GetFloat(carry+"posY")+Random.Range(0,posRange),PlayerPrefs.GetFloat(carry+"posZ")+Random.Range(-posRange,posRange));
							}else{
								// A zero range, as left by renumbered or carried pets, puts the
								// pet within 2 units along each world axis of a random child. This
								// and the stage 5 case need this object to have at least one
								// child, or GetChild throws.
								startPos = transform.GetChild(Random.Range(0,transform.childCount)).position +(Vector3.forward*Random.Range(-2f,2f))+(Vector3.up*Random.Range(-2f,2f))+(Vector3.right*Random.Range(-2f,2f));
							}
						}else{
							startPos = transform.GetChild(Random.Range(0,transform.childCount)).position;
						}
						
						
						// Stat is a fixed-position digit string. Each field below is read only
						// when the string reaches that far, so shorter records leave the prefab
						// defaults.
						yukkuriName = PlayerPrefs.GetString(carry+"Stat");
						saveLength=yukkuriName.Length;
						
						// A Stat shorter than 2 characters keeps the species code of the previous
						// record, or 0 for the first.
						if(saveLength>=2)
							yukkuriNumber=int.Parse(yukkuriName.Substring(0,2));
						
						// Saved species codes are 0 to 5, 10, 20 and 21. The random spawners below
						// number the same prefabs 0 to 8 in a different order, so the two
						// numberings must not be mixed.
						if(yukkuriNumber==0){
							newYukkuri = Instantiate(ySpawn.reimu,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==1){
							newYukkuri = Instantiate(ySpawn.marisa,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==2){
							newYukkuri = Instantiate(ySpawn.alice,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==3){
							newYukkuri = Instantiate(ySpawn.pachu,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==4){
							newYukkuri = Instantiate(ySpawn.myon,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==5){
							newYukkuri = Instantiate(ySpawn.sakuya,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==10){
							newYukkuri = Instantiate(ySpawn.chirno,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==20){
							newYukkuri = Instantiate(ySpawn.remi,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==21){
							newYukkuri = Instantiate(ySpawn.fran,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}
						// Any other code leaves newYukkuri holding the previous pet or null, so an
						// unknown code would either reconfigure the last pet or throw here.
						yukMove = newYukkuri.GetComponent<YukkuriMove2>();
						yukMove.myNumber = k;
						
						// Packs the stage: the lowest empty slot below k, if any, takes a copy of
						// this record. The pet is renumbered to it, and the old slot's flag and
						// posRange are cleared. Example: 301 empty and 302 used moves the pet to
						// 301. When 303 comes up, 302 is now free, so it moves there, and used
						// slots end up contiguous from the first.
						int k2=0;
						int maxNum2=k;
						int minNum2=1;
						if(sceneNum==0){
							minNum2 = 1;
						}else if(sceneNum==1){
							minNum2 = 101;
						}else if(sceneNum==2){
							minNum2 = 201;
						}else if(sceneNum==3){
							minNum2 = 301;
						}else if(sceneNum==4){
							minNum2 = 401;
						}else if(sceneNum==5){
							minNum2 = 501;
						}else if(sceneNum==6){
							minNum2 = 601;
						}else if(sceneNum==7){
							minNum2 = 701;
						}else if(sceneNum==8){
							minNum2 = 801;
						}else if(sceneNum==9){
							minNum2 = 901;
						}
						
						
						for(k2=minNum2 ; k2<maxNum2 ; k2++){
							yukkuriSaveTitle = "yukkuri"+sceneNumStr+string.Format("{0, 3}",k2);
							if(PlayerPrefs.GetInt(yukkuriSaveTitle)==0){
								
								PlayerPrefs.SetInt(yukkuriSaveTitle,1);
								// The copy keeps posRange and the saved position, so the pet still
								// reappears near its old spot on the next load.
								PlayerPrefs.SetFloat(yukkuriSaveTitle+"posRange",PlayerPrefs.GetFloat(carry+"posRange"));
								PlayerPrefs.SetFloat(yukkuriSaveTitle+"posX",PlayerPrefs.GetFloat(carry+"posX"));
								PlayerPrefs.SetFloat(yukkuriSaveTitle+"posY",PlayerPrefs.GetFloat(carry+"posY"));
								PlayerPrefs.SetFloat(yukkuriSaveTitle+"posZ",PlayerPrefs.GetFloat(carry+"posZ"));
								
								PlayerPrefs.SetFloat(yukkuriSaveTitle+"Taichou",PlayerPrefs.GetFloat(carry+"Taichou"));
								
								PlayerPrefs.SetString(yukkuriSaveTitle+"Name",PlayerPrefs.GetString(carry+"Name"));
								PlayerPrefs.SetString(yukkuriSaveTitle+"Stat",PlayerPrefs.GetString(carry+"Stat"));
								PlayerPrefs.SetString(yukkuriSaveTitle+"Id",PlayerPrefs.GetString(carry+"Id"));
								
								// The rest of this pass still reads the old key. Only its flag and
								// posRange are reset, so its Taichou, Name, Stat and Id stay
								// readable.
								yukMove.myNumber = k2;
								PlayerPrefs.SetFloat(carry+"posRange",0);
								PlayerPrefs.SetInt(carry,0);
								// Pushing k2 past the bound ends the scan after the first free
								// slot.
								k2=maxNum2+999;
							}
						}
						
						
						// Stat layout by character index: 0-1 species, 2-4 healthTime, 5 inRoom, 6
						// ninshinType, 7-9 ninshinTime, 10-11 babyModelNum, 12-15 jumyouTime,
						// 16-19 kuufukuTime, 20-21 seikaku00, 22-23 reqHairNumber, 24-25
						// reqHatNumber, 26-27 reqCostume, 28 swimLevel, 29-32 seiyoku, 33-34
						// koukando, 35-38 the four momi styles, 39-40 babyHatModelNum, 41-42
						// yogoreTime, 43-44 sutoresu. A non-numeric field makes Parse throw.
						if(saveLength>=5)
							yukMove.healthTime = float.Parse(yukkuriName.Substring(2,3));
						
						yukMove.taichou=PlayerPrefs.GetFloat(carry+"Taichou");
						// Name and Taichou come from their own keys, not from Stat.
						yukMove.myName=PlayerPrefs.GetString(carry+"Name");
						if(saveLength>=6){
							
							// A 0 in character 5 means outdoors and any other digit means indoors.
							// The stage rule further down can still force it indoors.
							if(int.Parse(yukkuriName.Substring(5,1))==0){
								yukMove.inRoom=false;
							}else{
								yukMove.inRoom=true;
							}
						}
						if(saveLength>=7)
							yukMove.ninshinType = int.Parse(yukkuriName.Substring(6,1));
						if(saveLength>=10)
							yukMove.ninshinTime = float.Parse(yukkuriName.Substring(7,3));
						if(saveLength>=12)
							yukMove.babyModelNum = int.Parse(yukkuriName.Substring(10,2));
						if(saveLength>=16)
							yukMove.jumyouTime = float.Parse(yukkuriName.Substring(12,4));
						if(saveLength>=20){
							yukMove.kuufukuTime = float.Parse(yukkuriName.Substring(16,4));
							// Values above 400 get 15 added on load, so 420 becomes 435. Plant
							// babies get the same; carried pets below do not.
							if(yukMove.kuufukuTime>400){
								yukMove.kuufukuTime +=15f;
							}
						}
						if(saveLength>=22){
							// seikaku starts equal to the saved seikaku00.
							yukMove.seikaku00 = float.Parse(yukkuriName.Substring(20,2));
							yukMove.seikaku = yukMove.seikaku00;
						}
						if(saveLength>=24)
							yukMove.reqHairNumber = int.Parse(yukkuriName.Substring(22,2));
						if(saveLength>=26)
							yukMove.reqHatNumber = int.Parse(yukkuriName.Substring(24,2));
						if(saveLength>=28)
							yukMove.reqCostume = int.Parse(yukkuriName.Substring(26,2));
						if(saveLength>=29)
							yukMove.swimLevel = float.Parse(yukkuriName.Substring(28,1));
						if(saveLength>=33)
							yukMove.seiyoku = float.Parse(yukkuriName.Substring(29,4));
						if(saveLength>=35)
							yukMove.koukando = float.Parse(yukkuriName.Substring(33,2));
						
						if(saveLength>=36)
							yukMove.orijinalMomiStyleR = int.Parse(yukkuriName.Substring(35,1));
						if(saveLength>=37)
							yukMove.orijinalMomiStyleL = int.Parse(yukkuriName.Substring(36,1));
						if(saveLength>=38)
							yukMove.reqMomiStyleR = int.Parse(yukkuriName.Substring(37,1));
						if(saveLength>=39)
							yukMove.reqMomiStyleL = int.Parse(yukkuriName.Substring(38,1));
						
						if(saveLength>=41)
							yukMove.babyHatModelNum = int.Parse(yukkuriName.Substring(39,2));
						if(saveLength>=43)
							yukMove.yogoreTime = float.Parse(yukkuriName.Substring(41,2));
						if(saveLength>=45)
							yukMove.sutoresu = float.Parse(yukkuriName.Substring(43,2));

						yukkuriName = PlayerPrefs.GetString(carry+"Id");
						saveLength=yukkuriName.Length;
						if(saveLength>=52){
							// Id holds thirteen 4-character fields back to back, 52 characters in
							// all: myId, koibitoId, mamaId, papaId, three child ids, three ane ids
							// and three imo ids, in that order.
							yukMove.myId = yukkuriName.Substring(0,4);
							yukMove.koibitoId = yukkuriName.Substring(4,4);
							yukMove.mamaId = yukkuriName.Substring(8,4);
							yukMove.papaId =  yukkuriName.Substring(12,4);
							yukMove.child1Id =  yukkuriName.Substring(16,4);
							yukMove.child2Id =  yukkuriName.Substring(20,4);
							yukMove.child3Id =  yukkuriName.Substring(24,4);
							yukMove.ane1Id =  yukkuriName.Substring(28,4);
							yukMove.ane2Id =  yukkuriName.Substring(32,4);
							yukMove.ane3Id = yukkuriName.Substring(36,4);
							yukMove.imo1Id = yukkuriName.Substring(40,4);
							yukMove.imo2Id =  yukkuriName.Substring(44,4);
							yukMove.imo3Id =  yukkuriName.Substring(48,4);
						}
						// Records pets whose final slot is among the top five of the range, for
						// example 316 to 320 on stage 3 with no extra slots, in load order.
						// Packing moves most pets below this band.
						if(yukMove.myNumber>=maxNum-4){
							if(topYukkuri1==null){
								topYukkuri1=newYukkuri;
							}else if(topYukkuri2==null){
								topYukkuri2=newYukkuri;
							}else if(topYukkuri3==null){
								topYukkuri3=newYukkuri;
							}else if(topYukkuri4==null){
								topYukkuri4=newYukkuri;
							}else if(topYukkuri5==null){
								topYukkuri5=newYukkuri;
							}
						}
						// Stages 4 and up, apart from 6 and 10, override the saved flag and put
						// every loaded pet indoors.
						if(sceneNum>=4&&sceneNum!=6&&sceneNum!=10){
							yukMove.inRoom=true;
						}
						// Stages 8 and 9 set sleepTime to fixed values, 0 and 490.
						if(sceneNum==8){  
							yukMove.sleepTime=0;
						}else if(sceneNum==9){  
							yukMove.sleepTime=490;
						}

					
						#region yukkuri house
						
						
						// Build index 3 only. A pet with taichou of at least 0.25 gets a house
						// half the time, with either prefab equally likely. The house is sunk half
						// the taichou below the pet, scaled to taichou and turned to a random yaw.
						// Example: taichou 0.5 gives a house 0.25 below the pet at scale 0.5.
						if(Application.loadedLevel==3){
							
							if(yukMove.taichou>=0.25f&&Random.Range(0,2)==0){
								if(Random.Range(0,2)==0){
									yukMove.myHouse = Instantiate(ySpawn.house01Obj,newYukkuri.transform.position+Vector3.down*(yukMove.taichou/2),Quaternion.Euler(0,0,0));
									yukMove.myHouse.transform.localScale = Vector3.one*yukMove.taichou;
								}else{
									yukMove.myHouse = Instantiate(ySpawn.house02Obj,newYukkuri.transform.position+Vector3.down*(yukMove.taichou/2),Quaternion.Euler(0,0,0));
									yukMove.myHouse.transform.localScale = Vector3.one*yukMove.taichou;
									
								}
								yukMove.myHouse.transform.localScale = Vector3.one*yukMove.taichou;
								yukMove.myHouse.transform.rotation = Quaternion.Euler(0,Random.Range(0,360),0);
							}
						}
						#endregion
						
						
						
					}
				}
				
				
				
				
				// Counts carried pets placed so far, so each one that overflows a full stage takes
				// the next slot down from the top.
				int carryMinNum=0;
				int createYukkuriNumber=0;
				
				
				
				// Moves each flagged carry record into this stage's slots and spawns the pet near
				// the player's saved start.
				for(i=1;i<=6;i++){

					if(PlayerPrefs.GetInt("Carry"+string.Format("{0, 3}",i))!=0){
						
						// The count includes every object tagged Yukkuri, including pets just
						// loaded above, because Instantiate adds them at once.
						createYukkuriNumber=GameObject.FindGameObjectsWithTag("Yukkuri").Length;
						
						// Full stage: the target is the top slot minus carryMinNum. If that slot
						// is used, its flag and posRange are cleared and the latest top pet
						// (topYukkuri5 first) is destroyed. Destroy only takes effect after this
						// frame, so later carried pets still see a full stage and step down
						// through carryMinNum.
						if(createYukkuriNumber>=maxNum-minNum+1){
							
							yukkuriSaveTitle = "yukkuri"+sceneNumStr+string.Format("{0, 3}",maxNum-carryMinNum);
							if(PlayerPrefs.GetInt(yukkuriSaveTitle)!=0){
								PlayerPrefs.SetFloat(yukkuriSaveTitle+"posRange",0);
								PlayerPrefs.SetInt(yukkuriSaveTitle,0);
								if(topYukkuri5!=null){
									Destroy(topYukkuri5);topYukkuri5=null;
								}else if(topYukkuri4!=null){
									Destroy(topYukkuri4);topYukkuri4=null;
								}else if(topYukkuri3!=null){
									Destroy(topYukkuri3);topYukkuri3=null;
								}else if(topYukkuri2!=null){
									Destroy(topYukkuri2);topYukkuri2=null;
								}else if(topYukkuri1!=null){
									Destroy(topYukkuri1);topYukkuri1=null;
								}
							}
							createYukkuriNumber=maxNum-carryMinNum;
						}else{
							// Otherwise the slot right after the count: stage 2 with 7 tagged
							// objects gives 201-1+7+1 = 208.
							createYukkuriNumber=minNum-1+createYukkuriNumber+1;
						}
						
						// The carry flag is cleared first so this record is not moved again. Its
						// other carry keys are still read below.
						PlayerPrefs.SetInt("Carry"+string.Format("{0, 3}",i),0);
						PlayerPrefs.SetInt("yukkuri"+sceneNumStr+string.Format("{0, 3}",createYukkuriNumber),1);
						// With posRange 0, the next load places this pet near a random child
						// rather than at a saved position.
						PlayerPrefs.SetFloat("yukkuri"+sceneNumStr+string.Format("{0, 3}",createYukkuriNumber)+"posRange",0);
						
						
						
						
						// If a player start was saved, the camera's parent is turned to the saved
						// yaw before the camera's forward is read. The pet then lands 0 to 2 units
						// ahead along the restored heading. This needs the main camera to have a
						// parent.
						Vector3 savePos = new Vector3(PlayerPrefs.GetFloat("playerStartPosX"),PlayerPrefs.GetFloat("playerStartPosY"),PlayerPrefs.GetFloat("playerStartPosZ"));
						if(savePos!=Vector3.zero){
							Camera.main.transform.parent.rotation=Quaternion.Euler(0,PlayerPrefs.GetFloat("playerStartRot"),0);
							startPos = savePos + Camera.main.transform.forward*Random.Range(0,2f);
						}else{
							// With no saved start, the pet lands up to 2 units ahead of the camera
							// as it stands.
							startPos = Camera.main.transform.position + Camera.main.transform.forward*Random.Range(0,2f);
						}
						
						
						carry = "Carry"+string.Format("{0, 3}",i);
						
						// The record goes under the new slot too, for the stages that make no
						// automatic save.
						yukkuriSaveTitle = "yukkuri"+sceneNumStr+string.Format("{0, 3}",createYukkuriNumber);
						PlayerPrefs.SetFloat(yukkuriSaveTitle+"Taichou",PlayerPrefs.GetFloat(carry+"Taichou"));
						PlayerPrefs.SetString(yukkuriSaveTitle+"Name",PlayerPrefs.GetString(carry+"Name"));
						PlayerPrefs.SetString(yukkuriSaveTitle+"Stat",PlayerPrefs.GetString(carry+"Stat"));
						PlayerPrefs.SetString(yukkuriSaveTitle+"Id",PlayerPrefs.GetString(carry+"Id"));
						
						yukkuriName = PlayerPrefs.GetString(carry+"Stat");
						saveLength=yukkuriName.Length;
						
						if(saveLength>=2)
							yukkuriNumber=int.Parse(yukkuriName.Substring(0,2));
						
						if(yukkuriNumber==0){
							newYukkuri = Instantiate(ySpawn.reimu,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==1){
							newYukkuri = Instantiate(ySpawn.marisa,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==2){
							newYukkuri = Instantiate(ySpawn.alice,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==3){
							newYukkuri = Instantiate(ySpawn.pachu,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==4){
							newYukkuri = Instantiate(ySpawn.myon,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==5){
							newYukkuri = Instantiate(ySpawn.sakuya,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==10){
							newYukkuri = Instantiate(ySpawn.chirno,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==20){
							newYukkuri = Instantiate(ySpawn.remi,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==21){
							newYukkuri = Instantiate(ySpawn.fran,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}
						// Decoded the same way as saved pets, but without the kuufukuTime
						// adjustment, packing, house or sleepTime steps. Position keys are not
						// copied, since posRange is 0.
						yukMove = newYukkuri.GetComponent<YukkuriMove2>();
						yukMove.myNumber = createYukkuriNumber;

						
						
						if(saveLength>=5)
							yukMove.healthTime = float.Parse(yukkuriName.Substring(2,3));
						
						yukMove.taichou=PlayerPrefs.GetFloat(carry+"Taichou");
						yukMove.myName=PlayerPrefs.GetString(carry+"Name");
						if(saveLength>=6){
							
							if(int.Parse(yukkuriName.Substring(5,1))==0){
								yukMove.inRoom=false;
							}else{
								yukMove.inRoom=true;
							}
						}
						if(saveLength>=7)
							yukMove.ninshinType = int.Parse(yukkuriName.Substring(6,1));
						if(saveLength>=10)
							yukMove.ninshinTime = float.Parse(yukkuriName.Substring(7,3));
						if(saveLength>=12)
							yukMove.babyModelNum = int.Parse(yukkuriName.Substring(10,2));
						if(saveLength>=16)
							yukMove.jumyouTime = float.Parse(yukkuriName.Substring(12,4));
						if(saveLength>=20){
							yukMove.kuufukuTime = float.Parse(yukkuriName.Substring(16,4));
						}
						if(saveLength>=22){
							yukMove.seikaku00 = float.Parse(yukkuriName.Substring(20,2));
							yukMove.seikaku = yukMove.seikaku00;
						}
						if(saveLength>=24)
							yukMove.reqHairNumber = int.Parse(yukkuriName.Substring(22,2));
						if(saveLength>=26)
							yukMove.reqHatNumber = int.Parse(yukkuriName.Substring(24,2));
						if(saveLength>=28)
							yukMove.reqCostume = int.Parse(yukkuriName.Substring(26,2));
						if(saveLength>=29)
							yukMove.swimLevel = float.Parse(yukkuriName.Substring(28,1));
						if(saveLength>=33)
							yukMove.seiyoku = float.Parse(yukkuriName.Substring(29,4));
						if(saveLength>=35)
							yukMove.koukando = float.Parse(yukkuriName.Substring(33,2));
						
						if(saveLength>=36)
							yukMove.orijinalMomiStyleR = int.Parse(yukkuriName.Substring(35,1));
						if(saveLength>=37)
							yukMove.orijinalMomiStyleL = int.Parse(yukkuriName.Substring(36,1));
						if(saveLength>=38)
							yukMove.reqMomiStyleR = int.Parse(yukkuriName.Substring(37,1));
						if(saveLength>=39)
							yukMove.reqMomiStyleL = int.Parse(yukkuriName.Substring(38,1));
						
						if(saveLength>=41)
							yukMove.babyHatModelNum = int.Parse(yukkuriName.Substring(39,2));
						if(saveLength>=43)
							yukMove.yogoreTime = float.Parse(yukkuriName.Substring(41,2));
						if(saveLength>=45)
							yukMove.sutoresu = float.Parse(yukkuriName.Substring(43,2));
						
						yukkuriName = PlayerPrefs.GetString(carry+"Id");
						saveLength=yukkuriName.Length;
						if(saveLength>=52){
							yukMove.myId = yukkuriName.Substring(0,4);
							yukMove.koibitoId = yukkuriName.Substring(4,4);
							yukMove.mamaId = yukkuriName.Substring(8,4);
							yukMove.papaId =  yukkuriName.Substring(12,4);
							yukMove.child1Id =  yukkuriName.Substring(16,4);
							yukMove.child2Id =  yukkuriName.Substring(20,4);
							yukMove.child3Id =  yukkuriName.Substring(24,4);
							yukMove.ane1Id =  yukkuriName.Substring(28,4);
							yukMove.ane2Id =  yukkuriName.Substring(32,4);
							yukMove.ane3Id = yukkuriName.Substring(36,4);
							yukMove.imo1Id = yukkuriName.Substring(40,4);
							yukMove.imo2Id =  yukkuriName.Substring(44,4);
							yukMove.imo3Id =  yukkuriName.Substring(48,4);
						}
						
						// Carried pets are forced indoors on every stage from 4 up except 10, and
						// that includes stage 6.
						if(sceneNum>=4&&sceneNum!=10){
							yukMove.inRoom=true;
						}
						// Only carried pets that are actually placed advance the overflow offset.
						carryMinNum++;
					}
				}
				
			}
			
			
			
			#region Create Yukkuri
			// Create region: tops up wild creatures or spawns the Start animal batch. Vending
			// scenes spawn nothing here.
			if(!dontCreate){
				if(!vend&&!animals){
					// Runs only while the Yukkuri count is under the cap. plus runs from
					// minYukkuri to maxYukkuri-1, and the loop starts at the current count, so it
					// spawns plus minus the count. Example: 2 present and plus 5 give 3 new ones,
					// and none when plus is not above the count.
					if(GameObject.FindGameObjectsWithTag("Yukkuri").Length<maxYukkuri){
						
						int plus = Random.Range(minYukkuri,maxYukkuri);
						
						int yukkuriNumber =0;
						
						int i =0;
						
						Vector3 prevPos =Vector3.zero;
						Vector3 spawnPos = Vector3.zero;
						
						GameObject spawnBase=null;
						
						minNum=loopMax;
						
						// Fresh count after the pet loading, so loaded and carried pets use up
						// part of plus.
						int createYukkuriNumber=GameObject.FindGameObjectsWithTag("Yukkuri").Length;
						for(i=createYukkuriNumber;plus>0&&i<plus;i++){
							// Rolls 0 to 109. 0-50 picks among the first four prefabs, 51-70 five,
							// 71-80 six, 81-90 seven, 91-100 eight and 101-109 all nine, so
							// prefabs later in the list are rarer.
							int speciesRoll = Random.Range(0,110);
							if(speciesRoll<=50){
								yukkuriNumber = Random.Range(0,4);
							}else if(speciesRoll<=70){
								yukkuriNumber = Random.Range(0,5);
							}else if(speciesRoll<=80){
								yukkuriNumber = Random.Range(0,6);
							}else if(speciesRoll<=90){
								yukkuriNumber = Random.Range(0,7);
							}else if(speciesRoll<=100){
								yukkuriNumber = Random.Range(0,8);
							}else{
								yukkuriNumber = Random.Range(0,9);
							}

							// Outside stage 5, a creature either clusters within 0.2 units of the
							// previous one or appears on a random child. On a child it is spread
							// up to half the child's x scale on both horizontal axes. Stage 5 uses
							// the child's position itself.
							if(sceneNum!=5){
								if(prevPos!=Vector3.zero){

									spawnPos = prevPos +(Vector3.forward*Random.Range(-0.2f,0.2f))+(Vector3.right*Random.Range(-0.2f,0.2f))+(Vector3.up*Random.Range(0.1f,0.2f));
								}else{
									spawnBase = transform.GetChild(Random.Range(0,transform.childCount)).gameObject;
									
									// The small 0.1 to 0.2 lift keeps the creature above the
									// base's surface point.
									spawnPos = spawnBase.transform.position +(Vector3.forward*Random.Range(-spawnBase.transform.localScale.x/2,spawnBase.transform.localScale.x/2))+(Vector3.right*Random.Range(-spawnBase.transform.localScale.x/2,spawnBase.transform.localScale.x/2))+(Vector3.up*Random.Range(0.1f,0.2f));
								}
							}else{
								spawnBase = transform.GetChild(Random.Range(0,transform.childCount)).gameObject;
								spawnPos = spawnBase.transform.position;
							}

							// Random numbering: 0-3 reimu, marisa, alice, pachu; 4 chirno, 5 remi,
							// 6 fran, 7 myon, 8 sakuya. This is not the saved-code numbering.
							if(yukkuriNumber==0){
								newYukkuri = Instantiate(ySpawn.reimu,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==1){
								newYukkuri = Instantiate(ySpawn.marisa,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==2){
								newYukkuri = Instantiate(ySpawn.alice,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==3){
								newYukkuri = Instantiate(ySpawn.pachu,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==4){
								newYukkuri = Instantiate(ySpawn.chirno,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==5){
								newYukkuri = Instantiate(ySpawn.remi,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==6){
								newYukkuri = Instantiate(ySpawn.fran,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==7){
								newYukkuri = Instantiate(ySpawn.myon,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==8){
								newYukkuri = Instantiate(ySpawn.sakuya,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
							
							// One chance in six of a seasonal hat. The month ranges below cover
							// every month exactly once, so at most one list applies.
							if(Random.Range(0,6)==1){
								
								// Reuses yukkuriNumber for the hat pick, since the species is
								// already placed.
								int month = ySpawn.todSky.Cycle.Month;
								if(month<=2){
									yukkuriNumber = Random.Range(0,3);
									if(yukkuriNumber==0){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
										
									}else if(yukkuriNumber==1){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
										
									}else if(yukkuriNumber==2){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =54;
										
									}
								}
								
								if(month>=3&&month<=5){
									yukkuriNumber = Random.Range(0,3);
									
									if(yukkuriNumber==0){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
										
									}else if(yukkuriNumber==1){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
										
									}else if(yukkuriNumber==2){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
									}	
								}
								
								if(month==6){
									yukkuriNumber = Random.Range(0,3);
									
									if(yukkuriNumber==0){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
										
									}else if(yukkuriNumber==1){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =52;
									}else if(yukkuriNumber==2){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =61;

									}
								}
								
								if(month>=7&&month<=8){
									yukkuriNumber = Random.Range(0,3);
									
									if(yukkuriNumber==0){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
										
									}else if(yukkuriNumber==1){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =60;
										
									}else if(yukkuriNumber==2){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =60;
									}
								}
								
								if(month>=9&&month<=10){
									yukkuriNumber = Random.Range(0,4);
									
									if(yukkuriNumber==0){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
										
									}else if(yukkuriNumber==1){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =51;
										
									}else if(yukkuriNumber==2){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =55;
										
									}else if(yukkuriNumber==3){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =56;
										
									}
								}
								
								if(month>=11){
									yukkuriNumber = Random.Range(0,3);
									
									if(yukkuriNumber==0){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
										
									}else if(yukkuriNumber==1){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =54;
										
									}else if(yukkuriNumber==2){
										newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =58;
									}
								}
								
								
							}
							// A separate one-in-ten roll can replace that hat. Each else-if draws
							// again, so per creature hat 50 has odds 1/30 and hat 62 has 1/15.
							if(Random.Range(0,10)==1){
								if(Random.Range(0,3)==1){
									newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =50;
									
								}else if(Random.Range(0,2)==1){
									newYukkuri.GetComponent<YukkuriMove2>().reqHatNumber =62;
									
								}
							}
							
							// Stages 4 and up, except 10, start indoors. The others start with a
							// random yogoreTime of 0 to 20 instead.
							if(sceneNum>=4&&sceneNum!=10){
								newYukkuri.GetComponent<YukkuriMove2>().inRoom=true;
							}else{
								newYukkuri.GetComponent<YukkuriMove2>().yogoreTime = Random.Range(0f,20f);
							}
							// spawnBase keeps the last child picked, so a creature clustered near
							// a base tagged House is also put indoors.
							if(spawnBase!=null&&spawnBase.tag=="House"){
								newYukkuri.GetComponent<YukkuriMove2>().inRoom=true;
							}

							// Half the time the next creature clusters around this one; otherwise
							// it picks a new child.
							if(Random.Range(0,2)==1){
								prevPos = newYukkuri.transform.position;
							}else{
								prevPos = Vector3.zero;
							}
						}
						
						
						
					}
				}else if(!vend&&animals&&!sea){
					// The animal preference gates the batch. At 1 it spawns plus from minYukkuri
					// to maxYukkuri-1. Above 1 it spawns exactly 20, because Random.Range(20,20)
					// returns 20. Below 1 the else branch turns animals off.
					if(PlayerPrefs.GetInt("animal")>=1){
						if(PlayerPrefs.GetInt("animal")>1){
							maxYukkuri = 20;
							minYukkuri=maxYukkuri;
						}
						
						int plus = Random.Range(minYukkuri,maxYukkuri);
						int i=0;
						Vector3 randomPos=Vector3.zero;
						GameObject animal=null;

						GameObject spawnBase=null;

						// Each pass picks one child position and then at most one animal, so many
						// passes spawn nothing.
						for(i=0 ; i<plus ; i++){
							spawnBase = transform.GetChild(Random.Range(0,transform.childCount)).gameObject;
							
							// Same spread as wild creatures: half the base's x scale on both
							// horizontal axes, lifted 0.1 to 0.2.
							randomPos = spawnBase.transform.position +(Vector3.forward*Random.Range(-spawnBase.transform.localScale.x/2,spawnBase.transform.localScale.x/2))+(Vector3.right*Random.Range(-spawnBase.transform.localScale.x/2,spawnBase.transform.localScale.x/2))+(Vector3.up*Random.Range(0.1f,0.2f));
							
							
							
							// Month and hour set the kind and odds, and each else-if draws a new
							// number. Example: March to June between hours 7 and 17.5 gives ant
							// 1/2, ladybug 1/6, butterfly 1/12, frog 1/20 and nothing 1/5.
							int cycleMonth = ySpawn.todSky.Cycle.Month;
							if(cycleMonth <= 1 || cycleMonth == 12){
								if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f){
									if(Random.Range(0,3)==1){
										animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
									if(Random.Range(0,20)==1){
										animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(cycleMonth == 2){
								if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f){
									if(Random.Range(0,10)==1){
										animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
									if(Random.Range(0,20)==1){
										animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(cycleMonth>=3&&cycleMonth<=6){
								if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f){
									if(Random.Range(0,10)==1){
										animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f){
									if(Random.Range(0,2)==1){
										animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,3)==2){
										animal = Instantiate(ySpawn.ladybugObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,4)==3){
										animal = Instantiate(ySpawn.butterflyObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,5)==4){
										animal = Instantiate(ySpawn.frogObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
									if(Random.Range(0,20)==1){
										animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,5)==4){
										animal = Instantiate(ySpawn.frogObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(cycleMonth>=7&&cycleMonth<=8){
								if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f){
									if(Random.Range(0,10)==1){
										animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f){
									if(Random.Range(0,2)==1){
										animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,3)==2){
										animal = Instantiate(ySpawn.butterflyObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,4)==3){
										animal = Instantiate(ySpawn.spiderObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,5)==4){
										animal = Instantiate(ySpawn.beeObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
									if(Random.Range(0,20)==1){
										animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,2)==1){
										animal = Instantiate(ySpawn.frogObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,5)==4){
										animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(cycleMonth>=9&&cycleMonth <= 10){
								if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f){
									if(Random.Range(0,10)==1){
										animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f){
									if(Random.Range(0,2)==1){
										animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,3)==2){
										animal = Instantiate(ySpawn.dragonflyObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,4)==3){
										animal = Instantiate(ySpawn.spiderObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
									if(Random.Range(0,20)==1){
										animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,2)==1){
										animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,4)==3){
										animal = Instantiate(ySpawn.spiderObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(cycleMonth == 11){
								if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f){
									if(Random.Range(0,3)==1){
										animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
									if(Random.Range(0,20)==1){
										animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}
							
							
						}
					}else{
						// With no preference set, nothing spawns. Both flags are cleared, so
						// Update's animal block stays off as well.
						dontCreate=true;
						animals=false;
					}
				}
				
			}
			#endregion
			
			
		}else{//Plant 



			// Plant path: rebuilds each used Plant slot as a baby fixed to a new flower. It uses
			// the same slot numbering, key widths, packing and Stat layout as the pets.
			string saveTitle;
			string saveTitle2 = "Plant";
			GameObject yukkuri=null;
			GameObject flower =null;
			
			
			//Plant
			
			
			string yukkuriName;
			int yukkuriNumber =0;
			
			YukkuriMove2 yukMove = null;
			Vector3 startPos =Vector3.zero;
			
			// Same width-2 stage text, so Plant keys look like "Plant 3305".
			string sceneNumStr = string.Format("{0, 2}", sceneNum);
			
			int minNum=1;
			int maxNum=20;
			int loopMax =1;
			if(sceneNum==0){
				loopMax =1;
				maxNum=20;
			}else if(sceneNum==1){
				loopMax =101;
				maxNum=120;
			}else if(sceneNum==2){
				loopMax =201;
				maxNum=220;
			}else if(sceneNum==3){
				loopMax =301;
				maxNum=320;
			}else if(sceneNum==4){
				loopMax =401;
				maxNum=420;
			}else if(sceneNum==5){
				loopMax =501;
				maxNum=520;
			}else if(sceneNum==6){
				loopMax =601;
				maxNum=620;
			}else if(sceneNum==7){
				loopMax =701;
				maxNum=720;
			}else if(sceneNum==8){
				loopMax =801;
				maxNum=820;
			}else if(sceneNum==9){
				loopMax =901;
				maxNum=920;
			}
			
			maxNum +=ySpawn.yukkuriPlusNumber;
			
			minNum=loopMax;
			maxNum = minNum+19+ySpawn.yukkuriPlusNumber;
			string plantSaveTitle;
			
			for(int k=minNum ; k<=maxNum ; k++){
				
				saveTitle2 = "Plant"+sceneNumStr+string.Format("{0, 3}",k);
				
				if(PlayerPrefs.GetInt(saveTitle2)!=0){
					yukkuriName = PlayerPrefs.GetString(saveTitle2+"Stat");
					int saveLength=yukkuriName.Length;
					
					if(saveLength>=2)
						yukkuriNumber=int.Parse(yukkuriName.Substring(0,2));
					
					// Created at the origin first, then moved onto the flower once the flower
					// exists.
					if(yukkuriNumber==0){
						yukkuri = Instantiate(ySpawn.reimu,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(yukkuriNumber==1){
						yukkuri = Instantiate(ySpawn.marisa,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(yukkuriNumber==2){
						yukkuri = Instantiate(ySpawn.alice,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(yukkuriNumber==3){
						yukkuri = Instantiate(ySpawn.pachu,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(yukkuriNumber==4){
						yukkuri = Instantiate(ySpawn.myon,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(yukkuriNumber==5){
						yukkuri = Instantiate(ySpawn.sakuya,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(yukkuriNumber==10){
						yukkuri = Instantiate(ySpawn.chirno,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(yukkuriNumber==20){
						yukkuri = Instantiate(ySpawn.remi,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(yukkuriNumber==21){
						yukkuri = Instantiate(ySpawn.fran,startPos,Quaternion.Euler(0,Random.Range(0,360),0));
					}
					
					// The YukkuriBaby tag keeps babies out of every Yukkuri count that caps and
					// numbers pets.
					yukkuri.tag="YukkuriBaby";
					yukMove = yukkuri.GetComponent<YukkuriMove2>();
					yukMove.myNumber = k;
					
					int k2=0;
					int maxNum2=k;
					int minNum2=1;
					if(sceneNum==0){
						minNum2 =1;
					}else if(sceneNum==1){
						minNum2 =101;
					}else if(sceneNum==2){
						minNum2 =201;
					}else if(sceneNum==3){
						minNum2 =301;
					}else if(sceneNum==4){
						minNum2 =401;
					}else if(sceneNum==5){
						minNum2 =501;
					}else if(sceneNum==6){
						minNum2 =601;
					}else if(sceneNum==7){
						minNum2 =701;
					}else if(sceneNum==8){
						minNum2 =801;
					}else if(sceneNum==9){
						minNum2 =901;
					}
					
					// saveTitle ends as the key the record finally lives under (the new slot when
					// packing moves it) and is handed to the flower. Reads below still use the old
					// key, whose data stays.
					saveTitle =saveTitle2;
					
					// Same packing as for pets, but only Taichou, Name, Stat and Id are copied.
					for(k2=minNum2 ; k2<maxNum2 ; k2++){
						plantSaveTitle = "Plant"+sceneNumStr+string.Format("{0, 3}",k2);
						if(PlayerPrefs.GetInt(plantSaveTitle)==0){
							saveTitle = plantSaveTitle;
							PlayerPrefs.SetInt(plantSaveTitle,1);
							
							PlayerPrefs.SetFloat(plantSaveTitle+"Taichou",PlayerPrefs.GetFloat(saveTitle2+"Taichou"));
							
							PlayerPrefs.SetString(plantSaveTitle+"Name",PlayerPrefs.GetString(saveTitle2+"Name"));
							PlayerPrefs.SetString(plantSaveTitle+"Stat",PlayerPrefs.GetString(saveTitle2+"Stat"));
							PlayerPrefs.SetString(plantSaveTitle+"Id",PlayerPrefs.GetString(saveTitle2+"Id"));
							
							yukMove.myNumber = k2;
							PlayerPrefs.SetInt(saveTitle2,0);
							k2=maxNum2+999;
						}
					}
					
					if(saveLength>=5)
						yukMove.healthTime = float.Parse(yukkuriName.Substring(2,3));
					
					// Babies always start at taichou 0.1, whatever was saved.
					yukMove.taichou=0.1f;
					yukMove.myName=PlayerPrefs.GetString(saveTitle2+"Name");
					if(saveLength>=6){
						
						if(int.Parse(yukkuriName.Substring(5,1))==0){
							yukMove.inRoom=false;
						}else{
							yukMove.inRoom=true;
						}
					}
					if(saveLength>=7)
						yukMove.ninshinType = int.Parse(yukkuriName.Substring(6,1));
					if(saveLength>=10)
						yukMove.ninshinTime = float.Parse(yukkuriName.Substring(7,3));
					if(saveLength>=12)
						yukMove.babyModelNum = int.Parse(yukkuriName.Substring(10,2));
					if(saveLength>=16)
						yukMove.jumyouTime = float.Parse(yukkuriName.Substring(12,4));
					if(saveLength>=20){
						yukMove.kuufukuTime = float.Parse(yukkuriName.Substring(16,4));
						if(yukMove.kuufukuTime>400){
							yukMove.kuufukuTime +=15f;
						}
					}
					if(saveLength>=22){
						yukMove.seikaku00 = float.Parse(yukkuriName.Substring(20,2));
						yukMove.seikaku = yukMove.seikaku00;
					}
					if(saveLength>=24)
						yukMove.reqHairNumber = int.Parse(yukkuriName.Substring(22,2));
					if(saveLength>=26)
						yukMove.reqHatNumber = int.Parse(yukkuriName.Substring(24,2));
					if(saveLength>=28)
						yukMove.reqCostume = int.Parse(yukkuriName.Substring(26,2));
					if(saveLength>=29)
						yukMove.swimLevel = float.Parse(yukkuriName.Substring(28,1));
					if(saveLength>=33)
						yukMove.seiyoku = float.Parse(yukkuriName.Substring(29,4));
					if(saveLength>=35)
						yukMove.koukando = float.Parse(yukkuriName.Substring(33,2));
					
					if(saveLength>=36)
						yukMove.orijinalMomiStyleR = int.Parse(yukkuriName.Substring(35,1));
					if(saveLength>=37)
						yukMove.orijinalMomiStyleL = int.Parse(yukkuriName.Substring(36,1));
					if(saveLength>=38)
						yukMove.reqMomiStyleR = int.Parse(yukkuriName.Substring(37,1));
					if(saveLength>=39)
						yukMove.reqMomiStyleL = int.Parse(yukkuriName.Substring(38,1));
					
					if(saveLength>=41)
						yukMove.babyHatModelNum = int.Parse(yukkuriName.Substring(39,2));
					// When the record is long enough, yogoreTime is reset to 0 rather than read.
					if(saveLength>=43)
						yukMove.yogoreTime = 0;
					if(saveLength>=45)
						yukMove.sutoresu = float.Parse(yukkuriName.Substring(43,2));
					
					// The ids come from the Id record, as for the pets; one shorter than 52
					// characters leaves every id unset.
					yukkuriName = PlayerPrefs.GetString(saveTitle2+"Id");
					saveLength=yukkuriName.Length;
					if(saveLength>=52){
						yukMove.myId = yukkuriName.Substring(0,4);
						yukMove.koibitoId = yukkuriName.Substring(4,4);
						yukMove.mamaId = yukkuriName.Substring(8,4);
						yukMove.papaId =  yukkuriName.Substring(12,4);
						yukMove.child1Id =  yukkuriName.Substring(16,4);
						yukMove.child2Id =  yukkuriName.Substring(20,4);
						yukMove.child3Id =  yukkuriName.Substring(24,4);
						yukMove.ane1Id =  yukkuriName.Substring(28,4);
						yukMove.ane2Id =  yukkuriName.Substring(32,4);
						yukMove.ane3Id = yukkuriName.Substring(36,4);
						yukMove.imo1Id = yukkuriName.Substring(40,4);
						yukMove.imo2Id =  yukkuriName.Substring(44,4);
						yukMove.imo3Id =  yukkuriName.Substring(48,4);
					}
					// Same indoor rule as for loaded pets.
					if(sceneNum>=4&&sceneNum!=6&&sceneNum!=10){
						yukMove.inRoom=true;
					}
					
					
					
					// Every baby starts with sleepTime 491.
					yukMove.sleepTime=491;
					
					
					// The flower lands at a random point within this object's x and z scale around
					// its position.
					flower = Instantiate(ySpawn.yukkuriFlower,transform.position +(Vector3.right*Random.Range(-transform.localScale.x/2,transform.localScale.x/2) ) +(Vector3.forward*Random.Range(-transform.localScale.z/2,transform.localScale.z/2) ) ,Quaternion.Euler(0,Random.Range(0,360),0));
					
					
					// The flower gets the record key and the baby it holds.
					flower.GetComponent<YukkuriFlower>().saveTitle=saveTitle;
					flower.GetComponent<YukkuriFlower>().yukkuri=yukkuri;
					
					// The baby sits on the flower's first child, so the flower prefab needs one.
					yukkuri.transform.position = flower.transform.GetChild(0).position;
					
					
					yukMove.myPlant = flower;

					yukMove.iamBaby=true;
					// A trigger collider and a kinematic body without gravity keep the baby where
					// it was put, instead of letting it fall or push other bodies.
					yukkuri.GetComponent<Collider>().isTrigger = true;
					yukkuri.GetComponent<Rigidbody>().useGravity=false;
					yukkuri.GetComponent<Rigidbody>().isKinematic=true;
				}
			}
			
			
		}
		
		// This runs after everything else in Start, so stage 11 sea scenes end with a cap of 3 to
		// 10.
		if(sceneNum==11&&sea&&!plant){
			maxYukkuri = Random.Range(3,11);
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// Sea top-up, then the animal top-up further down. The animal part runs whenever animals
		// is set, whether or not sea is.
		if(sea&&!plant){
			if(sceneNum==3||sceneNum==10||sceneNum==11){
				// Runs only while the Yukkuri count is under the cap; the timer pauses otherwise.
				if(!animals&&GameObject.FindGameObjectsWithTag("Yukkuri").Length< maxYukkuri){
					
					seaTime -=Time.deltaTime;
					if(seaTime <= 0){
						// The next attempt is in 0.1 to 1 seconds. The timer is set before the
						// raycast, so a miss just waits for that attempt.
						seaTime =Random.Range(0.1f,1f);
						
						int yukkuriNumber =0;
						// Picks a random point in a 100-unit square around the camera, 50 units
						// up, using integer offsets -50 to 49. Stage 11 uses a 10-unit square 5
						// units up.
						Vector3 randomPos =Camera.main.transform.position + Vector3.forward*Random.Range(-50,50) + Vector3.right*Random.Range(-50,50) + Vector3.up*50;
						if(sceneNum==11){
							randomPos =Camera.main.transform.position + Vector3.forward*Random.Range(-5f,5f) + Vector3.right*Random.Range(-5f,5f) + Vector3.up*5f;
						}
						
						RaycastHit hit;
						// Only a hit within 100 units on the ground layers spawns anything, and
						// the creature appears 1 unit above the hit point.
						if (Physics.Raycast(randomPos, Vector3.down, out hit, 100f ,ground)) {
							randomPos = hit.point + Vector3.up;
							
							GameObject yukkuri = null;
							
							// Rolls 0 to 109. 0-40 picks among the first four prefabs, 41-60 five,
							// 61-80 six, 81-90 seven, 91-100 eight and 101-109 all nine. The
							// prefab order is the same as in Start's wild spawn.
							int speciesRoll = Random.Range(0,110);
							if(speciesRoll<=40){
								yukkuriNumber = Random.Range(0,4);
							}else if(speciesRoll<=60){
								yukkuriNumber = Random.Range(0,5);
							}else if(speciesRoll<=80){
								yukkuriNumber = Random.Range(0,6);
							}else if(speciesRoll<=90){
								yukkuriNumber = Random.Range(0,7);
							}else if(speciesRoll<=100){
								yukkuriNumber = Random.Range(0,8);
							}else{
								yukkuriNumber = Random.Range(0,9);
							}
							if(yukkuriNumber==0){
								yukkuri = Instantiate(ySpawn.reimu,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==1){
								yukkuri = Instantiate(ySpawn.marisa,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==2){
								yukkuri = Instantiate(ySpawn.alice,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==3){
								yukkuri = Instantiate(ySpawn.pachu,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==4){
								yukkuri = Instantiate(ySpawn.chirno,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==5){
								yukkuri = Instantiate(ySpawn.remi,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==6){
								yukkuri = Instantiate(ySpawn.fran,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==7){
								yukkuri = Instantiate(ySpawn.myon,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(yukkuriNumber==8){
								yukkuri = Instantiate(ySpawn.sakuya,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
							
							// Stage 3 creatures always get a hat, each option a third of the time:
							// 63, one of 70 to 75, or 76 or 77.
							if(sceneNum==3){
								int hatRoll = Random.Range(0,3);
								if(hatRoll==0){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =63;
									
								}else if(hatRoll==1){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =Random.Range(70,76);
									
								}else{
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =Random.Range(76,78);
								}
							}else{
								// On other stages there is a seasonal hat one time in six, using
								// Start's lists. Only when that roll fails does a one-in-sixteen
								// roll give hat 50 or 62.
								if(Random.Range(0,6)==1){
									
									int month = ySpawn.todSky.Cycle.Month;
									if(month<=2){
										yukkuriNumber = Random.Range(0,3);
										if(yukkuriNumber==0){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
											
										}else if(yukkuriNumber==1){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
											
										}else if(yukkuriNumber==2){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =54;
											
										}
									}
									
									if(month>=3&&month<=5){
										yukkuriNumber = Random.Range(0,3);
										
										if(yukkuriNumber==0){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
											
										}else if(yukkuriNumber==1){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
											
										}else if(yukkuriNumber==2){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
										}	
									}
									
									if(month==6){
										yukkuriNumber = Random.Range(0,3);
										
										if(yukkuriNumber==0){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
											
										}else if(yukkuriNumber==1){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =52;
										}else if(yukkuriNumber==2){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =61;
											
										}
									}
									
									if(month>=7&&month<=8){
										yukkuriNumber = Random.Range(0,3);
										
										if(yukkuriNumber==0){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
											
										}else if(yukkuriNumber==1){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =60;
											
										}else if(yukkuriNumber==2){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =60;
										}
									}
									
									if(month>=9&&month<=10){
										yukkuriNumber = Random.Range(0,4);
										
										if(yukkuriNumber==0){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
											
										}else if(yukkuriNumber==1){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =51;
											
										}else if(yukkuriNumber==2){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =55;
											
										}else if(yukkuriNumber==3){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =56;
											
										}
									}
									
									if(month>=11){
										yukkuriNumber = Random.Range(0,3);
										
										if(yukkuriNumber==0){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
											
										}else if(yukkuriNumber==1){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =54;
											
										}else if(yukkuriNumber==2){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =58;
										}
									}
									
									
								}else{
									if(Random.Range(0,16)==1){
										if(Random.Range(0,3)==1){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =50;
											
										}else if(Random.Range(0,2)==1){
											yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =62;
											
										}
									}
								}
							}
							
							// Stage 11 makes small creatures with taichou 0.2 to 0.6 and
							// yogoreTime 0. Other stages give yogoreTime 0 to 20 and taichou 0.2
							// to 1, or 1 to 4 one time in sixteen.
							if(sceneNum==11){
								yukkuri.GetComponent<YukkuriMove2>().taichou=Random.Range(0.2f,0.6f);
								yukkuri.GetComponent<YukkuriMove2>().yogoreTime=0;
							}else{
								yukkuri.GetComponent<YukkuriMove2>().yogoreTime = Random.Range(0f,20f);
								if(Random.Range(0,16)==1){
									yukkuri.GetComponent<YukkuriMove2>().taichou=Random.Range(1f,4f);
								}else{
									yukkuri.GetComponent<YukkuriMove2>().taichou=Random.Range(0.2f,1f);
								}
							}
							// Stage 3 sets swimLevel to 4.
							if(sceneNum==3){
								yukkuri.GetComponent<YukkuriMove2>().swimLevel=4;
							}
						}
					}
				}
				
			}
			
			//End sea
		}
			
			// Counts objects tagged Enemy against the cap. The timer is checked before it counts
			// down, so an attempt happens on the frame it reaches zero, and the countdown pauses
			// while the count is at the cap.
			if(animals){ 

				
				if(GameObject.FindGameObjectsWithTag("Enemy").Length<  maxYukkuri){
					
					if(animalTime <= 0){
						
						
						// The cap is reset from the month on each attempt: 5 in winter and
						// November, 10 in March to June and in September and October, 15 in July
						// and August. The new cap applies from the next frame's check.
						int month = ySpawn.todSky.Cycle.Month;
						if(month <=1||month==12)
							maxYukkuri=5;
						else if(month==2)
							maxYukkuri=5;
						else if(month>=3&&month<=6)
							maxYukkuri=10;
						else if(month>=7&&month<=8)
							maxYukkuri=15;
						else if(month>=9&&month<=10)
							maxYukkuri=10;
						else if(month==11)
							maxYukkuri=5;
						
						// Above 1, the animal preference overrides the seasonal cap with 20.
						if(PlayerPrefs.GetInt("animal") > 1){
							maxYukkuri = 20;
							minYukkuri=maxYukkuri;
						}
						
						GameObject animal=null;
						
						Vector3 randomPos=Vector3.zero;
						GameObject spawnBase=null;
						
						// Stages 3 and 10 try every 2 to 5 seconds (integer Range) at a ground
						// point around the camera. Other stages wait 20 to 59 seconds and use a
						// random child of this object.
						if(sceneNum==3 && animals || sceneNum==10 && animals){
							animalTime = Random.Range(2,6);
							randomPos =Camera.main.transform.position + Vector3.forward*Random.Range(-50,50) + Vector3.right*Random.Range(-50,50) + Vector3.up*50;
							
							RaycastHit hit;
							if (Physics.Raycast(randomPos, Vector3.down, out hit, 100f ,ground)) {
								randomPos = hit.point + Vector3.up;
							}else{
								// On a miss the point keeps the camera's height rather than being
								// dropped.
								randomPos.y = Camera.main.transform.position.y;
							}
							
						}else{
							animalTime = Random.Range(20,60);
							spawnBase = transform.GetChild(Random.Range(0,transform.childCount)).gameObject;
							
							randomPos = spawnBase.transform.position +(Vector3.forward*Random.Range(-spawnBase.transform.localScale.x/2,spawnBase.transform.localScale.x/2))+(Vector3.right*Random.Range(-spawnBase.transform.localScale.x/2,spawnBase.transform.localScale.x/2))+(Vector3.up*Random.Range(0.1f,0.2f));
							
						}
						
						// Same month and hour table as Start's batch, with at most one animal per
						// attempt. The timer is already set, so a roll that spawns nothing still
						// waits the full delay.
						if(month <=1||month==12){
							if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f){
								if(Random.Range(0,3)==1){
									animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
								if(Random.Range(0,20)==1){
									animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}
						}else if(month == 2){
							if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f){
								if(Random.Range(0,10)==1){
									animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
								if(Random.Range(0,20)==1){
									animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}
						}else if(month>=3&&month<=6){
							if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f){
								if(Random.Range(0,10)==1){
									animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f){
								if(Random.Range(0,2)==1){
									animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,3)==2){
									animal = Instantiate(ySpawn.ladybugObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,4)==3){
									animal = Instantiate(ySpawn.butterflyObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,5)==4){
									animal = Instantiate(ySpawn.frogObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
								if(Random.Range(0,20)==1){
									animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,5)==4){
									animal = Instantiate(ySpawn.frogObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}
						}else if(month>=7&&month<=8){
							if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f){
								if(Random.Range(0,10)==1){
									animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f){
								if(Random.Range(0,2)==1){
									animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,3)==2){
									animal = Instantiate(ySpawn.butterflyObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,4)==3){
									animal = Instantiate(ySpawn.spiderObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,5)==4){
									animal = Instantiate(ySpawn.beeObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
								if(Random.Range(0,20)==1){
									animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,2)==1){
									animal = Instantiate(ySpawn.frogObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,5)==4){
									animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}
						}else if(month>=9&&month <= 10){
							if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f){
								if(Random.Range(0,10)==1){
									animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f){
								if(Random.Range(0,2)==1){
									animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,3)==2){
									animal = Instantiate(ySpawn.dragonflyObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,4)==3){
									animal = Instantiate(ySpawn.spiderObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
								if(Random.Range(0,20)==1){
									animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,2)==1){
									animal = Instantiate(ySpawn.antObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}else if(Random.Range(0,4)==3){
									animal = Instantiate(ySpawn.spiderObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}
						}else if(month == 11){
							if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f){
								if(Random.Range(0,3)==1){
									animal = Instantiate(ySpawn.quailObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f){
								if(Random.Range(0,20)==1){
									animal = Instantiate(ySpawn.ghostObj,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
								}
							}
						}
						
						
						
					}else{
						
						animalTime -=Time.deltaTime;
						
					}
					
				}
				
				
				
				
				//End animals
			}
		
	}
	
	#region Venda waiman function
	
	/// <summary>
	/// Unity calls this when this object's collider is clicked. A sale needs vend, a Yukkuri count
	/// under the cap, the right button not held and the camera within 9 units.
	/// </summary>
	void OnMouseDown(){
		if(vend){
			if(GameObject.FindGameObjectsWithTag("Yukkuri").Length <maxYukkuri&&!Input.GetMouseButton(1)){
				if(Vector3.Distance(Camera.main.transform.position,transform.position)<=9){
					
					if(PlayerPrefs.GetFloat("money")>=100 ){
						
						// Takes 100 from the money PlayerPrefs float. The sale sound needs an
						// AudioSource on this object.
						PlayerPrefs.SetFloat("money",PlayerPrefs.GetFloat("money")-100);
						GetComponent<AudioSource>().Play();
						
						int yukkuriNumber =0;
						GameObject yukkuri=null;
						Vector3 randomPos =Vector3.zero;
						
						// The creature appears 2 units behind this object along its own forward,
						// 1.5 to 2.5 up along its own up, with up to 0.5 of world x and z jitter.
						randomPos = transform.position+ transform.forward*-2 + transform.up*Random.Range(1.5f,2.5f) + Vector3.forward*Random.Range(-0.5f,0.5f) +  Vector3.right*Random.Range(-0.5f,0.5f);
						
						
						// Same species odds and prefab order as the sea spawner.
						int speciesRoll = Random.Range(0,110);
						if(speciesRoll<=40){
							yukkuriNumber = Random.Range(0,4);
						}else if(speciesRoll<=60){
							yukkuriNumber = Random.Range(0,5);
						}else if(speciesRoll<=80){
							yukkuriNumber = Random.Range(0,6);
						}else if(speciesRoll<=90){
							yukkuriNumber = Random.Range(0,7);
						}else if(speciesRoll<=100){
							yukkuriNumber = Random.Range(0,8);
						}else{
							yukkuriNumber = Random.Range(0,9);
						}

						if(yukkuriNumber==0){
							yukkuri = Instantiate(ySpawn.reimu,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==1){
							yukkuri = Instantiate(ySpawn.marisa,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==2){
							yukkuri = Instantiate(ySpawn.alice,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==3){
							yukkuri = Instantiate(ySpawn.pachu,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==4){
							yukkuri = Instantiate(ySpawn.chirno,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==5){
							yukkuri = Instantiate(ySpawn.remi,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==6){
							yukkuri = Instantiate(ySpawn.fran,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==7){
							yukkuri = Instantiate(ySpawn.myon,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(yukkuriNumber==8){
							yukkuri = Instantiate(ySpawn.sakuya,randomPos,Quaternion.Euler(0,Random.Range(0,360),0));
						}
						
						// The hat rolls match Start's wild spawn: a seasonal hat one time in six,
						// then a one-in-ten roll that can replace it with 50 or 62.
						if(Random.Range(0,6)==1){
							
							int month = ySpawn.todSky.Cycle.Month;
							if(month<=2){
								yukkuriNumber = Random.Range(0,3);
								if(yukkuriNumber==0){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
									
								}else if(yukkuriNumber==1){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
									
								}else if(yukkuriNumber==2){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =54;
									
								}
							}
							
							if(month>=3&&month<=5){
								yukkuriNumber = Random.Range(0,3);
								
								if(yukkuriNumber==0){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
									
								}else if(yukkuriNumber==1){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
									
								}else if(yukkuriNumber==2){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =57;
								}	
							}

							if(month==6){
								yukkuriNumber = Random.Range(0,3);
								
								if(yukkuriNumber==0){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
									
								}else if(yukkuriNumber==1){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =52;
								}else if(yukkuriNumber==2){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =61;
									
								}
							}

							if(month>=7&&month<=8){
								yukkuriNumber = Random.Range(0,3);
								
								if(yukkuriNumber==0){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
									
								}else if(yukkuriNumber==1){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =60;
									
								}else if(yukkuriNumber==2){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =60;
								}
							}

							if(month>=9&&month<=10){
								yukkuriNumber = Random.Range(0,4);
								
								if(yukkuriNumber==0){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
									
								}else if(yukkuriNumber==1){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =51;
									
								}else if(yukkuriNumber==2){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =55;
									
								}else if(yukkuriNumber==3){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =56;
									
								}
							}

							if(month>=11){
								yukkuriNumber = Random.Range(0,3);
								
								if(yukkuriNumber==0){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =53;
									
								}else if(yukkuriNumber==1){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =54;
									
								}else if(yukkuriNumber==2){
									yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =58;
								}
							}

							
						}
						if(Random.Range(0,10)==1){
							if(Random.Range(0,3)==1){
								yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =50;
								
							}else if(Random.Range(0,2)==1){
								yukkuri.GetComponent<YukkuriMove2>().reqHatNumber =62;
								
							}
						}


						
						// Same indoor and yogoreTime rule as Start's wild spawn.
						if(sceneNum>=4&&sceneNum!=10){
							yukkuri.GetComponent<YukkuriMove2>().inRoom=true;
						}else{
							yukkuri.GetComponent<YukkuriMove2>().yogoreTime = Random.Range(0f,20f);
						}
						
						
					}else{
						// Not enough money: the object tagged MoneyIcon plays its sound and is
						// scaled to 3. Both lookups need an object with that tag.
						GameObject.FindGameObjectWithTag("MoneyIcon").GetComponent<AudioSource>().Play();
						RectTransform moneyRect = GameObject.FindGameObjectWithTag("MoneyIcon").GetComponent<RectTransform>();
						moneyRect.localScale =new Vector3(3,3,3);
					}
					
					
					
				}
			}
		}
		
	}
	
	#endregion
}
