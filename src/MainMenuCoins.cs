/*
 * Keeps the player's coin balance on a text mesh in step with the shared CoinsStorage, and gives
 * feedback when something can't be afforded. Start reads the stored balance, creating the storage
 * first if none exists, and prints it. SpendCoins subtracts the cost, saves the result and
 * reprints it. OnNotEnoughtCoins shakes the camera and blinks the coin display.
 */
using UnityEngine;
using System.Collections;

public class MainMenuCoins : MonoBehaviour {

    public TextMesh coinsTextMesh;
    public Animation cameraAnimation;
    public MeshRenderer coinsUIMeshRenderer;
    public SpriteRenderer coinIconSpriteRenderer;

    /// <summary>
    /// Set in Awake so other scripts can call SpendCoins or OnNotEnoughtCoins; the last copy to
    /// wake replaces any earlier one.
    /// </summary>
    public static MainMenuCoins instance;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        UpdateCoinsUI(ReadCoinsData());
    }

    private int ReadCoinsData()
    {
        if (CoinsStorage.instance != null)
        {
            return CoinsStorage.instance.GetCoins();
        }
        else
        {
            CoinsStorage.Create();
            return CoinsStorage.instance.GetCoins();
        }
    }

    private void UpdateCoinsUI(int _value)
    {
        coinsTextMesh.text = _value.ToString();
    }

    public void SpendCoins(int _value)
    {
        // Reads CoinsStorage.instance directly, so Start must already have created the storage.
        // For example, a balance of 120 and a cost of 50 give 70, which is saved and shown.
        int currentValue = CoinsStorage.instance.GetCoins();
        currentValue -= _value;
        WriteCoinsData(currentValue);
        UpdateCoinsUI(currentValue);
    }

    private void WriteCoinsData(int _value)
    {
        if (CoinsStorage.instance != null)
        {
            CoinsStorage.instance.SetCoins(_value);
            CoinsStorage.instance.Save();
        }
    }

    public void OnNotEnoughtCoins()
    {
        cameraAnimation.Play("strong");
        StartCoroutine(Coroutine_FlickCoinsUI());
    }

    private IEnumerator Coroutine_FlickCoinsUI()
    {
        bool _switcher = false;

        // Six toggles 0.1 s apart show on, off, on, off, on, off over about 0.6 s, and the call
        // after the loop leaves both renderers visible.
        for (int i = 0; i < 6; i++)
        {
            _switcher = !_switcher;
            ShowCoinsUI(_switcher);
            yield return new WaitForSeconds(0.1f);
        }

        ShowCoinsUI(true);
        yield return null;
    }

    private void ShowCoinsUI(bool _enabled)
    {
        coinsUIMeshRenderer.enabled = _enabled;
        coinIconSpriteRenderer.enabled = _enabled;
    }
}
