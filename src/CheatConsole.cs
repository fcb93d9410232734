/*
 * Reads a typed code from an input field, matches it against a fixed set of strings and runs the
 * matching action. The actions are adding coins, spawning the developers prefab, showing or
 * resetting achievements, and back-dating the everyday reward. Every outcome goes through
 * NotifyUser, which sets the label text and color, an animator trigger and a sound, and the field
 * is cleared afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CheatConsole : MonoBehaviour
{
	public Animator animationController;
	public InputField field;
	public Text outputLabel;
    public GameObject developersPrefab;

	public void OnCheat()
	{
		ProcessCheats(field.text);
        // The field is cleared after processing, whatever the outcome.
        field.text = string.Empty;
	}

	void ProcessCheats(string _text)
	{
		// Comparisons are exact and case-sensitive, so extra spaces or capitals fall through to
		// the invalid branch.
		if (_text == "cylalin")
        {
            NotifyUser ("Get your coins, tricky ass chicken", true);
			OnCheatCoins ();
		}
		else if (_text == "useless")
		{
            NotifyUser ("No Ads for you, Dog", true);
			OnCheatAds ();
		}
		else if (_text == "team")
		{
            NotifyUser ("wubba lubba dub dub", true);
			OnCheatDevelopers ();
		}
		else if (_text == "ach")
		{
            NotifyUser ("Watch your achievements", true);
			OnCheatAchievements ();
		}
		else if (_text == "ach clear")
		{
            NotifyUser ("Cleaning achievements", true);
			OnCheatClearAchievements ();
		}
		else if (_text == "nextday")
		{
            NotifyUser ("Wellcome back, Dog", true);
			OnCheatEverydayReward ();
		}
		else if (_text == string.Empty)
		{
            // Empty input is reported as a failure without running any action.
            NotifyUser ("You have to enter code first", false);
		}       
		else 
		{
            NotifyUser ("Invalid code, dog", false);
		}
    }

	void NotifyUser(string _text, bool isSuccess)
	{
        if (isSuccess)
        {
            PlaySuccessSound();
            animationController.SetTrigger("success");
            outputLabel.color = new Color32(52, 247, 255, 255);
        }
        else
        {
            PlayErrorSound();
            animationController.SetTrigger("error");
            outputLabel.color = new Color32(255, 146, 52, 255);
        }

        outputLabel.text = _text;		
	}

    void PlaySuccessSound()
    {
        if(AudioController.instance != null)
        {
            AudioController.instance.PlayPurchasingCharacter();
        }
    }

    void PlayErrorSound()
    {
        if(AudioController.instance != null)
        {
            AudioController.instance.PlayNotEnoughtCoins();
        }
    }

	void OnCheatCoins()
	{
		if (CoinsStorage.instance) 
		{
			// Adds 5000 coins per entry and saves them; nothing happens when no CoinsStorage exists.
			CoinsStorage.instance.AddCoins (5000);
			CoinsStorage.instance.Save ();
		}
	}

	void OnCheatAds()
	{
	}

	void OnCheatDevelopers()
	{
        Instantiate(developersPrefab);
	}

	void OnCheatAchievements()
	{
        if (ServicesManager.instance != null)
        {
            ServicesManager.instance.ShowAchievements();
        }
	}

    void OnCheatClearAchievements()
    {
        GameService.instance.ResetAchievements();
    }

	void OnCheatEverydayReward()
	{
		// DateTime.Now is local time, and subtracting a 24-hour TimeSpan moves it back one day, so
		// 18:00 today becomes 18:00 yesterday.
		DateTime pseudoTime = DateTime.Now - new TimeSpan (24, 0, 0);

		EverydayReward.SerializableData dataToSave = new EverydayReward.SerializableData ();
		dataToSave.LastTimePoint = pseudoTime;
		dataToSave.Index = 0;

		EverydayReward.SerializableData.Save (dataToSave);
	}
}
