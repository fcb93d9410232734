/*
 * Shows a video through SDKManager and, in its callback, marks the social follow complete and
 * opens Instagram.
 */
using UnityEngine;

public class FollowOnInstagram : MonoBehaviour
{

	public void Follow()
	{
		SDKManager.Instance.Video
		(
			() => 
			{
				ChickenDetailsView.Instance.OnSocialFollowComplete();
				SocialManager.OpenInstagram();
			}
		);
	}

	public void OnInstagramVisited()
	{
		ChickenDetailsView.Instance.OnSocialFollowComplete();
	}
}
