using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coin balance on its own label and plays a shake animation when a purchase lacks coins.
/// The first instance becomes the static singleton that kits use to refresh the label.
/// </summary>
public class CharactersStoreCoinsUI : MonoBehaviour
{
    public static CharactersStoreCoinsUI instance;

    public Text label;
    public Animator animatorComponent;

    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void OnNotEnoughtCoins()
    {
        animatorComponent.SetTrigger("shake");
    }

    public void UpdateCoins()
    {
        // Without a CoinsStorage the label keeps its previous text.
        if (CoinsStorage.instance != null)
        {
            label.text = CoinsStorage.instance.GetCoins().ToString();
        }
    }
}
