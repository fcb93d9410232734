/*
 * Controls one physics-driven runner: a Rigidbody that jumps, double-jumps, slows its spin,
 * bounces on trampolines and breaks apart on death, while a spawned avatar follows
 * parkourTransform and switches between action and default faces. A ground jump is allowed only
 * inside a short window that OnCollisionStay keeps open. A refused jump is buffered for 0.2 s so
 * the next contact can fire it. Update counts down the skin, tap, jump and buffer timers and keeps
 * the last two velocity samples, which the stuck check, trampoline bounce and death throw read.
 * Collisions and triggers are routed by layer number, and results go out through base-class
 * callbacks, GameEvent assets and audio.
 */
using System;
using UnityEngine;
using CylaLin.GameEvents;
using EverydayCollecting;

public class PlayableCharacter : AbstractPlayableCharacter
{
    public FloatParameter doubleJumpTorque;
    public FloatParameter doubleJumpForce;

    public FloatParameter doubleJumpMaxVerticalSpeed;
    public BoxCollider triggerCollider;

    public Animation parkourAnimation;
    public Transform parkourTransform;

    public Rigidbody rigidBodyComponent;
    public AbstractAvatar defaultAvatar;

    [Header("Events")]
    public GameEvent eventOnPlayerDie;
    public GameEvent eventOnPlayerSlowdown;
    public GameEvent eventOnPlayerJump;
    
    private AbstractAbilities _abstractAbilities;
    private AbstractAvatar _abstractAvatar;
    
    /// <summary>
    /// Seconds the action face stays up; SetAvatarToAction restarts it on every jump, double jump,
    /// slowdown and trampoline bounce.
    /// </summary>
    private float _durationOfSkin = 0.3f;
    /// <summary>
    /// Length of the jump window that OnCollisionStay refreshes each contact frame; it keeps
    /// running down after contact ends, so a jump is still accepted briefly after leaving a
    /// surface.
    /// </summary>
    private float _durationOfJump = 0.32f;
    /// <summary>
    /// Lockout after a jump or bounce: while it runs, no new jump, landing or buffered jump is
    /// accepted.
    /// </summary>
    private float _durationOfTap = 0.17f;

    private float _timerOfJump;
    private float _timerOfTap;
    private float _timerOfSkin;
    /// <summary>
    /// Set to 1 by a backward flip, then used by TurnFaceForward: the first jump afterwards keeps
    /// the flip and lowers this to 0, and the second jump plays the forward flip.
    /// </summary>
    private int _backflipsLeft;

    /// <summary>
    /// Starts at 10, not 0; each collision while active adds one.
    /// </summary>
    private int _collisionCount = 10;
    private bool _isFront = true;
    private bool _isFlipped;
    /// <summary>
    /// Buffered jump: set when Jump is refused, cleared when it fires, when its timer runs out or
    /// on a trampoline bounce.
    /// </summary>
    private bool _delayedJump;
    private float _delayedJumpTimer;
    private float _delayedJumpDuration = 0.2f;
    private bool _isTouchedGround = true;
    private float _angularDrag = 0.4f;

    /// <summary>
    /// The _old pair lags _velocity and _angularVelocity by one Update; the death throw and the
    /// trampoline bounce read the older pair.
    /// </summary>
    private Vector3 _velocity;
    private Vector3 _angularVelocity;
    private Vector3 _oldVelocity;
    private Vector3 _oldAngularVelocity;

    private bool _isDeath;
    /// <summary>
    /// Set by the one double jump allowed per airtime and cleared again on landing.
    /// </summary>
    private bool isDoubleJumpConsumed;
    private bool isCharacterStarted;

    /// <summary>
    /// Looks the component up afresh on the avatar rather than returning the cached field, so it
    /// needs Start to have created the avatar.
    /// </summary>
    public override AbstractAbilities GetAbilities()
    {
        return _abstractAvatar.GetComponent<AbstractAbilities>();
    }

    public override AbstractAvatar GetAvatar()
    {
        return _abstractAvatar;
    }

    public override void ParkourFullTwist()
    {
        ParkourFullTurn();
    }

    public override int GetCollisionCount()
    {
        return _collisionCount;
    }

    public override void MakeActionFace()
    {
        SetAvatarToAction();
    }

    /// <summary>
    /// A refused jump is not dropped; it is buffered, and OnCollisionStay fires it if contact comes
    /// within the buffer time.
    /// </summary>
    public override void Jump()
    {
        if (IsJumpAllowed())
        {
            CallJumpingProcedure();
        }else
        {
            StartDelayedJump();
        }
    }

    private bool IsJumpAllowed()
    {
        // All six must hold: active, grounded since the last jump, nothing buffered, inside the
        // contact window, past the tap lockout, and rising slower than 1.5 units/s. While a jump
        // is buffered, Jump only re-arms the buffer.
        if (_isCharacterActive && _isTouchedGround && !_delayedJump && _timerOfJump > 0 && _timerOfTap <= 0f && rigidBodyComponent.velocity.y < 1.5f)
        {
            return true;
        }

        return false;
    }

    private void StartDelayedJump()
    {
        _delayedJump = true;
        _delayedJumpTimer = _delayedJumpDuration;
    }

    /// <summary>
    /// The first call only marks the character as started. After that, a rise faster than
    /// doubleJumpMaxVerticalSpeed, or a double jump already used, turns the tap into a buffered
    /// ground jump.
    /// </summary>
    private void DoubleJump()
    {
        if(!isCharacterStarted)
        {
            isCharacterStarted = true;
            return;
        }

        if (!IsCharacterActive)
            return;
        if (rigidBodyComponent.velocity.y > doubleJumpMaxVerticalSpeed.value)
        {
            StartDelayedJump();
            return;
        }

        if (!isDoubleJumpConsumed)
        {
            float torque = doubleJumpTorque.value;

            // rotation.z is the quaternion component, not an angle. For a turn about z alone it
            // passes 0.8 beyond about 106 degrees (2·asin 0.8). Past that, the torque drops to 5%
            // if the body is already spinning faster than 1.5 rad/s toward negative z, and to 30%
            // otherwise.
            float myangle = Mathf.Abs(rigidBodyComponent.transform.rotation.z);
            float angvellocity = rigidBodyComponent.angularVelocity.z;
            if (myangle > 0.8f)
            {
                if (angvellocity < -1.5f)
                {
                    torque = torque * 0.05f;
                }
                else
                    torque = torque * 0.3f;
            }
            Debug.Log(rigidBodyComponent.angularVelocity.z);
            float vx = rigidBodyComponent.velocity.x;
            // Vertical speed is zeroed before the push, so the double-jump height does not depend
            // on whether the body was falling; x is kept and z is cleared.
            rigidBodyComponent.velocity = new Vector3(vx, 0, 0);
            rigidBodyComponent.AddForce(Vector3.up * doubleJumpForce.value);
            rigidBodyComponent.AddTorque(new Vector3(0, 0, torque));
            isDoubleJumpConsumed = true;

            NotifyAboutJump();
            SetAvatarToAction();

            return;
        }

        StartDelayedJump();
    }

    private void StopDelayedJump()
    {
        _delayedJump = false;
    }

    private void CallJumpingProcedure()
    {
        // The buffer and the jump window are cleared, and the tap lockout started, before the
        // forces are applied. This stops OnCollisionStay or another Jump call from repeating the
        // jump straight away.
        StopDelayedJump();
        NotifyAboutJump();
        TurnFaceForward();
        ResetJumpingTimers();
        JumpRigidbody();
        SetAvatarToAction();
        CallSpecialJumpAbilities();
        CallJumpingEvent();
    }

    private void NotifyAboutJump()
    {
        // The jump callback is skipped after death.
        if (!_isDeath && onJump != null)
        {
            onJump();
        }
    }

    private void AddSuperTorque()
    {
        rigidBodyComponent.maxAngularVelocity = 100;
        rigidBodyComponent.AddTorque(0, 0, -300);
    }

    private void TurnFaceForward()
    {
        if (_isFlipped)
        {
            if (_backflipsLeft < 1)
            {
                ParkourFlipForward();
            }else
            {
                _backflipsLeft--;
            }
        }
    }

    private void ResetJumpingTimers()
    {
        // Marks the body airborne and closes the window. DetectGroundContact ignores contacts
        // until the 0.17 s lockout ends, so the surface still touched at takeoff does not count as
        // a landing.
        _isTouchedGround = false; 
          
        _timerOfTap = _durationOfTap;
        _timerOfJump = 0;
    }

    private void JumpRigidbody()
    {
        // A body that is barely moving in x and barely spinning gets a smaller kick with the
        // opposite spin: 1000 up and +50 torque, instead of up to 2000 and -200. Every value is
        // divided by _timeScale; at 0.5, the normal 2000 becomes 4000.
        if (isPlayerStuck())
        {
            rigidBodyComponent.AddForce(new Vector3(0, 1000/ _timeScale, 0));
            rigidBodyComponent.AddTorque(new Vector3(0, 0, 50 / _timeScale));
            return;
        }

        float torqueToJump = -200;
        float forceToJump = 2000;

        Vector3 vel = rigidBodyComponent.velocity;
        float physicsZRotation = transform.eulerAngles.z;

        // eulerAngles.z runs from 0 to 360, so this case is a positive tilt under 80 degrees while
        // moving forward slower than 1 unit/s. The spin is stopped and the jump uses 1500 force
        // with no torque.
        if(vel.x  < 1 && physicsZRotation >0 && physicsZRotation < 80)
        {
            rigidBodyComponent.angularVelocity = Vector3.zero;
            torqueToJump = 0;
            forceToJump = 1500;
        }        

        rigidBodyComponent.AddTorque(new Vector3(0, 0,torqueToJump / _timeScale));
        rigidBodyComponent.AddForce(new Vector3(0, forceToJump / _timeScale, 0));
    }

    private bool isPlayerStuck()
    {
        // Uses the velocities sampled in the last Update, not the live rigidbody, with the same
        // 0.05 threshold for x speed and z spin.
        float velX = Mathf.Abs(_velocity.x);
        float rotZ = Math.Abs(_angularVelocity.z);
        if (velX < 0.05f && rotZ < 0.05f)
        {
            return true;
        }
        return false;
    }

    private void SetAvatarToAction()
    {
        // Each action restarts the 0.3 s countdown, so rapid actions keep the face up until 0.3 s
        // after the last one.
        _abstractAvatar.SetActionAvatar();
        _timerOfSkin = _durationOfSkin;
    }

    private void CallSpecialJumpAbilities()
    {
        if (_abstractAbilities != null)
        {
            _abstractAbilities.OnJumping();
        }
    }

    private void CallJumpingEvent()
    {
        eventOnPlayerJump.OnEvent();
    }

    private void ParkourFlipForward()
    {
        // Clears both the flag and the count, so TurnFaceForward will not flip again until a new
        // backward flip.
        parkourAnimation.Play("half_twist2");
        _isFlipped = false;
        _backflipsLeft = 0;
    }

    public override void SlowdownRotation()
    {
        // While the body is kinematic, the slowdown and all its notifications are skipped.
        if (!(rigidBodyComponent.isKinematic))
        {
            NotifyAboutSlowdown();
            SlowdownPhysicsAngularVelocity();
            MakeSlowdownParkourTwist();
            ShowSlowdownCircle();
            SetAvatarToAction();
            CallSlowdownEvent();
        }
    }

    private void NotifyAboutSlowdown()
    {
        if (onSlowdown != null)
        {
            onSlowdown();
        }
    }

    private void SlowdownPhysicsAngularVelocity()
    {
        // Each slowdown halves the spin: 8 rad/s becomes 4, then 2.
        rigidBodyComponent.angularVelocity *= 0.5f;
    }

    private void ShowSlowdownCircle()
    {
        if (CharacterSlowdownAnimation.instance != null)
        {
            CharacterSlowdownAnimation.instance.gameObject.SetActive(true);
        }
    }

    private void CallSlowdownEvent()
    {
        eventOnPlayerSlowdown.OnEvent();
    }

    private void MakeSlowdownParkourTwist()
    {
        // Slowdown toggles the flip: unflipped plays the backward half twist, flipped plays the
        // forward one, and nothing changes while an animation is playing.
        if (!(parkourAnimation.isPlaying))
        {
            if (!_isFlipped)
            {
                ParkourFlipBackward();
            }else
            {
                ParkourFlipForward();
            }
        }
    }

    private void ParkourFlipBackward()
    {
        parkourAnimation.Play("half_twist");
        _isFlipped = true;
        _backflipsLeft = 1;
    }

    public override void MakeImmortal()
    {
        // Only triggerCollider is disabled; collision handling is not changed here.
        triggerCollider.enabled = false;
    }

    private void Start()
    {
        // Order matters: the avatar must exist before it is linked and before its abilities are
        // read. HideGizmo needs a Renderer on this object.
        HideGizmo();
        InstantiateAvatar();
        LinkAvatarToCharacter();
        GetAvatarSpecialAbilities();
        TweakPhysicsParameters();
    }

    private void HideGizmo()
    {
        GetComponent<Renderer>().enabled = false;
    }

    private void InstantiateAvatar()
    {
        if (AvatarMessage.instance != null)
        {
            // A prefab from AvatarMessage.instance, when it exists, takes precedence over
            // defaultAvatar; both spawn at this object's position and rotation.
            _abstractAvatar = Instantiate(AvatarMessage.instance.avatarPrefab, transform.position, transform.rotation);
            return;
        }
        _abstractAvatar = Instantiate(defaultAvatar, transform.position, transform.rotation);
    }

    private void LinkAvatarToCharacter()
    {
        _abstractAvatar.LinkToTransform(parkourTransform);
    }

    private void GetAvatarSpecialAbilities()
    {
        _abstractAbilities = _abstractAvatar.GetComponent<AbstractAbilities>();
        if (_abstractAbilities == null)
        {
            Debug.Log("Special abilities not found");
        }
    }

    private void TweakPhysicsParameters()
    {
        rigidBodyComponent.angularDrag = _angularDrag;
    }

    private void Update()
    {
        UpdateTimers();
        UpdateLateVelocity();
    }

    private void UpdateTimers()
    {
        UpdateTimerOfSkin();
        UpdateTimerOfTap();
        UpdateTimerOfJump();
        UpdateDelayedJumpTimer();
    }

    private void UpdateTimerOfJump()
    {
        // The window runs down only while active. While it is open, a constant negative-z spin is
        // added every frame, so touching or just leaving a surface keeps tilting the body.
        if ((_isCharacterActive) && (_timerOfJump > 0))
        {
            _timerOfJump -= Time.deltaTime;
            AddConstantPhysicsRotation();
        }
    }

    private void UpdateTimerOfTap()
    {
        if (_timerOfTap > 0)
        {
            _timerOfTap -= Time.deltaTime;
        }
    }

    private void UpdateDelayedJumpTimer()
    {
        if (_delayedJumpTimer > 0)
        {
            // Once the 0.2 s buffer expires, the buffered jump is dropped, so a tap made longer
            // than that before landing is ignored.
            _delayedJumpTimer -= Time.deltaTime;
            if (_delayedJumpTimer <= 0)
            {
                StopDelayedJump();
            }
        }
    }

    private void UpdateLateVelocity()
    {
        // Current values move into the old pair before resampling; reversing these steps would
        // make both pairs equal.
        _oldVelocity = _velocity;
        _oldAngularVelocity = _angularVelocity;
        
        _velocity = rigidBodyComponent.velocity;
        _angularVelocity = rigidBodyComponent.angularVelocity;
    }

    private void Death()
    {
        _isDeath = true;
        BreakCharacterIntoPeaces();
        // Strength is the magnitude of a velocity that VAlgorithms computes from the previous
        // sample's velocity doubled, its angular velocity times 1.5, and the point one local unit
        // above the body. The same scaled values drive the body-part throw, and a strength above
        // 25 counts as a hard impact.
        float _strong = VAlgorithms.GetPointCentrifugalVelocity(transform.position, _oldVelocity * 2, _oldAngularVelocity * 1.5f, transform.TransformPoint(Vector3.up), 0.12f).magnitude;
        NotifyAboutImpactPower(_strong);
        NotifyAboutDeath();
        NotifyAboutDramaticDeath(_strong);
        LinkCameraToHead();
    }
    private void DeathOnTranpoline(GameObject _trampolineObject)
    {
        _isDeath = true;
        // Plays the trampoline's animation and sound, then dies the same way as any other death;
        // the object must carry a Trampoline component.
        _trampolineObject.GetComponent<Trampoline>().Animate();
        AudioController.instance.PlayTrampoline();
         Death();
    } 
    private void BreakCharacterIntoPeaces()
    {
        HideCharacterAvatar();
        UnhideAndThrowBodyParts();
    }

    private void NotifyAboutImpactPower(float _strong)
    {
        if (Mathf.Abs(_strong) > 25f)
        {
            NotifyAboutHardImpact();
        }else
        {
            NotifyAboutWeakImpact();   
        }
    }

    private void NotifyAboutDeath()
    {
        // onDeath and the die event fire only while IsCharacterActive is true.
        if (IsCharacterActive)
        {
            if (onDeath != null)
            {
                onDeath();
            }
            eventOnPlayerDie.OnEvent();
        }
    }

    private void NotifyAboutDramaticDeath(float _strong)
    {
        // Dramatic if the previous spin was over 6 rad/s or the speed over 8 units/s, so falling
        // at 9 units/s qualifies without any spin. The slow-motion sound plays only when a time
        // warp is available.
        if ((_oldAngularVelocity.magnitude > 6f) || (_oldVelocity.magnitude > 8f))
        {
            if (Procedures.instance.IsTimeWarpAvailable())
            {
                AudioController.instance.PlaySlomoDeath(_strong);
            }
            else
            {
                AudioController.instance.PlayStandartDeath(_strong);
            }

            if (onDramaticDeath != null)
            {
                onDramaticDeath();
            }
        } else
        {
            AudioController.instance.PlayStandartDeath(_strong);

        }
    }

    private void HideCharacterAvatar()
    {
        _abstractAvatar.HideAvatar();
    }

    private void UnhideAndThrowBodyParts()
    {
        _abstractAvatar.UnhideAndThrowBodyParts(transform.position, _oldVelocity * 2, _oldAngularVelocity * 1.5f);
    }

    private void NotifyAboutHardImpact()
    {
        if (onHardDeathImpact != null)
        {
            onHardDeathImpact();
        }
    }

    private void NotifyAboutWeakImpact()
    {
        if (onWeakDeathImpact != null)
        {
            onWeakDeathImpact();
        }
    }

    private void LinkCameraToHead()
    {
        GameObject cameraTransform = GameObject.Find("CameraTransform");
        // The camera follows the avatar's head only if an object named CameraTransform exists, and
        // that object must have a FollowToObject component.
        if (cameraTransform != null)
            cameraTransform.GetComponent<FollowToObject>().targetObj = _abstractAvatar.GetHeadTransform();
    }

    private void FreezeHead()
    {
        Rigidbody limboRigidbody = _abstractAvatar.GetHeadTransform().gameObject.GetComponent<Rigidbody>();
        limboRigidbody.useGravity = false;
        limboRigidbody.drag = 1f;
        limboRigidbody.angularDrag = 0.5f;
    }

    public override void Explode(Vector3 _bombPosition)
    {
        // A bomb death sends only onDeath and the die event; Death's impact and dramatic-death
        // notifications and its audio are not sent here.
        _isDeath = true;
        ExplodeCharacterIntoPeaces(_bombPosition);
        EmitBombBloodParticles(transform.position);
        NotifyAboutDeath();
        LinkCameraToHead();
    }

    private void EmitBombBloodParticles(Vector3 _position)
    {
        Particles.instance.EmitBombBloodParticles(_position);
    }

    private void ExplodeCharacterIntoPeaces(Vector3 _position)
    {
        HideCharacterAvatar(); 
        UnhideAndExplodeBodyParts(_position);
    }

    private void UnhideAndExplodeBodyParts(Vector3 _position)
    {
        _abstractAvatar.UnhideAndExplodeBodyParts(_position, 1f, 1f);
    }
    private void AddConstantPhysicsRotation()
    {
        // Scaled by deltaTime, so the spin added per second stays steady at any frame rate; at 60
        // fps each frame adds about -14.2.
        rigidBodyComponent.AddTorque(new Vector3(0, 0, -850 * Time.deltaTime));
    }

    private void UpdateTimerOfSkin()
    {
        if (_timerOfSkin > 0)
        {
            _timerOfSkin -= Time.deltaTime;
            if (_timerOfSkin <= 0)
            {
                // The default face returns once, on the frame the timer crosses zero.
                SetAvatarToDefault();
            }
        }
    }

    private void SetAvatarToDefault()
    {
        _abstractAvatar.SetDefaultAvatar();
    }

    private void ParkourFullTurnOpposite()
    {
        parkourAnimation.Play("twist opposite");
        _isFlipped = false;
    }

    private void OnCollisionEnter(Collision coll)
    {
        if (_isCharacterActive)
        {
            // Only contacts made while active reach these steps, and the trampoline bounce runs
            // before the landing check.
            IncreaseCollisionCount();
            // Every collision caps spin at 7 rad/s; a trampoline in the same call then raises the
            // cap to 10.
            EnableAngularVelocityLimit();
            NotifyAboutCollision();
            UseTrampoline(coll);
            ReactToKillingObjects(coll);
            // After a bounce, the tap lockout has just been reset to 0.17 s, so this check does
            // nothing in the same call and the bounce is not counted as a landing.
            DetectGroundContact();
        }
    }
 
    private void ProcessContactNormal(Collision coll)
    {
        Vector3 normal = coll.contacts[0].normal;
          
        if ((Mathf.Abs(normal.x) > Mathf.Abs(normal.y)) && (normal.x < 0))
        {


            rigidBodyComponent.AddForce(new Vector3(normal.x * 500, 4000, 0));
            rigidBodyComponent.AddTorque(0, 0, 100);
        }
        Debug.Log(normal);
    }


    private void DetectGroundContact()
    {
        if (_timerOfTap <= 0f)
        {
            // Landing restores angular drag to 0.4, allows the double jump again and marks the
            // body grounded, but only once the tap lockout is over.
            rigidBodyComponent.angularDrag = _angularDrag;
            _isTouchedGround = true;
            isDoubleJumpConsumed = false;
        }
    }
     
    private void IncreaseCollisionCount()
    {
        _collisionCount++;
    }

    private void UseTrampoline(Collision coll)
    {
        // A collision on layer 18 bounces; a trigger on the same layer kills, through
        // OnTriggerEnter. The collider hit must carry a Trampoline component.
        if (coll.gameObject.layer == 18)
        {
            Trampoline _trampolineObject = coll.collider.gameObject.GetComponent<Trampoline>();
            _trampolineObject.Animate();
            PlayTrampolineSound();
            StopDelayedJump();
            // The bounce reuses the jump bookkeeping: the buffer is cleared, the lockout starts
            // and the body is marked airborne, as after a jump.
            ResetJumpingTimers();
            AddTrampolineImpulseToRigidbody(_trampolineObject);
            SetAvatarToAction();
            NotifyAboutTrampolineJump();
            TurnFaceForward();
            CallSpecialJumpAbilities();
        }
    }

    private void PlayTrampolineSound()
    {
        AudioController.instance.PlayTrampoline();
    }

    private void ReactToKillingObjects(Collision coll)
    {
        // Layer 17 kills on contact; a saw adds blood at the first contact point and its callback
        // before Death runs.
        if (coll.collider.gameObject.layer == 17)
        {
            if (coll.collider.gameObject.GetComponent<Saw>() != null)
            {
                EmitSawBloodParticles(coll.contacts[0].point);
                NotifyAboutDeathBySaw();
            }
            Death();
        }
    }

    private void AddTrampolineImpulseToRigidbody(Trampoline _trampoline)
    {
        Vector3 velocity = rigidBodyComponent.velocity;
        // x speed comes from the previous sample, while y speed and spin are cleared, so the
        // trampoline's own torque and upward force alone set the bounce.
        velocity.x = _oldVelocity.x;
        velocity.y = 0;
        rigidBodyComponent.velocity = velocity;
        rigidBodyComponent.angularVelocity = Vector3.zero;
        rigidBodyComponent.AddTorque(new Vector3(0, 0, _trampoline.angularAcceleration));
        rigidBodyComponent.AddForce(new Vector3(0, _trampoline.verticalAcceleration, 0));

        DisableAngularVelocityLimit();
    }

    private void DisableAngularVelocityLimit()
    {
        rigidBodyComponent.maxAngularVelocity = 10f;
    }

    private void EnableAngularVelocityLimit()
    {
        rigidBodyComponent.maxAngularVelocity = 7f;
    }

    private void NotifyAboutTrampolineJump()
    {
        if (onTrampolineJump != null)
        {
            onTrampolineJump();
        }
    }

    private void NotifyAboutDeathBySaw()
    {
        if (onCharacterKilledBySaw != null)
        {
            onCharacterKilledBySaw();
        }
    }

    private void EmitSawBloodParticles(Vector3 _position)
    {
        Particles.instance.EmitSawBloodParticles(_position);
    }

    private void OnCollisionStay(Collision coll)
    {
        // Any ongoing contact, on any layer and even while inactive, reopens the full 0.32 s
        // window. A buffered jump fires on the first contact frame after the lockout ends.
        _timerOfJump = _durationOfJump;
        if ((_isCharacterActive) && (_delayedJump) && (_timerOfTap <= 0f))
        {
            CallJumpingProcedure();
        }
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (_isCharacterActive)
        {
            NotifyAboutTriggering();
            // Layer 0 kills, 14 is a coin, 15 a bomb, 18 a trampoline death and 24 a collectable;
            // 16, 17 and other layers only send the trigger notification.
            switch (coll.gameObject.layer)
            {
                case 0: 
                    Death();
                    break;
                case 14:
                    CollectCoin(coll.gameObject);
                    break;
                case 15:
                    // The bomb moves to the character, blasts its own bodies and destroys itself;
                    // the character is not killed here.
                    coll.gameObject.GetComponent<PhysicsBomb>().Blast(transform.position);
                    break;
                case 16:

                    break;
                case 17: // Killer layer
                    break;
                case 18:
                    DeathOnTranpoline(coll.gameObject);
                    break;
                case 24:
                    coll.gameObject.GetComponent<EverydayCollectableItem>().InteractWithCharacter();
                    break;
            }
        }
    }

    private void CollectCoin(GameObject collided_coin)
    {
        CollectableCoin coin = collided_coin.GetComponent<CollectableCoin>();
        InteractCollectedCoin(coin);
        // The coin is collected either way; TimeWarpDisabled only skips the parkour move.
        if (!(IsCoinTimeWarpDisabled(coin)))
        {
            MakeCollectingParkour();
        }
    }

    private bool IsCoinTimeWarpDisabled(CollectableCoin coin)
    {
        return coin.TimeWarpDisabled;
    }

    private void MakeCollectingParkour()
    {
        if (IsParkourAnimating())
        {
            return;
        }
        // When rising or level (vy >= 0), the full twist needs an available time warp, but the
        // callback always fires. When falling, a backward flip plays only if the body is not
        // already flipped.
        if (IsCharacterGettingAltitude())
        {
            if (Procedures.instance.IsTimeWarpAvailable())
            {
                ParkourFullTurn();
            }
            NotifyAboutCoinCollectedWhenGettingAltitude();
        }
        else
        {
            if (!_isFlipped)
            {
                ParkourFlipBackward();
            }
        }
    }

    private void InteractCollectedCoin(CollectableCoin collided_coin)
    {
        collided_coin.InteractWithCharacter();
    }

    private bool IsParkourAnimating()
    {
        if (parkourAnimation.isPlaying)
        {
            return true;
        }
        return false;
    }

    private bool IsCharacterGettingAltitude()
    {
        if (rigidBodyComponent.velocity.y >= 0)
        {
            return true;
        }
        return false;
    }

    private void ParkourFullTurn()
    {
        // Unflipped plays the full twist and stays unflipped; flipped plays the forward flip
        // instead.
        if (!_isFlipped)
        {
            parkourAnimation.Play("twist");
            _isFlipped = false;
        }else
        {
            ParkourFlipForward();
        }
    }

    private void NotifyAboutCoinCollectedWhenGettingAltitude()
    {
        if (onCoinCollectedWhenGettingAltitude != null)
        {
            onCoinCollectedWhenGettingAltitude();
        }
    }

    private void NotifyAboutCollision()
    {
        if (onCharacterCollides != null)
        {
            onCharacterCollides();
        }
    }

    private void NotifyAboutTriggering()
    {
        if (onCharacterTriggers != null)
        {
            onCharacterTriggers();
        }
    }
}
