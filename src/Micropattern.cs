/*
 * Adds no behaviour, because Start and Update both have empty bodies.
 */
using UnityEngine;

public class Micropattern : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
