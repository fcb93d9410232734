using UnityEngine;

/// <summary>
/// Opens the game's social pages in the browser; the follow buttons call it after their reward.
/// </summary>
public static class SocialManager
{
    const string facebookPage = "https://www.facebook.com/";
    const string instagramPage = "https://www.instagram.com/";

    public static void OpenFacebook()
    {
        Application.OpenURL(facebookPage);
    }

    public static void OpenInstagram()
    {
        Application.OpenURL(instagramPage);
    }
}
