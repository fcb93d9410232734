/*
 * Keeps one list of Gambling.CharacterItem entries that persists across scene loads, and finds an
 * entry by its unique character type.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharactersList : MonoBehaviour
{
    public static CharactersList instance;

    public List<Gambling.CharacterItem> listOfCharacters;

    void Awake()
    {
        Debug.Log("CharactersList creation");
        Singleton();
    }

    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
            // Only the first instance survives scene changes and creates the list. Any later copy
            // is destroyed at once in its Awake.
            DontDestroyOnLoad(gameObject);
            InitializeListOfCharacters();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    void InitializeListOfCharacters()
    {
        listOfCharacters = new List<Gambling.CharacterItem>();
    }

    public void ClearListOfCharacters()
    {
        if (listOfCharacters.Count > 0)
        {
            listOfCharacters.Clear();
        }
    }

    /// <summary>
    /// Linear scan that returns the first match, or null when no item has that type, including when
    /// the list is empty.
    /// </summary>
    public Gambling.CharacterItem GetCharacterItemByConcreteType(Characters.UniqueCharacter _concreteResultType)
    {
        foreach (Gambling.CharacterItem characterItem in listOfCharacters)
        {
            if (characterItem.concreteResultType == _concreteResultType)
            {
                return characterItem;
            }
        }

        return null;
    }
}
