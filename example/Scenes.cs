/*
 * Registers a builder for each of two scenes with Engine under its name: Intro holds one Intro
 * script, and GameScene holds a camera, background, managers, the GUI panel tree, a generator fed
 * with templates and a destroyer trigger. A builder runs while Engine is loading, so no script
 * added here gets its Awake until the whole scene exists. Engine then runs Awake over the objects
 * in the order they were created. The 52 card templates and 8 bonus templates are made outside the
 * scene and handed to GeneratorItems in two lists.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scenes that the Unity editor would hold, with the objects, children
/// and inspector values that the scripts look up, and registers them by name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order of these two arrays sets each card's codes below: suit index plus one is its
    /// TypeCardToCollect and number index plus one is its NumCardToCollect, so A is 1 and K is 13.
    /// </summary>
    static readonly string[] Suits = { "CLOVER", "PICA", "HEART", "DIAMOND" };
    static readonly string[] Numbers = { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };
    // CodItems 1 to 8, in order.
    static readonly string[] Bonus = { "+1 Coin", "-1 Coin", "+1 Life", "-1 Life", "+5 Time", "-5 Time", "+10 Time", "-10 Time" };
    // Cards and items rise from the generator, just below the screen, to the destroyer just above it.
    const float Speed = 2f;

    public static void Register()
    {
        Engine.AddScene("Intro", () => new GameObject("Intro").AddComponent<Intro>());
        Engine.AddScene("GameScene", BuildGameScene);
    }

    static void BuildGameScene()
    {
        GameObject camera = new GameObject("Main Camera");
        // With orthographicSize 5 the camera sees ten units of height, y from -5 to 5, so the
        // generator at -6 and the destroyer at 6 sit just outside the view.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 5;

        GameObject background = new GameObject("Background");
        background.AddComponent<SpriteRenderer>().sprite = LoadSprite("Sprite/Background");
        background.AddComponent<ResizeBackground>();

        // Before GuiManager, so that its Start sets GameManager.gamemanager first.
        new GameObject("GameManager").AddComponent<GameManager>();

        GameObject gui = new GameObject("GuiManager");
        gui.AddComponent<GuiManager>();
        GameObject game = Child(gui, "GuiGame");
        Child(game, "TextCoin").AddComponent<Text>();
        Child(game, "TimeSeg").AddComponent<Text>();
        foreach (string number in Numbers)
            Child(game, "CardCollect " + number).AddComponent<Image>();
        for (int i = 1; i <= 3; i++)
            Child(game, "InfoCollect " + i).AddComponent<Image>();
        Child(game, "TextAyuda").AddComponent<Text>();
        Child(gui, "GuiPause");
        GameObject gameOver = Child(gui, "GuiGameOver");
        foreach (string name in new[] { "TextScore", "TextGamePlay" })
            Child(gameOver, name).AddComponent<Text>();
        GameObject mainMenu = Child(gui, "GuiMainMenu");
        GameObject label = Child(mainMenu, "TextPlay");
        label.AddComponent<Text>();
        // One entry for each IdiomaSelect: none chosen, English, Spanish.
        label.AddComponent<IdiomaText>().Texto = new[] { "Play", "Play", "Jugar" };
        GameObject title = Child(mainMenu, "ImageTitle");
        title.AddComponent<Image>();
        title.AddComponent<IdiomaImg>().Imagen = new[] { LoadSprite("Sprite/Idioma/English"), LoadSprite("Sprite/Idioma/English"), LoadSprite("Sprite/Idioma/Spanish") };
        GameObject gameWins = Child(gui, "GuiGameWins");
        foreach (string name in new[] { "TextScore", "TextMaxScore", "TextTotalScore", "TextGamePlay", "TextGameWins", "TextPorcentWins" })
            Child(gameWins, name).AddComponent<Text>();
        foreach (string name in new[] { "GuiShop", "GuiTutorial", "GuiSettings", "GuiNoLife" })
            Child(gui, name);

        new GameObject("ShopManager").AddComponent<ShopManager>();

        GameObject generator = new GameObject("GeneratorItems");
        generator.transform.position = new Vector3(0, -6);
        GeneratorItems items = generator.AddComponent<GeneratorItems>();
        GameObject[] bonus = new GameObject[Bonus.Length];
        for (int i = 0; i < Bonus.Length; i++)
        {
            // Bonus index i becomes CodItems i + 1, so "+1 Coin" is 1 and "-10 Time" is 8.
            bonus[i] = Template(Bonus[i]);
            ItemsManager item = bonus[i].AddComponent<ItemsManager>();
            item.CodItems = i + 1;
            item.Speed = Speed;
        }
        GameObject[] cards = new GameObject[Suits.Length * Numbers.Length];
        for (int i = 0; i < cards.Length; i++)
        {
            // For example, i = 14 gives Suits[1] and Numbers[1], a template named "PICA 2" with
            // TypeCardToCollect 2 and NumCardToCollect 2, and the last, i = 51, is "DIAMOND K".
            cards[i] = Template(Suits[i / Numbers.Length] + " " + Numbers[i % Numbers.Length]);
            Object_Move card = cards[i].AddComponent<Object_Move>();
            card.TypeCardToCollect = i / Numbers.Length + 1;
            card.NumCardToCollect = i % Numbers.Length + 1;
            card.Speed = Speed;
        }
        // Both lists start with the 52 cards. Items adds the first four bonus templates, the coin
        // and life ones, for 56 entries, while ItemsModeTime adds all eight, time ones included,
        // for 60.
        items.Items = Join(cards, bonus, 4);
        items.ItemsModeTime = Join(cards, bonus, 8);

        GameObject destroyer = new GameObject("ItemsDestroyer");
        destroyer.transform.position = new Vector3(0, 6);
        // The strip is 40 by 1 and a template's box is 1 by 1.4, so a rising object touches it
        // once its centre is within 1.2 of y 6 and within 20.5 of x 0.
        BoxCollider2D trigger = destroyer.AddComponent<BoxCollider2D>();
        trigger.isTrigger = true;
        trigger.size = new Vector2(40, 1);
        destroyer.AddComponent<ItemsDestroyer>();
    }

    static Sprite LoadSprite(string path)
    {
        return Resources.Load(path, typeof(Sprite)) as Sprite;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject Template(string name)
    {
        // The template is kept out of the scene, so it gets no Awake, Start or Update and Find and
        // FindObjectsOfType skip it; only copies made by Instantiate take part.
        GameObject template = Engine.Prefab(name);
        template.AddComponent<BoxCollider2D>().size = new Vector2(1, 1.4f);
        return template;
    }

    static GameObject[] Join(GameObject[] cards, GameObject[] bonus, int bonusCount)
    {
        // bonusCount must not exceed bonus.Length, or Array.Copy throws an ArgumentException.
        GameObject[] joined = new GameObject[cards.Length + bonusCount];
        cards.CopyTo(joined, 0);
        System.Array.Copy(bonus, 0, joined, cards.Length, bonusCount);
        return joined;
    }
}
