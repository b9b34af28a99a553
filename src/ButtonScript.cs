using UnityEngine;

/// <summary>
/// Empty placeholder behaviour; it holds no state and does nothing each frame.
/// </summary>
public class ButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
