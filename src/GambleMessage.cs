/*
 * Keeps a won character on an object that survives scene loads. Create builds a new object with
 * this component and sets the character, and Awake keeps only the first instance as the shared
 * instance, destroying any later object at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GambleMessage : MonoBehaviour
{
    public static GambleMessage instance;
    public Characters.UniqueCharacter lastWinnedCharacter;

    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

        else
            DestroyImmediate(this.gameObject);
    }

    public static void Create(Characters.UniqueCharacter _lastWinnedCharacter)
    {
        GameObject messageObject = new GameObject("Gamble message");
        GambleMessage goingMessage = messageObject.AddComponent<GambleMessage>();
        goingMessage.lastWinnedCharacter = _lastWinnedCharacter;
    }
}
