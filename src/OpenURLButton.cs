/*
 * Opens the configured url through the platform when OpenURL runs.
 */
using UnityEngine;

public class OpenURLButton : MonoBehaviour
{
    public string url = "https://www.example.com";

    public void OpenURL()
    {
        Application.OpenURL(url);
    }
}
