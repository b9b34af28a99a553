/*
 * Reads joystick buttons and two custom axes every frame, and each new press spawns a key or
 * scratch note at the top of the view. SetInputType chooses one of two button layouts and
 * highlights the matching UI button. Start calls it with "normal" so keyMap is set before Update
 * reads it. In "premium" mode, Q or W adds a scratch. Otherwise, left on the horizontal axis acts
 * as key 7 and a vertical axis change can add a scratch.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class InputScript : MonoBehaviour {

	public GameObject blackKey;
	public GameObject whiteKey;
	public GameObject scratch;
	public GameObject premiumButton, normalButton;
	private float seconds;
	private float lastYAxis;
	private float lastXAxis;
	private int lastAxisDir;
	private string inputType;
	private ArrayList axis = new ArrayList();
	private ArrayList axisR = new ArrayList();
	private Hashtable keyMap;
	private Hashtable premiumKeyMap = new Hashtable(){
		{"1",KeyCode.JoystickButton0},{"2",KeyCode.JoystickButton1},{"3",KeyCode.JoystickButton2},
		{"4",KeyCode.JoystickButton3},{"5",KeyCode.JoystickButton4},{"6",KeyCode.JoystickButton5},
		{"7",KeyCode.JoystickButton6},{"start",KeyCode.JoystickButton8},{"select",KeyCode.JoystickButton9}};
	private Hashtable normalKeyMap = new Hashtable(){
		{"1",KeyCode.JoystickButton2},{"2",KeyCode.JoystickButton6},{"3",KeyCode.JoystickButton1},
		{"4",KeyCode.JoystickButton7},{"5",KeyCode.JoystickButton0},{"6",KeyCode.JoystickButton4},
		{"7",KeyCode.JoystickButton19},{"start",KeyCode.JoystickButton8},{"select",KeyCode.JoystickButton9}};
	private float viewportTop;

	// Use this for initialization
	void Start () {
		SetInputType("normal");
		Camera cam = Camera.main;
		// The world y of the screen's bottom edge, negated, is the height at which notes spawn.
		viewportTop = -cam.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;

		// Seeding the last values stops a resting axis from counting as a change on the first
		// frame.
		lastYAxis = Input.GetAxis("CustomVer");
		lastXAxis = Input.GetAxis("CustomHol");
	}
	
	// Update is called once per frame
	void Update () {
		seconds += Time.deltaTime;

		//key
		ArrayList keyPressed = new ArrayList();
		for (int i=1; i<=7; i++){
			// The cast fails if keyMap lacks a key, so both layouts must define "1" to "7", start and
			// select.
			if (Input.GetKeyDown((KeyCode)keyMap[i.ToString()])){
				AddKey(i);
				keyPressed.Add(i.ToString());
			}
		}
		foreach(string buttonName in new ArrayList{"start","select"}){
			if (Input.GetKeyDown((KeyCode)keyMap[buttonName])){
				keyPressed.Add(buttonName);
			}
		}


		if (inputType == "premium"){
			if(Input.GetKeyDown(KeyCode.Q) || Input.GetKeyDown(KeyCode.W)){
				AddScratch();
			}
		}
		else{
			
			Debug.Log(Input.GetAxis("CustomHol"));
			//Left
			if (lastXAxis != Input.GetAxis("CustomHol") && Input.GetAxis("CustomHol") == -1){
				AddKey(7);
				keyPressed.Add("7");
			}
			lastXAxis = Input.GetAxis("CustomHol");

			//Right left
			if (lastYAxis != Input.GetAxis("CustomVer")){
				// The raw value must be 1 or -0.5, and it is checked only when the smoothed value
				// has changed.
				if (Input.GetAxisRaw("CustomVer") == 1 || Input.GetAxisRaw("CustomVer") == -0.5){
					AddScratch();
				}
			}
			lastYAxis = Input.GetAxis("CustomVer");
		}
		
	}

	private GameObject AddKey(int i){
		GameObject go;
		// Even keys use the black prefab and odd keys the white one.
		if (i%2==0){
			go = blackKey;
		}else{
			go = whiteKey;
		}
		// x is (i-3)*1.5, so key 1 sits at -3 and key 7 at 6.
		GameObject obj = Instantiate(go, new Vector3((i-3)*1.5f, viewportTop, 0), new Quaternion());
		return obj;
	}

	private GameObject AddScratch(){
		// At x -6 the scratch lane lies left of key 1.
		GameObject obj = Instantiate(scratch,  new Vector3(-6, viewportTop, 0), new Quaternion());
		return obj;
	}

	/// <summary>
	/// Any type other than "premium" falls back to the normal layout, and red marks the active
	/// layout's button.
	/// </summary>
	public void SetInputType(string type){
		inputType = type;
		if (inputType == "premium"){
			keyMap = premiumKeyMap;
			premiumButton.GetComponent<Image>().color = Color.red;
			normalButton.GetComponent<Image>().color = Color.white;
		}else{
			keyMap = normalKeyMap;
			normalButton.GetComponent<Image>().color = Color.red;
			premiumButton.GetComponent<Image>().color = Color.white;
		}
	}
}
