/*
 * Shows a video through SDKManager and, in its callback, marks the social follow complete and
 * opens Facebook.
 */
using UnityEngine;

public class FollowOnFacebook : MonoBehaviour
{

	public void Follow()
	{
		SDKManager.Instance.Video
		(
			() => 
			{
				ChickenDetailsView.Instance.OnSocialFollowComplete();
				SocialManager.OpenFacebook();
			}
		);
	}

	public void OnFacebookVisited()
	{
		ChickenDetailsView.Instance.OnSocialFollowComplete();
	}
}
