/*
 * Saves the shared settings, then loads a scene by build index asynchronously while a loading
 * panel shows progress as a slider and a percentage.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LoadingScriptControl : MonoBehaviour
{
	public GameObject Menu;
	public GameObject loadingScreen;
	public Slider slider;
	public TextMeshProUGUI text;

	public void LoadScene(int lvl)
	{

		// Saved first so the next scene's Datas.Awake reads the current choices and this scene's
		// camera pose.
		Datas.SaveData();

		StartCoroutine(LoadingScreen(lvl));
	}
	IEnumerator LoadingScreen(int lvl)
	{

		Menu.SetActive(false);
		AsyncOperation operation = SceneManager.LoadSceneAsync(lvl);
		loadingScreen.SetActive(true);

		while (!operation.isDone)
		{
			// Unity reports load progress only up to 0.9 before activation, so it is scaled by
			// 1/0.9: 0.45 shows 50%, and 0.9 or more shows 100%.
			float progress = Mathf.Clamp01(operation.progress / 0.9f);
			slider.value = progress;
			text.text = (int)(progress * 100) + "%";
			yield return null;
		}
	}
}
