/*
 * Reads the horizontal input axis each frame, turns the character to face left or right by its
 * sign, and passes the axis size to the animator's Forward parameter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CharacterMotion : MonoBehaviour
{
	private Animator animator;
	
   	// Use this for initialization
	void Start ()
	{
		this.animator = this.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		float axisX = Input.GetAxis ("Horizontal");
		
		
		Vector3 characterAngles = this.transform.localEulerAngles;
		
		// An axis of exactly zero matches neither branch, so the character keeps its last facing.
		if (axisX < 0)
		{
			characterAngles.y = 180f;
		}
		else if(axisX > 0)
		{
			characterAngles.y = 0;
		}
		
		this.transform.localRotation = Quaternion.Euler (characterAngles);
		
		this.animator.SetFloat ("Forward", System.Math.Abs (axisX));
	}	
}
