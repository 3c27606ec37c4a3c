using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The host's part: builds the scene as the editor would and plays typed commands.</summary>
public class Play
{
    /// <summary>
    /// Length of one simulated frame in seconds, before time scale, so "wait 1" runs 50 frames and
    /// "wait 2.1" runs 105.
    /// </summary>
    private const float Step = 0.02f;

    /// <summary>
    /// Public so the tests can read the obstacle's exact position, which Screen only shows to two
    /// decimals.
    /// </summary>
    public Transform obstacle;
    private ButtonHoldSlider holdButton;
    private ObstacleDetector obstacleDetector;
    private PauseButton pauseButton;
    private OpenURLButton urlButton;
    private ScoreText scoreText;
    private TotalScoreText totalScoreText;

    /// <summary>A fresh scene after its first frame, so Awake and Start have run.</summary>
    public Play()
    {
        // Clears the objects and coroutines left by an earlier Play and sets time scale back to 1,
        // so a second Play in the same process starts from an empty scene.
        PlayerLoop.Reset();
        // AddComponent sends Awake at once, so these two managers have run Awake before any later
        // component exists.
        Add<GameManager>("GameManager");
        Add<ScoreManager>("ScoreManager");

        var player = new GameObject("Player");
        // With both radii at 0.5, the loop counts Player and obstacle as touching once their
        // centres are 1 unit apart or closer.
        player.AddComponent<Collider2D>().radius = 0.5f;
        obstacleDetector = player.AddComponent<ObstacleDetector>();
        obstacleDetector.animator = player.AddComponent<Animator>();
        obstacleDetector.lossMenuCanvas = Add<Canvas>("LossMenu");
        obstacleDetector.soundEffect = Add<AudioSource>("LossSound");

        // Reaches the Player after 5 s, long after a bar held from the start is full.
        var mover = Add<MoveBetweenTwoPoints>("Obstacle");
        mover.gameObject.tag = "Obstacle";
        mover.gameObject.AddComponent<Collider2D>().radius = 0.5f;
        obstacle = mover.transform;
        obstacle.position = new Vector3(6f, 0f, 0f);
        mover.point1 = new GameObject("Point1").transform;
        mover.point1.position = obstacle.position;
        // Point2 keeps the default position at the origin, where the Player also stands.
        mover.point2 = new GameObject("Point2").transform;

        holdButton = Add<ButtonHoldSlider>("HoldButton");
        holdButton.slider = holdButton.gameObject.AddComponent<Slider>();
        holdButton.WinMenuCanvas = Add<Canvas>("WinMenu");
        holdButton.winSound = Add<AudioSource>("WinSound");
        // The Player's Animator is shared, so flags set by either component land in the one
        // animator that Screen reads.
        holdButton.animator = obstacleDetector.animator;
        holdButton.winGameObject = new GameObject("WinObject");

        pauseButton = Add<PauseButton>("PauseButton");
        pauseButton.pauseButton = pauseButton.gameObject.AddComponent<Button>();
        pauseButton.pauseMenu = new GameObject("PauseMenu");

        urlButton = Add<OpenURLButton>("URLButton");
        scoreText = Add<ScoreText>("ScoreText");
        scoreText.scoreText = scoreText.gameObject.AddComponent<Text>();
        totalScoreText = Add<TotalScoreText>("TotalScoreText");
        totalScoreText.totalScoreText = totalScoreText.gameObject.AddComponent<Text>();
        // A zero-length frame gives every behaviour its Start without moving time, so nothing has
        // moved or filled yet.
        PlayerLoop.Frame(0f);
    }

    public static void Main()
    {
        var play = new Play();
        // Stops when ReadLine gives null at the end of input.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            play.Command(line);
            Console.WriteLine(play.Screen());
        }
    }

    public void Command(string line)
    {
        // Extra spaces are dropped, so "  wait   1" still parses, and a blank line gives no words
        // and falls to the help text.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "down": holdButton.OnPointerDown(); break;
            case "up": holdButton.OnPointerUp(); break;
            // Invokes whatever listeners the button holds, just as a real click would.
            case "pause": pauseButton.pauseButton.onClick.Invoke(); break;
            case "url": urlButton.OpenURL(); break;
            // Needs exactly one number after "wait"; "wait" alone or with text that is not a
            // number prints the help instead.
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                // Rounds rather than truncates, so a quotient just under a whole number still
                // counts that last frame.
                for (int frame = (int)MathF.Round(seconds / Step); frame > 0; frame--)
                {
                    // Each frame is scaled by Time.timeScale, so while paused at 0 the frames run
                    // but game time stands still.
                    PlayerLoop.Frame(Step);
                }
                break;
            default:
                Console.WriteLine("Commands: down, up, pause, url, wait SECONDS");
                break;
        }
    }

    public string Screen()
    {
        Animator animator = holdButton.animator;
        // The tests look for pieces of this text such as "bar 1.00", so changing its wording or
        // format breaks them.
        return $"bar {holdButton.slider.value:0.00}, {scoreText.scoreText.text}, {totalScoreText.totalScoreText.text}, obstacle at {obstacle.position.x:0.00}, "
            + $"win menu {holdButton.WinMenuCanvas.gameObject.activeSelf}, loss menu {obstacleDetector.lossMenuCanvas.gameObject.activeSelf}, pause menu {pauseButton.pauseMenu.activeSelf}, "
            + $"time scale {Time.timeScale}, AmIJumping {animator.GetBool("AmIJumping")}, HasWon {animator.GetBool("HasWon")}, IsDead {animator.GetBool("IsDead")}";
    }

    /// <summary>
    /// The new GameObject joins the player loop, and AddComponent sends Awake before returning.
    /// </summary>
    private static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
