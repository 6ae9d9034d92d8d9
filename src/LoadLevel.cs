/*
 * Scene loading for button callbacks, by build index and asynchronous; reloading also clears
 * "UsedSecondChanse" and exits gameplay.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

    public void LoadNextLevel()
    {
        Application.LoadLevelAsync(Application.loadedLevel + 1);
    }

    public void LoadLevelNum(int num)
    {
        Application.LoadLevelAsync(num);
    }

    public void ReLoadLevel()
    {
        PlayerPrefs.DeleteKey("UsedSecondChanse");
        Application.LoadLevelAsync(Application.loadedLevel);
        GameManager.Instance.ExitGameplay();
    }
}
