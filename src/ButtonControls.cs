/*
 * Lets the player pick one of four background themes with keys 1 to 4. Each frame the chosen
 * button shows its alternate sprite, the others show their normal sprite, and every
 * BackgroundScroll object gets the matching texture. The choice is kept in the static
 * audioScr.buttonName for later scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonControls : MonoBehaviour
{

	public GameObject Button1;
	public GameObject Button2;
	public GameObject Button3;
	public GameObject Button4;
	public Sprite altButton1;
	public Sprite altButton2;
	public Sprite altButton3;
	public Sprite altButton4;
	public Sprite normalButton1;
	public Sprite normalButton2;
	public Sprite normalButton3;
	public Sprite normalButton4;
	/// <summary>
	/// Button 1 starts selected, so it stays the choice when no stored name matches.
	/// </summary>
	private bool button1 = true;
	private bool button2 = false;
	private bool button3 = false;
	private bool button4 = false;
	[HideInInspector]
	public BackgroundScroll[] backgrounds;
	public Texture a;
	public Texture b;
	public Texture c;
	public Texture d;
	
	void Start ()
	{
		// Restores the choice saved in the shared static name; a null or unknown name leaves the
		// button 1 default.
		if (audioScr.buttonName == "button1")
		{
			button1 = true;
			button2 = false;
			button3 = false;
			button4 = false;
		}
		else if (audioScr.buttonName == "button2")
		{
			button1 = false;
			button2 = true;
			button3 = false;
			button4 = false;
		}
		else if (audioScr.buttonName == "button3")
		{
			button1 = false;
			button2 = false;
			button3 = true;
			button4 = false;
		}
		else if (audioScr.buttonName == "button4")
		{
			button1 = false;
			button2 = false;
			button3 = false;
			button4 = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Searched again every frame so that background copies spawned later by BackgroundChainer
		// also receive the selected texture.
		backgrounds = FindObjectsOfType<BackgroundScroll>();
		
		
		// If several number keys are held, the lowest wins because the chain stops at the first
		// match; with no key held, the flags keep their last values.
		if (Input.GetKey(KeyCode.Alpha1))
		{
			button1 = true;
			button2 = false;
			button3 = false;
			button4 = false;
		}
		else if (Input.GetKey(KeyCode.Alpha2))
		{
			button1 = false;
			button2 = true;
			button3 = false;
			button4 = false;
		}
		else if (Input.GetKey(KeyCode.Alpha3))
		{
			button1 = false;
			button2 = false;
			button3 = true;
			button4 = false;
		}
		else if (Input.GetKey(KeyCode.Alpha4))
		{
			button1 = false;
			button2 = false;
			button3 = false;
			button4 = true;
		}
		// Example: after pressing 3, only button3 is set, so buttonName becomes "button3", every
		// background gets texture c, and buttons 1, 2 and 4 revert to their normal sprites.
		if (button1)
		{
			audioScr.buttonName = "button1";
			Button1.GetComponent<Image>().sprite = altButton1;
			foreach (var background in backgrounds)
			{
				background.gameObject.GetComponent<Renderer>().material.mainTexture = a;
			}
		}
		else
		{
			Button1.GetComponent<Image>().sprite = normalButton1;
		}

		if (button2)
		{
			audioScr.buttonName = "button2";
			Button2.GetComponent<Image>().sprite = altButton2;
			foreach (var background in backgrounds)
			{
				background.gameObject.GetComponent<Renderer>().material.mainTexture = b;     
			}
		}
		else
		{
			Button2.GetComponent<Image>().sprite = normalButton2;
		}
		
		if (button3)
		{
			audioScr.buttonName = "button3";
			Button3.GetComponent<Image>().sprite = altButton3;
			foreach (var background in backgrounds)
			{
				background.gameObject.GetComponent<Renderer>().material.mainTexture = c;    
			}
		}
		else
		{
			Button3.GetComponent<Image>().sprite = normalButton3;
		}
		
		if (button4)
		{
			audioScr.buttonName = "button4";
			Button4.GetComponent<Image>().sprite = altButton4;
			foreach (var background in backgrounds)
			{
				background.gameObject.GetComponent<Renderer>().material.mainTexture = d;    
			}
		}
		else
		{
			Button4.GetComponent<Image>().sprite = normalButton4;
		}
	}
}
