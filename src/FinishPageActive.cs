/*
 * Tracks a star rating for the current level scene, removing star objects as the rating drops. On
 * finishing, it saves the rating and unlocks the next level in a 30-slot array kept in player
 * prefs. Start must run before finishPanelOpen, because it reads the level number and loads that
 * array.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishPageActive : MonoBehaviour
{

    public GameObject[] controlPanel;
    public GameObject finishPanel;
    public GameObject finishObject;
    public GameObject gameOverPanel;
    public PlayerControls _controls;
   
    public int levelCount;
    public GameObject[] _star;
    private int[] _levelControls;
    public int starCount=3;
    // Use this for initialization
    void Start()
    {
        starCount = 3;
        // Splits on the underscore character, so a scene named "level_7" gives a levelCount of 7.
        string[] parts = Application.loadedLevelName.Split("_"[0]);
        levelCount = int.Parse(parts[1]);
        _levelControls = PlayerPrefsX.GetIntArray("levelControl", -1, 30);
        // A -1 marks a locked slot; on first run the first level is opened with zero stars.
        if (_levelControls[0] == -1)
        {

            _levelControls[0] = 0;
            PlayerPrefsX.SetIntArray("levelControl", _levelControls);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Each rating removes only the star at its own index.
        if (starCount == 2)
        {
            Destroy(_star[2]);
        }
        else if (starCount == 1)
        {
            Destroy(_star[1]);
        }
        else if (starCount == 0)
        {
            Destroy(_star[0]);
        }
    }

    public void finishPanelOpen()
    {
        for (int i = 0; i < controlPanel.Length; i++)
        {
            controlPanel[i].SetActive(false);
        }
        // Skipped on the last slot so index 29 never writes past the array, and when the next level
        // is already open so its saved stars stay.
        if (levelCount + 1 < _levelControls.Length && _levelControls[levelCount + 1] == -1)
        {
            _levelControls[levelCount+1] = 0;
        }
        // Overwrites any rating saved earlier for this level.
        _levelControls[levelCount] = starCount;
        PlayerPrefsX.SetIntArray("levelControl", _levelControls);
      
        finishPanel.SetActive(true);
        finishObject.SetActive(true);
    }

    public void gameOverPanelActive()
    {
        for (int i = 0; i < controlPanel.Length; i++)
        {
            controlPanel[i].SetActive(false);
        }
        gameOverPanel.SetActive(true);
    }

    public void nextLevel()
    {
        // Slot 29 is the last one in the 30-entry array.
        if (levelCount < 29)
        {
            Application.LoadLevel("level_" + (levelCount + 1));
        }
        else
        {
            Application.LoadLevel("Menu");
        }
    }
}
