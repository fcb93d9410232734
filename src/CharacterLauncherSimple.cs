/*
 * Waits for the first tap in the lower part of the screen and turns it into a one-time physics
 * launch of the playable character, then removes itself. Awake registers the first instance as the
 * static singleton and may deactivate the object for intro states. Start caches the player's
 * Rigidbody, which LaunchCharacterRigidbody depends on. On launch it notifies Handles, picks a
 * force and torque source (inspector values, game-mode parameters or fixed numbers), triggers the
 * character's action face and raises onPlayerFirstJump.
 */
using UnityEngine;
using UnityEngine.Events;
using CylaLin.GameEvents;

public class CharacterLauncherSimple : MonoBehaviour
{
    public static CharacterLauncherSimple instance;

    Rigidbody playerPhysics;
    public Vector3Parameter launchingForce;
    public Vector3Parameter launchingTorque;
    /// <summary>
    /// When set, the force and torque fields below replace both the game-mode parameters and the
    /// fixed launch values.
    /// </summary>
    public bool specialValues;
    public bool disableTorqueLimit;

    public Vector3 force;
    public Vector3 torque;

	public GameEvent onPlayerFirstJump;

	void Awake()
	{
        Singleton ();
		DisableForIntroFirstLoad ();
	}

    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        playerPhysics = AbstractPlayableCharacter.instance.gameObject.GetComponent<Rigidbody>();
    }

	/// <summary>
	/// In the First, JumpToNew and NextAsNew states the launcher starts disabled, so no tap can
	/// launch until the menu's Play activates it.
	/// </summary>
	void DisableForIntroFirstLoad()
	{
		// Without a MonoInitializator the launcher stays active.
		if (MonoInitializator.instance == null)
			return;

		switch (MonoInitializator.instance.statement) {
			case MonoEnumState.First:
			case MonoEnumState.JumpToNew:
			case MonoEnumState.NextAsNew:
				gameObject.SetActive (false);
				break;
		}
	}

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Only taps below 80% of screen height launch. On a 1920-pixel-tall screen that means
            // y under 1536, so touches near the top are ignored.
            if (Input.mousePosition.y < Screen.height*0.8f)
            {
                LaunchPlayer();
            }
        }

        EditorMoving();
    }

    void LaunchPlayer()
    {
        // While a GameplayMenu instance exists, no launch happens and the launcher stays in place
        // for a later tap.
        if (!IsNavigationPopapActive())
        {
            CylaLin.Handles.instance.OnPlayerJump ();
            ShowCanvasUI ();
            LaunchCharacterRigidbody();
            // Unity defers Destroy to the end of the frame, so the event on the next line still
            // fires.
            DestroyLauncher();
            onPlayerFirstJump.OnEvent ();
        }
    }

    void EditorMoving()
    {
    }

    bool IsNavigationPopapActive()
    {
        if (GameplayMenu.instance != null)
        {
            return true;
        }

        return false;
    }

    void ShowCanvasUI()
    {
        if (MonoInitializator.instance == null)
            return;

        switch (MonoInitializator.instance.statement)
        {
            case MonoEnumState.JumpToNew:
            case MonoEnumState.NextAsNew:
                break;
        }
    }

	public void LaunchCharacterRigidbody()
    {
        // Physics is switched on before AddForce, because a kinematic body does not respond to
        // added forces.
        playerPhysics.isKinematic = false;

        if (specialValues)
        {
            if (disableTorqueLimit)
            {
                Debug.Log("disable torque limit");
                // Raises Unity's cap on spin speed so that a large custom torque is not clipped.
                playerPhysics.maxAngularVelocity = 1000;
            }
            playerPhysics.AddForce(force);
            playerPhysics.AddTorque(torque);
        }
		else if (GameModeMessage.instance) {
			// Game modes other than Endless and Passable apply no force or torque here.
			switch (GameModeMessage.instance.currentGameMode) {
				case GameMode.Endless:
					LaunchCharacterArcadeStyle ();
					break;
				
				case GameMode.Passable:
					LaunchCharacterAdventureStyle ();
					break;
			}
		} else {
			LaunchCharacterAdventureStyle ();
		}

		AbstractPlayableCharacter.instance.MakeActionFace ();
	}

    void LaunchCharacterArcadeStyle()
    {
        playerPhysics.AddForce(launchingForce.value);
        playerPhysics.AddTorque(launchingTorque.value);
    }

    void LaunchCharacterAdventureStyle()
    {
        // These fixed values are used in Passable mode and whenever no GameModeMessage exists.
        playerPhysics.AddForce(new Vector3(700, 2000, 0));
        playerPhysics.AddTorque(new Vector3(0, 0, -600));
    }

    void DestroyLauncher()
    {
        GameObject.Destroy(gameObject);
    }
}
