/*
 * Shows a level button's earned stars. On Start it reads the level number from the object's name
 * and checks the count stored under "<number>LevelNumber". For a count of 1, 2 or 3 it hides that
 * many disabled-star overlays and writes the same count back.
 */
using UnityEngine;

public class LevelStarsHandler : MonoBehaviour {

    public GameObject[] DisabledStars;
    private int miLevelNumber;
	// Use this for initialization
	void Start () 
    {
        miLevelNumber = getLevelNumber();
        SerStars();   
 
	}
    private void OneStar()
    {
        DisabledStars[0].SetActive(false);
        PlayerPrefs.SetInt(miLevelNumber + "LevelNumber", 1);
    }
    private void TwoStars()
    {
        DisabledStars[0].SetActive(false);
        DisabledStars[1].SetActive(false);
        PlayerPrefs.SetInt(miLevelNumber + "LevelNumber", 2);

    }
    private void ThreeStars()
    {
        DisabledStars[0].SetActive(false);
        DisabledStars[1].SetActive(false);
        DisabledStars[2].SetActive(false);
        PlayerPrefs.SetInt(miLevelNumber + "LevelNumber", 3);
    }
    private int getLevelNumber()
    {
        string pStr = this.gameObject.name;
        // Drops the first five characters of the name and parses the rest, so "Stage07" gives 7. A
        // name shorter than five characters, or a non-numeric remainder, throws.
        var newText = pStr.Substring(5, pStr.Length - 5);
        return int.Parse(newText);
    }
    private void SerStars()
    {
        // A value of 0, the default for an unfinished level, and any value above 3 leave every
        // overlay showing.
        if (PlayerPrefs.GetInt(miLevelNumber + "LevelNumber") == 1)
        { OneStar();}

        else if (PlayerPrefs.GetInt(miLevelNumber + "LevelNumber") == 2)
        { TwoStars(); }

        else if (PlayerPrefs.GetInt(miLevelNumber + "LevelNumber") == 3)
        { ThreeStars(); }
    }
}
