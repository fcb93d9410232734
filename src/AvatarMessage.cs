/*
 * Carries a chosen avatar prefab and character across scene loads as a persistent object, and
 * saves the character through Storage whenever a message is created.
 */
using UnityEngine;
using Characters;

public class AvatarMessage : MonoBehaviour {
    public static AvatarMessage instance;

    public AbstractAvatar avatarPrefab;
    public UniqueCharacter character;

    void Awake() {
        Singleton ();
    }

    void Singleton() {
        if(instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
        } else {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// AddComponent runs Awake immediately, so each new message object goes through the singleton
    /// check before the prefab and character are assigned.
    /// </summary>
    public static void CreateMessage(AbstractAvatar _avatar, UniqueCharacter _character) {
        AvatarMessage message = new GameObject("Avatar message").AddComponent<AvatarMessage>();
        message.avatarPrefab = _avatar;
        message.character = _character;
        SaveCurrentCharacter(_character);
    }

    private static void SaveCurrentCharacter(UniqueCharacter _character) {
        Storage.Instance.SaveCurrentCharacter(_character);
    }

    /// <summary>
    /// Declared with new, so it is used only when the reference is typed as AvatarMessage.
    /// </summary>
    public new string ToString() {
        return "AvatarMessage. prefab: " + avatarPrefab.name + ", character: " + character.ToString();
    }
}
