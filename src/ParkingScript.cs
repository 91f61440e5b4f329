/*
 * Detects when the car rests on a spot tagged "Parking", runs a slider countdown, then scores the
 * spot and either shows the next objective or ends the level. Update casts a 2-unit ray along the
 * car's local down from 1 unit below its origin. Index i counts parked spots, and ObjectiveOK,
 * where chk is cleared, enables the next parkings entry and unfreezes the car.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingScript : MonoBehaviour {
    public RaycastHit hit;
    public GameObject parkslider;
    public GameObject carcanvas;
    public Animator anim;
    private GameObject parking;
    public GameObject[] parkings;
    private GameObject parkingarea;
    private int i;
    private float dot;
    public AudioSource aud;
    public AudioClip clp,diamond;
    bool chk = false;
    
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
      
        if (GameObject.FindGameObjectWithTag("Parking") != null)
        {
            parkingarea = GameObject.FindGameObjectWithTag("Parking");
        }
        Vector3 up = transform.TransformDirection(Vector3.up);
        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y - 1f, transform.position.z), -up*2, Color.green);
        
        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y - 1f, transform.position.z), -up, out hit, 2))
        {

            if (hit.collider.tag == "Parking")
            {
               
                parking = hit.collider.gameObject;
                parkslider.SetActive(true);
                // Drops by 5 per frame from 100, so 20 frames over the spot reach exactly 0; the
                // time this takes depends on the frame rate.
                parkslider.GetComponent<Slider>().value -= 5;
                if (parkslider.GetComponent<Slider>().value == 0)
                {
                    carcanvas.SetActive(false);
                    // chk ensures the parking score is given once a spot, even though this branch
                    // runs every frame the slider stays at 0; ObjectiveOK clears it for the next spot.
                    if (!chk)
                    {
                        GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().ParkScore();
                        chk = true;                        
                    }
                    
                    Park();


                    // Park has already advanced i. With three entries, the first and second spots
                    // open the objective dialog, and the third, where i becomes 3, calls
                    // LevelComplete after 2 seconds.
                    if (i < parkings.Length)
                    {
                        GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().DeActiveAll(false);
                        carcanvas.SetActive(false);
                        // Disabling the collider stops the ray from hitting this spot on later
                        // frames.
                        hit.collider.enabled = false;
                        anim.SetBool("NoExit", false);
                        anim.SetBool("Exit", true);
                    }
                    if (i == parkings.Length)
                    {
                        hit.collider.enabled = false;
                        carcanvas.SetActive(false);
                        Invoke("LevelComplete",2f);
                    }

                }


            }
            else
            {
                // Only a hit on something not tagged Parking resets the slider; a frame where the
                // ray hits nothing leaves it as it is.
                parkslider.SetActive(false);
                parkslider.GetComponent<Slider>().value = 100;
            }
    }
    }



    public void Park()
    {
        // Kinematic holds the car in place until ObjectiveOK releases it.
        GetComponent<Rigidbody>().isKinematic = true;
        if(i<parkings.Length)
        i++;
    }
    public void ObjectiveOK()
    {
        GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().DeActiveAll(true);
        aud.PlayOneShot(clp);
        // parkings[i] is read before the null check, so i must be below parkings.Length here,
        // which it is whenever the objective dialog was shown.
        if (parkings[i] != null)
        {
            parkings[i].SetActive(true);
        }
        carcanvas.SetActive(true);
        anim.SetBool("Exit", false);
        anim.SetBool("NoExit", true);
        GetComponent<Rigidbody>().isKinematic = false;
        Destroy(parking);
        chk = false;
    }

       public void OnTriggerEnter(Collider other)
     {
        
        if (other.gameObject.tag == "Bonus")
        {
            aud.PlayOneShot(diamond);
            Destroy(other.gameObject);
            GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().ScorePlus();
        }
    }
    public void LevelComplete()
    {
        GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().DiaLogSuccess();
    }
}
