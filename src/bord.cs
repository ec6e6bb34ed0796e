/*
 * Moves this object to a bottom screen corner 8 units before the main camera: type 1 left, type 2
 * right.
 */
using UnityEngine;

[System.Serializable]
public partial class bord : MonoBehaviour {
	public Camera cam;
	public int type;
	public void Start () {
	cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
if (type == 1)
transform.position = cam.ScreenToWorldPoint(new Vector3(0 , 0 , 8));
else if (type == 2)
transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width , 0 , 8));
	}
	public void Main () {
		
		
	}
}
