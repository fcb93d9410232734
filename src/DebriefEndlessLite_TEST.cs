using UnityEngine;

/// <summary>
/// Test helper: A shows the debrief screen and D hides it, so the show and hide transitions can be
/// replayed without finishing a run.
/// </summary>
public class DebriefEndlessLite_TEST : MonoBehaviour {
    public DebriefEndlessLite debrief;

    // Start is called before the first frame update
    void Start() {
        debrief.Show();
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.A)) {
            debrief.Show();
        }
        if (Input.GetKeyDown(KeyCode.D)) {
            debrief.Hide();
        }
    }
}
