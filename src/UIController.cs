/*
 * Turns on-screen button presses into driving input by writing values into PlayerPrefs. Each
 * OnPointerDown_ handler only sets a held flag, and Update rewrites the matching key on every
 * frame while that flag stays set. The OnPointerUp_ handler then zeroes the key and clears the
 * flag. Start zeroes Race, steer and Boost so a scene begins with no throttle, steering or boost.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyRoads3D;
 
 
public class UIController : MonoBehaviour {
	/// <summary>
	/// One flag per button, true from its pointer-down event until its pointer-up event.
	/// </summary>
	bool pointerUp,pointerDown,pointerLeft,pointerRight,pointerBreak,pointerBoost;
	public Button handBreak;
	AudioSource aud;
	public AudioClip strr;
	private void Awake()
	{
	}
	void Start () {
		PlayerPrefs.SetFloat ("Race", 0f);
		PlayerPrefs.SetFloat ("steer", 0f);
		PlayerPrefs.SetFloat ("Boost", 0f);
		gameObject.AddComponent<AudioSource>();
		 aud = GetComponent<AudioSource> ();
		strr = Resources.Load ("str") as AudioClip;

	}
	
	/// <summary>
	/// The checks run in a fixed order, so the later one wins when opposing buttons are both held.
	/// With Left and Right held, steer is set to -1 and then to 1, so it ends at 1. With Up and
	/// Down held, Race ends at -1.
	/// </summary>
	void Update () {
		if (pointerUp) {
			Up();

		}
		if (pointerDown) {

			Down();
		}
		if (pointerLeft) {
			Left();
		}
		if (pointerRight) {
			Right();

		}
		if (pointerBreak) {
			
			Break();
		}
		if(pointerBoost) {
			
			Boost();
		}
	
	}

	public void Up()
	{
		PlayerPrefs.SetFloat ("Race", 1f);
	}
	public void Down()
	{
		PlayerPrefs.SetFloat ("Race", -1f);
	}
	public void Left()
	{
		PlayerPrefs.SetFloat ("steer", -1f);
	}
	public void Right()
	{
		PlayerPrefs.SetFloat ("steer", 1f);
	}
	public void Break()
	{
		
		PlayerPrefs.SetFloat ("Break", 1f);
		
	}
	public void Boost()
	{
		
		PlayerPrefs.SetFloat ("Boost", 1f);
		
	}


	public void OnPointerDown_Up()
	{
		pointerUp = true;
	}

	public void OnPointerUp_Up()
	{
	
		
				// If Down is still held, the next Update sets Race back to -1, so releasing one
				// pedal never cancels the other.
				PlayerPrefs.SetFloat ("Race", 0f);
		pointerUp = false;
	
	}

	public void OnPointerDown_Down()
	{
		 
		pointerDown = true;
	}

	public void OnPointerUp_Down()
	{
	
		PlayerPrefs.SetFloat ("Race", 0f);
		pointerDown = false;
	
	}

	public void OnPointerDown_Left()
	{
		  
		pointerLeft = true;
	}
	
	public void OnPointerUp_Left()
	{
	
		
		PlayerPrefs.SetFloat ("steer", 0f);
		pointerLeft = false;
	
	}
	public void OnPointerDown_Right()
	{
		
			
		pointerRight = true;
	}
	
	public void OnPointerUp_Right()
	{
	
		
		PlayerPrefs.SetFloat ("steer", 0f);
		pointerRight = false;
	
	}
	public void OnPointerDown_Break()
	{
		print ("iam dowm");
		pointerBreak = true;
	}

	public void OnPointerUp_Break()
	{
		
		
		PlayerPrefs.SetFloat ("Break", 0f);
		print ("iam up");
		pointerBreak = false;
		
	}
	public void OnPointerDown_Boost()
	{
		
		
		pointerBoost = true;
	}
	
	public void OnPointerUp_Boost()
	{
		
		
		PlayerPrefs.SetFloat ("Boost", 0f);
		pointerBoost = false;
		
	}
	public void Camera()
	{
		PlayerPrefs.SetInt ("camera", 1);
	}
	public void brk()
	{
		PlayerPrefs.SetInt ("Break", 1);
	}
}
