using UnityEngine;

/// <summary>
/// Persistent bootstrap that installs the inspector chapters, cars and purchases and loads the saved
/// ones over them.
/// </summary>
public class GameDataMono : MonoBehaviour
{
    public Chapters initChapters;
    public CarManager initCarManager;
    public GamePurchaseManager initPurchaser;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Chapters.Instance = initChapters;
        CarManager.Instance = initCarManager;
        GamePurchaseManager.Instance = initPurchaser;
        SaveLoadData.LoadChapters();
        SaveLoadData.LoadCar();
        SaveLoadData.LoadPurchaser();
    }
}
