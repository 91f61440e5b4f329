using UnityEngine;

/// <summary>
/// Turns this object each frame to face the current object tagged Parking, when there is one.
/// </summary>
public class LookAtTarget : MonoBehaviour {
    public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (GameObject.FindGameObjectWithTag("Parking") != null)
        {
            target = GameObject.FindGameObjectWithTag("Parking").transform;
            gameObject.transform.LookAt(target);
        }
	}
}
