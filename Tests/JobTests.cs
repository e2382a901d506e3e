/*
 * Runs the game's scenes through a simulated player. Each test loads a scene, taps named objects
 * and compares the console text printed during the tap with expected strings. That text records
 * scene loads, sounds, animations, ads and opened links. Helpers find scene objects by name, read
 * the sprite each one shows and sample texture pixels to check pictures and border colours. A game
 * picture's category is found by looking up its sprite name in the resource folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The jobs of the game, played through the example's scenes as a player taps. One class: the engine's state is shared.
public class JobTests
{
	/// <summary>
	/// xUnit builds a fresh instance for each test, so this runs before every test and undoes
	/// platform or rater changes an earlier test left in the shared state.
	/// </summary>
	public JobTests()
	{
		Application.platform = RuntimePlatform.WindowsEditor;
		Rater.IsRaterDisplayed = false;
	}

	// Loads the scene (unless null), taps the object of that name and returns what was printed meanwhile.
	static string Tap(string scene, string name)
	{
		if (scene != null)
		{
			Player.Load(scene);
		}
		StringWriter output = new StringWriter();
		// The output is redirected after the load, so only what the tap prints is returned; the
		// writer stays installed until the next call replaces it.
		Console.SetOut(output);
		Player.Tap(name);
		return output.ToString();
	}

	static GameObject Find(string name)
	{
		return SceneManager.objects.Find(gameObject => gameObject.name == name);
	}

	static Sprite Shown(string name)
	{
		return Find(name).GetComponent<SpriteRenderer>().sprite;
	}

	static string[] Pictures(string folder)
	{
		return Resources.LoadAll<Sprite>(folder).Select(sprite => sprite.name).ToArray();
	}

	static GameObject[] GamePictures()
	{
		// Game pictures are named AGI1 to AGI8; Range(1, 8) yields 1 through 8.
		return Enumerable.Range(1, 8).Select(i => Find("AGI" + i)).ToArray();
	}

	static string CategoryOf(GameObject picture)
	{
		// Picks the first folder that holds the shown sprite's name; First throws if no folder
		// holds it.
		return new[] { "Air", "Land", "Rail", "Water" }.First(category => Pictures("Textures/GameSelectionImages/" + category).Contains(Shown(picture.name).name));
	}

	[Fact]
	public void MainMenuOpensEachScreenAndTheStorePage()
	{
		// Zeroed first, so the check after the tap shows that the Home load or the Learn tap set
		// the never-sleep timeout.
		Screen.sleepTimeout = 0;
		Assert.Equal("load scene: Selection\n", Tap("Home", "Learn"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// StartsWith, because loading the game also prints its sounds and animations.
		Assert.StartsWith("load scene: Game\n", Tap("Home", "Game"));
		Assert.Equal("open URL: https://play.google.com/store/apps/details?id=com.example.learnvehicle\n", Tap("Home", "Rate"));
		Assert.Equal("load scene: MoreGames\n", Tap("Home", "MoreGames"));
		Assert.Equal("load scene: Home\n", Tap("MoreGames", "Home"));
	}

	[Fact]
	public void MainMenuIgnoresTapsOnEmptySpaceAndWhileTheRaterShows()
	{
		Assert.Equal("", Tap("Home", "nothing here"));
		Rater.IsRaterDisplayed = true;
		Assert.Equal("", Tap("Home", "Learn"));
		// The rater flag is still raised, so even in touch mode the tap on the selection screen
		// prints nothing.
		Application.platform = RuntimePlatform.Android;
		Assert.Equal("", Tap("Selection", "Air Vehicles"));
	}

	[Fact]
	public void CategoryIsSavedAndOpensItsLearnPage()
	{
		string output = Tap("Selection", "Rail Vehicles");
		Assert.StartsWith("load scene: LearnPage\n", output);
		// On the editor platform a category tap shows no ad, unlike the touch-mode case below.
		Assert.DoesNotContain("ad shown", output);
		Assert.Equal("Rail", PlayerPrefs.GetString("Selection", null));
		Assert.Equal("load scene: Home\n", Tap("Selection", "Home"));
		Assert.Equal("load scene: Selection\n", Tap("LearnPage", "LearnHome"));
	}

	[Fact]
	public void InTouchModeCategoryAndHomeAlsoShowAnAdUnlessBought()
	{
		Application.platform = RuntimePlatform.Android;
		Assert.StartsWith("load scene: LearnPage\nad shown\n", Tap("Selection", "Land Vehicles"));
		Assert.Equal("Land", PlayerPrefs.GetString("Selection", null));
		Assert.Equal("load scene: Home\nad shown\n", Tap("Selection", "Home"));
		// Opening Learn from Home shows no ad, even in touch mode.
		Assert.Equal("load scene: Selection\n", Tap("Home", "Learn"));
	}

	[Fact]
	public void LearnShowsTheSavedCategoryWithItsFirstPictureAndSound()
	{
		string output = Tap("Selection", "Water Vehicles");
		string first = Pictures("Textures/Images/Water")[0];
		Assert.Contains("animation plays: DisplayObject\nsound: " + first + "\n", output);
		Assert.Equal(first, Shown("DisplayObject").name);
		Assert.Equal("WaterTitle", Shown("DisplayNameObject").name);
		Assert.Equal("WaterBackground", Shown("backgroundObject").name);
		Assert.Equal("sound: " + first + "\n", Tap(null, "Sound"));
		Assert.StartsWith("load scene: PlayPage\n", Tap(null, "StandingLine"));
	}

	[Fact]
	public void LearnPagesRoundBothWaysWithAnAdAtTheFifthAndIgnoresQuickTaps()
	{
		Tap("Selection", "Air Vehicles");
		string[] pictures = Pictures("Textures/Images/Air");
		Player.Load("LearnPage");
		// The first tap right after the reload prints nothing; the taps that follow go through.
		Assert.Equal("", Tap(null, "NextAerow"));
		// Previous from picture 0 wraps to index 4, and the next tap wraps from 4 back to 0.
		Assert.Equal("animation plays: DisplayObject\nsound: " + pictures[4] + "\n", Tap(null, "PreviousAerow"));
		Assert.Equal("animation plays: DisplayObject\nsound: " + pictures[0] + "\n", Tap(null, "NextAerow"));
		for (int i = 1; i < 4; i++)
		{
			Assert.Equal("animation plays: DisplayObject\nsound: " + pictures[i] + "\n", Tap(null, "NextAerow"));
		}
		// An ad follows this page change; none followed the page changes before it.
		Assert.Equal("animation plays: DisplayObject\nsound: " + pictures[4] + "\nad shown\n", Tap(null, "NextAerow"));
		Assert.Equal("animation plays: DisplayObject\nsound: " + pictures[3] + "\n", Tap(null, "PreviousAerow"));
	}

	[Fact]
	public void GameAsksForOneCategoryAmongEightPicturesWithBlackBorders()
	{
		string output = Tap("Home", "Game");
		// Group 1 holds the category word; for example, "sound: SelectRailVehicles" yields Rail,
		// and no match yields an empty string.
		string category = Regex.Match(output, "sound: Select(\\w+)Vehicles").Groups[1].Value;
		GameObject[] pictures = GamePictures();
		Assert.Equal(3, pictures.Count(picture => CategoryOf(picture) == category));
		// Sorted group sizes 2, 3, 3: the three asked pictures plus the other five, split 2 and 3
		// over two other categories, so one category is absent.
		Assert.Equal(new[] { 2, 3, 3 }, pictures.GroupBy(CategoryOf).Select(group => group.Count()).OrderBy(count => count).ToArray());
		// Pixel (0, 0) is a corner and lies inside the border.
		Assert.All(pictures, picture => Assert.Equal(Color.black, Shown(picture.name).texture.GetPixel(0, 0)));
		Assert.All(pictures, picture => Assert.Contains("animation plays: " + picture.name + "\n", output));
		Assert.False(Find("Excellent").activeSelf);
		Assert.Equal("sound: Select" + category + "Vehicles\n", Tap(null, "Sound"));
		Assert.StartsWith("sound: Select", Tap(null, "Refresh"));
		// Gathers the names shown over 50 refreshes, so that every picture in the four folders is
		// expected to appear at least once.
		string[] shown = Enumerable.Range(0, 50).SelectMany(round => { Tap(null, "Refresh"); return GamePictures().Select(picture => Shown(picture.name).name).ToArray(); }).ToArray();
		Assert.All(new[] { "Air", "Land", "Rail", "Water" }.SelectMany(folder => Pictures("Textures/GameSelectionImages/" + folder)), picture => Assert.Contains(picture, shown));
	}

	[Fact]
	public void GameMarksRightAndWrongPicturesAndEndsTheRoundWhenAllThreeAreFound()
	{
		string category = Regex.Match(Tap("Home", "Game"), "sound: Select(\\w+)Vehicles").Groups[1].Value;
		GameObject[] right = GamePictures().Where(picture => CategoryOf(picture) == category).ToArray();
		// Sampled before the tap to show that marking recolours only the border and leaves this
		// inner pixel as it was.
		Color inside = Shown(right[0].name).texture.GetPixel(8, 8);
		Assert.Equal("sound: Clapping\nad shown\n", Tap(null, right[0].name));
		Assert.Equal(Color.green, Shown(right[0].name).texture.GetPixel(0, 0));
		Assert.Equal(inside, Shown(right[0].name).texture.GetPixel(8, 8));
		// Tapping the same right picture again claps again.
		Assert.Equal("sound: Clapping\nad shown\n", Tap(null, right[0].name));
		foreach (GameObject wrong in GamePictures().Where(picture => CategoryOf(picture) != category))
		{
			Assert.Equal("sound: WrongSelection\nad shown\n", Tap(null, wrong.name));
			Assert.Equal(Color.red, Shown(wrong.name).texture.GetPixel(0, 0));
		}
		// The second distinct right picture claps without an ad.
		Assert.Equal("sound: Clapping\n", Tap(null, right[1].name));
		// The third right picture ends the round with the Excellent animation and cheers.
		Assert.Equal("sound: Clapping\nanimation plays: Excellent\nsound: Cheers\n", Tap(null, right[2].name));
		Assert.All(GamePictures(), picture => Assert.False(picture.activeSelf));
		Assert.True(Find("Excellent").activeSelf && Find("Particles").activeSelf);
		// While Excellent shows, taps on pictures and on Refresh do nothing.
		Assert.Equal("", Tap(null, right[0].name));
		Assert.Equal("", Tap(null, "Refresh"));
		// Excellent still shows after 1.5 s; by 2.5 s the round has reset, with all pictures
		// visible and bordered black again.
		Player.Wait(1.5f);
		Assert.True(Find("Excellent").activeSelf);
		Player.Wait(1);
		Assert.False(Find("Excellent").activeSelf);
		Assert.All(GamePictures(), picture => Assert.True(picture.activeSelf && Shown(picture.name).texture.GetPixel(0, 0).Equals(Color.black)));
	}

	[Fact]
	public void TouchesReachTheLearnPageAndTheGame()
	{
		Application.platform = RuntimePlatform.Android;
		Tap("Selection", "Water Vehicles");
		Tap(null, "NextAerow");
		Assert.Equal(Pictures("Textures/Images/Water")[1], Shown("DisplayObject").name);
		string category = Regex.Match(Tap(null, "StandingLine"), "sound: Select(\\w+)Vehicles").Groups[1].Value;
		Assert.Equal("sound: Select" + category + "Vehicles\n", Tap(null, "Sound"));
		// OrderBy on a bool puts false first, so the wrong pictures are tapped before the right
		// ones, and the last right tap ends the round and hides AGI1.
		foreach (GameObject picture in GamePictures().OrderBy(picture => CategoryOf(picture) == category))
		{
			Assert.StartsWith(CategoryOf(picture) == category ? "sound: Clapping\n" : "sound: WrongSelection\n", Tap(null, picture.name));
			Assert.Equal(CategoryOf(picture) == category ? Color.green : Color.red, Shown(picture.name).texture.GetPixel(0, 0));
		}
		Assert.False(Find("AGI1").activeSelf);
	}

	[Fact]
	public void BorderPaintsEachColourAsAFrameBorderWidthWideAndLeavesTheInside()
	{
		Player.Load("SetBorder");
		SetBorder border = Find("Frame").GetComponent<SetBorder>();
		// The centre pixel is sampled before any painting, as the value the inside must keep.
		Color blank = border.image.GetPixel(50, 50);
		foreach ((Action paint, Color colour) in new (Action, Color)[] { (border.setBlackBorder, Color.black), (border.setGreenBorder, Color.green), (border.setRedBorder, Color.red) })
		{
			paint();
			for (int x = 0; x < 100; x++)
			{
				for (int y = 0; y < 100; y++)
				{
					// With 100 pixels per side and a 30-pixel border, x or y of 0–29 or 70–99 is
					// frame; for example, (29, 50) takes the colour while (50, 50) stays blank.
					bool frame = x < 30 || x >= 70 || y < 30 || y >= 70;
					Assert.Equal(frame ? colour : blank, border.image.GetPixel(x, y));
				}
			}
		}
	}
}
