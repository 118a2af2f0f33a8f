// One test a job of shared/JOBS.md, then the branches it rests on, through the example's scenes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so the constructor and Dispose wrap every test; tests
/// run one at a time because Datas, Scenes and PlayerPrefs hold static state.
/// </summary>
public class JobTests : IDisposable
{
	// Each test starts from an empty PlayerPrefs file of its own and cleared settings.
	readonly string prefs = Path.GetTempFileName();

	public JobTests()
	{
		// Setting the path drops any values cached by an earlier test, so this test reads only its
		// own empty file.
		PlayerPrefs.path = prefs;
		ClearSettings();
		Scenes.Register();
	}

	static void ClearSettings()
	{
		// Every public static field of Datas is set to zero of its own type, because
		// Convert.ChangeType turns the int 0 into that type.
		foreach (FieldInfo field in typeof(Datas).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			field.SetValue(null, Convert.ChangeType(0, field.FieldType));
		}
	}

	public void Dispose() => File.Delete(prefs);

	/// <summary>
	/// Fifteen settings in a fixed order, so a whole state can be compared with one array.
	/// </summary>
	static float[] Settings() => new[] { Datas.camx, Datas.camy, Datas.camz, Datas.anglex, Datas.angley, Datas.anglez, Datas.sliderMassVal, Datas.sliderDragVal,
		Datas.sliderShootStrenghtVal, Datas.sliderFrictiontVal, Datas.sliderBouncinessVal, Datas.gravity, Datas.language, Datas.shootObject, Datas.buildObject };

	static string[] Menu() => new[] { Scenes.languageLabel.text, Scenes.startLabel.text, Scenes.structureLabel.text, Scenes.structureImage.sprite?.name };

	// Job 1, first run, then SaveData without a main camera and a later run that reads it all back.
	[Fact]
	public void SettingsAreStandardOnAFirstRunAndSavedOnesComeBackOnALaterRun()
	{
		Scenes.Open(0);
		// An empty store gives the camera at (0, 14, -18) turned (25, 0, 0), a mass, strength and
		// friction of 1, gravity of -9.81 and zero for the rest.
		Assert.Equal(new[] { 0, 14, -18, 25, 0, 0, 1, 0, 1, 1, 0, -9.81f, 0, 0, 0 }, Settings());
		Datas.camx = 1; Datas.camy = 2; Datas.camz = 3; Datas.anglex = 4; Datas.angley = 5; Datas.anglez = 6;
		Datas.sliderMassVal = 7; Datas.sliderDragVal = 8; Datas.sliderShootStrenghtVal = 9; Datas.sliderFrictiontVal = 0.5f; Datas.sliderBouncinessVal = 0.25f;
		Datas.language = 1; Datas.shootObject = 11; Datas.buildObject = 4;
		Datas.SaveData();
		float[] saved = Settings();
		// Clearing the fields and resetting the path drops both the statics and the cached store,
		// so the values can only come back from what reached the file.
		ClearSettings();
		PlayerPrefs.path = prefs;
		Scenes.Open(0);
		Assert.Equal(saved, Settings());
	}

	[Fact]
	public void SaveDataWritesTheMainCameraPoseThatTheNextLoadRestores()
	{
		Scenes.Open(1);
		Camera.main.transform.position = new Vector3(4, 5, 6);
		Camera.main.transform.eulerAngles = new Vector3(10, 20, 0);
		Datas.SaveData();
		PlayerPrefs.path = prefs;
		Scenes.Open(1);
		Assert.Equal(new Vector3(4, 5, 6), Camera.main.transform.position);
		// The angles come back through a quaternion, so they are compared to three decimals rather
		// than exactly.
		Assert.Equal(10, Camera.main.transform.eulerAngles.x, 3);
		Assert.Equal(20, Camera.main.transform.eulerAngles.y, 3);
	}

	// Job 2: seeded to Russian, so the first press gives English; both buttons wrap.
	[Fact]
	public void LanguageToggleSeedsFlipsStoresAndRelabels()
	{
		Datas.buildObject = 1;
		Scenes.Open(0);
		string[] russian = { "Русский", "Начать", "Башня", "Tower" };
		string[] english = { "English", "Start", "Tower", "Tower" };
		// Each press flips the language, whichever button it is, so the four presses alternate
		// English and Russian, with 1 stored for English and 0 for Russian.
		foreach ((int button, string[] shown) in new[] { (1, english), (1, russian), (0, english), (0, russian) })
		{
			Scenes.languageButtons[button].changeLanguage();
			Assert.Equal(shown, Menu());
			// shown == english compares array references, which works because each tuple holds one
			// of the two arrays above.
			Assert.Equal(shown == english ? 1 : 0, PlayerPrefs.GetInt("language"));
		}
	}

	// Job 3: the name follows the stored language; back from 1 and forward from 6 wrap.
	[Fact]
	public void PickerStepsThroughTheStructuresAndWraps()
	{
		PlayerPrefs.SetInt("language", 1);
		Datas.buildObject = 1;
		Scenes.Open(0);
		Assert.Equal(new[] { "Tower", "Tower" }, Menu().Skip(2));
		// Back from Tower gives White Hole and forward from there wraps to Tower; each sprite name
		// is the structure name without its space.
		foreach ((int button, string name, string sprite) in new[] { (0, "White Hole", "WhiteHole"), (1, "Tower", "Tower"), (1, "Hollow Cube", "HollowCube"), (0, "Tower", "Tower") })
		{
			Scenes.towerButtons[button].OnClick();
			Assert.Equal(new[] { name, sprite }, Menu().Skip(2));
		}
	}

	// Job 4.
	[Theory]
	[InlineData(1, "Shooting", "Set standart values", "Zoom")]
	[InlineData(0, "Стрельба", "Стандартные значения", "Приближение")]
	public void GameplayLabelsFollowTheLanguage(int language, string first, string fourth, string last)
	{
		Datas.language = language;
		Scenes.Open(1);
		// Labels are picked by their place in wordLabels, which follows the order in which Scenes
		// read the ChangeWords fields.
		Assert.Equal(new[] { first, fourth, last }, new[] { Scenes.wordLabels[0].text, Scenes.wordLabels[3].text, Scenes.wordLabels[10].text });
	}

	// Job 5: only the copy's blocks are in the scene; the prefabs stay assets.
	[Fact]
	public void LevelBuildsTheChosenStructureAndShowsProjectileAndCamera()
	{
		foreach ((string key, int value) in new[] { ("shootObject", 2), ("buildObject", 3), ("sliderMassVal", 4), ("language", 1) })
		{
			PlayerPrefs.SetInt(key, value);
		}
		// Of the camera keys only camx and anglex are stored, and the camera must end at (7, 0,
		// 0), not at the first-run (0, 14, -18).
		PlayerPrefs.SetFloat("camx", 7);
		PlayerPrefs.SetFloat("anglex", 30);
		Scenes.Open(1);
		GameObject[] blocks = GameObject.FindGameObjectsWithTag("block");
		// The prefabs were made as assets, so only the three blocks of the copy made by
		// Instantiate are found.
		Assert.Equal(3, blocks.Length);
		Assert.All(blocks, b => Assert.Equal(4, b.GetComponent<Rigidbody>().mass));
		Assert.Equal("Wall(Clone)", blocks[0].transform.parent.gameObject.name);
		// The copy stands where its prefab does, at the pivot (0, 2, 6).
		Assert.Equal(Scenes.level.WallPrefab.transform.position, blocks[0].transform.parent.position);
		Assert.Equal(new[] { "Medium sphere", "Sphere2" }, new[] { Scenes.level.text.text, Scenes.level.imgShoot.sprite.name });
		Assert.Equal(new Vector3(7, 0, 0), Camera.main.transform.position);
		Assert.Equal(30, Camera.main.transform.eulerAngles.x, 3);
	}

	[Fact]
	public void WithNeitherLanguageTheProjectileKeepsItsOwnSprite()
	{
		PlayerPrefs.SetInt("shootObject", 11);
		PlayerPrefs.SetInt("language", 2);
		Scenes.Open(1);
		Assert.Equal("WhiteHole2", Scenes.level.imgShoot.sprite.name);
	}

	// Job 6: Start, then Menu and Rebuild in the gameplay scene.
	[Fact]
	public void LoadingSavesHidesTheMenuShowsProgressAndSwitchesScenes()
	{
		Scenes.Open(0);
		LoadingScriptControl menu = Scenes.loading;
		Datas.sliderMassVal = 6;
		// One reading is taken before each frame: the load's progress rises by 0.3 a frame up to
		// 0.9 and the bar shows it divided by 0.9, so 0.3 reads 0.33 and 0.6 reads 0.67 with 66%;
		// the fourth frame then builds scene 1.
		Assert.Equal(new[] { "0.00 0%", "0.33 33%", "0.67 66%", "1.00 100%" }, Scenes.Press(1));
		// menu still refers to the menu scene's loading component, and its objects keep their
		// state after that scene is gone.
		Assert.False(menu.Menu.activeSelf);
		Assert.True(menu.loadingScreen.activeSelf);
		Assert.Equal(1, Scenes.loaded);
		// Resetting the path rereads the file, so the value checked here is the one the press
		// wrote to disk.
		PlayerPrefs.path = prefs;
		Assert.Equal(6, PlayerPrefs.GetInt("sliderMassVal"));
		int builds = Scenes.builds;
		// A press in the gameplay scene, as rebuild does, builds scene 1 again, which adds one to
		// builds.
		Scenes.Press(1);
		Assert.Equal((1, builds + 1), (Scenes.loaded, Scenes.builds));
		Scenes.Press(0);
		Assert.Equal(0, Scenes.loaded);
	}

	// Job 7: from (0, 14, -18) turned (25, 0, 0), a drag of (30, -10) moves by (-3, 1) along the
	// camera's axes, faces the pivot at (0, 2, 6) and orbits it 10 degrees in a second.
	[Fact]
	public void OneFingerDragMovesTurnsAndOrbitsTheCamera()
	{
		Scenes.Open(1);
		Scenes.Drag(30, -10, false, 1);
		Transform camera = Scenes.touchCamera.transform;
		// The float results are compared after rounding, to four decimals for the position and two
		// for the angles.
		Assert.Equal(new[] { -7.0486, 14.9063, -16.6982 }, new double[] { camera.position.x, camera.position.y, camera.position.z }.Select(v => Math.Round(v, 4)));
		Assert.Equal(new[] { 28.5, 17.25 }, new double[] { camera.eulerAngles.x, camera.eulerAngles.y }.Select(v => Math.Round(v, 2)));
	}

	[Fact]
	public void CameraIsClampedAndStaysStillForUITwoTouchesAndOtherPhases()
	{
		Scenes.Open(1);
		Transform camera = Scenes.touchCamera.transform;
		Vector3 start = camera.position;
		Touch moved = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(30, -10) };
		// The drag over UI, the two moved fingers and the ended touch take one frame each, and
		// together they must leave the camera where it started.
		Scenes.Drag(30, -10, true);
		Input.touches = new[] { moved, moved };
		PlayerLoop.Frame();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, deltaPosition = moved.deltaPosition } };
		PlayerLoop.Frame();
		Assert.Equal(start, camera.position);
		// A huge drag on a zero-second frame must land the camera on the clamp limits: x 75, y 1
		// and z -75.
		Scenes.Drag(-10000, 10000, false, 0);
		Assert.Equal(new Vector3(75, 1, -75), camera.position);
	}
}
