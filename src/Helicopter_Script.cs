/*
 * Flies a helicopter on a Rigidbody. Update turns Vertical and Horizontal input into
 * rotor_Velocity and tail_Rotor_Velocity, spins the rotor models and sets audio pitch. FixedUpdate
 * converts those velocities into lift and torque. The static flags main_Rotor_Active and
 * tail_Rotor_Active gate each rotor in both loops, and offAll halts both loops.
 */
using UnityEngine;

[System.Serializable]
public partial class Helicopter_Script : MonoBehaviour {
	public static float max_Rotor_Velocity = 7200;
	public float max_Rotor_Force = 22241.107f;
	public float max_tail_Rotor_Force = 15000f;
	public float max_Tail_Rotor_Velocity = 2200;
	public float forward_Rotor_Torque_Multiplier = 0.5f;
	public float sideways_Rotor_Torque_Multiplier = 0.5f;
	public static bool main_Rotor_Active = true;
	public static bool tail_Rotor_Active = true;
	public GameObject main_Rotor_GameObject;
	public GameObject tail_Rotor_GameObject;
	public float rotor_Velocity = 0.0f;
	public float tail_Rotor_Velocity = 0.0f;
	public float rotor_Rotation = 0.0f;
	public float tail_Rotor_Rotation = 0.0f;
	public bool offAll;
	
	public void Start () {
	    offAll = false;
	}
	/// <summary>
	/// Hides both rotor models without setting offAll, so forces and input handling continue.
	/// </summary>
	public void dis () {
	    main_Rotor_GameObject.SetActive(false);
		tail_Rotor_GameObject.SetActive(false);
	}
	
	public void FixedUpdate () {
		
        if(!offAll){
		Vector3 total_Torque = Vector3.zero;
		
		// The fixed 1 on y adds main-rotor yaw torque that the tail rotor offsets.
		Vector3 rotor_Torque_Vector = new Vector3(Input.GetAxis("Vertical") * forward_Rotor_Torque_Multiplier , 1.0f ,
        -Input.GetAxis("Horizontal") * sideways_Rotor_Torque_Multiplier);
		if(main_Rotor_Active) {
			
			total_Torque += rotor_Torque_Vector * max_Rotor_Force * rotor_Velocity;
			// Lift follows the body's local up axis, so tilting the body redirects it.
			GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * max_Rotor_Force * rotor_Velocity);		
			
			// Levels only below 80 degrees of tilt; the rate scales with rotor_Velocity, so
			// stopped rotors never level.
			if(!(Vector3.Angle(Vector3.up , transform.up) >= 80)) {
				
				
				// The Slerp target keeps only the yaw; at rotor_Velocity 0.441 and a 0.02 step, t
				// is about 0.026.
				transform.rotation = Quaternion.Slerp(transform.rotation , Quaternion.Euler(0 , transform.rotation.eulerAngles.y , 0) , Time.deltaTime * rotor_Velocity * 3);
			}
		}
		
		if(tail_Rotor_Active)
			
			total_Torque -= Vector3.up * max_tail_Rotor_Force * tail_Rotor_Velocity;
		
		
		GetComponent<Rigidbody>().AddRelativeTorque(total_Torque);
        }
	}
	
	public void Update () {
		if(!offAll){
		GetComponent<AudioSource>().pitch = rotor_Velocity;
		
		if(main_Rotor_Active) {
			main_Rotor_GameObject.transform.rotation = transform.rotation * Quaternion.Euler(0 , rotor_Rotation , 0);
		}
		
		if(tail_Rotor_Active) {
			tail_Rotor_GameObject.transform.rotation = transform.rotation * Quaternion.Euler(tail_Rotor_Rotation , 0 , 0);
		}
		
		rotor_Rotation += max_Rotor_Velocity * rotor_Velocity * Time.deltaTime;
		// The tail model's spin follows rotor_Velocity, not tail_Rotor_Velocity.
		tail_Rotor_Rotation += max_Tail_Rotor_Velocity * rotor_Velocity * Time.deltaTime;
		
		// Hover speed where lift equals weight, e.g. mass 1000, gravity 9.81: 9810 / 22241.107 ≈
		// 0.441.
		float perfect_Rotor_Velocity = GetComponent<Rigidbody>().mass * Mathf.Abs(Physics.gravity.y) / max_Rotor_Force; 
		float perfect_Tail_Rotor_Velocity = max_Rotor_Force * rotor_Velocity / max_tail_Rotor_Force;
		
		// Input changes speed by at most 0.001 per frame; when idle the blend factor is deltaTime
		// squared times 5, e.g. 0.016² × 5 ≈ 0.0013, so speed returns to hover slowly.
		if(Input.GetAxis("Vertical") != 0)
			rotor_Velocity += Input.GetAxis("Vertical") * 0.001f;
		else
			
			rotor_Velocity = Mathf.Lerp(rotor_Velocity , perfect_Rotor_Velocity , Time.deltaTime * Time.deltaTime * 5);
		
		
		// At zero Horizontal the tail cancels main-rotor yaw, leaving net yaw of
		// max_tail_Rotor_Force times Horizontal.
		tail_Rotor_Velocity = perfect_Tail_Rotor_Velocity - Input.GetAxis("Horizontal");
		
		// Clamps to 0..2; the negated comparison also turns NaN into 2.
		if(!(rotor_Velocity <= 2f))
			rotor_Velocity = 2f;
		else if(!(rotor_Velocity >= 0))
			rotor_Velocity = 0;
        }
	}
	public void DisableThis () {
		// offAll is set back to false only in Start.
		offAll = true;
	}
	public void Main () {
		
		
	}
}
