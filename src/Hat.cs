using UnityEngine;
/// <summary>
/// A hat; myMaster is the pet that lost it.
/// </summary>
public class Hat : MonoBehaviour {

	public GameObject myMaster;
}
