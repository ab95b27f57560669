/*
 * Runs the game's screens: nine panels, of which each switching method leaves exactly one active,
 * plus button handlers that post notifications to the rest of the game. Awake caches the panels
 * and the result text fields by name and reads an ads identifier from a config asset. Start
 * subscribes to GameOver, GameWins and Exit and then shows either the settings panel or the main
 * menu. The start methods charge lives, post StartGame with a mode number and then ContinueGame,
 * which GeneratorItems observes to begin spawning. PauseGame and Exit post the notifications that
 * make the generator stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiManager : MonoBehaviour
{
    /// <summary>
    /// These are the nine screen panels, all children of the GuiManager object. Every switching
    /// method below sets all nine, one to true and the rest to false.
    /// </summary>
    private GameObject ObjGuiGame, ObjGuiPause, ObjGuiGameover, ObjGuiMainMenu, ObjGuiGameWins, ObjGuiShop, ObjGuiTutorial, ObjGuiSettings, ObjGuiNoLife;
    /// <summary>
    /// These are the result texts: score and games played on the game over panel and, in the next
    /// declaration, six fields on the wins panel. Only GameOver and GameWins write to them.
    /// </summary>
    private GameObject ObjTextScoreGameOver, ObjGamePlaysGameOver, ObjTextScoreGameWins, ObjTextMaxScoreGameWins, ObjTextTotalScoreGameWins;
    private GameObject ObjGamePlaysGameWins, ObjGamesWinsGameWins, ObjPorcentGamesGameWins;
    /// <summary>
    /// Filled by ProcessGameDataFromString. It stays null if no config line matches.
    /// </summary>
    string UnityADS;

    // Use this for initialization
    void Awake()
    {
        // Each panel is found through its parent with transform.Find, which also finds inactive
        // children, and is switched on at once. The text lookups further down use GameObject.Find,
        // which only returns active objects, so GuiGameOver and GuiGameWins must already be active
        // when those calls run.
        ObjGuiNoLife = GameObject.Find("GuiManager").transform.Find("GuiNoLife").gameObject;
        ObjGuiNoLife.SetActive(true);

        ObjGuiTutorial = GameObject.Find("GuiManager").transform.Find("GuiTutorial").gameObject;
        ObjGuiTutorial.SetActive(true);

        ObjGuiSettings = GameObject.Find("GuiManager").transform.Find("GuiSettings").gameObject;
        ObjGuiSettings.SetActive(true);

        ObjGuiGame = GameObject.Find("GuiManager").transform.Find("GuiGame").gameObject;
        ObjGuiGame.SetActive(true);

        ObjGuiPause = GameObject.Find("GuiManager").transform.Find("GuiPause").gameObject;
        ObjGuiPause.SetActive(true);

        ObjGuiGameover = GameObject.Find("GuiManager").transform.Find("GuiGameOver").gameObject;
        ObjGuiGameover.SetActive(true);

        ObjGuiMainMenu = GameObject.Find("GuiManager").transform.Find("GuiMainMenu").gameObject;
        ObjGuiMainMenu.SetActive(true);

        ObjGuiGameWins = GameObject.Find("GuiManager").transform.Find("GuiGameWins").gameObject;
        ObjGuiGameWins.SetActive(true);

        ObjGuiShop = GameObject.Find("GuiManager").transform.Find("GuiShop").gameObject;
        ObjGuiShop.SetActive(true);

        // If GuiGameOver were not active here, GameObject.Find would return null and the
        // .transform access would throw.
        ObjTextScoreGameOver = GameObject.Find("GuiGameOver").transform.Find("TextScore").gameObject;

        ObjGamePlaysGameOver = GameObject.Find("GuiGameOver").transform.Find("TextGamePlay").gameObject;

        ObjTextScoreGameWins = GameObject.Find("GuiGameWins").transform.Find("TextScore").gameObject;

        ObjTextMaxScoreGameWins = GameObject.Find("GuiGameWins").transform.Find("TextMaxScore").gameObject;

        ObjTextTotalScoreGameWins = GameObject.Find("GuiGameWins").transform.Find("TextTotalScore").gameObject;

        ObjGamePlaysGameWins = GameObject.Find("GuiGameWins").transform.Find("TextGamePlay").gameObject;

        ObjGamesWinsGameWins = GameObject.Find("GuiGameWins").transform.Find("TextGameWins").gameObject;

        ObjPorcentGamesGameWins = GameObject.Find("GuiGameWins").transform.Find("TextPorcentWins").gameObject;

        // Reads the config last. All panels stay active until Start picks the first screen.
        LoadCONFIG();
    }
    private void Start()
    {
        // The subscribed names match this class's public GameOver, GameWins and Exit methods.
        NotificationCenter.DefaultCenter().AddObserver(this, "GameOver");
        NotificationCenter.DefaultCenter().AddObserver(this, "GameWins");
        NotificationCenter.DefaultCenter().AddObserver(this, "Exit");
        // With IdiomaSelect 0 the first screen is the settings panel. Any other value goes to the
        // main menu through Exit, so SoundButton and ExitGame are posted at launch.
        if (GameManager.gamemanager.IdiomaSelect == 0)
        {
            Settings();
        }
        else
        {
            Exit();
        }
    }
    void LoadCONFIG()
    {
        // If the asset is missing or is not a TextAsset, the as cast gives null and reading .text
        // throws, which ends Awake at this point.
        TextAsset configText = Resources.Load("Config/CONFIG") as TextAsset;
        ProcessGameDataFromString(configText.text);
    }
    void ProcessGameDataFromString(string configText)
    {
        // Splits on line feeds only and drops empty lines. A carriage return left at the end of a
        // line is removed by the Trim below.
        string[] lines = configText.Split(new[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string line in lines)
        {
            // The key must be followed by a space. Replace removes every occurrence of ADSGOOGLEID
            // in the line and Trim strips the spaces, so "ADSGOOGLEID abc" gives "abc". If several
            // lines match, the last one wins.
            if (line.StartsWith("ADSGOOGLEID "))
            {
                UnityADS = line.Replace("ADSGOOGLEID", string.Empty).Trim();
            }
        }
    }
    public void GameWins()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        // Copies six GameManager statistics as text, so the panel shows the values current when
        // this runs. Later changes appear only on the next call.
        ObjTextScoreGameWins.GetComponent<Text>().text = GameManager.gamemanager.Coin.ToString();
        ObjTextMaxScoreGameWins.GetComponent<Text>().text = GameManager.gamemanager.MaxCoin.ToString();
        ObjTextTotalScoreGameWins.GetComponent<Text>().text = GameManager.gamemanager.TotalCoin.ToString();
        ObjGamePlaysGameWins.GetComponent<Text>().text = GameManager.gamemanager.GamesPlays.ToString();
        ObjGamesWinsGameWins.GetComponent<Text>().text = GameManager.gamemanager.GamesWins.ToString();
        ObjPorcentGamesGameWins.GetComponent<Text>().text = GameManager.gamemanager.PorcentGameWins.ToString();
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiGameWins.SetActive(true);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
    }

    public void GameOver()
    {
        // Unlike GameWins, this fills only the score and games played, and it posts no button
        // sound.
        ObjTextScoreGameOver.GetComponent<Text>().text = GameManager.gamemanager.Coin.ToString();
        ObjGamePlaysGameOver.GetComponent<Text>().text = GameManager.gamemanager.GamesPlays.ToString();
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(true);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
    }
    public void PauseGame()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        // GeneratorItems observes PauseGame and sets End, so no further items spawn. This class
        // does not subscribe to PauseGame itself, so posting it does not call back into this
        // method.
        NotificationCenter.DefaultCenter().PostNotification(this, "PauseGame");
        ObjGuiPause.SetActive(true);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
    }

    public void Free()
    {
        // Grants one life through AddLife, then returns to the main menu via Exit, which adds its
        // own button sound and ExitGame.
        NotificationCenter.DefaultCenter().PostNotification(this, "AddLife", 1);
        Exit();
    }

    public void ContinueGame()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        // GeneratorItems answers ContinueGame by clearing End and scheduling its first spawn after
        // TimeGenerate seconds, so items do not appear the instant play resumes.
        NotificationCenter.DefaultCenter().PostNotification(this, "ContinueGame");
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(true);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
    }

    /// <summary>
    /// Normal mode costs one life. With Life 0 the no-life panel appears instead, as in time mode.
    /// </summary>
    public void StartGameNormalMode()
    {
        if (GameManager.gamemanager.Life < 1)
        {
            NoLife();
            return;
        }
        // Charges one life, then posts StartGame with mode 1, which GeneratorItems stores to spawn
        // from Items. ContinueGame comes last and starts the spawn timer.
        NotificationCenter.DefaultCenter().PostNotification(this, "RestLife", 1);
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(true);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
        NotificationCenter.DefaultCenter().PostNotification(this, "StartGame",1);
        NotificationCenter.DefaultCenter().PostNotification(this, "ContinueGame");
    }
    public void StartGameTimeMode()
    {
        // Time mode costs two lives, so with Life at 1 or 0 only the no-life panel appears and
        // nothing is posted. Mode 2 makes GeneratorItems spawn from ItemsModeTime.
        if(GameManager.gamemanager.Life >= 2)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "RestLife", 2);
            NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
            ObjGuiPause.SetActive(false);
            ObjGuiGame.SetActive(true);
            ObjGuiMainMenu.SetActive(false);
            ObjGuiGameover.SetActive(false);
            ObjGuiGameWins.SetActive(false);
            ObjGuiShop.SetActive(false);
            ObjGuiTutorial.SetActive(false);
            ObjGuiSettings.SetActive(false);
            ObjGuiNoLife.SetActive(false);
            NotificationCenter.DefaultCenter().PostNotification(this, "StartGame", 2);
            NotificationCenter.DefaultCenter().PostNotification(this, "ContinueGame");
        }
        else
        {
            NoLife();
        } 
    }

    public void NoLife()
    {
        // Switches panels only, with no sound or notifications. Both start methods fall back to it
        // when lives are short.
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(true);
    }
    public void Exit()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        // ExitGame sets End in GeneratorItems, so its spawn chain ends at the next scheduled call.
        // Exit is also subscribed under the name Exit in Start and called from Start at launch.
        NotificationCenter.DefaultCenter().PostNotification(this, "ExitGame");
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(true);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiNoLife.SetActive(false);
        ObjGuiSettings.SetActive(false);
    }
    public void Shop()
    {
        // Switches panels with a button sound and posts nothing else.
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(true);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
    }

    public void Help()
    {
        // Switches panels with a button sound and posts nothing else.
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(true);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
    }

    public void Settings()
    {
        // This is also the first screen from Start when IdiomaSelect is 0, so a button sound is
        // posted at launch.
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(false);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(true);
        ObjGuiNoLife.SetActive(false);
    }
    public void SelectEspañol()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        // Posts ChangueIdioma with 2, then shows the main menu. IdiomaImg and IdiomaText index
        // their arrays with GameManager.IdiomaSelect every frame, so those arrays need an entry
        // for each value in use.
        NotificationCenter.DefaultCenter().PostNotification(this, "ChangueIdioma",2);
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(true);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
    }

    public void SelectEnglish()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        // Same as SelectEspañol, but posts language number 1.
        NotificationCenter.DefaultCenter().PostNotification(this, "ChangueIdioma", 1);
        ObjGuiPause.SetActive(false);
        ObjGuiGame.SetActive(false);
        ObjGuiMainMenu.SetActive(true);
        ObjGuiGameover.SetActive(false);
        ObjGuiGameWins.SetActive(false);
        ObjGuiShop.SetActive(false);
        ObjGuiTutorial.SetActive(false);
        ObjGuiSettings.SetActive(false);
        ObjGuiNoLife.SetActive(false);
    }

}
