/*
 * Shows one gamble result: a character model on a pivot plus a "new" or "duplicate" badge.
 * Initialize must run first; it stores the result type and character, hides both badges and spawns
 * the model. Action then detaches the present, triggers the turning animation and plays the
 * result's sound. It also starts a coroutine that, after short waits, bursts particles and shows
 * the badge for a new character. For a duplicate, the coroutine instead shows the punch helper and
 * badge, plays the eggs sound, and spawns and credits ten eggs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamblePresent : MonoBehaviour
{
    #region Properties

    [Header("Characters prefabs")]
    public GameObject characterClassic;
    public GameObject characterPale;
    public GameObject characterZelda;
    public GameObject characterHuman;
    public GameObject characterSuperman;
    public GameObject characterCop;
    public GameObject characterBlondy;
    public GameObject characterDumb;
    public GameObject characterHypno;
    public GameObject characterBatman;
    public GameObject characterDevil;
    public GameObject characterDrakula;
    public GameObject characterGreenish;
    public GameObject characterKid;
    public GameObject characterPinhead;
    public GameObject characterPinky;
    public GameObject characterPumpkin;
    public GameObject characterRambo;
    public GameObject characterRotten;
    public GameObject characterUfo;
    [Header("Misc")]
    public GameObject graphicsNewCharacter;
    public GameObject graphicsDuplicate;

    public Animator animatorComponent;

    public Transform pivotForPresent;
    public Transform eggSpawningPoint;

    /// <summary>
    /// Set only by Initialize; every later step of Action branches on these two values.
    /// </summary>
    private Gambling.CommonResultType commonResultType;
    private Characters.UniqueCharacter uniqueCharacter;

    #endregion

    public void Initialize(Gambling.CommonResultType _commonType, Characters.UniqueCharacter _character)
    {
        commonResultType = _commonType; uniqueCharacter = _character;

        // Hiding both badges here means neither is visible until the coroutine started by Action
        // picks one.
        HideElements();
        InstantiateModel();
    }

    void HideElements()
    {
        graphicsNewCharacter.SetActive(false);
        graphicsDuplicate.SetActive(false);
    }

    void InstantiateModel()
    {
        GameObject spawnedObjObject = Instantiate(GetProperPrefab(uniqueCharacter), pivotForPresent);

        // Zeroing local position and rotation and using unit scale makes the model sit exactly on
        // the pivot, whatever transform the prefab carries.
        spawnedObjObject.transform.localPosition = Vector3.zero;
        spawnedObjObject.transform.localEulerAngles = Vector3.zero;
        spawnedObjObject.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Maps each character enum value to its inspector-assigned prefab; a value with no case falls
    /// through to null.
    /// </summary>
    GameObject GetProperPrefab(Characters.UniqueCharacter _uniqCharacter)
    {
        switch (uniqueCharacter)
        {
            case Characters.UniqueCharacter.ChickenClassic: return characterClassic;
            case Characters.UniqueCharacter.ChickenPale: return characterPale;
            case Characters.UniqueCharacter.ChickenZelda: return characterZelda;
            case Characters.UniqueCharacter.ChickenHuman: return characterHuman;
            case Characters.UniqueCharacter.ChickenSuperman: return characterSuperman;
            case Characters.UniqueCharacter.ChickenCop: return characterCop;
            case Characters.UniqueCharacter.ChickenBlondy: return characterBlondy;
            case Characters.UniqueCharacter.ChickenDumb: return characterDumb;
            case Characters.UniqueCharacter.ChickenHypno: return characterHypno;
            case Characters.UniqueCharacter.ChickenBatman: return characterBatman;
            case Characters.UniqueCharacter.ChickenDevil: return characterDevil;
            case Characters.UniqueCharacter.ChickenDrakula: return characterDrakula;
            case Characters.UniqueCharacter.ChickenGreenish: return characterGreenish;
            case Characters.UniqueCharacter.ChickenKid: return characterKid;
            case Characters.UniqueCharacter.ChickenPinhead: return characterPinhead;
            case Characters.UniqueCharacter.ChickenPinky: return characterPinky;
            case Characters.UniqueCharacter.ChickenPumpkin: return characterPumpkin;
            case Characters.UniqueCharacter.ChickenRambo: return characterRambo;
            case Characters.UniqueCharacter.ChickenRotten: return characterRotten;
            case Characters.UniqueCharacter.ChickenUfo: return characterUfo;
        }

        return null;
    }

    public void Action()
    {
        // Every step starts in the same frame; the badge and eggs only appear later because
        // ShowGraphics just starts a coroutine.
        UnlinkFromParent();
        PlayTurningAnimation();
        ShowGraphics();
        PlaySoundDependOnPresent();
    }

    void UnlinkFromParent()
    {
        // Clearing the parent keeps the present's current world position while freeing it from
        // later moves of the former parent.
        transform.parent = null;
    }

    void PlayTurningAnimation()
    {
        animatorComponent.SetTrigger("turning");
    }

    void ShowGraphics()
    {
        StartCoroutine(Coroutine_ShowGraphics());
    }

    /// <summary>
    /// Timeline after Action, in scaled seconds: particles at 0.2 (new character only), badge at
    /// 0.4, and for a duplicate the eggs at 0.6. A result type other than the two handled shows
    /// nothing.
    /// </summary>
    IEnumerator Coroutine_ShowGraphics()
    {
        yield return new WaitForSeconds(0.2f);

        if (IsPresentCool())
            GamblingAnimation.instance.BurstParticles();

        yield return new WaitForSeconds(0.2f);

        switch (commonResultType)
        {
            case Gambling.CommonResultType.NewChicken:
                ShowGraphicsNewCharacter(uniqueCharacter); break;

            case Gambling.CommonResultType.Duplicate:
                ShowGraphicsDuplacate(uniqueCharacter);

                AudioController.instance.PlayTravelingEggsSpawn();

                yield return new WaitForSeconds(0.2f);

                SpawnEggsForDuplicate();
                break;
        }

        yield return null;
    }

    /// <summary>
    /// True only for NewChicken, so a duplicate gets no particle burst.
    /// </summary>
    bool IsPresentCool()
    {
        if (commonResultType == Gambling.CommonResultType.NewChicken)
            return true;

        return false;
    }

    void ShowGraphicsNewCharacter(Characters.UniqueCharacter _character)
    {
        graphicsNewCharacter.SetActive(true);
    }

    void ShowGraphicsDuplacate(Characters.UniqueCharacter _character)
    {
        // The punch helper lives on the shared GamblingAnimation, so it stays shown until
        // HidePunchHelper is called there.
        GamblingAnimation.instance.ShowPunchHelper();
        graphicsDuplicate.SetActive(true);
    }

    void SpawnEggsForDuplicate()
    {
        // One count drives both the visual spawn and the stored total, so ten eggs fly out and ten
        // are added.
        const int countOfPieces = 10;
        // The shared spawner is pointed at this present's egg point before spawning, so the eggs
        // start from the present rather than from an earlier start point.
        GambleMaster.instance.eggsSpawner.startPoint = eggSpawningPoint;
        GambleMaster.instance.eggsSpawner.SpawnObjectsCircular(countOfPieces, 100);

        // Eggs are credited and saved only when a storage instance exists; without one they still
        // appear on screen.
        if (EggsStorage.instance != null)
        {
            EggsStorage.instance.AddEggs(countOfPieces);
            EggsStorage.instance.Save();
        }
    }

    /// <summary>
    /// Runs in the same frame as the turning trigger, before the coroutine's waits. A duplicate
    /// gets no audio call here; its audible cue is the eggs sound the coroutine plays at 0.4 s.
    /// </summary>
    void PlaySoundDependOnPresent()
    {
        switch (commonResultType)
        {
            case Gambling.CommonResultType.NewChicken:
                PlaySoundOnNewCharacter(); break;

            case Gambling.CommonResultType.Duplicate:
                PlaySoundOnDuplicate(); break;
        }
    }

    void PlaySoundOnDuplicate()
    {
    }

    void PlaySoundOnNewCharacter()
    {
        AudioController.instance.PlayGamblingCoolPresent();
    }
}
