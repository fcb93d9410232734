// The tutorial scenes that SceneLoader maps by name: the tap tutorial and the calm phone tutorial,
// with the objects, inspector values and animation events their scripts use.
namespace Host
{
    using UnityEngine;

    public static partial class GameScenes
    {
        /// <summary>"Tutorial Screen": a tap below the top fifth of the screen makes the hand punch;
        /// the end of its "punch" clip opens the calm phone tutorial.</summary>
        static void TutorialScreen()
        {
            MainCamera();
            GameObject hand = new GameObject("Hand");
            HandAnimated animated = hand.AddComponent<HandAnimated>();
            animated.animatorComponent = hand.AddComponent<Animator>();
            hand.AddComponent<LoadSpecificScene>().sceneName = "CalmPhoneTutorial";
            hand.AddComponent<OnPlayerTap>().onBottomTap.AddListener(animated.Punch);
            Engine.AttachAnimationEvent(hand, "punch", "LoadScene");
        }

        /// <summary>"CalmPhoneTutorial": the question clip plays on load; its fade-out makes the phone
        /// fail (the hand punches it) and its timeout shows Next. Next plays the answer, whose timeout
        /// shows Next again; the second Next goes on to the level of the summary.</summary>
        static void CalmPhoneTutorial()
        {
            MainCamera();
            Object.Instantiate(Prefabs.transitionController);
            GameObject canvas = new GameObject("Tutorial Canvas");
            canvas.AddComponent<Canvas>();
            PhoneTutorialMaster master = canvas.AddComponent<PhoneTutorialMaster>();
            master.canvasAnimator = canvas.AddComponent<Animator>();
            master.nextButton = Prefabs.Button(canvas, "Next", master.OnNextButton).gameObject;
            master.nextButton.SetActive(false);
            GameObject phone = new GameObject("Phone");
            master.phoneAnimator = phone.AddComponent<Animator>();
            phone.AddComponent<HandAnimated>().animatorComponent = Prefabs.Child(phone, "Hand").AddComponent<Animator>();
            Engine.AttachAnimationEvent(phone, "fail", "Punch");
            Engine.AttachAnimationEvent(canvas, "question", "OnQuestionFadeout");
            Engine.AttachAnimationEvent(canvas, "question", "OnQuestionTimeout");
            Engine.AttachAnimationEvent(canvas, "answer", "OnAnswerTimeout");
            // The canvas's default state: the question clip starts with the scene.
            master.canvasAnimator.SetTrigger("question");
        }
    }
}
