/*
 * Reloads the active scene by name whenever the configured key is pressed, which is R unless
 * changed in the Inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugRestarter : MonoBehaviour
{
    public KeyCode key = KeyCode.R;

    private void Update()
    {
        if (Input.GetKeyDown(key))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
