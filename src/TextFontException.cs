/*
 * On Start, looks up the region language once and hands it, together with textComponent, to every
 * entry of exceptions in array order.
 */
using UnityEngine;
using UnityEngine.UI;
using CylaLin;

public class TextFontException : MonoBehaviour
{
    public Text textComponent;
    public FontException[] exceptions;

    void Start()
    {
        ProcessExceptions();
    }

    private void ProcessExceptions()
    {
        RegionLanguage region = GetRegion();
        foreach(FontException exception in exceptions)
        {
            exception.Process(textComponent, region);
        }
    }

    private RegionLanguage GetRegion()
    {
        return Region.GetRegionLanguage();
    }
}
