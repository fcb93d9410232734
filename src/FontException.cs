/*
 * Swaps a Text component's font only when the current language matches this entry's language,
 * otherwise leaving it unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using CylaLin;

[System.Serializable]
public class FontException {

    public RegionLanguage language;
    public Font font;

    public void Process(Text _textComponent, RegionLanguage _currentLanguage)
    {
        if (language == _currentLanguage)
        {
            _textComponent.font = font;
        }
    }
}
