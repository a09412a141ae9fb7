using UnityEngine;
/// <summary>
/// A fear sphere spreading from myMaster. It grows to limitSize in one second and then destroys
/// itself, so that its master can make a new one.
/// </summary>
public class DestroySphere : MonoBehaviour {

	public float limitSize;
	public GameObject myMaster;

	void Update () {
		transform.localScale += Vector3.one*limitSize*Time.deltaTime;
		if(transform.localScale.x>=limitSize){
			Destroy(gameObject);
		}
	}
}
