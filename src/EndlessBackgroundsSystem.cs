using UnityEngine;

public class EndlessBackgroundsSystem : MonoBehaviour
{
    public Transform cameraTransform;
    public GameObject prefabOfBackground;

    GameObject previousBG;
    GameObject currentBG;

    // Use this for initialization
    void Start()
    {
        // Only one background is spawned, centred on the camera; previousBG is never set here.
        currentBG = Instantiate(prefabOfBackground);
        currentBG.transform.position = cameraTransform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
