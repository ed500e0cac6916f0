// L'hôte : construit les scènes Menu et Game en code avec les scripts du projet, puis joue des images selon les commandes tapées.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float Step = 0.02f; // 50 images par seconde
    public static Menu_Manager menu;
    public static Button startButton, quitButton;
    public static Text score, life, km, loseOrWin;
    public static GameObject player;

    public static void Main()
    {
        Begin();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Appending an empty word keeps words[0] readable on a blank line and makes a length
            // above 2 mean a second word was typed: "left 0.5" gives three entries and half a
            // second, while "left" alone gives two entries and one Step.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
            var seconds = words.Length > 2 ? float.Parse(words[1], CultureInfo.InvariantCulture) : Step;
            // Start and quit act only while that button's object is active, so these words do
            // nothing when Status lists no such button.
            if (words[0] == "start" && startButton.gameObject.activeSelf) menu.ChargerNouvelleScene();
            if (words[0] == "quit" && quitButton.gameObject.activeSelf) menu.QuitterLeJeu();
            // Both inputs are set once for the whole run of frames, and space is cleared after the
            // first frame, so it counts as a single press while horizontal stays held throughout.
            Input.space = words[0] == "space";
            Input.horizontal = words[0] == "left" ? -1 : words[0] == "right" ? 1 : 0;
            // Time is played in whole Steps: 0.5 s gives 25 frames, and a duration that rounds to
            // zero frames still runs one.
            for (int i = 0; i < Math.Max(1, Math.Round(seconds / Step)); i++)
            {
                Engine.Frame(Step);
                Input.space = false;
            }
            Console.WriteLine(Status());
        }
    }

    public static void Begin()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Game"] = Game;
        // LoadScene only records the name; the Frame(0) after it clears the scene, calls Menu to
        // build it and runs Start on its scripts without advancing the clock.
        SceneManager.LoadScene("Menu");
        Engine.Frame(0);
    }

    public static string Status()
    {
        var buttons = (startButton.gameObject.activeSelf ? " [start]" : "") + (quitButton.gameObject.activeSelf ? " [quit]" : "");
        // Menu resets player to null, so a null player marks the menu scene.
        if (player == null) return "menu" + buttons;
        // The end text appears only when both the label and its object are on; Game creates the
        // label disabled.
        var end = loseOrWin.enabled && loseOrWin.gameObject.activeSelf ? " " + loseOrWin.text : "";
        return $"x={player.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture)} score={score.text} life={life.text} km={km.text}"
            + $" clouds={Engine.objects.Count(o => o.CompareTag("Enemy"))} rockets={Engine.objects.Count(o => o.CompareTag("Missile"))}{end}{buttons}";
    }

    /// <summary>
    /// With inScene false the object stays out of Engine.objects, so it gets no Start, Update or
    /// collisions and is left out of the Status counts of clouds and rockets.
    /// </summary>
    static GameObject New(string tag = "Untagged", bool inScene = true)
    {
        var obj = new GameObject { tag = tag };
        if (inScene) Engine.objects.Add(obj);
        return obj;
    }

    static Text Label(string text)
    {
        var label = New().AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Menu()
    {
        player = null;
        menu = New().AddComponent<Menu_Manager>();
        startButton = New().AddComponent<Button>();
        quitButton = New().AddComponent<Button>();
    }

    static void Game()
    {
        var manager = New("GameManager");
        score = manager.AddComponent<Score_Manager>().scoreText = Label("0");
        life = manager.AddComponent<Life_Manager>().lifeText = Label("3");
        var end = manager.AddComponent<Lose_Or_Win>();
        km = end.kmLeftText = Label("100");
        loseOrWin = end.loseOrWinText = Label("LOSE");
        loseOrWin.enabled = false;
        // The Game scene has its own buttons, stored both in Lose_Or_Win and in the statics that
        // Main and Status read.
        startButton = end.startButton = New().AddComponent<Button>();
        quitButton = end.quitButton = New().AddComponent<Button>();
        menu = manager.AddComponent<Menu_Manager>();

        var rocket = New("Missile", false);
        var rocketMovement = rocket.AddComponent<Rocket_Movement>();
        (rocketMovement.minY, rocketMovement.maxY) = (-5, 5);
        rocket.AddComponent<Rocket_Delete>();
        rocket.AddComponent<BoxCollider2D>();

        var cloud = New("Enemy", false);
        var cloudMovement = cloud.AddComponent<Cloud_Movement>();
        (cloudMovement.minY, cloudMovement.maxY) = (-6, 5);
        cloud.AddComponent<Cloud_Delete>();
        cloud.AddComponent<BoxCollider2D>();

        player = New("Player");
        player.transform.position = new Vector3(0, -4, 0);
        var movement = player.AddComponent<Player_Movement>();
        (movement.minX, movement.maxX) = (-1.5f, 1.5f);
        var shoot = player.AddComponent<Player_Shoot>();
        (shoot.rocket_prefab, shoot.position_rocket_offset) = (rocket, new Vector3(0, 1, 0));
        player.AddComponent<Player_Hit>().animator = player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();

        // The spawner's range copies the player's x bounds, -1.5 to 1.5, so changing minX or maxX
        // above also changes where clouds can appear.
        var spawner = New().AddComponent<Generate_Item>();
        (spawner.Item, spawner.nbSecBeforeSpawn) = (cloud, 2);
        (spawner.valeurMinimale, spawner.valeurMaximale) = (movement.minX, movement.maxX);
    }
}
