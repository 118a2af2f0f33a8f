// The start: `dotnet run --project example -- ACTION...` loads the menu, carries out the actions in
// order and prints what the screen shows after each. PlayerPrefs.txt in the working directory keeps
// the settings from one run to the next.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Only these actions are accepted while the menu (scene 0) is loaded, and gameplayActions does
	/// the same for scene 1.
	/// </summary>
	static readonly string[] menuActions = { "language-back", "language-next", "tower-back", "tower-next", "start" };
	static readonly string[] gameplayActions = { "drag", "drag-ui", "rebuild", "menu" };

	public static void Main(string[] args)
	{
		// With the invariant culture, float.TryParse accepts drag amounts such as 2.5 and Text
		// prints a dot, whatever the machine's settings are.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Scenes.Open(0);
		Show("menu loaded");
		for (int i = 0; i < args.Length; i++)
		{
			string action = args[i];
			// An action with no entry in the loaded scene's list is reported and skipped, and
			// nothing is shown for it; a known action in the wrong scene gets its own message.
			if (!(Scenes.loaded == 0 ? menuActions : gameplayActions).Contains(action))
			{
				bool known = menuActions.Contains(action) || gameplayActions.Contains(action);
				Console.WriteLine("== " + action + (known ? ": this scene has no button for it" : ": unknown action"));
				continue;
			}
			switch (action)
			{
				case "language-back":
				case "language-next":
					Scenes.languageButtons[action == "language-back" ? 0 : 1].changeLanguage();
					break;
				case "tower-back":
				case "tower-next":
					Scenes.towerButtons[action == "tower-back" ? 0 : 1].OnClick();
					break;
				case "drag":
				case "drag-ui":
					// If DX or DY is missing or is not a number, i is not advanced, so the words
					// after drag are read as actions of their own.
					if (i + 2 >= args.Length || !float.TryParse(args[i + 1], out float dx) || !float.TryParse(args[i + 2], out float dy))
					{
						Console.WriteLine("== " + action + ": needs DX DY");
						continue;
					}
					Scenes.Drag(dx, dy, action == "drag-ui");
					// Both numbers are consumed here so the loop skips them, and the printed step
					// reads, for example, drag 30 -10.
					action += " " + args[++i] + " " + args[++i];
					break;
				default:
					// The actions left are start and rebuild, which load scene 1, and menu, which
					// loads scene 0; the loading bar's reading for each frame is printed before
					// the new scene's state.
					Scenes.Press(action == "menu" ? 0 : 1).ForEach(s => Console.WriteLine("loading: " + s));
					break;
			}
			Show(action);
		}
	}

	static void Show(string step)
	{
		Console.WriteLine("== " + step);
		if (Scenes.loaded == 0)
		{
			Console.WriteLine("language: " + Scenes.languageLabel.text + " | start: " + Scenes.startLabel.text + " | structure: " + Scenes.structureLabel.text + " (" + Scenes.structureImage.sprite?.name + ")");
			return;
		}
		Console.WriteLine("labels: " + string.Join(" | ", Scenes.wordLabels.Select(l => l.text)));
		// Blocks are grouped by the name of the structure they stand on; with no blocks the join
		// gives an empty string, which is shown as none.
		string stands = string.Join("; ", GameObject.FindGameObjectsWithTag("block").GroupBy(b => b.transform.parent.gameObject.name)
			.Select(s => s.Key + ", block masses " + string.Join(" ", s.Select(b => b.GetComponent<Rigidbody>().mass))));
		Console.WriteLine("structure: " + (stands == "" ? "none" : stands));
		Console.WriteLine("projectile: " + Scenes.level.text.text + " (" + Scenes.level.imgShoot.sprite?.name + ")");
		Transform camera = Camera.main.transform;
		Console.WriteLine("camera: position " + Text(camera.position) + ", angles " + Text(camera.eulerAngles));
	}

	static string Text(Vector3 v) => "(" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ", " + v.z.ToString("0.00") + ")";
}
