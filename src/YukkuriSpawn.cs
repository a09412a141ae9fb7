/*
 * Collects settings and asset references as public fields and has no methods, so it only carries
 * values. Unity fills the fields from the inspector, and any script holding this component reads
 * or writes them directly.
 */
using UnityEngine;
/// <summary>
/// Sits on the main camera and holds the stage settings and the prefabs, materials and sounds that
/// the pets and spawners read.
/// </summary>
public class YukkuriSpawn : MonoBehaviour {

	/// <summary>
	/// These initializers take effect only where the scene holds no saved value for the field. On
	/// load Unity replaces them with the serialized inspector values, so changing a default here
	/// leaves existing scenes as they were.
	/// </summary>
	public int stageNum=0;
	public int yukkuriPlusNumber=0;
	public int language=0;
	public float temp=20;
	public float roomTempPlus=20;
	public bool pickMode=false;
	public bool yukkuriUmeruyo=true;
	/// <summary>
	/// An unassigned reference reads as null, so any code that reads the sky's hour or month
	/// through this field needs it set in the inspector first.
	/// </summary>
	public TOD_Sky todSky;

	/// <summary>
	/// This prefab reference, like every GameObject, Material and sound field below, stays null
	/// until it is assigned in the inspector, and nothing in this class checks for that.
	/// </summary>
	public GameObject reimu;
	public GameObject marisa;
	public GameObject alice;
	public GameObject pachu;
	public GameObject myon;
	public GameObject sakuya;
	public GameObject chirno;
	public GameObject remi;
	public GameObject fran;
	public GameObject babyPlant;
	public GameObject yukkuriFlower;

	public GameObject hatReimu;
	public GameObject hatMarisa;
	public GameObject hatAlice;
	public GameObject hatPachu;
	public GameObject hatMyon;
	public GameObject hatSakuya;
	public GameObject hatChirno;
	public GameObject hatRemi;
	public GameObject hatFran;
	public GameObject hatAngel;
	public GameObject hatApple;
	public GameObject hatFrog;
	public GameObject hatGomi;
	public GameObject hatKotatsu;
	public GameObject hatLemon;
	public GameObject hatMelon;
	public GameObject hatRabbit;
	public GameObject hatSanta;
	public GameObject hatUnchi;
	public GameObject hatMugi;
	public GameObject hatKasa;
	public GameObject hatBalloon;
	public GameObject hatUkiwa01;
	public GameObject hatKaiA01;
	public GameObject hatKaiA02;
	public GameObject hatKaiB01;
	public GameObject hatKaiB02;
	public GameObject hatKaiC01;
	public GameObject hatKaiC02;
	public GameObject hatFish01;
	public GameObject hatFish02;

	// Skins; the "Old" ones are for ninshinType 0.
	public Material normal01;
	public Material normal01Old;
	public Material hot01;
	public Material hot01Old;
	public Material hotHot01;
	public Material hotHot01Old;
	public Material cold01;
	public Material cold01Old;
	public Material yogore01;
	public Material yogore01Old;

	// Finds dug up by pets.
	public GameObject donguriObj;
	public GameObject kinokoObj;
	public GameObject orangeObj;
	public GameObject bananaObj;
	public GameObject rockBallObj;
	public GameObject ballObj;
	public GameObject nutObj;
	public GameObject shoeObj;
	public GameObject ringObj;
	public GameObject house01Obj;
	public GameObject house02Obj;

	public GameObject DeathSound01;
	public GameObject DeathSound02;

	// Wildlife.
	public GameObject quailObj;
	public GameObject ghostObj;
	public GameObject antObj;
	public GameObject ladybugObj;
	public GameObject butterflyObj;
	public GameObject frogObj;
	public GameObject spiderObj;
	public GameObject beeObj;
	public GameObject dragonflyObj;
}
