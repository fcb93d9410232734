/*
 * On every frame the left mouse button is held down, not only the press frame, asks Procedures to
 * unwarp warped time.
 */
using UnityEngine;

public class DramaticDeathInputListener : MonoBehaviour {

	void Start()
	{
		Debug.Log("Dramatic death input listener created");
	}

    // Update is called once per frame
    void Update()
    {
        ListenInput();
    }

    void ListenInput()
    {
        if (Input.GetMouseButton(0))
        {
            Procedures.instance.UnwarpWarpedTime();
        }
    }
}
