/*
 * Toggles the interface language between 0 (Russian) and 1 (English), keeps the choice in
 * PlayerPrefs under "language", and relabels the language button, the start button and the chosen
 * structure's name. Datas.language is reloaded from PlayerPrefs before each step, so the stored
 * key decides the next toggle.
 */
using UnityEngine;
using TMPro;

public class ChangeLanguage : MonoBehaviour
{
    public TextMeshProUGUI textLanguage;
    public TextMeshProUGUI textStart;
    public TextMeshProUGUI text;
    /// <summary>
    /// 0 steps down and 1 steps up, yet with languages 0 and 1 both buttons end up flipping the
    /// language; any other value sets English.
    /// </summary>
    public int btId;

    public void changeLanguage()
    {
        // On first use the stored language is seeded to Russian, which a missing key reads as
        // elsewhere, so the first press switches to English.
        if (!PlayerPrefs.HasKey("language"))
        {
            PlayerPrefs.SetInt("language", 0);
        }
        Datas.language = PlayerPrefs.GetInt("language");

        // Steps with wraparound over 0..1: btId 1 on 0 gives 1 and on 1 gives 0; btId 0 on 1 gives
        // 0, and on 0 it falls to the last branch and gives 1.
        if (btId == 0 && Datas.language > 0)
        {
            Datas.language--;
        }
        else if (btId == 1 && Datas.language < 1)
        {
            Datas.language++;
        }
        else if (btId == 1 && Datas.language >= 1)
        {
            Datas.language = 0;
        }
        else
        {
            Datas.language = 1;
        }

        // Written back at once so ChangeTower.changeData, which rereads this key, shows the new
        // language; the flush to disk happens in Datas.SaveData.
        PlayerPrefs.SetInt("language", Datas.language);

        getLanguage();

    }

    

    /// <summary>
    /// The structure name covers buildObject 1 to 6 and is left unchanged for other values; a
    /// language other than 0 or 1 changes nothing.
    /// </summary>
    void getLanguage()
    {

        if (Datas.language == 0)
        {
            textLanguage.text = "Русский";
            textStart.text = "Начать";
            if(Datas.buildObject == 1)
            {
                text.text = "Башня";
            }
            else if(Datas.buildObject == 2)
            {
                text.text = "Полый Куб";
            }
            else if(Datas.buildObject == 3)
            {
                text.text = "Стена";
            }
            else if(Datas.buildObject == 4)
            {
                text.text = "Гигантский куб";
            }
            else if(Datas.buildObject == 5)
            {
                text.text = "Чёрная дыра";
            }
            else if(Datas.buildObject == 6)
            {
                text.text = "Белая дыра";
            }
        }
        else if (Datas.language == 1)
        {
            textLanguage.text = "English";
            textStart.text = "Start";
            if (Datas.buildObject == 1)
            {
                text.text = "Tower";
            }
            else if (Datas.buildObject == 2)
            {
                text.text = "Hollow Cube";
            }
            else if (Datas.buildObject == 3)
            {
                text.text = "Wall";
            }
            else if (Datas.buildObject == 4)
            {
                text.text = "Giant Cube";
            }
            else if (Datas.buildObject == 5)
            {
                text.text = "Black Hole";
            }
            else if (Datas.buildObject == 6)
            {
                text.text = "White Hole";
            }

        }

    }
}
