/*
 * Pressing R reloads the active scene by its build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BasicSceneController : MonoBehaviour {
    private void Update() {
        if (Input.GetKeyDown(KeyCode.R)) {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
