using UnityEngine;

public class GDPRSettings : MonoBehaviour {
    public GameObject button;

    /// <summary>
    /// Checked once at Start; the consent button is shown only where TelbetorPromo reports a GDPR
    /// country.
    /// </summary>
    void Start() {
        if (Telbetor.TelbetorPromo.IsInGDPRCountry()) {
            button.SetActive(true);
        } else {
            button.SetActive(false);
        }
    }

    public void OnGDPRButton() {
        Telbetor.TelbetorPromo.ShowGDPR();
    }
}
