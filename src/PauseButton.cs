/*
 * Each click toggles pause by switching timeScale between 0 and 1 and showing or hiding the pause
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseButton : MonoBehaviour
{
    public GameObject pauseMenu;
    public Button pauseButton;

    private bool isPaused = false;

    private void Start()
    {
        // Registering the listener here wires the click to TogglePause without an inspector
        // binding.
        pauseButton.onClick.AddListener(TogglePause);
        pauseMenu.SetActive(false);
        isPaused = false;
    }

    private void TogglePause()
    {
        if (isPaused)
        {
            Time.timeScale = 1f;
            pauseMenu.SetActive(false);
            isPaused = false;
        }
        else
        {
            Time.timeScale = 0f;
            pauseMenu.SetActive(true);
            isPaused = true;
        }
    }
}
