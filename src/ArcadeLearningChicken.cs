/*
 * At start the chicken object is hidden when the initializer state is First or NextAsNew. Other
 * code can hide it at once, or show it again 0.4 seconds after the call through a coroutine.
 */
using System.Collections;
using UnityEngine;

public class ArcadeLearningChicken : MonoBehaviour
{
    public GameObject chickenObject;

    void Start()
    {
        var status = MonoInitializator.instance.statement;

        if (status == MonoEnumState.First ||
            status == MonoEnumState.NextAsNew)
        {
            this.HideChicken();
        }
    }

    public void HideChicken()
    {
        chickenObject.SetActive(false);
    }

    public void ShowChicken()
    {
        StartCoroutine(CoroutineShowChicken());
    }

    IEnumerator CoroutineShowChicken()
    {
        yield return new WaitForSeconds(0.4f);

        chickenObject.SetActive(true);

        yield return null;
    }
}
