/*
 * Keeps the tutorial object active only on the first run: it sets "EndTutorial" then and
 * deactivates itself on later runs. LoadMenu exits gameplay and opens the loading scene with
 * MainMenu as its target.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.GetInt("EndTutorial") != 1)
            PlayerPrefs.SetInt("EndTutorial", 1);
        else
            gameObject.SetActive(false);
    }

    public void LoadMenu()
    {
        // Load scene menu
        PlayerPrefs.SetString("LoadLevelName", "MainMenu");
        PlayerPrefs.SetInt("EnableSelectChapter", 1);
        GameManager.Instance.ExitGameplay();
        Application.LoadLevel("LoadingScene");
    }
}
