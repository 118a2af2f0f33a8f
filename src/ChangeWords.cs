/*
 * Fills eleven labels in English when Datas.language is 1 or in Russian when it is 0, once in
 * Start. A language outside 0 and 1 leaves every label as authored, and because nothing reruns
 * this, a later language change in the same scene is not shown.
 */
using TMPro;
using UnityEngine;

public class ChangeWords : MonoBehaviour
{
	public TextMeshProUGUI ShootingText;
	public TextMeshProUGUI MenuText;
	public TextMeshProUGUI RebuildText;
	public TextMeshProUGUI StandartValuesText;
	public TextMeshProUGUI BouncinessText;
	public TextMeshProUGUI ShootStrenghtText;
	public TextMeshProUGUI FrictionText;
	public TextMeshProUGUI DragText;
	public TextMeshProUGUI GravityScaleText;
	public TextMeshProUGUI MassBlocksText;
	public TextMeshProUGUI ZoomText;

	/// <summary>
	/// Relies on the static Datas.language, which survives scene loads and is filled by Datas.Awake
	/// when a save exists.
	/// </summary>
	void Start()
	{
		if (Datas.language == 1)
		{
			ShootingText.text = "Shooting";
			MenuText.text = "Menu";
			RebuildText.text = "Rebuild";
			StandartValuesText.text = "Set standart values";
			BouncinessText.text = "Bounciness";
			ShootStrenghtText.text = "Shoot strength";
			FrictionText.text = "Friction";
			DragText.text = "Drag";
			GravityScaleText.text = "Gravity scale";
			MassBlocksText.text = "Mass blocks";
			ZoomText.text = "Zoom";
		}
		else if (Datas.language == 0)
		{
			ShootingText.text = "Стрельба";
			MenuText.text = "Меню";
			RebuildText.text = "Перестроить";
			StandartValuesText.text = "Стандартные значения";
			BouncinessText.text = "Прыгучесть";
			ShootStrenghtText.text = "Сила выстрела";
			FrictionText.text = "Трение";
			DragText.text = "Сопротивление";
			GravityScaleText.text = "Гравитация";
			MassBlocksText.text = "Масса блоков";
			ZoomText.text = "Приближение";
		}
	}
}
