using UnityEngine;

/// <summary>
/// Holds the flag that the mission briefing (switchCamera) clears ten seconds after it starts.
/// </summary>
public class CharterScript : MonoBehaviour {

	public static bool isMove = true;
}
