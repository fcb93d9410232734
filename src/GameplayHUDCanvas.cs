using UnityEngine;

/// <summary>
/// The HUD canvas of a gameplay scene and the anchor points the round's UI is placed under.
/// HideUI and ShowUI switch the gameplay points; the two static points always stay shown, so what
/// is placed there (title, score summary, debrief buttons) shows while the HUD is hidden.
/// </summary>
public class GameplayHUDCanvas : MonoBehaviour
{
    public static GameplayHUDCanvas instance;

    public Transform centerPoint;
    public Transform leftTopPoint;
    public Transform middleTopPoint;
    public Transform rightTopPoint;
    public Transform rightMiddlePoint;

    [Header("Static points")]
    public Transform staticTopMiddle;
    public Transform staticBottomMiddle;

    void Awake()
    {
        instance = this;
    }

    public void HideUI()
    {
        SetGameplayPointsActive(false);
    }

    public void ShowUI()
    {
        SetGameplayPointsActive(true);
    }

    void SetGameplayPointsActive(bool _isActive)
    {
        centerPoint.gameObject.SetActive(_isActive);
        leftTopPoint.gameObject.SetActive(_isActive);
        middleTopPoint.gameObject.SetActive(_isActive);
        rightTopPoint.gameObject.SetActive(_isActive);
        rightMiddlePoint.gameObject.SetActive(_isActive);
    }
}
