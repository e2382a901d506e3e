/*
 * Shows one image at a time from the category saved in PlayerPrefs under Selection, stepping
 * forward or back on arrow taps and playing a sound named after each image. Start reads the
 * category, shows the first image and sets the name label and background. Every step goes through
 * checkAndApplySelection, which locks input for timeLimit seconds while waitToLearn counts down.
 * Tapping StandingLine loads the PlayPage scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Learn : MonoBehaviour
{
	public GameObject DisplayObject;
	public GameObject DisplayNameObject;

	public Sprite airSprite;
	public Sprite waterSprite;
	public Sprite railSprite;
	public Sprite landSprite;
		
	/// <summary>
	/// 1-based position in getAllResource's array; the sprite on show is index currentSelection -
	/// 1, and 0 means nothing has been shown yet.
	/// </summary>
	private int currentSelection;
	private string selections;
	private AudioSource audio;
	public GameObject backgroundObject;
	
	/// <summary>
	/// While true, Update ignores taps; it is set for 1.3 seconds after every step.
	/// </summary>
	private bool startTimer;
	private float timeLimit = 1.3f;
	
	RuntimePlatform platform = Application.platform;
	/// <summary>
	/// Name of the sprite on display, which is also the clip name the Sound button replays.
	/// </summary>
	private string PlaySoundName = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
        startTimer = false;
		audio = GetComponent<AudioSource>();
		currentSelection = 0;
		selections=PlayerPrefs.GetString("Selection", "Air");
		// Showing the first image also starts the input lock, so taps are ignored for the first
		// 1.3 seconds.
		checkAndApplySelection(false);
		setDisplayNameObject();

	}
	
	// Update is called once per frame
	void Update ()
	{
		//This to receive Touch Input
		waitToLearn();
		if (!startTimer)
		{
            
			if (platform == RuntimePlatform.WindowsEditor)
			{
				if (Input.GetMouseButtonDown(0))
				{
               
					if (checkTouch(Input.mousePosition) == "NextAerow")
					{
						checkAndApplySelection();
					}
					else if (checkTouch(Input.mousePosition) == "PreviousAerow")
					{
						checkAndApplySelection(true);
					}
					else if (checkTouch(Input.mousePosition) == "StandingLine")
					{
						Application.LoadLevel("PlayPage");
					}
					else if(checkTouch(Input.mousePosition)=="Sound")
					{
						playSound(PlaySoundName);
						
					}
				}
			}
			else
			{
               
				if (Input.touchCount > 0)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						//Touch began, check for camera ray hit on image
						if (checkTouch(Input.GetTouch(0).position) == "NextAerow")
						{
							checkAndApplySelection();
						}
						else if (checkTouch(Input.GetTouch(0).position) == "PreviousAerow")
						{
							checkAndApplySelection(true);
						}
						else if (checkTouch(Input.GetTouch(0).position) == "StandingLine")
						{
							Application.LoadLevel("PlayPage");
						}
						else if(checkTouch(Input.GetTouch(0).position)=="Sound")
						{
							playSound(PlaySoundName);
						}
					}
				}
			}
		}
	}

	private void waitToLearn()
	{
		if (startTimer)
		{
			if (timeLimit > 0)
				timeLimit -= Time.deltaTime;
			else
			{
				startTimer = false;
			}
		}
	}

	private string checkTouch(Vector3 pos)
	{
        //Get Name of Game Object received by ray cast and return
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		Collider2D hit = Physics2D.OverlapPoint(touchPos);

		if (hit)
		{
			return hit.transform.gameObject.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Moves the position one step and shows that sprite, wrapping at both ends. With three
	/// sprites, forward from 3 gives 4, which is past the end, so the position resets to 0, shows
	/// index 0 and becomes 1. Back from 1 gives 0, which wraps to show index 2 and leaves the
	/// position at 3. AdmobAds.showAds is called whenever the position lands on 5.
	/// </summary>
	private void setSprites(bool isBackButton = false)
	{
		if (isBackButton)
		{
			currentSelection = currentSelection-1;
			if (currentSelection == 0)
			{
				currentSelection = getAllResource().Length - 1;
				applyTexture(getAllResource()[currentSelection]);
				currentSelection++;
				return;
			}
			else
			{
				applyTexture(getAllResource()[currentSelection == 0 ? 0 : (currentSelection - 1)]);
			}
		}
		else
		{
			currentSelection++;
			if (currentSelection - 1 > getAllResource().Length - 1)
			{
				currentSelection = 0;
			}
			applyTexture(getAllResource()[currentSelection == 0 ? 0 : (currentSelection - 1)]);
			if (currentSelection == 0)
				currentSelection++;
		}

		if (currentSelection == 5)
		{
			AdmobAds.showAds();
		}
	}

	/// <summary>
	/// Shows the current sprite again, which also replays its animation and sound.
	/// </summary>
	private void Clear()
	{
		applyTexture(getAllResource()[currentSelection == 0 ? 0 : (currentSelection - 1)]);
	}
	
		
	private void applyDisplayNameObject(Sprite sprite)
	{
		SpriteRenderer cur = DisplayNameObject.GetComponent<SpriteRenderer>();
        
        cur.sprite = sprite;
		
	}


	/// <summary>
	/// Reads the category from PlayerPrefs again, then shows its label sprite and background; any
	/// unknown value shows the air label.
	/// </summary>
	private void setDisplayNameObject()
	{
		selections=PlayerPrefs.GetString("Selection", "Air");
		
		switch (selections)
		{
			case "Air":
				applyDisplayNameObject(airSprite);
				break;
			case "Water":
				applyDisplayNameObject(waterSprite);
				break;
			case "Rail":
				applyDisplayNameObject(railSprite);
				break;
			case "Land":
				applyDisplayNameObject(landSprite);
				break;
			default:
				applyDisplayNameObject(airSprite);
				break;
		}
		setBackground(selections);
	}

	
	/// <summary>
	/// Sets the sprite on show, restarts the Animator on the display object or its children, and
	/// plays the clip with the sprite's name.
	/// </summary>
	private void applyTexture(Sprite sprite)
	{
		SpriteRenderer cur = DisplayObject.GetComponent<SpriteRenderer>();
        
        cur.sprite = sprite;
		 Animator anim = cur.GetComponentInChildren<Animator>();
		anim.Play(0);
		
		PlaySoundName = sprite.name;
		
		playSound(PlaySoundName);
	}

	private void checkAndApplySelection(bool isBackButton = false)
	{
		timeLimit =1.3f;
		startTimer = true;
		setSprites(isBackButton);
	}
	
	/// <summary>
	/// Reloaded from Textures/Images under Resources on every call; the order of the array decides
	/// the stepping order.
	/// </summary>
	private Sprite[] getAllResource()
	{
		string directory = "Textures/Images/" + selections;
		Sprite[] resources = Resources.LoadAll<Sprite>(directory);
		return resources;
	}

	/// <summary>
	/// Clips sit in the category's folder under Textures/Sounds and carry the same names as the
	/// images.
	/// </summary>
	void playSound(string name)
	{
		string directory = "Textures/Sounds/" + selections + "/" + name;
		AudioClip resources = Resources.Load<AudioClip>(directory);
		audio.PlayOneShot(resources,2);
	}

	/// <summary>
	/// Loads the category's background prefab from Resources and copies its sprite onto
	/// backgroundObject; unknown names use the rail background.
	/// </summary>
	void setBackground(string name)
	{
		string directory = string.Empty;

		switch (name)
		{
			case "Air":
				directory = "Textures/Prefeb/Background/Air";
				break;
			case "Water":
				directory = "Textures/Prefeb/Background/Water";
				break;
			case "Rail":
				directory = "Textures/Prefeb/Background/Rail";
				break;
			case "Land":
				directory = "Textures/Prefeb/Background/Land";
				break;
			default:
				directory = "Textures/Prefeb/Background/Rail";
				break;
		}
		Sprite resources = Resources.Load<GameObject>(directory).GetComponent<SpriteRenderer>().sprite;
		SpriteRenderer cur = backgroundObject.GetComponent<SpriteRenderer>();
        
        cur.sprite = resources;
	}
}
