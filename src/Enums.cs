/*
 * The game's own states and choices, with exactly the members that the scripts use. The first
 * member of each is the value a fresh field holds.
 */
public enum eGameStates { None, eGameStart, eGameReady, eGameplay, eGamePause, eGameRevivie, eGameOver, eGameAbort }

public enum eLevelStatus { Failed, Success }

public enum ePageStatus { HomePage, LevelPage, LevelIntroPage }

public enum eButtonStatus { Enabled, Disabled }

public enum eCameraStatus { eNone, eRotate, eComopleted }

public enum ePowerUps { eNone, eMagnet, eRadio, eSuperHero, eCar, eScooter, eAuto }

public enum ePlayerState { Idle, Moving, Collided }

public enum ePlayerPathStatus { Left, Middle, Right }

public enum eSwipeStatus { None, swiping }

public enum ePlayerActionState { Idle, Running, Jumping, Sliding, fly, Landing, Automatic, Celeberate, Dead }

public enum eCoin_PowerUp { eLeft, eMiddle, Right }

public enum eCoinMode { eStraight, eHeap }

public enum e_PowerUp { _PowerUp0 }

public enum eTileAxis { X, Y, XY }
