/*
 * Fires a hitscan gun while Fire1 is held. Each shot, spaced by the fire delay, plays the
 * emitter's sound, emits particles for that frame and spawns an impact prefab where a forward ray
 * hits.
 */
using UnityEngine;

[System.Serializable]
public partial class Helicopter_Weapon_Script : MonoBehaviour {
	public GameObject gun_Emitter_Object;
	public float weapon_Fire_Delay = 0.0f;
	public float weapon_Fire_Timer = 0.0f;
	public GameObject bullet_Impact_Prefab;

	public void Update () {
	    
		// Emission resets every frame, so particles only flow on frames that fire.
		gun_Emitter_Object.GetComponent<ParticleEmitter>().emit = false;
		
		if(Input.GetButton("Fire1") && !(weapon_Fire_Timer < weapon_Fire_Delay )) {
			weapon_Fire_Timer = 0;
			
			gun_Emitter_Object.GetComponent<AudioSource>().Play();
			gun_Emitter_Object.GetComponent<ParticleEmitter>().emit = true;
			RaycastHit hit;
			if(Physics.Raycast(gun_Emitter_Object.transform.position , gun_Emitter_Object.transform.forward , out hit)) {
				Instantiate(bullet_Impact_Prefab , hit.point , Quaternion.LookRotation(hit.normal));
			}
		}
		weapon_Fire_Timer += Time.deltaTime;
	}
	public void Main () {
		
		
	}
}
