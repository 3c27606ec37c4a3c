/*
 * Fills a slider while a UI button is held and drains it otherwise, and triggers a win once when
 * the slider reaches full. OnPointerDown and OnPointerUp set the pressed flag that Update reads
 * each frame, and other scripts can read the flag through the static instance. A win adds winScore
 * to the PlayerPrefs score and starts a coroutine that plays a sound, waits, spawns an object,
 * shows the win menu and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHoldSlider : MonoBehaviour
{
    public Slider slider;
    public float fillSpeed = 0.5f;
    public float drainSpeed = 0.5f;
    public string amIJumpingBoolName = "AmIJumping";

    public Canvas WinMenuCanvas;
    public float pauseTime = 2f;
    public Animator animator;
    public string hasWonBoolName = "HasWon";
    public int winScore = 10;

    public AudioSource winSound;

    public GameObject winGameObject;

    /// <summary>
    /// Awake sets this to the latest instance, so other scripts can reach it without a reference.
    /// </summary>
    public static ButtonHoldSlider instance;

    private bool isButtonPressed = false;


    private float currentValue = 0f;
    private bool hasWon = false;
    private int score;
    public bool IsButtonPressed()
    {
        return isButtonPressed;
    }
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        score = PlayerPrefs.GetInt("score", 0);
        WinMenuCanvas.gameObject.SetActive(false);
    }

    private void Update()
    {
        if (isButtonPressed)
        {
            currentValue += fillSpeed * Time.deltaTime;
            animator.SetBool(amIJumpingBoolName, true);
        }
        else
        {
            currentValue -= drainSpeed * Time.deltaTime;
            animator.SetBool(amIJumpingBoolName, false);
        }

        currentValue = Mathf.Clamp01(currentValue);
        slider.value = currentValue;

        // Clamp01 returns exactly 1 once the value reaches or passes 1, so the equality holds, and
        // hasWon keeps this block to a single run.
        if (currentValue == 1f && !hasWon)
        {
            hasWon = true;
            score += winScore;
            PlayerPrefs.SetInt("score", score);
            StartCoroutine(PlayWinSequence());
            ScoreManager.instance.AddScore();
            ScoreManager.instance.SaveScore();
        }
    }
    private System.Collections.IEnumerator PlayWinSequence()
    {
       
        winSound.Play();
        animator.SetBool(hasWonBoolName, true);
        yield return new WaitForSeconds(pauseTime);
        Instantiate(winGameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
        WinMenuCanvas.gameObject.SetActive(true);
        Time.timeScale = 0f;
        // Switching to unscaled time lets the animator keep playing after timeScale is set to 0.
        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    public void OnPointerDown()
    {
        isButtonPressed = true;
    }

    public void OnPointerUp()
    {
        isButtonPressed = false;
    }

}
