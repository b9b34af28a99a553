/*
 * Slides its object down from the view's top at 5 units per second and destroys it once it passes
 * below.
 */
using UnityEngine;

public class NotesScript : MonoBehaviour {

	 // Counter for seconds
	private float seconds;
	private float viewportTop;

	void Start()
	{
		seconds = 0;
		Camera cam = Camera.main;
		viewportTop = -cam.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
	}

	
	// Update is called once per frame
	void Update () {
		seconds += Time.deltaTime;
		transform.position = new Vector3(transform.position.x, viewportTop - seconds*5, transform.position.z);
		// With viewportTop 5, the object is removed just after 3 seconds, past y -10.
		if (transform.position.y < -viewportTop*2){
			 Destroy(gameObject);
		}

	}
}
