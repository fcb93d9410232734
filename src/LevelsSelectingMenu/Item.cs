/*
 * Model for one level button in the level-selection menu. It holds the level's summary and star
 * count. When its representation's button fires, it stops music, removes any existing game-mode
 * and level-summary messages, and creates new ones for a Passable run of this level. It then
 * advances MonoInitializator if one exists and switches to the gameplay scene.
 */
using UnityEngine;
using Characters;

namespace LevelsSelectingMenu
{
    public class Item
    {
        private LevelSummary summary;
        private ItemRepresentation representation;
        private int starsAchieved;

        public LevelSummary Summary
        {
            get
            {
                return summary;
            }
            set
            {
                summary = value;
            }
        }

        public ItemRepresentation Representation
        {
            get
            {
                return representation;
            }
            set
            {
                representation = value;
                // Assigning a representation also routes its button to this item; a null value
                // throws on this member access.
                representation.onButtonPressed = OnButtonPressed;
            }
        }


        public int StarsAchieved
        {
            get
            {
                return starsAchieved;
            }
            set
            {
                starsAchieved = value;
            }
        }

        public Item()
        {
            // A new item starts with no stars.
            starsAchieved = 0;
        }

        public void OnButtonPressed()
        {
            StopMusic();
            DestroySummaries();
            GenerateSummaries();
            ProcessMonoInitializator();
            TransitionController.Instance.SwitchScene(Scenes.Gameplay);
        }
        
        private void StopMusic()
        {
            Music.Instance.StopDynamicMusic();
            Music.Instance.StopTitleMusic();
        }
        
        void DestroySummaries()
        {
            if (GameModeMessage.instance != null)
            {
                GameModeMessage.instance.DestroyMessage();    
            }
            
            
            if (LevelSummaryMessage.instance != null)
            {
                LevelSummaryMessage.instance.DeleteInstance();    
            }
        }

        void GenerateSummaries()
        {
            // The mode is always Passable here. The summary passed on is whatever was last
            // assigned through Summary.
            GameModeMessage.Create(GameMode.Passable);
            LevelSummaryMessage.GenerateLevelSummaryMessage(summary);
        }

        void ProcessMonoInitializator()
        {
            if (MonoInitializator.instance != null)
            {
                // Only applies when a MonoInitializator instance exists; otherwise the scene
                // switch goes ahead without it.
                MonoInitializator.instance.statement = MonoEnumState.Next;
            }
        }
    }
}
