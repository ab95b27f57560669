/*
 * Drives the whole game through Host: each test opens a fresh PlayerPrefs file seeded with lives,
 * language and total coins, starts the program, then presses buttons, taps spawned cards and
 * advances time. Results are read either from the static GameManager instance or from the text
 * screen that Host.Show returns. The helpers split that screen into panel lines (starting with
 * "["), labelled values (indented as "  name: value") and rising objects (all other lines, ending
 * in a height). A test can call Begin again to start over with new saved data.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program as the example does, from Intro, with its own PlayerPrefs file,
/// then presses, taps and waits, and reads the screen that the example prints.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Read anew on every use rather than cached, so a test that calls Begin a second time sees
    /// whatever the static field holds then.
    /// </summary>
    static GameManager Game
    {
        get { return GameManager.gamemanager; }
    }

    /// <summary>
    /// The defaults of 0 are written as saved values; they are not the same as a key that was never
    /// saved, which gives three lives instead.
    /// </summary>
    static string Begin(int life = 0, int idioma = 0, int totalCoin = 0)
    {
        string file = Path.GetTempFileName();
        // Path.GetTempFileName creates an empty file. It must be opened before the SetInt calls,
        // and they must come before Host.Start so that the start loads them. The path is returned
        // so a test can read the saved text or reopen it.
        PlayerPrefs.Open(file);
        PlayerPrefs.SetInt("Life", life);
        PlayerPrefs.SetInt("IdiomaSelect", idioma);
        PlayerPrefs.SetInt("TotalCoin", totalCoin);
        Host.Start();
        return file;
    }

    static void Press(string button)
    {
        // Fails with the button's name as the message when Host.Press returns false.
        Assert.True(Host.Press(button), button);
    }

    /// <summary>
    /// Puts a card or item of the timed mode's list at the generator, as the generator does.
    /// </summary>
    static void Spawn(string name)
    {
        // Names are looked up in the timed mode's list even during a normal game, and the copy is
        // placed at the generator's position.
        GeneratorItems generator = GameObject.Find("GeneratorItems").GetComponent<GeneratorItems>();
        UnityEngine.Object.Instantiate(Array.Find(generator.ItemsModeTime, item => item.name == name), generator.transform.position, Quaternion.identity);
    }

    static void Touch(string name)
    {
        Spawn(name);
        // Tapping goes by the same name that Spawn looked up.
        Assert.True(Host.Tap(name), name);
    }

    static string[] ScreenLines()
    {
        // Empty lines are dropped, so the screen's blank separators never show up as values.
        return Host.Show().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    static string[] Panels()
    {
        return ScreenLines().Where(line => line.StartsWith("[")).ToArray();
    }

    static string Shown(string name)
    {
        // The prefix is two spaces, the name and ": ", so name.Length + 4 skips it. For "
        // TextCoin: 1", 8 + 4 = 12 leaves "1". Single throws when no line or several lines match.
        return ScreenLines().Single(line => line.StartsWith("  " + name + ": ")).Substring(name.Length + 4);
    }

    static string[] Rising()
    {
        return ScreenLines().Where(line => !line.StartsWith("[") && !line.StartsWith(" ")).ToArray();
    }

    static float Height(string rising)
    {
        // Takes the last space-separated token and parses it with the invariant culture, so a
        // decimal point reads the same under any locale.
        return float.Parse(rising.Substring(rising.LastIndexOf(' ') + 1), CultureInfo.InvariantCulture);
    }

    static void PlaySuit(string suit)
    {
        // Touches the 13 cards of the suit in order, each named as the suit, a space and the
        // number.
        foreach (string number in new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" })
            Touch(suit + " " + number);
    }

    [Fact]
    public void Start_LoadsTheSavedDataAndShowsSettingsUntilALanguageIsSaved()
    {
        Begin(life: 4);
        Assert.Equal(4, Game.Life);
        // With the saved language at 0 the settings panel is shown; with 1 (below) the main menu
        // is shown.
        Assert.Equal(new[] { "[GuiSettings]" }, Panels());

        Begin(idioma: 1);
        Assert.Equal(new[] { "[GuiMainMenu]" }, Panels());

        // A first run, with nothing saved, starts with three lives.
        PlayerPrefs.Open(Path.GetTempFileName());
        Host.Start();
        Assert.Equal(3, Game.Life);
    }

    [Fact]
    public void Language_IsSavedAndShownInTheMenuAndTheNextGamesHint()
    {
        Begin(life: 3);
        Press("SelectEspañol");
        // Choosing Spanish saves language 2 at once, before any game starts.
        Assert.Equal(2, PlayerPrefs.GetInt("IdiomaSelect"));
        Assert.Equal(new[] { "[GuiMainMenu]" }, Panels());
        Assert.Equal("Jugar", Shown("TextPlay"));
        Assert.Equal("Spanish", Shown("ImageTitle"));

        Press("StartGameNormalMode");
        // The hint is built for the first suit in the chosen language.
        Assert.Equal("Construye Líneas  de Trébol Comienza por A", Shown("TextAyuda"));
    }

    [Fact]
    public void Menus_ShowTheirPanelAlone()
    {
        Begin(idioma: 1);
        foreach ((string button, string panel) in new[] { ("Shop", "GuiShop"), ("Help", "GuiTutorial"), ("Settings", "GuiSettings"), ("Exit", "GuiMainMenu") })
        {
            Press(button);
            Assert.Equal(new[] { "[" + panel + "]" }, Panels());
        }
    }

    [Fact]
    public void NormalGame_CostsALifeAndSpawnsARisingCardOrItemEvery2AndAHalfSeconds()
    {
        Begin(life: 3, idioma: 1);
        // A normal game draws from Items alone.
        GameObject.Find("GeneratorItems").GetComponent<GeneratorItems>().ItemsModeTime = null;
        Press("StartGameNormalMode");
        // Starting a normal game takes one of the three lives.
        Assert.Equal(2, Game.Life);
        Assert.Equal(new[] { "[GuiGame]" }, Panels());
        Assert.Equal("Clover", Shown("InfoCollect 1"));
        Assert.Equal("Builds Lines of  Clover Start with A", Shown("TextAyuda"));
        // A normal game shows no countdown line.
        Assert.DoesNotContain(ScreenLines(), line => line.StartsWith("  TimeSeg"));
        Assert.Empty(Rising());

        Host.Wait(2.5f);
        string first = Assert.Single(Rising());
        // The first spawn comes after 2.5 seconds, near the bottom.
        Assert.InRange(Height(first), -6f, -5.9f);

        Host.Wait(2.5f);
        Assert.Equal(2, Rising().Length);
        // After another 2.5 seconds a second object appears, and the first has risen about five
        // units.
        Assert.InRange(Rising().Max(Height), -1.1f, -0.9f);
    }

    [Fact]
    public void TimedGame_CostsTwoLivesCountsDownOnceASecondAndEndsAtZero()
    {
        Begin(life: 2, idioma: 1);
        // A timed game draws from ItemsModeTime alone.
        GameObject.Find("GeneratorItems").GetComponent<GeneratorItems>().Items = null;
        Press("StartGameTimeMode");
        // A timed game takes two lives, and the test starts with exactly two.
        Assert.Equal(0, Game.Life);
        Assert.Equal("350", Shown("TimeSeg"));

        Host.Wait(3);
        // Three waited seconds take the countdown from 350 to 347.
        Assert.Equal("347", Shown("TimeSeg"));
        Assert.Single(Rising());

        // The remaining 347 seconds bring the countdown to zero, which ends the game.
        Host.Wait(347);
        Assert.Equal(new[] { "[GuiGameOver]" }, Panels());
    }

    [Fact]
    public void Cards_TheDueCardPaysACoinAndFillsItsSlotAWrongNumberIsOnlyRemoved()
    {
        Begin(life: 3, idioma: 1);
        Press("StartGameNormalMode");
        Touch("CLOVER A");
        Assert.Equal("1", Shown("TextCoin"));
        // The A of the current suit pays one coin, fills the A slot, moves the next needed number
        // to 2 and is removed.
        Assert.Equal("CLOVER A", Shown("CardCollect A"));
        Assert.Equal(2, Game.NumCardToCollect);
        Assert.Empty(Rising());

        Touch("CLOVER 3");
        Assert.Empty(Rising());
        Assert.Equal("1", Shown("TextCoin"));
        Assert.Equal(2, Game.NumCardToCollect);
        // The wrong number of the right suit pays nothing and costs nothing; the life count is
        // still the 2 left after starting.
        Assert.Equal(2, Game.Life);
    }

    [Fact]
    public void WrongSuit_CostsACoinOrWithNoCoinALifeAndGameOver()
    {
        Begin(life: 3, idioma: 1);
        Press("StartGameNormalMode");
        Touch("CLOVER A");
        Touch("CLOVER 2");
        Touch("PICA A");
        // With two coins, a card of the wrong suit costs one coin and no life.
        Assert.Equal("1", Shown("TextCoin"));
        Assert.Equal(2, Game.Life);
        Assert.Equal(new[] { "[GuiGame]" }, Panels());
        // The last coin goes, and RestCoin takes a life for reaching 0; the game goes on.
        Touch("PICA 2");
        Assert.Equal((0, 1), (Game.Coin, Game.Life));
        Assert.Equal(new[] { "[GuiGame]" }, Panels());

        Begin(life: 3, idioma: 1);
        Press("StartGameNormalMode");
        Touch("HEART 5");
        // With no coins, the wrong suit drops the lives from 2 to 1 and ends the game.
        Assert.Equal(1, Game.Life);
        Assert.Equal(new[] { "[GuiGameOver]" }, Panels());
    }

    [Fact]
    public void Suits_EachKMovesToTheNextSuitFasterAndTheFourthWinsTheGame()
    {
        // Starting with 10 total coins makes the expected total 10 + 51 = 61.
        string file = Begin(life: 3, idioma: 1, totalCoin: 10);
        GeneratorItems generator = GameObject.Find("GeneratorItems").GetComponent<GeneratorItems>();
        Press("StartGameNormalMode");
        PlaySuit("CLOVER");
        // Exactly one of the three praise texts appears after a completed suit.
        Assert.Single(new[] { "TextFantastic(Clone)", "TextGood(Clone)", "TextGreat(Clone)" }, name => GameObject.Find(name) != null);
        Assert.Equal("None", Shown("CardCollect A"));
        Assert.Equal("Pica", Shown("InfoCollect 1"));
        Assert.Equal("Build Lines of Pica Start with A", Shown("TextAyuda"));
        // After the first suit, spawns come every 2.0 seconds instead of every 2.5.
        Assert.Equal(2.0f, generator.TimeGenerate);

        PlaySuit("PICA");
        PlaySuit("HEART");
        PlaySuit("DIAMOND");
        Assert.Equal(1.0f, generator.TimeGenerate);
        Assert.Equal(new[] { "[GuiGameWins]" }, Panels());
        // The last K posts NextCard, which records the win, before its AddCoin.
        Assert.Equal("51", Shown("TextScore"));
        Assert.Equal("51", Shown("TextMaxScore"));
        // The game's 51 coins are added to the 10 that were saved.
        Assert.Equal("61", Shown("TextTotalScore"));
        Assert.Equal("1", Shown("TextGamePlay"));
        Assert.Equal("1", Shown("TextGameWins"));
        // One win out of one game played shows as 100.
        Assert.Equal("100", Shown("TextPorcentWins"));
        string saved = File.ReadAllText(file);
        // The saved file holds lines of a key, a space and a value.
        Assert.Contains("MaxCoin 51", saved);
        Assert.Contains("TotalCoin 61", saved);
        Assert.Contains("GameWins 1", saved);
    }

    [Fact]
    public void BonusItems_ChangeCoinsLivesAndTime()
    {
        Begin(life: 3, idioma: 1);
        Press("StartGameTimeMode");
        // Each tuple gives the expected coins, lives and time after its item. The timed start
        // leaves 1 of the 3 lives. The time goes 350, 355, 350, 360, 350, and the last item takes
        // the only coin and, with it, a life.
        foreach ((string item, int coin, int life, int time) in new[] { ("+1 Coin", 1, 1, 350), ("+1 Life", 1, 2, 350), ("-1 Life", 1, 1, 350), ("+5 Time", 1, 1, 355),
            ("-5 Time", 1, 1, 350), ("+10 Time", 1, 1, 360), ("-10 Time", 1, 1, 350), ("-1 Coin", 0, 0, 350) })
        {
            Touch(item);
            Assert.Equal((coin, life, time), (Game.Coin, Game.Life, Game.TimeGame));
        }
        // Each tapped item is removed.
        Assert.Empty(Rising());
    }

    [Fact]
    public void Destroyer_RemovesWhatRisesIntoIt()
    {
        Begin(idioma: 1);
        // No game is started; the card rises from the generator on its own.
        Spawn("HEART 9");
        Host.Wait(5);
        Assert.Single(Rising());
        Host.Wait(1);
        // The card is still there after 5 seconds and gone after 6, and the destroyer itself
        // remains.
        Assert.Empty(Rising());
        Assert.NotNull(GameObject.Find("CardDestroyer(Clone)"));
    }

    [Fact]
    public void Pause_StopsSpawnsAndTheCountdownUntilContinue()
    {
        Begin(life: 2, idioma: 1);
        Press("StartGameTimeMode");
        Host.Wait(3);
        Assert.Equal(347, Game.TimeGame);
        Press("PauseGame");
        Assert.Equal(new[] { "[GuiPause]" }, Panels());

        // The second already being waited still counts; the first card has risen out by then.
        Host.Wait(5);
        // Only the second that was already being waited is counted during the pause.
        Assert.Equal(346, Game.TimeGame);
        Assert.Empty(Rising());

        Press("ContinueGame");
        Assert.Equal(new[] { "[GuiGame]" }, Panels());
        Host.Wait(3);
        // After continuing, the countdown runs again at one step a second.
        Assert.Equal(343, Game.TimeGame);
        Assert.Single(Rising());

        // Continuing before the pending second and spawn have come leaves one chain of each.
        Press("PauseGame");
        Press("ContinueGame");
        Host.Wait(3);
        Assert.Equal(340, Game.TimeGame);
        Assert.Equal(2, Rising().Length);
    }

    [Fact]
    public void GameOver_ShowsTheGamesCoinsAndPlaysAndExitClearsTheGame()
    {
        Begin(life: 1, idioma: 1);
        Press("StartGameNormalMode");
        Touch("CLOVER A");
        Touch("-1 Life");
        Assert.Equal(new[] { "[GuiGameOver]" }, Panels());
        Assert.Equal("1", Shown("TextScore"));
        Assert.Equal("1", Shown("TextGamePlay"));

        Press("Exit");
        Assert.Equal(new[] { "[GuiMainMenu]" }, Panels());
        // Exiting from game over clears the game's coins and collection targets.
        Assert.Equal(0, Game.Coin);
        Assert.Equal(0, Game.TypeCardToCollect);
        Assert.Equal(0, Game.NumCardToCollect);
    }

    [Fact]
    public void Shop_TradesTotalCoinForLivesAndIgnoresTooFewCoins()
    {
        Begin(idioma: 1, totalCoin: 1050);
        // The second ShopPack4 spends the last 300 coins, and the third finds too few.
        foreach ((string pack, int totalCoin, int life) in new[] { ("ShopPack1", 950, 1), ("ShopPack2", 800, 4), ("ShopPack3", 600, 9), ("ShopPack4", 300, 16), ("ShopPack4", 0, 23), ("ShopPack4", 0, 23) })
        {
            Press(pack);
            Assert.Equal((totalCoin, life), (Game.TotalCoin, Game.Life));
        }
    }

    [Fact]
    public void NoLife_TheNormalGameNeedsOneLifeTheTimedGameTwoAndFreeGivesOne()
    {
        Begin(life: 0, idioma: 1);
        Press("StartGameNormalMode");
        // With no lives the normal start opens the NoLife panel and takes nothing.
        Assert.Equal(new[] { "[GuiNoLife]" }, Panels());
        Assert.Equal(0, Game.Life);

        Press("Free");
        Press("StartGameTimeMode");
        Assert.Equal(new[] { "[GuiNoLife]" }, Panels());
        // Free gave one life, and one life still fails the timed start.
        Assert.Equal(1, Game.Life);

        Press("Free");
        // A second Free gives the second life and returns to the main menu.
        Assert.Equal(2, Game.Life);
        Assert.Equal(new[] { "[GuiMainMenu]" }, Panels());
    }

    [Fact]
    public void SavedData_SurvivesARestart()
    {
        string file = Begin(totalCoin: 250);
        Press("SelectEspañol");
        Press("ShopPack2");
        Press("StartGameNormalMode");
        Press("Exit");

        PlayerPrefs.Open(file);
        Host.Start();
        // 250 - 150 = 100 coins, and 3 bought lives minus the normal game's one leaves 2. The
        // language and the game played were reloaded from the same file.
        Assert.Equal((2, 100, 2, 1), (Game.Life, Game.TotalCoin, Game.IdiomaSelect, Game.GamesPlays));
        Assert.Equal("Jugar", Shown("TextPlay"));
    }

    [Fact]
    public void Background_FillsTheCameraView()
    {
        Begin();
        Vector3 scale = GameObject.Find("Background").transform.localScale;
        // A 1x1 pixel sprite is 0.01 units; the view is 10 units high at 1920x1080.
        Assert.Equal(10f * 1920 / 1080 / 0.01f, scale.x, 1);
        Assert.Equal(10f / 0.01f, scale.y, 1);
    }

    [Fact]
    public void ConfigLives_LoadCONFIGSetsLifeFromTheConfig()
    {
        Begin();
        Press("LoadCONFIG");
        // From Begin's 0 lives, LoadCONFIG sets the lives to 3.
        Assert.Equal(3, Game.Life);
    }
}
