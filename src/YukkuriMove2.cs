/*
 * A Unity component that holds one creature's state: kin ids and object links, voice clips, face
 * and body bones, and many timers and stats. Awake must run first, because it reads the
 * YukkuriSpawn on the main camera and rolls size, personality, desire, sex, lifespan, hair and
 * temperature. Start then looks up bones by name under the "Yukkuri" child, hides tears and
 * cheeks, and decides whether the weapon shows. While the creature is held (osoraFlag),
 * FixedUpdate drags it toward the mouse, hurts it when shaken hard, and throws it on release.
 * RigidMove pulls held or carried bodies toward the mouth and carry point, and LateUpdate times
 * the weapon and then either calls Face or holds a dead creature's eyelids fixed.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class YukkuriMove2 : MonoBehaviour
{
	public float moveSpeed = 0.5f;//移動速度
	public float jumpPower = 0.5f;//ジャンプ力

	[SerializeField]
	LayerMask whatGround;

	public Animator animator;

	/// <summary>
	/// Awake sets this to a random 1 to 9998 right-aligned in four characters, so 42 becomes "
	/// 42".
	/// </summary>
	public string myId;

	/// <summary>
	/// Awake resets every kin id to string.Format("{0,4}", 0), which is "   0" with three leading
	/// spaces, so any comparison with these ids must use that padded form and not "0".
	/// </summary>
	public string koibitoId;
	public string mamaId;
	public string papaId;
	public string child1Id;
	public string child2Id;
	public string child3Id;
	public string ane1Id;
	public string ane2Id;
	public string ane3Id;
	public string imo1Id;
	public string imo2Id;
	public string imo3Id;
	public string lastFood;


	private Text textName;
	public Rigidbody rigidY;
	private Rigidbody carryRigid;
	private Rigidbody takaraRigid;
	private AudioSource audioS;
	private YukkuriSpawn yukkuriSpawn;


	public float seichouEiyou=0.0001f;


	private float startTime = 0.5f;
	private YukkuriMove2 ymoveB;//相手
	public AudioClip kakegoeClip;
	public AudioClip osoraTonderu;
	public AudioClip reimuu;
	public AudioClip marisaa;
	public AudioClip arisuu;
	public AudioClip pachurii;
	public AudioClip chirunoo;
	public AudioClip remiryaa;
	public AudioClip frannn;
	public AudioClip okaa;
	public AudioClip otou;
	public AudioClip ochibi;
	public AudioClip onee;
	public AudioClip imou;
	public AudioClip peroperoVoice;
	public AudioClip[] umareruVoice;
	public AudioClip[] songVoiceA;
	public AudioClip[] songVoiceC;
	public AudioClip[] kusaiVoice;
	public AudioClip[] kimochiiVoice;
	public AudioClip[] kimochiiVoiceC;
	public AudioClip[] gomenVoice;
	public AudioClip[] doushiteVoice;
	public AudioClip[] atsuiVoice;
	public AudioClip[] samuiVoice;
	public AudioClip[] kaeshiteVoice;
	public AudioClip[] sekiVoice;
	public AudioClip[] korokoroVoice;
	public AudioClip[] kakegoe;
	public AudioClip[] kakegoeRankC;
	public AudioClip[] yorokobi;
	public AudioClip[] yorokobiRankC;
	public AudioClip[] kuufukuKoe;
	public AudioClip[] nemuiKoe;
	public AudioClip[] ikariKoe;
	public AudioClip[] ikariKoeRankC;
	public AudioClip[] nakiGoe;
	public AudioClip[] nakiGoeRankC;
	public AudioClip[] surisuriGoe;
	public AudioClip[] akachanDekita;
	public AudioClip[] akachanOokiku;
	public AudioClip[] imoutoOokiku;
	public AudioClip[] shinpaiVoice;
	public AudioClip[] chuuiVoice;
	public AudioClip[] asoboVoice;
	public AudioClip[] eatVoice;
	public AudioClip[] eatVoiceC;
	public AudioClip[] eatVoice_Mazui;
	public AudioClip[] eatVoiceC_Mazui;
	public AudioClip[] eatVoice_Cake;
	public AudioClip[] eatVoiceC_Cake;
	public AudioClip[] ningenOhayou;
	public AudioClip[] ningenKonichiwa;
	public AudioClip[] ningenKonbanwa;
	public AudioClip[] gohanda;
	public AudioClip[] gohanda_Leaf;
	public AudioClip[] gohanda_Cake;
	public AudioClip[] darekairu;
	public AudioClip[] osoraVoice;
	public AudioClip[] ikareVoice;
	public AudioClip[] ununVoice;
	private AudioClip voiceClip;
	private bool hoshokuOn;


	private GameObject[] yukkuries;
	public GameObject momiageObj;
	public GameObject ikiObj;
	public GameObject onara01Obj;
	public GameObject punch02Obj;
	public GameObject heartObj;
	public GameObject flowerObj;
	public GameObject starObj;
	public GameObject punchObj;
	public GameObject nameObj;
	public GameObject weeObj;
	public GameObject namidaObj;
	public GameObject targetObj;
	public GameObject kyoufuSphereObj;
	public GameObject uramiObj;

	public GameObject myPlant;
	public GameObject myPlantBaby;
	public GameObject myKoibito;
	public GameObject myMama;
	public GameObject myPapa;
	public GameObject myChild1;
	public GameObject myChild2;
	public GameObject myChild3;
	public GameObject myAne1;
	public GameObject myAne2;
	public GameObject myAne3;
	public GameObject myImo1;
	public GameObject myImo2;
	public GameObject myImo3;
	public GameObject aiteObj;
	public GameObject uwakiObj;
	public GameObject helpObj;
	public GameObject talkObj;
	public GameObject toileTarget;
	public GameObject myHouse;


	private GameObject peroperoTarget;
	private GameObject sphereTalk;
	private GameObject sphereKyoufu;
	private GameObject sphereKazoku;
	private GameObject sphereVoice;
	private GameObject namidaSphereR;
	private GameObject namidaSphereL;
	private GameObject myNameObj;
	private GameObject wee;
	private GameObject plant;
	private GameObject iki;
	private GameObject donut;
	public GameObject myHat;
	public GameObject myHat00;
	public GameObject myMomiageL;
	public GameObject myMomiageR;
	public GameObject kokohoreObj;
	public GameObject myTakara;
	public GameObject myFood;
	public GameObject unko;
	private GameObject yogore;
	private GameObject star;
	private GameObject starSil;
	private GameObject kokohore;
	public GameObject onara;
	public Transform eyeR;                         //目
	public Transform eyeL;
	public Transform hatPos;
	public Transform onaraPos;
	private Transform mayuR;
	private Transform mayuL;
	private Transform mabutaUpR;
	private Transform mabutaUpL;
	private Transform mabutaDownR;
	private Transform mabutaDownL;
	public Transform arm0R;                        //オモチャ右
	public Transform arm0L;                        //オモチャ左
	private Transform arm2R;                       
	private Transform arm2L;                      
	private Transform hoppeR;                      //ほっぺ右
	private Transform hoppeL;                      //ほっぺ左
	private Transform kuchi;                       // 口の中
	public Transform bero;                        // 下の皮
	public Transform kuchiUp;                         //上の皮
	public Transform carryPos;                      // 運び位置
	private Transform plantPos;
	private Transform namidaR;
	private Transform namidaL;
	private Transform namidaBallR;
	private Transform namidaBallL;
	private Transform weaponPos;
	private Transform spine;
	private Transform weePos;
	private Transform yukkuriCore;
	private Transform yodare;
	private Vector3 targetPos;
	private Vector3 rndmTargetPos;
	private MeshRenderer MRnamidaR;
	private MeshRenderer MRnamidaL;
	private MeshRenderer MRnamidaBallR;
	private MeshRenderer MRnamidaBallL;
	private MeshRenderer MRhoppeR;
	private MeshRenderer MRhoppeL;
	private bool grounded;
	public string myName;   //名前
	public string serifu ;  //言葉
	private float osoraGroundTime;
	public float taichou;   //大きさ
	public float aijouTime;//愛情値
	public float kanjouTime;//感情値
	public float ikariTime;
	public float sleepTime;
	public float damageTime;
	public float kuufukuTime;
	public float surisuriTime;
	public float swimLevel;
	public float healthTime;
	public float price;
	public float momiageSizeR00;
	public float momiageSizeL00;
	public float momiageSizeR01;
	public float momiageSizeR03;
	public float momiageSizeL01;
	public float momiageSizeL03;
	public float toraumaTime;//トラウマ
	public float natsukiTime;//なつき度
	public float seikaku00;//性格初期
	public float seikaku;//性格
	public float koukando;//硬さ
	public float onaraSpeed;
	public float onaraTime;
	public float jumyouTime;//寿命
	public float temp;//気温
	public float bodyTemp;//体温
	public float waterTime;
	public float hotTime;//熱そうダメージ
	public float eatTime;
	public float seiyoku;//性欲
	public float ninshinTime;//にんしん
	public float flyTime;//飛んでる時間
	public float yogoreTime;//汚れ
	public float talkTime;
	public float foodSearchTime;
	public float toileGoTime;//トイレに行きたい
	public float sutoresu;
	public float mazuiTime;
	public float onaraGamanTime;
	public float kusaitime;
	public float songTime;
	private float weaponTime;
	private float danceChangeTime;
	public float targetChaseTime;
	private float talkSpeakTime;
	private float kimochiiTime;
	private float shazaiTime;
	private float skinTime;
	public float iceCollTime;
	public float korokoroTime;
	private float kaeshiteTime;
	private float helpSphereTime;
	public float helpTime;
	private float peroperoTime;
	private float kazokuTime;
	private float deadCount;
	private float deadTime;
	private float takaraPlayTime;
	private float kokohoreTime;
	private float updateLimiter;
	public float captureTime;
	private float ikiTime;
	public float moveTime;
	public float maxHealth;
	private float reqAnimSpeed;
	private float urusaiTime;
	private float osoraPower;
	private float fallTime;
	public float smileTime;
	private float rndmTargetTime;
	private float namidaScaleR;
	private float namidaScaleL;
	public float runTime;
	private float eyeTime;
	private float swimTime;
	private float jumpTime;
	public float unkoTime;
	public float unkoShotTime;
	public float saveTime;
	public int ninshinType;
	public int myNumber;//自分自身の番号
	public int reqHatNumber;
	public int nowHatNumber;
	public int reqHairNumber;
	public int hairNumber;
	public int myType;//ゆっくりタイプ
	public int nowCostume;
	public int reqCostume;
	public int osu;//性別
	public int roomNum;
	public int babyModelNum;
	public int babyHatModelNum;
	public int orijinalMomiStyleR;
	public int orijinalMomiStyleL;
	public int reqMomiStyleR;
	private int sceneNum;
	public int reqMomiStyleL;
	/// <summary>
	/// Awake overwrites the initial 0 with the spawner's language.
	/// </summary>
	private int language=0;
	private int mustVoice;
	private int groundCheckTime;
	private int theBeat;
	private int messageType=-1;
	private int reqSkin;
	private int eyeNumber;
	private int hoppeRandom;
	public bool ikareFlag;
	public bool osoraFlag;//持ちあげられてる
	public bool inRoom;
	public bool playMode2D;
	public bool iamBaby;
	private bool flyFlag;
	public bool pressControllA;//離す


	public bool fridgeFlag;
	public bool rope;


	/// <summary>
	/// -1 matches no rolled style (1 to 5), so the first requested style always differs from the
	/// current one.
	/// </summary>
	private int nowMomiStyleR = -1;
	private int nowMomiStyleL = -1;

	/// <summary>
	/// -999 matches no skin number, so any requested skin differs from it at first.
	/// </summary>
	private int nowSkin = -999;

	/// <summary>
	/// Needs Camera.main to carry a YukkuriSpawn and a child named "Yukkuri" with an Animator; if
	/// either is missing, the chained lookups throw before any stat is rolled.
	/// </summary>
	void Awake()
	{
		rigidY = GetComponent<Rigidbody>();
		yukkuriSpawn = Camera.main.GetComponent<YukkuriSpawn>();
		language = yukkuriSpawn.language;
		audioS = GetComponent<AudioSource>();
		hairNumber = -1;
		koibitoId = string.Format("{0,4}", 0);
		mamaId = string.Format("{0,4}", 0);
		papaId = string.Format("{0,4}", 0);
		child1Id = string.Format("{0,4}", 0);
		child2Id = string.Format("{0,4}", 0);
		child3Id = string.Format("{0,4}", 0);
		ane1Id = string.Format("{0,4}", 0);
		ane2Id = string.Format("{0,4}", 0);
		ane3Id = string.Format("{0,4}", 0);
		imo1Id = string.Format("{0,4}", 0);
		imo2Id = string.Format("{0,4}", 0);
		imo3Id = string.Format("{0,4}", 0);
		animator = transform.Find("Yukkuri").GetComponent<Animator>();
		// A taichou of 0 means no size was preset, so one is rolled from 0.2 to 0.8; Food-tagged
		// objects keep their scale, and other objects are scaled to match.
		if (taichou == 0)
		{
			taichou = Random.Range(0.2f,0.8f);
			if (gameObject.tag != "Food")
			{
				transform.localScale = Vector3.one * taichou;
			}
		}
		runTime = Random.Range(-10f,5f);
		// The integer Random.Range excludes its maximum, so Nezou gets 0 to 2 and KorokoroStyle
		// gets 0 or 1.
		animator.SetInteger("Nezou", Random.Range(0, 3));
		animator.SetInteger("KorokoroStyle", Random.Range(0, 2));
		nowHatNumber = -1;
		babyModelNum = 0;
		babyHatModelNum = 0;
		messageType = -1;
		// The integer overload gives 500 to 3599 here.
		kuufukuTime = Random.Range(500, 3600);
		moveTime = Random.Range(2f, 4f);
		swimLevel = Random.Range(0f, 4f);
		
		
    	// Health starts full at 100.
    	maxHealth = 100.0f;//元のサイズを100とする
    	healthTime = maxHealth;
    
		// A seikaku00 of 0 counts as unset; type 5 gets 70 to 98 and any other type gets 0 to 98,
		// and the working seikaku starts from this value.
		if (seikaku00 == 0)
		{
			if (myType != 5)
			{
				seikaku00 = Random.Range(0, 99);
			}
			else
			{
				seikaku00 = Random.Range(70, 99);
			}
		}
		seikaku = seikaku00;
		// Types 0 and 3 narrow desire to 0-4000 and are set female (osu 0), type 1 gets 2000-9999
		// and male, and type 2 keeps the full range and male; any other type keeps the first roll
		// and whatever osu it already had.
		seiyoku = Random.Range(0f, 9999f);
		if (myType == 0)
		{
			seiyoku = Random.Range(0f, 4000f);
			osu = 0;//0雌1雄
		}
		else if (myType == 1)
		{
			seiyoku = Random.Range(2000f, 9999f);
			osu = 1;//0雌1雄
		}
		else if (myType == 2)
		{
			seiyoku = Random.Range(0f, 9999f);
			osu = 1;//0雌1雄
		}
		else if (myType == 3)
		{
			seiyoku = Random.Range(0f, 4000f);
			osu = 0;//0雌1雄
		}
		// There is an even chance of 1 to 299 or of 290 to 299.
		if (Random.Range(0, 2) == 0)
		{
			kokohoreTime = Random.Range(1,300);
		}
		else
		{
			kokohoreTime = Random.Range(290, 300);
		}
		koukando = Random.Range(18f, 99f);
		sutoresu = Random.Range(0f, 50f);
		onaraTime = Random.Range(10, 20);
		onaraSpeed = Random.Range(1.0f, 2f);
		// ninshinType is 0 or 1.
		ninshinType = Random.Range(0, 2);//0単体　1番
		// Type 3 lives 4000 to 5999, and the others 5000 to 8999.
		if (myType == 3)
		{
			jumyouTime = Random.Range(4000, 6000 );
		}
		else
		{
			jumyouTime = Random.Range(5000, 9000);
		}
		// Styles run 1 to 5. Random.Range(0, 10) == 1 is a 1 in 10 chance that the right side
		// rolls on its own; otherwise it copies the left. Both requested styles start equal to
		// these rolls.
		orijinalMomiStyleL = Random.Range(1,6);
		if(Random.Range(0, 10) == 1)
		{
			orijinalMomiStyleR = Random.Range(1, 6);
		}
		else
		{
			orijinalMomiStyleR = orijinalMomiStyleL;
		}
		reqMomiStyleR = orijinalMomiStyleR;
		reqMomiStyleL = orijinalMomiStyleL;
		// Food-tagged objects get a random hair number from 0 to 2, and all others get 2.
		if (gameObject.tag == "Food")
		{
			reqHairNumber = Random.Range(0, 3);
		}
		else
		{
			reqHairNumber = 2;
		}
		// Outdoors takes the spawner's temperature. Indoors, waterTime above 0 gives 20, and
		// outside the fridge it gives roomTempPlus; an indoor fridge creature keeps its preset
		// temp. Body temperature is 60% of the result, so 20 gives 12.
		if (!inRoom)
		{
			temp = yukkuriSpawn.temp;
		}else if(waterTime > 0)
        {
			temp = 20;
		}
		else if (!fridgeFlag)
		{
			temp = yukkuriSpawn.roomTempPlus;
		}
		bodyTemp = temp * 0.6f;
		// nowHatNumber was just set to -1, so in Awake only myType >= 10 can turn flyFlag on.
		if(myType >= 10 || nowHatNumber == 62 || nowHatNumber == 50)
		{
			flyFlag = true;
		}
		// Type 10's body temperature never starts below 5, even when temp is 0 or negative.
		if(myType == 10)
		{
			if(bodyTemp < 5)
			{
				bodyTemp = 5;
			}
		}

		myId = string.Format("{0, 4}", Random.Range(1, 9999));
	}
	// Use this for initialization
	void Start()
	{
		// GetInt returns 0 for a missing key, so hoshokuOn stays false unless the preference was
		// saved as 1.
		if (PlayerPrefs.GetInt("hoshokuOn") == 1)
		{
			hoshokuOn = true;
		}
        // A sleepTime of 0 counts as unset. Hours 5 to 21 roll 0 to 99. The second test catches
        // hour 22 and above and hours 2 to 4, which gives 350 to 449. Hours 0 and 1 fall to 400 to
        // 489.
        if (sleepTime == 0)
        {
			if(yukkuriSpawn.todSky.Cycle.Hour >= 5 && yukkuriSpawn.todSky.Cycle.Hour <= 21)
			{
				sleepTime = Random.Range(0, 100);
			}
			else if(yukkuriSpawn.todSky.Cycle.Hour > 21 || yukkuriSpawn.todSky.Cycle.Hour >= 2 && yukkuriSpawn.todSky.Cycle.Hour <= 21)
			{
				sleepTime = Random.Range(350, 450);
			}
			else
			{
				sleepTime = Random.Range(400, 490);
			}
		}
		// Stage 11 changes how far in front of the camera a held creature floats in FixedUpdate.
		sceneNum = yukkuriSpawn.stageNum;
		korokoroTime = Random.Range(0, 30);
		// Transform.Find returns null for a missing name, so one renamed bone makes the next
		// chained call throw. spine must be found before the face bones, kuchi before bero and
		// yodare, and the lower eyelids before the tears under them.
		yukkuriCore = transform.Find("Yukkuri");
		weePos = transform.Find("Yukkuri").Find("Root").Find("Onaka").Find("WeePos");
		spine = transform.GetChild(0).Find("Root").Find("Onaka").Find("Spine");
		onaraPos = spine.Find("Hip").GetChild(0);
		kuchi = spine.Find("Jaw");
		bero = kuchi.GetChild(0).GetChild(0);
		kuchiUp = spine.Find("JawUp");
		yodare = kuchi.Find("Yodare");
		hoppeR = spine.Find("HoppeRight");
		hoppeL = spine.Find("HoppeLeft");
		mayuR = spine.Find("MayuRight");
		mayuL = spine.Find("MayuLeft");
		mabutaUpR = spine.Find("RightMabutaUp");
		mabutaUpL = spine.Find("LeftMabutaUp");
		mabutaDownR = spine.Find("RightMabutaDown");
		mabutaDownL = spine.Find("LeftMabutaDown");
		hatPos = spine.Find("HatPosition");
		// Each arm is the first child of a side bone, and arm2 is the first child of that in turn.
		arm0R = spine.Find("MomiageBone01R").GetChild(0);
		arm0L = spine.Find("MomiageBone04L").GetChild(0);
		arm2R = arm0R.GetChild(0);
		arm2L = arm0L.GetChild(0);
		carryPos = spine.Find("CarryPos");//子供を持つ時　おひげの手の先端
		plantPos = spine.Find("PlantPos");
		eyeR = spine.Find("RightEye");
		eyeL = spine.Find("LeftEye");
		namidaR = mabutaDownR.Find("Namida");
		namidaL = mabutaDownL.Find("Namida");
		namidaBallR = mabutaDownR.Find("NamidaBall");
		namidaBallL = mabutaDownL.Find("NamidaBall");
		MRhoppeR = hoppeR.Find("HoppeR").GetComponent<MeshRenderer>();
		MRhoppeL = hoppeL.Find("HoppeL").GetComponent<MeshRenderer>();
		MRnamidaR = namidaR.GetComponent<MeshRenderer>();
		MRnamidaL = namidaL.GetComponent<MeshRenderer>();
		MRnamidaBallR = namidaBallR.GetComponent<MeshRenderer>();
		MRnamidaBallL = namidaBallL.GetComponent<MeshRenderer>();
		// Tears and cheek blush start hidden until something switches them on.
		MRnamidaR.enabled = false;
		MRnamidaL.enabled = false;
		MRnamidaBallR.enabled = false;
		MRnamidaBallL.enabled = false;
		MRhoppeR.enabled = false;
		MRhoppeL.enabled = false;

		//タイプチェック

		if (myType < 20)
		{
			if (myType > 1)
			{
				weaponPos = spine.Find("WeaponPos");
			}
			else
			{
				weaponPos = arm2L.GetChild(0);
			}
			//////////////////武器な////////////////////////
			if (gameObject.tag != "Food")
			{
				// Types above 1, except type 4, roll a weapon timer only when seikaku00 is 50 or
				// more; types 0, 1 and 4 always roll. A roll of 0 or below hides the weapon until
				// LateUpdate counts the timer past 0, so -50 shows it after about 50 seconds.
				if (myType > 1 && myType != 4)
				{
					if (seikaku00 >= 50f)
					{
						weaponTime = Random.Range(-120f, 30f);
						if (weaponTime <= 0)
						{
							weaponPos.gameObject.SetActive(false);
						}
					}
				}
				else
				{
					weaponTime = Random.Range(-120f, 30);
					if (weaponTime <= 0)
					{
						weaponPos.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				// Food cannot hold a weapon. Clearing weaponPos keeps LateUpdate's weapon code
				// from running.
				weaponPos.gameObject.SetActive(false);
				weaponPos = null;
			}
		}

		// The Okurumi mesh starts hidden.
		transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().enabled = false;//隠します
		talkTime = Random.Range(14f, 19f);
		targetChaseTime = Random.Range(0, 20);
		// There is a 1 in 3 chance of 530 to 550, and otherwise 0 to 550.
		if (Random.Range(0, 3) == 0)
		{
			unkoTime = Random.Range(530f, 550f);
		}
		else
		{
			unkoTime = Random.Range(0f, 550f);
		}
		songTime = Random.Range(0, 60);



	}

	/// <summary>
	/// Does nothing unless osoraFlag is set, which means the creature is being held.
	/// </summary>
	void FixedUpdate()
    {
		if (osoraFlag)
        {
			KakegoeSelect();
			// Counts down and is capped at 2, so a larger value left over from earlier is cut to
			// 2.
			if(osoraGroundTime > 0)
            {
				osoraGroundTime -= Time.deltaTime;
				if(osoraGroundTime > 2)
                {
					osoraGroundTime = 2;
				}
            }
			// Shaking shows as the product of both mouse axes going past ±4; for example X = 3 and
			// Y = -2 gives -6. Each physics step of shaking cuts sleepTime by 10%.
			float speed = 1;
			float moveX = Input.GetAxis("Mouse X") * speed;
			float moveY = Input.GetAxis("Mouse Y") * speed;
			moveX *= moveY;
			if (moveX < -4 || moveX > 4)
			{
				sleepTime *= 0.9f;
				// Damage needs speed above five times the body size, so a 0.5 creature must move
				// faster than 2.5 units a second. kanjouTime drops to -40 if it was -31 or higher,
				// damageTime is raised to at least 6, both keep growing worse, and affection and
				// smiling drop to 0. Low-seikaku creatures (below 50) pick the main camera as
				// their grudge target.
				if (rigidY.velocity.magnitude > taichou * 5)
				{
                    if (kanjouTime >= -31)
                    {
						kanjouTime = -40;
					}
					if (damageTime < 6)
                    {
						damageTime = 6;
                    }
					kanjouTime -= Time.deltaTime * 10;
					damageTime += Time.deltaTime * 5;
					aijouTime = 0;
					smileTime = 0;
					if (seikaku < 50)
					{
						uramiObj = Camera.main.gameObject;
					}
				}
			}
			// On releasing the left button, both this flag and the holder flag on the camera's
			// parent MoveRoom are cleared. The creature is then thrown at 8 times the
			// camera-to-body vector, so a body 2 units away flies off at 16 units a second, and
			// collision detection goes back to Discrete.
			if (!Input.GetMouseButton(0))
			{
				Camera.main.transform.parent.GetComponent<MoveRoom>().osoraFlag = false;
				osoraFlag = false;
				Vector3 force = (transform.position - Camera.main.transform.position) * 8f;
				rigidY.velocity = force;
				rigidY.collisionDetectionMode = CollisionDetectionMode.Discrete;
				return;
			}
			// Being parented to another object also ends the hold, with the same throw.
			if (transform.parent != null)
			{
				Camera.main.transform.parent.GetComponent<MoveRoom>().osoraFlag = false;
				osoraFlag = false;
				Vector3 force = (transform.position - Camera.main.transform.position) * 8f;
				rigidY.velocity = force;
				rigidY.collisionDetectionMode = CollisionDetectionMode.Discrete;
				return;
			}
			// mousePosition has z = 0. Adding 1 makes ScreenToWorldPoint return a point one unit
			// in front of the camera.
			Vector3 moveTo = Input.mousePosition;
			moveTo.z++;

            // Velocity is 10 times the gap from hatPos to the cursor point, pushed forward by the
            // body size (×0.5, or ×5 in stage 11), so the head closes on that point quickly.
            // ContinuousDynamic keeps the fast body from passing through colliders while it is
            // dragged.
            if (sceneNum != 11)
			{
				rigidY.velocity = 10 * (Camera.main.ScreenToWorldPoint(moveTo) - hatPos.position + Camera.main.transform.forward * (taichou * 0.5f));
			}
			else
			{
				rigidY.velocity = 10 * (Camera.main.ScreenToWorldPoint(moveTo) - hatPos.position + Camera.main.transform.forward * (taichou * 5f));

			}
			rigidY.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
		}
	}

	/// <summary>
	/// Each call lowers mass toward 1 and drag toward 4 by the frame time. Values already at or
	/// below those floors are left alone.
	/// </summary>
	void RigidMove()
	{
		if (rigidY.mass > 1f)
		{
			rigidY.mass -= Time.deltaTime;
		}
		if (rigidY.drag > 4f)
		{
			rigidY.drag -= Time.deltaTime;
		}
		// A held object drops out of myTakara once either it or this creature gets a parent.
		if (myTakara != null)//咥えてる物があったら
		{
            if ((myTakara.transform.parent != null) || (transform.parent != null))
            {
                //他者から咥えられた場合
                myTakara = null;
            }
			else
			{
                // The Rigidbody is cached once per held object; the else branch below clears it,
                // so the next held object fetches its own.
                if (takaraRigid == null)
                {
                    takaraRigid = myTakara.GetComponent<Rigidbody>();
                }
                // Only another Yukkuri is moved, and only when takaraPlayTime is below -10 and the
                // two are within taichou plus the other's scale. A smaller or equal one is pulled
                // 0.8 of its size above carryPos at twice the gap, a larger one pulls this
                // creature onto its carryPos, and a reqHatNumber of 76 or more on the moving one
                // blocks the move.
                if (myTakara.tag == "Yukkuri" && takaraPlayTime < -10)
				{
					if (Vector3.Distance(transform.position, myTakara.transform.position) < taichou + myTakara.transform.localScale.x)
					{
						if (myTakara.transform.localScale.x <= taichou)
						{
							if (myTakara.GetComponent<YukkuriMove2>().reqHatNumber < 76)
							{
								takaraRigid.velocity = (carryPos.position + Vector3.up * (myTakara.transform.localScale.x * 0.8f) - myTakara.transform.position) * 2f;
							}
						}
						else if (myTakara.transform.localScale.x > taichou && reqHatNumber < 76)
						{
							rigidY.velocity = (myTakara.GetComponent<YukkuriMove2>().carryPos.position + Vector3.up * (taichou * 0.8f) - transform.position) * 2f;
						}
					}
				}
			}
		}
		else if (takaraRigid != null)
		{
			takaraRigid = null;
		}
		// The first child under carryPos, unless tagged Rocket, is pulled toward that point at 1×
		// the gap. carryRigid is kept while non-null, even if a different child takes that slot.
		if (carryPos.childCount != 0)
		{
			if (carryPos.GetChild(0).tag != "Rocket")
			{
                if (carryRigid == null)
                {
                    carryRigid = carryPos.GetChild(0).GetComponent<Rigidbody>();
                }
                carryRigid.velocity = (carryPos.position - carryPos.GetChild(0).position) * 1f;
			}
		}
	}
	void LateUpdate()
	{
		// A deadCount of 0 means alive.
		if (deadCount == 0)
		{
			if(weaponPos != null)
			{
				// Babies, types 2 and 10, and a sleepTime of 490 or more leave the weapon as it
				// is.
				if (!iamBaby && myType != 2 && myType != 10 && sleepTime < 490f)
				{
					// Low-seikaku types above 1, except type 4, keep the weapon hidden.
					if (myType > 1 && seikaku00 < 50 && myType != 4)
					{
						if (weaponPos.gameObject.active)
						{
							weaponPos.gameObject.SetActive(false);
						}
					}
					else
					{
						// Type 4 counts twice as fast while negative, so a -120 wait lasts 60
						// seconds instead of 120.
						if (myType == 4)
						{

							if (weaponTime > 0)
							{

								weaponTime += Time.deltaTime;
							}
							else
							{
								weaponTime += Time.deltaTime * 2;
							}


						}
						else
						{
							weaponTime += Time.deltaTime;//武器を振るかどうか
						}
						// A positive timer shows the weapon. Past 60 it rerolls with integers from
						// -120 to 29, so the weapon shows for at most about 60 seconds before the
						// next wait.
						if (weaponTime > 0)
						{
							if (!weaponPos.gameObject.active)
							{
								weaponPos.gameObject.SetActive(true);
							}
							if (weaponTime > 60)
							{
								weaponTime = Random.Range(-120, 30);
							}
						}
						else
						{
							if (weaponPos.gameObject.active)
							{
								weaponPos.gameObject.SetActive(false);
							}
						}
					}
				}
			}
			Face();//顔の表情
		}
		else
		{
			mabutaUpR.localRotation = Quaternion.Euler(60,0,0);
			mabutaDownR.localRotation = Quaternion.Euler(-20, 0, 0);
			mabutaUpL.localRotation = Quaternion.Euler(60, 0, 0);
			mabutaDownL.localRotation = Quaternion.Euler(-20, 0, 0);
		}
	}
}
