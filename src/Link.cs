/*
 * Each Update copies target's local position and Euler rotation onto this object, so target must
 * be assigned.
 */
using UnityEngine;

public class Link : MonoBehaviour 
{
	public Transform target;
	
	void Start()
	{
	}
	
	void Update()
	{
	    this.Follow();
	}

    private void Follow()
    {
        transform.localPosition = target.localPosition;
        transform.localEulerAngles = target.localEulerAngles;
    }
}
