/*
 * Holds the settings shared by all scenes in static fields: language, chosen projectile and
 * structure, physics slider values, gravity and the camera pose. Awake loads them from PlayerPrefs
 * when an earlier save exists, or resets them to defaults. SaveData writes them back and flushes
 * to disk, while SetStandartValues resets the camera and physics values and stores them at once.
 * Because the fields are static, they carry across scene loads, and scripts that read them in
 * Start see what a Datas Awake in the same scene has loaded.
 */
using UnityEngine;

public class Datas : MonoBehaviour
{
	public static float camx;
	public static float camy;
	public static float camz;
	public static float anglex;
	public static float angley;
	public static float anglez;
	public static int language;
	public static float gravity;
	public static int shootObject;
	public static int buildObject;
	public static int sliderMassVal;
	public static int sliderDragVal;
	public static int sliderShootStrenghtVal;
	public static float sliderFrictiontVal;
	public static float sliderBouncinessVal;
	void Awake()
	{
		// The "shootObject" key serves as the marker of an earlier save, since both SaveData and
		// SetStandartValues write it.
		if (PlayerPrefs.HasKey("shootObject"))
		{
			
			Datas.language = PlayerPrefs.GetInt("language");
			
			Datas.shootObject = PlayerPrefs.GetInt("shootObject");
			Datas.buildObject = PlayerPrefs.GetInt("buildObject");
			Datas.sliderMassVal = PlayerPrefs.GetInt("sliderMassVal");
			Datas.sliderDragVal = PlayerPrefs.GetInt("sliderDragVal");
			Datas.sliderFrictiontVal = PlayerPrefs.GetFloat("sliderFrictiontVal");
			Datas.sliderBouncinessVal = PlayerPrefs.GetFloat("sliderBouncinessVal");
			Datas.sliderShootStrenghtVal = PlayerPrefs.GetInt("sliderShootStrenghtVal");

			Datas.camx = PlayerPrefs.GetFloat("camx");
			Datas.camy = PlayerPrefs.GetFloat("camy");
			Datas.camz = PlayerPrefs.GetFloat("camz");
			Datas.anglex = PlayerPrefs.GetFloat("anglex");
			Datas.angley = PlayerPrefs.GetFloat("angley");
			Datas.anglez = PlayerPrefs.GetFloat("anglez");
			// Gravity is never stored, so it is reset to -9.81 on each load.
			Datas.gravity = -9.81f;

		}
		else
		{
			// Static ints start at 0, so on a first run shootObject and buildObject are written as
			// 0, and language is neither changed nor written.
			Datas.SetStandartValues();
		}
	}

	public static void SaveData()
    {
		PlayerPrefs.SetInt("language",Datas.language);
		PlayerPrefs.SetInt("shootObject", Datas.shootObject);
		PlayerPrefs.SetInt("buildObject", Datas.buildObject);
		PlayerPrefs.SetInt("sliderMassVal", Datas.sliderMassVal);
		PlayerPrefs.SetInt("sliderDragVal", Datas.sliderDragVal);
		PlayerPrefs.SetInt("sliderShootStrenghtVal", Datas.sliderShootStrenghtVal);
		PlayerPrefs.SetFloat("sliderFrictiontVal", Datas.sliderFrictiontVal);
		PlayerPrefs.SetFloat("sliderBouncinessVal", Datas.sliderBouncinessVal);

		// Takes the live camera pose when a main camera exists, so the view left behind is
		// restored next time; otherwise it stores the last loaded or default values.
		if (Camera.main != null)
		{
			PlayerPrefs.SetFloat("camx", Camera.main.transform.position.x);
			PlayerPrefs.SetFloat("camy", Camera.main.transform.position.y);
			PlayerPrefs.SetFloat("camz", Camera.main.transform.position.z);
			PlayerPrefs.SetFloat("anglex", Camera.main.transform.eulerAngles.x);
			PlayerPrefs.SetFloat("angley", Camera.main.transform.eulerAngles.y);
			PlayerPrefs.SetFloat("anglez", Camera.main.transform.eulerAngles.z);
		}
		else
        {
			PlayerPrefs.SetFloat("camx", camx);
			PlayerPrefs.SetFloat("camy", camy);
			PlayerPrefs.SetFloat("camz", camz);
			PlayerPrefs.SetFloat("anglex", anglex);
			PlayerPrefs.SetFloat("angley", angley);
			PlayerPrefs.SetFloat("anglez", anglez);
		}

		// Writes the values to disk right away instead of waiting for the application to quit.
		PlayerPrefs.Save();

	}

	/// <summary>
	/// Leaves language, shootObject and buildObject as they are, but writes the last two back, so
	/// the save marker key exists afterwards and the next Awake loads these values.
	/// </summary>
	public static void SetStandartValues() 
    {
		Datas.camx = 0f;
		Datas.camy = 14f;
		Datas.camz = -18f;
		Datas.anglex = 25f;
		Datas.angley = 0f;
		Datas.anglez = 0f;
		Datas.sliderMassVal = 1;
		Datas.sliderDragVal = 0;
		Datas.sliderShootStrenghtVal = 1;
		Datas.sliderFrictiontVal = 1f;
		Datas.sliderBouncinessVal = 0f;
		Datas.gravity = -9.81f;

		PlayerPrefs.SetInt("shootObject", Datas.shootObject);
		PlayerPrefs.SetInt("buildObject", Datas.buildObject);
		PlayerPrefs.SetInt("sliderMassVal", Datas.sliderMassVal);
		PlayerPrefs.SetInt("sliderDragVal", Datas.sliderDragVal);
		PlayerPrefs.SetFloat("sliderFrictiontVal", Datas.sliderFrictiontVal);
		PlayerPrefs.SetFloat("sliderBouncinessVal", Datas.sliderBouncinessVal);
		PlayerPrefs.SetInt("sliderShootStrenghtVal", Datas.sliderShootStrenghtVal);
		PlayerPrefs.SetFloat("camx", Datas.camx);
		PlayerPrefs.SetFloat("camy", Datas.camy);
		PlayerPrefs.SetFloat("camz", Datas.camz);
		PlayerPrefs.SetFloat("anglex", Datas.anglex);
		PlayerPrefs.SetFloat("angley", Datas.angley);
		PlayerPrefs.SetFloat("anglez", Datas.anglez);
		PlayerPrefs.Save();
	}
}
