using UnityEngine;

/// <summary>
/// Class name differs from the file name, which Unity needs matching to attach it from the editor.
/// </summary>
public class Micropattern : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
