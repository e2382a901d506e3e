/*
 * Handles menu input: each click or first touch is matched by the name of the hit object to a
 * scene load, a web link or a category choice. Category buttons save the category in PlayerPrefs
 * under Selection before loading LearnPage, where Learn reads it in Start. While
 * Rater.IsRaterDisplayed is true every tap is ignored. On devices, the category and Home loads
 * also call showAds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    /// <summary>
    /// Opened by the Rate button through Application.OpenURL.
    /// </summary>
    string appUrl= "https://play.google.com/store/apps/details?id=com.example.learnvehicle";
    string appDevUrl= "https://play.google.com/store/apps/dev?id=0000000000000000000";
	
	
	/// <summary>
	/// Read once at creation; the Windows editor uses mouse clicks and every other platform uses
	/// the first touch.
	/// </summary>
	RuntimePlatform platform = Application.platform;

	// Use this for initialization
	void Start ()
	{ 
        // Keeps the screen from dimming or sleeping while the app is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }
	
	// Update is called once per frame
	void Update ()
	{ 
		//This to receive Touch Input
		if (platform == RuntimePlatform.WindowsEditor)
		{
			if (Input.GetMouseButtonDown(0))
			{
                //Get Name of Game Object received by ray cast and open Application Screen
				if (Rater.IsRaterDisplayed)
				{
					return;
				}		
				if (checkTouch(Input.mousePosition) == "Learn")
				{
					Application.LoadLevel("Selection");
				}
				else if (checkTouch(Input.mousePosition) == "Game")
				{
					Application.LoadLevel("Game");
				}
				else if (checkTouch(Input.mousePosition) == "Rate")
				{
                    Application.OpenURL(appUrl);
				}
				else if (checkTouch(Input.mousePosition) == "MoreGames")
				{
					Application.LoadLevel("MoreGames");
				}
				else if (checkTouch(Input.mousePosition) == "Air Vehicles")
				{
					// The category must be saved before LearnPage loads, because Learn reads it
					// when it starts.
					PlayerPrefs.SetString("Selection", "Air");
					Application.LoadLevel("LearnPage");
				}
				else if (checkTouch(Input.mousePosition) == "Water Vehicles")
				{
					PlayerPrefs.SetString("Selection", "Water");
					Application.LoadLevel("LearnPage");
				}
				else if (checkTouch(Input.mousePosition) == "Rail Vehicles")
				{
					PlayerPrefs.SetString("Selection", "Rail");
					Application.LoadLevel("LearnPage");
				}
				else if (checkTouch(Input.mousePosition) == "Land Vehicles")
				{
					PlayerPrefs.SetString("Selection", "Land");
					Application.LoadLevel("LearnPage");
				} 
				else if (checkTouch(Input.mousePosition) == "Home")
				{
					Application.LoadLevel("Home");
				} 
				else if (checkTouch(Input.mousePosition) == "LearnHome")
				{
					Application.LoadLevel("Selection");
				}


								
			}
		}
		else
		{
			// Only the first touch, on the frame it begins, is handled, so a held finger does not
			// repeat an action.
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					//Get Name of Game Object received by ray cast and open Application Screen
					//Touch began, check for camera ray hit on image
					if (Rater.IsRaterDisplayed)
					{
						return;
					}

					if (checkTouch(Input.GetTouch(0).position) == "Learn")
					{
						Application.LoadLevel("Selection");
					}
					else if (checkTouch(Input.GetTouch(0).position) == "Game")
					{
						Application.LoadLevel("Game");
					}
					else if (checkTouch(Input.GetTouch(0).position) == "Rate")
					{
						Application.OpenURL(appUrl);
					}
					else if (checkTouch(Input.GetTouch(0).position) == "MoreGames")
					{
						Application.LoadLevel("MoreGames");
					}
					else if (checkTouch(Input.GetTouch(0).position) == "Air Vehicles")
					{
						PlayerPrefs.SetString("Selection", "Air");
						Application.LoadLevel("LearnPage");
						// On devices this load also tries to show an ad; the editor branch never
						// does.
						showAds();
					}
					else if (checkTouch(Input.GetTouch(0).position) == "Water Vehicles")
					{
						PlayerPrefs.SetString("Selection", "Water");
						Application.LoadLevel("LearnPage");
						showAds();
					}
					else if (checkTouch(Input.GetTouch(0).position) == "Rail Vehicles")
					{
						PlayerPrefs.SetString("Selection", "Rail");
						Application.LoadLevel("LearnPage");
						showAds();
					}
					else if (checkTouch(Input.GetTouch(0).position) == "Land Vehicles")
					{
						PlayerPrefs.SetString("Selection", "Land");
						Application.LoadLevel("LearnPage");
						showAds();
					} 
					else if (checkTouch(Input.GetTouch(0).position) == "Home")
					{
						Application.LoadLevel("Home");
						showAds();
					} 
                    else if          (checkTouch(Input.GetTouch(0).position) == "LearnHome")
					{
						Application.LoadLevel("Selection");
					}
				}
			}
		}
	}

	/// <summary>
	/// Calls AdmobAds.showAds unless the int stored under Purchsed123 equals 11; a missing key
	/// reads as 0, so the ad call is made.
	/// </summary>
	private void showAds()
	{
			int purshase = PlayerPrefs.GetInt("Purchsed123", 0);
			if (purshase != 11)
			{
				AdmobAds.showAds();
			}
	}

    /// <summary>
    /// Returns the name of the GameObject of a 2D collider under the screen point, or an empty
    /// string when nothing is there; the result drives every branch in Update.
    /// </summary>
    string checkTouch(Vector3 pos)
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


  
}
