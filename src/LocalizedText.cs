/*
 * Serializable per-language text entry. The constructor names it after the language value and sets
 * size, while text and font stay null until assigned.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class LocalizedText
{
    public string name;
    public RegionLanguage language;
    public string text;
    public float size;
    public Font font;

    public LocalizedText(RegionLanguage _language, float _size)
    {
        name = _language.ToString();
        language = _language;
        size = _size;
    }
}
