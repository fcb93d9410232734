/// <summary>
/// The screens TransitionController switches between; SceneLoader maps each to its scene name.
/// </summary>
public enum Scenes
{
    None = 0,
    Intro = 1,
    Gameplay = 2,
    GameMode = 3,
    Gamble = 4,
    CharactersStore = 5,
    CoinsStore = 6,
    EndlessDebriefFullscreen = 7,
    PassableDebriefFullscreen = 8,
    Gift = 9,
    EasyLevelsStore = 10,
    HardcoreLevelsStore = 11,
    ArcadeLevelsStore = 12,
    Tutorial = 13,
    CalmPhoneTutor = 14
}
