using UnityEngine;

/// <summary>
/// The one game manager, kept across level loads: the chosen mode and car, the race's player and the
/// race's state, with the events the race's scripts listen to.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public enum GameMode
    {
        Standart,
        Arcade,
        Mission,
        TimeRace,
        Police,
        Hunter,
        Bot,
        DailyBonus
    }

    public GameMode currentGameMode;
    public CarManager.PlayerCar currentPlayerCar;

    public bool endRace;
    public bool crash;
    public bool pause;

    public delegate void OnRaceEvent();
    public static event OnRaceEvent onEndRace;
    public static event OnRaceEvent onRestart;
    public static event OnRaceEvent onCrash;
    public static event OnRaceEvent onUseJump;

    private RCC_CarControllerV3 m_player;
    private bool m_useJump;

    void Awake()
    {
        // A level that holds its own manager keeps the one already running.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// The car tagged "Player" in the loaded race, looked up again once the level that held the last
    /// one is gone.
    /// </summary>
    public RCC_CarControllerV3 player
    {
        get
        {
            GameObject car = m_player ? null : GameObject.FindWithTag("Player");
            if (car)
            {
                m_player = car.GetComponent<RCC_CarControllerV3>();
            }
            return m_player;
        }
    }

    /// <summary>
    /// Setting it true raises onUseJump.
    /// </summary>
    public bool useJump
    {
        get { return m_useJump; }
        set
        {
            m_useJump = value;
            if (value && onUseJump != null)
            {
                onUseJump();
            }
        }
    }

    public void EndRace()
    {
        endRace = true;
        if (onEndRace != null)
        {
            onEndRace();
        }
    }

    public void Restart()
    {
        crash = false;
        endRace = false;
        if (onRestart != null)
        {
            onRestart();
        }
    }

    /// <summary>
    /// Called when the player's car hits the traffic.
    /// </summary>
    public void Crash()
    {
        crash = true;
        if (onCrash != null)
        {
            onCrash();
        }
    }

    /// <summary>
    /// Called before leaving a race: the race's events and flags are cleared.
    /// </summary>
    public void ExitGameplay()
    {
        onEndRace = null;
        onRestart = null;
        onCrash = null;
        onUseJump = null;
        endRace = false;
        crash = false;
        pause = false;
        m_useJump = false;
    }
}
