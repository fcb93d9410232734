/*
 * Keeps one canvas alive across scenes; Show and Hide toggle its image object, and later
 * duplicates destroy themselves.
 */
using UnityEngine;

public class BannerFakedCanvas : MonoBehaviour {
    public GameObject image;

    public static BannerFakedCanvas instance;

    void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
        } else {
            DestroyImmediate(gameObject);
        }
    }

    public void Show() {
        image.SetActive(true);
    }

    public void Hide() {
        image.SetActive(false);
    }
}
