/*
 * Lets a pair of arrow buttons cycle the structure to build through values 1 to 6 in
 * Datas.buildObject, showing the matching sprite and localized name. Start draws the current
 * choice once, and each OnClick steps the shared value and redraws. The value lives only in the
 * static field here and reaches PlayerPrefs through Datas.SaveData.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ChangeTower : MonoBehaviour
{
    /// <summary>
    /// 0 for the previous-structure button, 1 for the next; any other value jumps to 6.
    /// </summary>
    public int btId;
    public TextMeshProUGUI text;
    public Image imgBuild;
    public Sprite imgTower;
    public Sprite imgHollowCube;
    public Sprite imgWall;
    public Sprite imgGiantCube;
    public Sprite imgBlackHole;
    public Sprite imgWhiteHole;

    private void Start()
    {
        changeData();
    }

    public void OnClick()
    {
        // Cycles with wraparound: btId 1 on 6 gives 1, btId 0 on 1 gives 6, and in between 3
        // becomes 2 or 4.
        if (btId == 0 && Datas.buildObject > 1)
        {
            Datas.buildObject--;
        }
        else if (btId == 1 && Datas.buildObject < 6)
        {
            Datas.buildObject++;
        }
        else if (btId == 1 && Datas.buildObject >= 6)
        {
            Datas.buildObject = 1;
        }
        else
        {
            Datas.buildObject = 6;
        }

        changeData();
    }

    /// <summary>
    /// Language is read from PlayerPrefs rather than the static field, so a value written by
    /// ChangeLanguage shows on the next click; a missing key reads as 0, Russian. Sprite and name
    /// are set together for buildObject 1 to 6; any other value, or a language outside 0 and 1,
    /// leaves the image and label as they were.
    /// </summary>
    void changeData()
    {
        Datas.language = PlayerPrefs.GetInt("language");

        if (Datas.language == 1)
        {
            if (Datas.buildObject == 1)
            {
                imgBuild.sprite = imgTower;
                text.text = "Tower";
            }
            else if (Datas.buildObject == 2)
            {
                imgBuild.sprite = imgHollowCube;
                text.text = "Hollow Cube";
            }
            else if (Datas.buildObject == 3)
            {
                imgBuild.sprite = imgWall;
                text.text = "Wall";
            }
            else if (Datas.buildObject == 4)
            {
                imgBuild.sprite = imgGiantCube;
                text.text = "Giant Cube";
            }
            else if (Datas.buildObject == 5)
            {
                imgBuild.sprite = imgBlackHole;
                text.text = "Black Hole";
            }
            else if (Datas.buildObject == 6)
            {
                imgBuild.sprite = imgWhiteHole;
                text.text = "White Hole";
            }
        }
        else if (Datas.language == 0)
        {

            if (Datas.buildObject == 1)
            {
                imgBuild.sprite = imgTower;
                text.text = "Башня";
            }
            else if (Datas.buildObject == 2)
            {
                imgBuild.sprite = imgHollowCube;
                text.text = "Полый Куб";
            }
            else if (Datas.buildObject == 3)
            {
                imgBuild.sprite = imgWall;
                text.text = "Стена";
            }
            else if (Datas.buildObject == 4)
            {
                imgBuild.sprite = imgGiantCube;
                text.text = "Гигантский куб";
            }
            else if (Datas.buildObject == 5)
            {
                imgBuild.sprite = imgBlackHole;
                text.text = "Чёрная дыра";
            }
            else if (Datas.buildObject == 6)
            {
                imgBuild.sprite = imgWhiteHole;
                text.text = "Белая дыра";
            }
        }

    }
}
