using UnityEngine;
/// <summary>
/// A flower holding a baby restored from a "Plant" save record.
/// </summary>
public class YukkuriFlower : MonoBehaviour {

	public string saveTitle;
	public GameObject yukkuri;

	// Clears this flower's record, so that the baby is not restored again.
	public void DeleteData(){
		PlayerPrefs.SetInt(saveTitle,0);
	}
}
