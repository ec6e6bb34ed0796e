/*
 * Empty component with a public Main method that does nothing.
 */
using UnityEngine;

[System.Serializable]
public class J_EasyTouchTemplate : MonoBehaviour {
	public void Main () {
        
        
	}
}
