/*
 * Logs a randomly chosen entry from a fixed phrase array at a steady frame interval.
 */
using UnityEngine;

public class CharacterTesterScript : MonoBehaviour
{
    string[] phrazes = new string[]
    {
        "Psidjic ebaniy",
        "Vot tak taak",
        "Kartoplya",
        "Ebat' ti krisyonok blyat'",
        "Ti pochti uvolen",
        "Ploho rabotaesh"
    };

    int timer = 0;

	// Use this for initialization
	void Start ()
    {
	
	}

	// Update is called once per frame
	void Update ()
    {
        // The counter is incremented before the test, so a phrase is logged when it reaches 301,
        // and then once every 301 frames.
        if(++timer > 300)
        {
            GeneratePhraze();
            timer = 0;
        }
	}

    void GeneratePhraze()
    {
        // Unity's integer Random.Range excludes the upper bound, so the index stays inside the
        // array.
        int phrazeID = Random.Range(0, phrazes.Length);
        Debug.Log(phrazes[phrazeID]);
    }
}
