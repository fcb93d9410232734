using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the store order in Awake. It reads each kit from Characters.Storage.Instance, refreshes
/// its isPurchased flag from saved data, and puts purchased kits first and the rest after, each
/// group keeping its source order. It then fills slidingStore.items with one name and prefab per
/// kit in the same order. CharactersStore looks up positions in sortedCharactersList, so a slider
/// index equals a list index.
/// </summary>
public class CharactersStorage : MonoBehaviour
{
    public static CharactersStorage instance;

    public List<CharactersStoreKit> sortedCharactersList;
	public SlidingStore slidingStore;

    void Awake()
    {
        Singleton();
        ProcessStoreCharacters();
    }

    void Singleton() 
	{
		if (instance == null) 
		{
			instance = this;
		}
	}
		
    void ProcessStoreCharacters()
    {
        List<CharactersStoreKit> tempSortedCharactersList_FirstPurchased = new List<CharactersStoreKit>();
        List<CharactersStoreKit> tempSortedCharactersList_SecondNotPurchased = new List<CharactersStoreKit>();

        foreach (CharactersStoreKit characterKit in Characters.Storage.Instance.characters)
        {
            if (characterKit.IsPurchased())
            {
                tempSortedCharactersList_FirstPurchased.Add(characterKit);
                // IsPurchased reads the save file, so the cached flag is rewritten here for later
                // checks by the kit's graphics and buttons.
                characterKit.isPurchased = true;
            }
            else
            {
                tempSortedCharactersList_SecondNotPurchased.Add(characterKit);
                characterKit.isPurchased = false;
            }            
        }

        foreach (CharactersStoreKit characterKit in tempSortedCharactersList_FirstPurchased)
        {
            // Appends to the list as set in the inspector, so any kits already in it stay ahead of
            // these.
            sortedCharactersList.Add(characterKit);
        }

        foreach (CharactersStoreKit characterKit in tempSortedCharactersList_SecondNotPurchased)
        {
            sortedCharactersList.Add(characterKit);
        }

		slidingStore.items = new SlidingStoreItem[sortedCharactersList.Count];

		for (int i = 0; i < sortedCharactersList.Count; ++i) {
			SlidingStoreItem item = new SlidingStoreItem ();

			item.name = sortedCharactersList [i].name;
			item.prefab = sortedCharactersList [i].gameObject;

			slidingStore.items [i] = item;
		}
    }
}
