/*
 * Ends the round when the player overlaps an obstacle while the hold button is pressed: it shows
 * the loss menu, plays a sound, sets the death animation flag and freezes time.
 */
using UnityEngine;

public class ObstacleDetector : MonoBehaviour
{
    public Canvas lossMenuCanvas;
    public AudioSource soundEffect;

    private bool hasLost = false;
    public string isDeadBoolName = "IsDead";
    public Animator animator;

    void Start()
    {
        lossMenuCanvas.gameObject.SetActive(false);
    }

    /// <summary>
    /// Because this runs on Stay, pressing the button while still overlapping an obstacle also
    /// loses.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Obstacle"))
        {
            Debug.Log("Obstacle detected!");
            bool isButtonPressed = ButtonHoldSlider.instance.IsButtonPressed();
            Debug.Log("Is button pressed? " + isButtonPressed);

            if (isButtonPressed)
            {
                Debug.Log("Button is pressed, player lost!");

                lossMenuCanvas.gameObject.SetActive(true);
                soundEffect.Play();
                animator.SetBool(isDeadBoolName, true);

                Time.timeScale = 0f;
                animator.updateMode = AnimatorUpdateMode.UnscaledTime;
            }
        }
    }




}
