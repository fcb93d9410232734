using UnityEngine;

namespace Characters
{
    /// <summary>
    /// The catalogue of every character kit, in store order, and the character last chosen for
    /// play. One instance is kept across scenes.
    /// </summary>
    public class Storage : MonoBehaviour
    {
        public static Storage Instance { get; private set; }

        /// <summary>
        /// Kit prefabs; the stores instantiate their own copies.
        /// </summary>
        public CharactersStoreKit[] characters;

        const string currentCharacterKey = "current_character";

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
                RestoreCurrentCharacter();
            }
            else
            {
                DestroyImmediate(gameObject);
            }
        }

        public void SaveCurrentCharacter(UniqueCharacter _character)
        {
            PlayerPrefs.SetInt(currentCharacterKey, (int)_character);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// On a new launch the saved character becomes the avatar message again, so play starts
        /// with the chicken chosen last time instead of the default avatar.
        /// </summary>
        void RestoreCurrentCharacter()
        {
            if (!PlayerPrefs.HasKey(currentCharacterKey) || AvatarMessage.instance != null)
            {
                return;
            }

            UniqueCharacter _character = (UniqueCharacter)PlayerPrefs.GetInt(currentCharacterKey);

            foreach (CharactersStoreKit _kit in characters)
            {
                if (_kit.uniqCharacter == _character)
                {
                    AvatarMessage.CreateMessage(_kit.avatarPrefab, _character);
                    return;
                }
            }
        }
    }
}
