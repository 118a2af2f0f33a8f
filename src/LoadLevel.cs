/*
 * Sets up a play scene from the shared Datas values: spawns the chosen structure, applies the mass
 * slider to the blocks, shows the chosen projectile's sprite and localized name, and moves the
 * main camera to the saved pose. Start runs these steps once in that order. Structures are
 * numbered 1 to 6, and projectiles 1 to 12 in groups of three sizes: spheres, bombs, black holes
 * and white holes. Values outside these ranges spawn nothing and leave the sprite and label as
 * authored.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoadLevel : MonoBehaviour
{
    /// <summary>
    /// Each prefab is spawned at its own stored position, so it must be authored at the place where
    /// it should appear.
    /// </summary>
    public GameObject TowerPrefab;
    public GameObject HollowCubePrefab;
    public GameObject WallPrefab;
    public GameObject GiantCubePrefab;
    public GameObject BlackHolePrefab;
    public GameObject WhiteHolePrefab;
    public TextMeshProUGUI text;
    /// <summary>
    /// Receives the sprite of the projectile chosen by Datas.shootObject.
    /// </summary>
    public Image imgShoot;
    public Sprite imgSphere1;
    public Sprite imgSphere2;
    public Sprite imgSphere3;

    public Sprite imgBomb1;
    public Sprite imgBomb2;
    public Sprite imgBomb3;

    public Sprite imgBlackHole1;
    public Sprite imgBlackHole2;
    public Sprite imgBlackHole3;

    public Sprite imgWhiteHole1;
    public Sprite imgWhiteHole2;
    public Sprite imgWhiteHole3;

    /// <summary>
    /// The structure is spawned before the mass pass because that pass only finds blocks already in
    /// the scene. The camera move needs a camera tagged MainCamera, since Camera.main is null
    /// otherwise.
    /// </summary>
    private void Start()
    {
        getBuildObject();
        getImgObject();
        changeText();
        getCameraPos();
    }

    /// <summary>
    /// Spawns with identity rotation, whatever rotation the prefab holds.
    /// </summary>
    void getBuildObject()
    {
        if (Datas.buildObject == 1)
        {
            Instantiate(TowerPrefab, TowerPrefab.transform.position, Quaternion.identity);
        }
        else if (Datas.buildObject == 2)
        {
            Instantiate(HollowCubePrefab, HollowCubePrefab.transform.position, Quaternion.identity);
        }
        else if (Datas.buildObject == 3)
        {
            Instantiate(WallPrefab, WallPrefab.transform.position, Quaternion.identity);
        }
        else if (Datas.buildObject == 4)
        {
            Instantiate(GiantCubePrefab, GiantCubePrefab.transform.position, Quaternion.identity);
        }
        else if (Datas.buildObject == 5)
        {
            Instantiate(BlackHolePrefab, BlackHolePrefab.transform.position, Quaternion.identity);
        }
        else if (Datas.buildObject == 6)
        {
            Instantiate(WhiteHolePrefab, WhiteHolePrefab.transform.position, Quaternion.identity);
        }

        // Searches the whole scene, so every object tagged "block" gets the mass, not only the new
        // structure, and each one must carry a Rigidbody or setting the mass throws. The int
        // slider value becomes a float mass, so 3 gives 3.0.
        GameObject[] blocks = GameObject.FindGameObjectsWithTag("block");
        foreach (GameObject block in blocks)
        {
            block.GetComponent<Rigidbody>().mass = Datas.sliderMassVal;
        }

    }

    /// <summary>
    /// Sets only the sprite. changeText then sets the same sprite again along with the label, so
    /// this pass is what shows the sprite when the language is neither 0 nor 1.
    /// </summary>
    void getImgObject()
    {
        if (Datas.shootObject == 1)
        { imgShoot.sprite = imgSphere1; }
        else if (Datas.shootObject == 2)
        { imgShoot.sprite = imgSphere2; }
        else if (Datas.shootObject == 3)
        { imgShoot.sprite = imgSphere3; }
        else if (Datas.shootObject == 4)
        { imgShoot.sprite = imgBomb1; }
        else if (Datas.shootObject == 5)
        { imgShoot.sprite = imgBomb2; }
        else if (Datas.shootObject == 6)
        { imgShoot.sprite = imgBomb3; }
        else if (Datas.shootObject == 7)
        { imgShoot.sprite = imgBlackHole1; }
        else if (Datas.shootObject == 8)
        { imgShoot.sprite = imgBlackHole2; }
        else if (Datas.shootObject == 9)
        { imgShoot.sprite = imgBlackHole3; }
        else if (Datas.shootObject == 10)
        { imgShoot.sprite = imgWhiteHole1; }
        else if (Datas.shootObject == 11)
        { imgShoot.sprite = imgWhiteHole2; }
        else if (Datas.shootObject == 12)
        { imgShoot.sprite = imgWhiteHole3; }
    }

    /// <summary>
    /// Within each group of three the order is small, medium, big. For example, shootObject 8 is
    /// the second of the black hole group (7 to 9), so it shows the medium black hole sprite and
    /// name.
    /// </summary>
    void changeText()
    {
        if (Datas.language == 1)
        {
            if (Datas.shootObject == 1)
            {
                imgShoot.sprite = imgSphere1;
                text.text = "Small sphere";
            }
            else if (Datas.shootObject == 2)
            {
                imgShoot.sprite = imgSphere2;
                text.text = "Medium sphere";
            }
            else if (Datas.shootObject == 3)
            {
                imgShoot.sprite = imgSphere3;
                text.text = "Big sphere";
            }
            else if (Datas.shootObject == 4)
            {
                imgShoot.sprite = imgBomb1;
                text.text = "Small Bomb";
            }
            else if (Datas.shootObject == 5)
            {
                imgShoot.sprite = imgBomb2;
                text.text = "Medium Bomb";
            }
            else if (Datas.shootObject == 6)
            {
                imgShoot.sprite = imgBomb3;
                text.text = "Big Bomb";
            }
            else if (Datas.shootObject == 7)
            {
                imgShoot.sprite = imgBlackHole1;
                text.text = "Small Black hole";
            }
            else if (Datas.shootObject == 8)
            {
                imgShoot.sprite = imgBlackHole2;
                text.text = "Medium Black hole";
            }
            else if (Datas.shootObject == 9)
            {
                imgShoot.sprite = imgBlackHole3;
                text.text = "Big Black hole";
            }
            else if (Datas.shootObject == 10)
            {
                imgShoot.sprite = imgWhiteHole1;
                text.text = "Small White hole";
            }
            else if (Datas.shootObject == 11)
            {
                imgShoot.sprite = imgWhiteHole2;
                text.text = "Medium White hole";
            }
            else if (Datas.shootObject == 12)
            {
                imgShoot.sprite = imgWhiteHole3;
                text.text = "Big White hole";
            }
        }
        else if (Datas.language == 0)
        {
            if (Datas.shootObject == 1)
            {
                imgShoot.sprite = imgSphere1;
                text.text = "Малая сфера";
            }
            else if (Datas.shootObject == 2)
            {
                imgShoot.sprite = imgSphere2;
                text.text = "Средняя сфера";
            }
            else if (Datas.shootObject == 3)
            {
                imgShoot.sprite = imgSphere3;
                text.text = "Большая сфера";
            }
            else if (Datas.shootObject == 4)
            {
                imgShoot.sprite = imgBomb1;
                text.text = "Малая Бомба";
            }
            else if (Datas.shootObject == 5)
            {
                imgShoot.sprite = imgBomb2;
                text.text = "Средняя Бомба";
            }
            else if (Datas.shootObject == 6)
            {
                imgShoot.sprite = imgBomb3;
                text.text = "Большая Бомба";
            }
            else if (Datas.shootObject == 7)
            {
                imgShoot.sprite = imgBlackHole1;
                text.text = "Малая Чёрная дыра";
            }
            else if (Datas.shootObject == 8)
            {
                imgShoot.sprite = imgBlackHole2;
                text.text = "Средняя Чёрная дыра";
            }
            else if (Datas.shootObject == 9)
            {
                imgShoot.sprite = imgBlackHole3;
                text.text = "Большая Чёрная дыра";
            }
            else if (Datas.shootObject == 10)
            {
                imgShoot.sprite = imgWhiteHole1;
                text.text = "Малая Белая дыра";
            }
            else if (Datas.shootObject == 11)
            {
                imgShoot.sprite = imgWhiteHole2;
                text.text = "Средняя Белая дыра";
            }
            else if (Datas.shootObject == 12)
            {
                imgShoot.sprite = imgWhiteHole3;
                text.text = "Большая Белая дыра";
            }
        }

    }

    /// <summary>
    /// Sets world position and Euler angles directly from Datas; the defaults put the camera at (0,
    /// 14, -18), tilted 25 degrees downward around x.
    /// </summary>
    public void getCameraPos()
    {
        Camera.main.transform.position = new Vector3(Datas.camx, Datas.camy, Datas.camz);
        Camera.main.transform.eulerAngles = new Vector3(Datas.anglex, Datas.angley, Datas.anglez);
    }
}
