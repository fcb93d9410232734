using UnityEngine;

/// <summary>
/// Debug harness for the panel: key 1 shows it, Space hides it.
/// </summary>
public class DebriefPassableLite_TEST : MonoBehaviour
{
    public DebriefPassableLite debriefObject;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            debriefObject.Show();
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            debriefObject.Hide();
        }
    }
}
