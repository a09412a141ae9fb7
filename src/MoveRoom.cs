using UnityEngine;
/// <summary>
/// Sits on the main camera's parent. A click sends OnMouseDown2 to what it hits, and a carry
/// request becomes the carried object, so that the next click on it starts the drag.
/// </summary>
public class MoveRoom : MonoBehaviour {

	public bool osoraFlag;
	// 0 petting, 1 hand, 2 stick.
	public int touchMode=0;
	public GameObject carryObj;
	public GameObject reqCarryObj;
	public float handRTime;

	void Update () {
		if(reqCarryObj!=null){
			carryObj=reqCarryObj;
			reqCarryObj=null;
		}
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit)){
				hit.collider.gameObject.SendMessage("OnMouseDown2");
			}
		}
	}
}
