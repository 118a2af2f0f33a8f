// Plays the Unity engine's part, as an example: builds the menu (scene 0) and the gameplay scene
// (scene 1) from the src/ components with blank placeholder art, and drives their frames and touches.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	public static int loaded = -1;
	public static int builds;
	public static ChangeLanguage[] languageButtons;
	public static ChangeTower[] towerButtons;
	public static TextMeshProUGUI languageLabel;
	public static TextMeshProUGUI startLabel;
	public static TextMeshProUGUI structureLabel;
	public static Image structureImage;
	public static LoadingScriptControl loading;
	public static LoadLevel level;
	public static ChangeWords words;
	public static TextMeshProUGUI[] wordLabels;
	public static TouchCamera touchCamera;

	public static void Register()
	{
		SceneManager.scenes[0] = Menu;
		SceneManager.scenes[1] = Gameplay;
	}

	// Loads a scene as the engine does at start-up, and runs frames until it has started.
	public static void Open(int index)
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync(index);
		while (!operation.isDone)
		{
			PlayerLoop.Frame();
		}
		PlayerLoop.Frame();
	}

	// Presses a button that calls LoadScene(lvl) and runs frames until the new scene has started;
	// returns what the loading bar showed on each frame.
	public static List<string> Press(int lvl)
	{
		int before = builds;
		LoadingScriptControl pressed = loading;
		List<string> shown = new List<string>();
		pressed.LoadScene(lvl);
		while (builds == before && shown.Count < 60)
		{
			shown.Add(pressed.slider.value.ToString("0.00", CultureInfo.InvariantCulture) + " " + pressed.text.text);
			PlayerLoop.Frame();
		}
		PlayerLoop.Frame();
		return shown;
	}

	// One finger moved by dx, dy for one frame, over UI or not.
	public static void Drag(float dx, float dy, bool overUI, float seconds = 1f / 60)
	{
		EventSystem.current.pointersOverUI.Clear();
		if (overUI)
		{
			EventSystem.current.pointersOverUI.Add(0);
		}
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, dy) } };
		PlayerLoop.Frame(seconds);
	}

	static void Menu()
	{
		Built(0);
		new GameObject("Datas").AddComponent<Datas>();
		GameObject canvas = new GameObject("Canvas");
		GameObject menu = Child("Menu", canvas);
		languageLabel = Label("Language", "Русский", menu);
		startLabel = Label("Start", "Начать", menu);
		structureLabel = Label("Structure", "", menu);
		structureImage = Child("StructureImage", menu).AddComponent<Image>();
		languageButtons = new ChangeLanguage[2];
		towerButtons = new ChangeTower[2];
		for (int id = 0; id < 2; id++)
		{
			ChangeLanguage language = languageButtons[id] = Child("LanguageButton" + id, menu).AddComponent<ChangeLanguage>();
			language.btId = id;
			language.textLanguage = languageLabel;
			language.textStart = startLabel;
			language.text = structureLabel;
			ChangeTower tower = towerButtons[id] = Child("StructureButton" + id, menu).AddComponent<ChangeTower>();
			tower.btId = id;
			tower.text = structureLabel;
			tower.imgBuild = structureImage;
			Art(tower);
		}
		Loading(canvas, menu);
	}

	static void Gameplay()
	{
		Built(1);
		new GameObject("Datas").AddComponent<Datas>();
		GameObject pivot = new GameObject("PivotPoint");
		pivot.transform.position = new Vector3(0, 2, 6);
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		touchCamera = camera.AddComponent<TouchCamera>();
		touchCamera.PivotPoint = pivot;
		new GameObject("EventSystem").AddComponent<EventSystem>();
		GameObject canvas = new GameObject("Canvas");
		GameObject menu = Child("GameMenu", canvas);
		level = canvas.AddComponent<LoadLevel>();
		foreach (FieldInfo field in typeof(LoadLevel).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			field.SetValue(level, Structure(field.Name.Replace("Prefab", ""), pivot));
		}
		level.text = Label("Projectile", "", menu);
		level.imgShoot = Child("ProjectileImage", menu).AddComponent<Image>();
		Art(level);
		words = canvas.AddComponent<ChangeWords>();
		FieldInfo[] wordFields = typeof(ChangeWords).GetFields().Where(f => f.FieldType == typeof(TextMeshProUGUI)).ToArray();
		wordLabels = wordFields.Select(f => Label(f.Name, f.Name.Replace("Text", ""), menu)).ToArray();
		for (int i = 0; i < wordFields.Length; i++)
		{
			wordFields[i].SetValue(words, wordLabels[i]);
		}
		Loading(canvas, menu);
	}

	// A prefab asset standing at the pivot: a parent with three blocks stacked on it.
	static GameObject Structure(string name, GameObject pivot)
	{
		GameObject structure = new GameObject(name, true);
		structure.transform.position = pivot.transform.position;
		for (int i = 0; i < 3; i++)
		{
			GameObject block = Child("Block" + i, structure);
			block.tag = "block";
			block.AddComponent<Rigidbody>();
			block.transform.localPosition = new Vector3(0, i + 0.5f, 0);
		}
		return structure;
	}

	// The loading screen of the scene's LoadScene buttons, hidden until a load starts.
	static void Loading(GameObject canvas, GameObject menu)
	{
		loading = canvas.AddComponent<LoadingScriptControl>();
		loading.Menu = menu;
		loading.loadingScreen = Child("LoadingScreen", canvas);
		loading.loadingScreen.SetActive(false);
		loading.slider = Child("Slider", loading.loadingScreen).AddComponent<Slider>();
		loading.text = Label("Percent", "0%", loading.loadingScreen);
	}

	// Blank placeholder sprites, named after their fields' subjects (imgTower is "Tower").
	static void Art(Component component)
	{
		foreach (FieldInfo field in component.GetType().GetFields().Where(f => f.FieldType == typeof(Sprite)))
		{
			field.SetValue(component, new Sprite { name = field.Name.Substring(3) });
		}
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static TextMeshProUGUI Label(string name, string text, GameObject parent)
	{
		TextMeshProUGUI label = Child(name, parent).AddComponent<TextMeshProUGUI>();
		label.text = text;
		return label;
	}

	static void Built(int index)
	{
		loaded = index;
		builds++;
	}
}
