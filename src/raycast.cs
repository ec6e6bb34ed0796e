/*
 * Each frame, casts a ray up to 300 units along the object's forward axis and reacts to what it
 * hits. When the shared flag attack.att is true, it spawns the impact prefab at the hit point,
 * facing along the surface normal. It then enables a damage or flame component on the target,
 * chosen by the hit collider's tag. Helicopter and tank hits, and the truck's flame step, also
 * need GlobalScript.spark to equal 1. The hit result is kept in a field, so the red debug line
 * drawn at the top of Update uses the previous frame's hit.
 */
using UnityEngine;

public class raycast : MonoBehaviour
{

    public GameObject bullet_Impact_Prefab;
    Ray ray;
	RaycastHit hit;
	
	// Use this for initialization
	void Start ()
	{

    }
	
	// Update is called once per frame
	void Update ()
    {

        Debug.DrawLine(this.transform.position, hit.point, Color.red);


        Vector3 fwd = transform.TransformDirection (Vector3.forward);
		
		// The ray starts one unit ahead of the object, since transform.forward has unit length, so
		// anything nearer than that is not hit.
		if (Physics.Raycast (transform.position + transform.forward, fwd, out hit, 300f)) 
		{
            Debug.DrawLine(this.transform.position + this.transform.forward, hit.point, Color.blue);

            if(attack.att==true)
            {
                Instantiate(bullet_Impact_Prefab, hit.point, Quaternion.LookRotation(hit.normal));
            }

            if (hit.collider.tag == "enemy")
			{
                Debug.Log(hit.collider.tag);

                if(attack.att==true)
                {
                    hit.collider.gameObject.GetComponent<enemyDie>().enabled = true;
                    // Disabling the box collider means later rays no longer hit this enemy, so the
                    // kill is not applied twice.
                    hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                }

            }
            if (hit.collider.tag == "helicopter")
            {
                Debug.Log(hit.collider.tag);

                if (attack.att == true && GlobalScript.spark==1)
                {
                    hit.collider.gameObject.GetComponent<truckFlame>().enabled = true;
                    hit.collider.gameObject.GetComponent<Rigidbody>().useGravity = true;
                }


            }
            if (hit.collider.tag == "truck")
            {
                Debug.Log(hit.collider.tag);

                if (attack.att == true)
                {

                    Debug.Log("Hit With Truck");
                    if(GlobalScript.spark == 1)
                {
                        hit.collider.gameObject.GetComponent<truckFlame>().enabled = true;
                        hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                    }
                    

                }

            }
            if (hit.collider.tag == "tank")
            {
                Debug.Log(hit.collider.tag);

                if (attack.att == true && GlobalScript.spark == 1)
                {
                    hit.collider.gameObject.GetComponent<TankFlame>().enabled = true;
                }


            }

            if (hit.collider.tag == "mountain")
            {
                Debug.Log(hit.collider.tag);

            }
        }


    }
}
