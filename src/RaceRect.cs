using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Класс панели заезда
/// </summary>
public class RaceRect : MonoBehaviour
{
    public int numRace;     //Номер гонки
    public Text typeRaceText;    //Описание типа гонки
    public Text targetRaceText;   //Описание цели гонки
    public Transform rootStars;    //Корневой объект звезд
    public GameObject completeRect;   //Обтекание, сигнализирующее о прохождении гонки
    public GameObject RaceWindow;     //Окно заезда
    public Image modeImage;      //Изображение режима гонки

    void Awake()
    {
        Show();
    }

    /// <summary>
    /// Rebuilds the text on every activation, not only the first.
    /// </summary>
    void OnEnable()
    {
        Show();
    }

    /// <summary>
    /// Выбрать заезд
    /// </summary>
    public void Play()
    {
        Chapters.Instance.currentRace = numRace;
        ClickSound.Instance.PlaySound();
        RaceWindow.SetActive(true);
    }

    /// <summary>
    /// Определить текст к гонке
    /// </summary>
    public void Show()
    {
        targetRaceText.text = Chapters.Instance.GetCurrentChapter().races[numRace].lastRecord.GetTargetString();

        // The mode of the first star requirement decides; Mission races keep only the text before
        // the first space.
        if (Chapters.Instance.GetCurrentChapter().races[numRace].starsReqirements[0].mode == GameManager.GameMode.Mission)
        {
            targetRaceText.text = targetRaceText.text.Split(' ')[0];
        }
    }
}
