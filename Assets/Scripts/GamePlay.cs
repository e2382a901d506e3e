/*
 * Runs a pick-the-category round on eight tiles. getPlayName picks one of four vehicle categories,
 * getOtherTypeNameArray draws three sprite names from that category and five from two others, and
 * setSprite loads them onto the tiles in name order. checkTouch maps taps to tile or button names,
 * and setBorder colours the tapped tile green or red, records correct picks in correctString and
 * calls checkCorrectAndReinit. Once all three answers are found, the tiles are hidden and a
 * celebration shows; input is ignored while startAutomatic counts timeLimit down, and then
 * CallInit deals a new round. answerString and playString are set while dealing and read when the
 * player taps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Random = System.Random;

public partial class GamePlay : MonoBehaviour
{

    
	/// <summary>
	/// Hold the textures of the sprites dealt to the eight tiles; setSprite fills them through
	/// applyImgTexture, in tile order.
	/// </summary>
	Texture2D AGI1;Texture2D AGI2;Texture2D AGI3;Texture2D AGI4;Texture2D AGI5;Texture2D AGI6;Texture2D AGI7;Texture2D AGI8;


	/// <summary>
	/// Scene tiles, each with a SpriteRenderer and an Animator in its children; Update compares the
	/// names of hit objects against AGI1 to AGI8 to decide which tile was tapped.
	/// </summary>
	public GameObject GOAGI1;
	public GameObject GOAGI2;
	public GameObject GOAGI3;
	public GameObject GOAGI4;
	public GameObject GOAGI5;
	public GameObject GOAGI6;
	public GameObject GOAGI7;
	public GameObject GOAGI8;
	
	/// <summary>
	/// Shown together with particalSystem only while a solved round is being celebrated; it needs
	/// an Animator in its children.
	/// </summary>
	public GameObject GOEXELLENT;
 	public GameObject particalSystem;

	/// <summary>
	/// Seconds the celebration lasts before startAutomatic deals a new round; CallInit resets it.
	/// </summary>
	private float timeLimit = 8.25f;
	private AudioSource audio;
	/// <summary>
	/// Read once when the component is created; the Windows editor takes mouse clicks, and every
	/// other platform takes the first touch.
	/// </summary>
	RuntimePlatform platform = Application.platform;
	private bool startTimer;
	/// <summary>
	/// Names of the three sprites from the prompted category, set by getOtherTypeNameArray; a
	/// tapped tile counts as correct only if its sprite name is in this array.
	/// </summary>
	private string[] answerString;
	/// <summary>
	/// Correct picks so far, filled front to back by setBorder; a round is won when none of the
	/// three slots is empty.
	/// </summary>
	private string[] correctString=new string[3];

	/// <summary>
	/// Category being asked for, set by getPlayName and used when the Sound button replays the
	/// spoken prompt.
	/// </summary>
	private string playString="Air";
	
	// Use this for initialization
	void Start ()
	{
        // audio must be assigned before CallInit, because dealing a round plays the prompt sound.
        audio = GetComponent<AudioSource>();
        GOEXELLENT.SetActive(false);
	    particalSystem.SetActive(false);
        
        CallInit();

	}

	/// <summary>
	/// Deals a fresh round: clears the win state, shows every tile, loads new sprites and redraws
	/// every border in black, which also wipes green or red frames left in textures reused from an
	/// earlier round.
	/// </summary>
	private void CallInit()
	{
        
		timeLimit = 8.25f;
		startTimer = false;
	    
		GOEXELLENT.SetActive(false);
	    particalSystem.SetActive(false);

        GOAGI1.SetActive(true);
        GOAGI2.SetActive(true);
        GOAGI3.SetActive(true);
        GOAGI4.SetActive(true);
        GOAGI5.SetActive(true);
        GOAGI6.SetActive(true);
        GOAGI7.SetActive(true);
        GOAGI8.SetActive(true);

        // A new array keeps picks from the last round from counting toward this one.
        correctString=new string[3];
        setSprite();


        setBorder(GOAGI1,Color.black);
        setBorder(GOAGI2,Color.black);
        setBorder(GOAGI3,Color.black);
        setBorder(GOAGI4,Color.black);
        setBorder(GOAGI5,Color.black);
        setBorder(GOAGI6,Color.black);
        setBorder(GOAGI7,Color.black);
        setBorder(GOAGI8,Color.black);

		// Each tile's Animator is started with Play(0) so the tiles animate again for the new
		// round.
		Animator animatorGo1 = GOAGI1.GetComponentInChildren<Animator>();
		Animator animatorGo2 = GOAGI2.GetComponentInChildren<Animator>();
		Animator animatorGo3 = GOAGI3.GetComponentInChildren<Animator>();
		Animator animatorGo4 = GOAGI4.GetComponentInChildren<Animator>();
		Animator animatorGo5 = GOAGI5.GetComponentInChildren<Animator>();
		Animator animatorGo6 = GOAGI6.GetComponentInChildren<Animator>();
		Animator animatorGo7 = GOAGI7.GetComponentInChildren<Animator>();
		Animator animatorGo8 = GOAGI8.GetComponentInChildren<Animator>();

		animatorGo1.Play(0);
		animatorGo2.Play(0);
		animatorGo3.Play(0);
		animatorGo4.Play(0);
		animatorGo5.Play(0);
		animatorGo6.Play(0);
		animatorGo7.Play(0);
		animatorGo8.Play(0);
    }

	/// <summary>
	/// Called every frame from Update, but counts only while startTimer is set. It takes the frame
	/// time off timeLimit, and once that reaches zero or below, CallInit deals the next round and
	/// clears startTimer. Example: at 60 frames per second, 8.25 seconds is about 495 frames.
	/// </summary>
	private void startAutomatic()
	{
		if (startTimer)
		{
			if (timeLimit > 0)
				timeLimit -= Time.deltaTime;
			else
			{
				CallInit();

			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		//This to receive Touch Input
		startAutomatic();
		// Taps are ignored while the celebration countdown runs.
		if (!startTimer)
		{

			// The editor reads the left mouse button; devices read the first touch on the frame it
			// begins, so a held finger does not repeat an action.
			if (platform == RuntimePlatform.WindowsEditor)
			{
				if (Input.GetMouseButtonDown(0))
				{

					// A tile name checks that tile as an answer, Refresh deals a new round, and
					// Sound replays the prompt.
					if (checkTouch(Input.mousePosition) == "AGI1")
					{
						setBorder(GOAGI1,Color.green,true);
					}
					else if (checkTouch(Input.mousePosition) == "AGI2")
					{
						setBorder(GOAGI2,Color.green,true);
					}
					else if (checkTouch(Input.mousePosition) == "AGI3")
					{
						setBorder(GOAGI3,Color.green,true);
					}
					else if (checkTouch(Input.mousePosition) == "AGI4")
					{
						setBorder(GOAGI4,Color.green,true);
					}
					else if (checkTouch(Input.mousePosition) == "AGI5")
					{
						setBorder(GOAGI5,Color.green,true);
					}
					else if (checkTouch(Input.mousePosition) == "AGI6")
					{
						setBorder(GOAGI6,Color.green,true);
					}
					else if (checkTouch(Input.mousePosition) == "AGI7")
					{
						setBorder(GOAGI7,Color.green,true);
					}
					else if (checkTouch(Input.mousePosition) == "AGI8")
					{
						setBorder(GOAGI8,Color.green,true);
					}
					else if(checkTouch(Input.mousePosition)=="Refresh")
					{


                        if (!startTimer)
                        {
                            CallInit();
                        }

					}
					else if(checkTouch(Input.mousePosition)=="Sound")
					{
						if (startTimer==false)
						{
							// Replays the spoken prompt for the current category; any other value
							// falls back to the air prompt.
							switch (playString)
							{
								case "Air":
                            		playSound("SelectAirVehicles");
								break;

								case "Land":
									playSound("SelectLandVehicles");
								break;
									
								case "Rail":
									playSound("SelectRailVehicles");
								break;
									
								case "Water":
									playSound("SelectWaterVehicles");
								break;
									
								default:
									playSound("SelectAirVehicles");
								break;
		
							}
						}
 						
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
                            
						if (checkTouch(Input.GetTouch(0).position) == "AGI1")
						{
							setBorder(GOAGI1,Color.green,true);
						}
						else if (checkTouch(Input.GetTouch(0).position) == "AGI2")
						{
							setBorder(GOAGI2,Color.green,true);
						}
						else if (checkTouch(Input.GetTouch(0).position) == "AGI3")
						{
							setBorder(GOAGI3,Color.green,true);
						}
						else if (checkTouch(Input.GetTouch(0).position) == "AGI4")
						{
							setBorder(GOAGI4,Color.green,true);
						}
						else if (checkTouch(Input.GetTouch(0).position) == "AGI5")
						{
							setBorder(GOAGI5,Color.green,true);
						}
						else if (checkTouch(Input.GetTouch(0).position) == "AGI6")
						{
							setBorder(GOAGI6,Color.green,true);
						}
						else if (checkTouch(Input.GetTouch(0).position) == "AGI7")
						{
							setBorder(GOAGI7,Color.green,true);
						}
						else if (checkTouch(Input.GetTouch(0).position) == "AGI8")
						{
							setBorder(GOAGI8,Color.green,true);
						}
						else if(checkTouch(Input.GetTouch(0).position)=="Refresh")
						{
							if (startTimer == false)
							{
								CallInit();
							}
						}
						else if(checkTouch(Input.GetTouch(0).position)=="Sound")
						{
							switch (playString)
							{
								case "Air":
									playSound("SelectAirVehicles");
									break;

								case "Land":
									playSound("SelectLandVehicles");
									break;
									
								case "Rail":
									playSound("SelectRailVehicles");
									break;
									
								case "Water":
									playSound("SelectWaterVehicles");
									break;
									
								default:
									playSound("SelectAirVehicles");
									break;
		
							}
 						
						}
						
					}
				}
			}
		}

	}


	/// <summary>
	/// Runs after every answer tap. count is the 1-based slot number, and the loop stops at the
	/// first empty slot. If that slot is the second, exactly one answer has been found, so
	/// AdmobAds.showAds is called on every tap in that state. With all three slots filled, it
	/// starts the timer, hides the tiles and plays the celebration.
	/// </summary>
	private void checkCorrectAndReinit()
	{


		int count = 1;
		foreach (string s in correctString)
		{

			if (string.IsNullOrEmpty(s))
			{
                if (count == 2)
                {
                    AdmobAds.showAds();
                }
				return;
			}
			count++;
		}

		// Setting startTimer blocks input in Update and starts the countdown to the next round.
		startTimer = true;
		GOAGI1.SetActive(false);
        GOAGI2.SetActive(false);
        GOAGI3.SetActive(false);
        GOAGI4.SetActive(false);
        GOAGI5.SetActive(false);
        GOAGI6.SetActive(false);
        GOAGI7.SetActive(false);
        GOAGI8.SetActive(false);

        particalSystem.SetActive(true);
        GOEXELLENT.SetActive(true);

  		Animator animatorGo= GOEXELLENT.GetComponentInChildren<Animator>();
		animatorGo.Play(0);

		playSound("Cheers");

	}
	
	/// <summary>
	/// Draws a 5-pixel frame into the sprite's texture. When isAnsClick is true the colour argument
	/// is replaced. The sprite name is looked up in answerString, and a match goes into the first
	/// free correctString slot unless it is already stored there, so tapping the same right tile
	/// twice counts once. The frame then turns green with applause, or red with the wrong-selection
	/// sound, and the win check runs.
	/// </summary>
	private  void setBorder(GameObject goImg, Color borderColor, bool isAnsClick = false)
	{
		Sprite spl = goImg.GetComponent<SpriteRenderer>().sprite;
		
		if (isAnsClick)
		{
			bool isAnswerAvailable = false;
			foreach (var an in answerString)
			{
				if (spl.name == an)
				{
					isAnswerAvailable = true;
					for (int i = 0; i < correctString.Length; i++)
					{
						if (string.IsNullOrEmpty(correctString[i]))
						{
							correctString[i] = an;
							break;
						}
						else if (correctString[i] == an)
							break;
					}
				}
			}
			if(isAnswerAvailable)
			{
				borderColor = Color.green;
				playSound("Clapping");
			}
			else
			{
				borderColor = Color.red;
				playSound("WrongSelection");
			}
		}
		//See Texture size in Pixels
		int pixelsWidth = (int) spl.rect.width;
		int pixelsHeight = (int) spl.rect.height;
		 
		//See Image Pixels
		Color[] pixels = spl.texture.GetPixels(0, 0, pixelsWidth, pixelsHeight);
		 
		//Create Border
		int x = 1;
		// pixels runs row by row from the bottom, so index i falls in row i / pixelsWidth. The
		// first and last five rows are filled whole. x tracks the row so that t is that row's
		// first index and p the next row's first index; the five pixels from t and the five up to
		// p form the side edges. Example with width 100: at i = 250, x is 3, t is 200 and p is
		// 300, so indices 200 to 204 and 296 to 300 get the colour.
		for (int i = 0; i < pixels.Length; i++)
		{
			int width = 5;
			
			if (i < pixelsWidth*width)
			{
				pixels[i] = borderColor;
			}
			if (i > pixelsHeight * pixelsWidth - pixelsWidth * width)
			{
				pixels[i] = borderColor;
			}
			 
			 if (i > pixelsWidth * x)
			 {
				 x++;
			 }
			 
			 var t = pixelsWidth*x-pixelsWidth;
			 if(i>=t && i<t+width)
				 pixels[i] = borderColor;
			 
			 var p = pixelsWidth * x ;
			 if(i<=p && i>p-width)
				 pixels[i] = borderColor;
	 
		}
		//Create Border End Here
		 
		//Apply Texutre to GameObject
		spl.texture.SetPixels(pixels);
		// Apply uploads the changed pixels so the new frame is drawn.
		spl.texture.Apply();
		goImg.GetComponent<SpriteRenderer>().sprite = spl;
		
		if (isAnsClick)
		{
			// Only answer taps check for a finished round; the black borders drawn by CallInit
			// never trigger it.
			checkCorrectAndReinit();
		}
	}


	/// <summary>
	/// Converts the screen point to world space and returns the name of the GameObject of a 2D
	/// collider at that point, or an empty string when nothing is hit.
	/// </summary>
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

	private void applyTexture(GameObject gImage, Sprite sprite)
	{
		SpriteRenderer cur = gImage.GetComponent<SpriteRenderer>();
        
        cur.sprite = sprite;
		
	}

	/// <summary>
	/// Copies the sprite's texture reference into the AGI field passed by ref.
	/// </summary>
	private void applyImgTexture(Sprite sprite, ref Texture2D texture)
	{
		texture = sprite.texture;
	}

	/// <summary>
	/// SortedDictionary is walked in key order, so the n-th sprite name in sorted order goes to
	/// tile n. This mixes the categories across tiles instead of keeping each one together.
	/// Example: keys B, A, C land as A on GOAGI1, B on GOAGI2, C on GOAGI3. Entries past the eighth
	/// match no case.
	/// </summary>
	private void setSprite()
	{
		int count = 1;
		SortedDictionary<string,string> result = getOtherTypeNameArray(getPlayName());
		foreach (KeyValuePair<string, string> data in result)
		{
			Sprite spl = getResource(data.Value, data.Key);
			switch (count)
			{
				case 1:
					
					applyTexture(GOAGI1, spl);
					applyImgTexture(spl, ref AGI1);
					break;
				case 2:
					applyTexture(GOAGI2, spl);
									applyImgTexture(spl, ref AGI2);
					break;
				case 3:
					applyTexture(GOAGI3, spl);
									applyImgTexture(spl, ref AGI3);
					break;
				case 4:
					applyTexture(GOAGI4, spl);
									applyImgTexture(spl, ref AGI4);
					break;
				case 5:
					applyTexture(GOAGI5, spl);
									applyImgTexture(spl, ref AGI5);
					break;
				case 6:
					applyTexture(GOAGI6, spl);
									applyImgTexture(spl, ref AGI6);
					break;
				case 7:
					applyTexture(GOAGI7, spl);
									applyImgTexture(spl, ref AGI7);
					break;
				case 8:
					applyTexture(GOAGI8, spl);
									applyImgTexture(spl, ref AGI8);
					break;
			}
			count++;
		}
	}


	/// <summary>
	/// Yields every integer from minInclusive to maxInclusive once, in random order, by picking a
	/// random remaining candidate and removing it; nothing is yielded when min is greater than max.
	/// </summary>
	private IEnumerable<int> UniqueRandom(int minInclusive, int maxInclusive)
	{
		List<int> candidates = new List<int>();
		for (int i = minInclusive; i <= maxInclusive; i++)
		{
			candidates.Add(i);
		}

		Random rnd = new Random();
		while (candidates.Count > 0)
		{
			int index = rnd.Next(candidates.Count);
			yield return candidates[index];
			candidates.RemoveAt(index);
		}
	}

	/// <summary>
	/// Loads the named sprite from a category folder straight onto the object's renderer.
	/// </summary>
	private void setSprite(GameObject texImg, string directory, string name)
	{
		SpriteRenderer cur = texImg.GetComponent<SpriteRenderer>();
      
		cur.sprite = getResource(directory, name);
		
	}

	/// <summary>
	/// For integers, Range(1, 9) returns 1 to 8, and each category owns two of those values, so
	/// each is picked with a chance of one in four; the result is also stored in playString.
	/// </summary>
	private string getPlayName()
	{
		string selections = "Air";
		switch (UnityEngine.Random.Range(1, 9))
		{
			case 1:
			case 5:
				selections = "Air";
				break;

			case 2:
			case 6:
				selections = "Land";
				break;
			case 3:
			case 7:
				selections = "Rail";
				break;
			case 4:
			case 8:
				selections = "Water";
				break;
		}
		playString = selections;
		return selections;

	}


	/// <summary>
	/// Builds the eight-tile set: three names from the chosen category, which also become
	/// answerString, three from a second category and two from a third. Each entry is keyed by
	/// sprite name, with its folder as the value, and the spoken prompt is played. Add throws on a
	/// repeated key, so sprite names must differ between folders.
	/// </summary>
	private SortedDictionary<string, string> getOtherTypeNameArray(string name)
	{
		SortedDictionary<string, string> loadData = new SortedDictionary<string, string>();
		string[] data;
		switch (name)
		{

			case "Air":
				data = getRandomStringArray("Air", 1);
				answerString = data;
				loadData.Add(data[0], "Air");
				loadData.Add(data[1], "Air");
				loadData.Add(data[2], "Air");

				data = getRandomStringArray("Land", 2);
				loadData.Add(data[0], "Land");
				loadData.Add(data[1], "Land");
				loadData.Add(data[2], "Land");

				data = getRandomStringArray("Water", 3);
				loadData.Add(data[0], "Water");
				loadData.Add(data[1], "Water");
				playSound("SelectAirVehicles");
				break;

			case "Land":
				data = getRandomStringArray("Land", 1);
				answerString = data;
				loadData.Add(data[0], "Land");
				loadData.Add(data[1], "Land");
				loadData.Add(data[2], "Land");

				data = getRandomStringArray("Air", 2);
				loadData.Add(data[0], "Air");
				loadData.Add(data[1], "Air");
				loadData.Add(data[2], "Air");


				data = getRandomStringArray("Water", 3);
				loadData.Add(data[0], "Water");
				loadData.Add(data[1], "Water");

				playSound("SelectLandVehicles");

				break;
			case "Rail":
				data = getRandomStringArray("Rail", 1);
				answerString = data;
				loadData.Add(data[0], "Rail");
				loadData.Add(data[1], "Rail");
				loadData.Add(data[2], "Rail");

				data = getRandomStringArray("Land", 2);
				loadData.Add(data[0], "Land");
				loadData.Add(data[1], "Land");
				loadData.Add(data[2], "Land");

				data = getRandomStringArray("Water", 3);
				loadData.Add(data[0], "Water");
				loadData.Add(data[1], "Water");
                playSound("SelectRailVehicles");

                break;
			case "Water":
				data = getRandomStringArray("Water", 1);
				answerString = data;
				loadData.Add(data[0], "Water");
				loadData.Add(data[1], "Water");
				loadData.Add(data[2], "Water");

				data = getRandomStringArray("Land", 2);
				loadData.Add(data[0], "Land");
				loadData.Add(data[1], "Land");
				loadData.Add(data[2], "Land");

				data = getRandomStringArray("Rail", 3);
				loadData.Add(data[0], "Rail");
				loadData.Add(data[1], "Rail");
				playSound("SelectWaterVehicles");
				break;

			default:
				data = getRandomStringArray("Air", 1);
				answerString = data;
				loadData.Add(data[0], "Air");
				loadData.Add(data[1], "Air");
				loadData.Add(data[2], "Air");

				data = getRandomStringArray("Land", 2);
				loadData.Add(data[0], "Land");
				loadData.Add(data[1], "Land");
				loadData.Add(data[2], "Land");

				data = getRandomStringArray("Water", 3);
				loadData.Add(data[0], "Water");
				loadData.Add(data[1], "Water");
				playSound("SelectAirVehicles");
				break;
		}

		return loadData;
	}


	/// <summary>
	/// Draws three distinct random indices by redrawing until they differ, and returns three names
	/// when type is below 3, otherwise the first two. The folder needs at least three sprites, or
	/// the redraw loops cannot end.
	/// </summary>
	private string[] getRandomStringArray(string name, int type)
	{
		Sprite[] spls = getAllResource(name);
		var r = UnityEngine.Random.Range(0, spls.Length);
		var r2 = UnityEngine.Random.Range(0, spls.Length);
		while (r == r2)
			r2 = UnityEngine.Random.Range(0, spls.Length);

		var r3 = UnityEngine.Random.Range(0, spls.Length);
		while ((r == r3) || r2 == r3)
			r3 = UnityEngine.Random.Range(0, spls.Length);
		string[] dataArray;
		if (type < 3)
		{
			dataArray = new string[]
				{spls[r].name, spls[r2].name, spls[r3].name};
		}
		else
		{
			dataArray = new string[]
				{spls[r].name, spls[r2].name};
		}

		return dataArray;
	}

	/// <summary>
	/// Loads every sprite under Textures/GameSelectionImages/ followed by the category, from the
	/// Resources folders.
	/// </summary>
	private Sprite[] getAllResource(string selections)
	{
		string directory = "Textures/GameSelectionImages/" + selections;
		Sprite[] resources = Resources.LoadAll<Sprite>(directory);
		return resources;
	}

	/// <summary>
	/// Loads one sprite by name from that category's folder under Resources.
	/// </summary>
	private Sprite getResource(string selections, string name)
	{
		string directory = "Textures/GameSelectionImages/" + selections + "/" + name;
		Sprite resources = Resources.Load<Sprite>(directory);
		return resources;
	}

	/// <summary>
	/// Loads the clip from Textures/Sounds/MitivationSounds under Resources and plays it at volume
	/// scale 2, on top of any sound already playing.
	/// </summary>
	void playSound(string name)
	{
		string directory = "Textures/Sounds/MitivationSounds/" + name;
		AudioClip resources = Resources.Load<AudioClip>(directory);
		audio.PlayOneShot(resources,2);
	}
}
