/*
 * Connects the playable character's events to the game rules for one round: on Start it runs the
 * round and game-mode start procedures and then assigns its handlers to the character's delegates.
 * Handlers branch on gamemode, so Endless turns jumps into score while Passable counts collected
 * coins down, and most effects go through Procedures, AudioController and the storage singletons.
 * isFinished records that the player reached the finish while alive, after which collisions no
 * longer undo time warps.
 */
using UnityEngine;

namespace CylaLin {
    public class Handles : MonoBehaviour {
        public static Handles instance;

        public GameMode gamemode;

        public BoolParameter isCoinSlomoEnabled;
        public BoolParameter isDeathSlomoEnabled;

        bool isFinished;
        public bool IsFinished {
            get { return isFinished; }
        }

        private void Awake()
        {
            isFinished = false;
            instance = this;
        }

        /// <summary>
        /// Round start runs before the mode-specific start, and delegates are wired last, so
        /// character events reach these handlers only after both have run.
        /// </summary>
        private void Start()
        {
            OnRoundStart();
            InitializeGameModeSpecifics();
            HandleAbstractCharacterDelegates();
        }

        void OnRoundStart() {
            Procedures.instance.RoundStart();
        }

        void InitializeGameModeSpecifics()
        {
            if (gamemode == GameMode.Endless)
            {
                Procedures.instance.Level_Start_Endless();
            }
            else if (gamemode == GameMode.Passable)
            {
                Procedures.instance.Level_Start_Passable();
            }
        }       

        /// <summary>
        /// Each delegate is assigned rather than added to, replacing whatever handler it held; the
        /// character instance must exist by this Start.
        /// </summary>
        void HandleAbstractCharacterDelegates()
        {
            AbstractPlayableCharacter.instance.onJump = OnPlayerJump;
            AbstractPlayableCharacter.instance.onDeath = OnPlayerLose;
            AbstractPlayableCharacter.instance.onSlowdown = OnPlayerSlowdown;
            AbstractPlayableCharacter.instance.onDramaticDeath = OnPlayerDeathDramatic;
            AbstractPlayableCharacter.instance.onWeakDeathImpact = OnPlayerImpactWeak;
            AbstractPlayableCharacter.instance.onHardDeathImpact = OnPlayerImpactHard;
            AbstractPlayableCharacter.instance.onCoinCollectedWhenGettingAltitude = OnCoinCollectedWhenGettingAltitude;
            AbstractPlayableCharacter.instance.onTrampolineJump = OnPlayerTrampolineJump;
            AbstractPlayableCharacter.instance.onCharacterCollides = OnCharacterCollides;
            AbstractPlayableCharacter.instance.onCharacterTriggers = OnCharacterTriggers;
            AbstractPlayableCharacter.instance.onCharacterKilledBySaw = OnPlayerKilledBySaw;
        }
        
        public void OnBulletTimeStart()
        {
        }

        public void OnBulletTimeEnd()
        {
        }

        public void OnCharacterCreatesEgg()
        {
            Debug.Log("on Egg");
            // The egg count is saved straight after each increment; the label refreshes only when
            // both storage and label exist.
            if (EggsStorage.instance != null)
            { 
                EggsStorage.instance.AddEggs(1);
                EggsStorage.instance.Save();

                if (EggsUILabel.instance != null)
                {
                    EggsUILabel.instance.UpdateLabel();
                }
            }
        }
        
        /// <summary>
        /// Finishing counts only while the hero is alive; isFinished is set before the procedure so
        /// handlers triggered during it already see it.
        /// </summary>
        public void OnPlayerFinished()
        {
            if (GameplayData.instance.isHeroAlive)
            {
                isFinished = true;
                Procedures.instance.OnPlayerFinished();
            }
        }
        
        /// <summary>
        /// Every jump uses up a tap; in Endless each jump also adds 1 to the score and redraws it.
        /// </summary>
        public void OnPlayerJump()
        {
            GameplayData.instance.DecreaseAmountOfTaps();
            if (AudioController.instance)
            {
                AudioController.instance.PlayJump();
            }

            if (gamemode == GameMode.Endless)
            {
                Procedures.instance.AddScore(1);
                Procedures.instance.RedrawScore();
            }
        }
        
        void OnPlayerDeathDramatic()
        {
            if (isDeathSlomoEnabled.value)
            {
                // Only with death slow motion enabled: the listener is created and any current
                // warp undone before time is warped to 0.3.
                Procedures.instance.CreateDramaticDeathInputListener();
                Procedures.instance.UnwarpWarpedTime();
                Procedures.instance.WarpTime(0.3f);
            }
        }
        
        void OnPlayerLose()
        {
            Procedures.instance.PlayerLoseCommon();

            OnPlayerLoseDependGamemode();
        }

        void OnPlayerLoseDependGamemode()
        {
            if (gamemode == GameMode.Endless)
            {
                Procedures.instance.Player_Lose_Endless();
            }
            else if (gamemode == GameMode.Passable)
            {
                Procedures.instance.Player_Lose_Passable();
            }
        }
              
        /// <summary>
        /// Runs the pit procedure and the mode-specific loss but not PlayerLoseCommon, which only
        /// OnPlayerLose calls.
        /// </summary>
        public void OnPlayerFallIntoPit()
        {
            Procedures.instance.OnPlayerFallIntoPit();
            OnPlayerLoseDependGamemode();
        }

        void OnPlayerTrampolineJump()
        {
            // A trampoline bounce counts as a jump, so it also spends a tap and scores in Endless.
            OnPlayerJump();
        }
        
        void OnPlayerKilledBySaw()
        {
            AudioController.instance.PlaySawDeath();
        }

        void OnPlayerSlowdown()
        {
            AudioController.instance.PlayTwist();
        }
        
        void OnPlayerImpactWeak()
        {
            Procedures.instance.ShakeCameraWeak();
        }

        void OnPlayerImpactHard()
        {
            Procedures.instance.ShakeCameraHard();
        }
        
        /// <summary>
        /// Each coin adds 1 to the global coin storage whatever the mode; only Passable also
        /// decreases its level coin counter.
        /// </summary>
        public void OnCoinCollected()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayCoinCollecting();
            }

            // Add coins to global storage
            if (CoinsStorage.instance != null)
            {
                CoinsStorage.instance.AddCoins(1);
            }

            if (CoinsUIGameplay.instance != null)
            {
                CoinsUIGameplay.instance.UpdateUI(true);
            }

            switch (gamemode)
            {
                case GameMode.Passable:
                    if (PassableParametersObject.instance != null)
                    {
                        PassableParametersObject.instance.DecreaseCoins();
                    }
                    break;
            }
        }

        void AddScoreByCoin()
        {
            if (gamemode == GameMode.Endless)
            {
                Procedures.instance.AddScore(1);
                Procedures.instance.RedrawScore();
                GameplayData.instance.DecreaseAmountOfTaps();
            }
        }
        
        void OnCoinCollectedWhenGettingAltitude()
        {
            // Slow motion on a coin pickup while rising needs the parameter enabled and no
            // TimeWarpDisabledZone instance present.
            if (isCoinSlomoEnabled.value && (TimeWarpDisabledZone.instance == null))
            {
                Procedures.instance.WarpTime(0.3f);
            }
        }

        void OnCharacterCollides()
        {
            // After the finish, collisions leave any time warp in place.
            if (!isFinished)
            {
                Procedures.instance.UnwarpWarpedTime();
            }
        }

        void OnCharacterTriggers()
        {
            if (!isFinished)
            {
                Procedures.instance.UnwarpWarpedTime();
            }
        }
    }
}
