/*
 * Drives a lane-based endless-runner player. While the player is moving, Update advances the body
 * forward, eases it toward one of three lanes, turns mouse or touch swipes into lane changes,
 * jumps and slides, and drags the camera and shadow along. When the player is not moving, the same
 * Update starts play, runs the ready countdown or turns the camera for the success shot, depending
 * on GameManager state. Public event methods flip the shared ePlayerState and ePlayerActionState
 * fields that Update and PositionPlayerToPath branch on. CustomTimer is a small pausable
 * elapsed-time counter.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Tunable movement values shown in the inspector. _PlayerSpeed is used as the SmoothStep fraction
/// for forward steps, _SpeedToChangePath as lateral units per second, _JumpHeight as the upward
/// jump velocity, and _HorizontalRangeToShift as the side lanes' x offset from the start x.
/// </summary>
[Serializable]
public class PlayerMovementValues
{
    /// <summary>
    /// Mathf.SmoothStep clamps this to 0..1, so the 2.2 default moves the full 5 units a frame;
    /// ResetPlayer and the revive set it to 0.36.
    /// </summary>
    public float _PlayerSpeed = 2.2f;
    public int _SpeedToChangePath = 40;
    public float _JumpHeight = 3f;
    public float _HorizontalRangeToShift = 7;
} 


public class PlayerController : MonoBehaviour {
    /// <summary>
    /// Awake stores the instance here, so a later Awake of another controller replaces it.
    /// </summary>
    public static PlayerController PlayerInstace;

    /// <summary>
    /// Given in units of a 480-pixel-tall screen; Start rescales it to the real screen height in
    /// pixels, e.g. 0.2 on a 1080-pixel screen becomes 0.45.
    /// </summary>
    public float _ThreshholdForSwipe = 0.2f;
    public GameObject _PlayerFBX;
    public GameObject ShieldMaterial;
    public GameObject MagnetMaterial;
    public Transform _CameraObject;
    public Transform _ShadowObject;
    public PlayerMovementValues _PlayerMovementValues;

    /// <summary>
    /// Update runs movement and input only while _PlayerState is Moving; the action state selects
    /// jumping, sliding, flying, landing and automatic behaviour.
    /// </summary>
    public ePlayerState _PlayerState;
    public ePlayerPathStatus _PlayerPathStatus;
    public eSwipeStatus _SwipeStatus;
    public ePlayerActionState _PlayerActionState;

    public Transform _CreationPointForBullet;
    public Renderer _PlayerRenderer;
    public Renderer _CarRenderer0, _CarRenderer1, _CarRenderer2, _autoRenderer, _scooterRenderer;
    public Material _NormalMaterial;
    public Material _GodModeMaterial;
    public Material _playerBodyMat,_heroBodyMat;
    public Material carMat0, carMat1, autoMat0, autoMat1, scooterMat0, scooterMat1;
    GameManager mGameManger;

    public LayerMask _MaskedLayer;

    Animator mPlayer;
    public Rigidbody mPlayerBody;
    public Transform mPlayerTransform;

    Vector3 vswipeStartPos;
    Vector3 vswipeEndPos;
    Vector3 vswipeDelta;

    /// <summary>
    /// Camera position written every moving frame; its y is the height being eased toward, and its
    /// x eases toward mCameraPosToShift.
    /// </summary>
    Vector3 mvTargetCameraPosition = new Vector3(0, 6, -25);
    float mSpeedToShiftCamera = 0.2f;
    float mSpeedToRotateCamera = 0.5f;
    float mShadowInitialYPosition = -1;
    /// <summary>
    /// Player position built each frame: x from the lane easing, y from the body, z from the
    /// forward step.
    /// </summary>
    Vector3 mCalculatedPosition = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Player minus camera, taken in Start; its z keeps the camera a fixed distance behind, and its
    /// y sets the camera height target on the ground and in flight.
    /// </summary>
    Vector3 mInitialDiffBtwCamAndPlayer = new Vector3(0, 0, 0);
    float mInitialXPosition = -0.2f;
    int mInput1FingerID = -1;
    Vector2 mInput1TouchRef = new Vector2();
    Vector2 mInput1Delta = new Vector2();
    int mInput2FingerID = -1;
    Vector2 mInput2TouchRef = new Vector2();
    Vector2 mInput2Delta = new Vector2();

    Vector3 mvTargetPathPosition;
    Vector3 mvShadowPosition;
    Vector3 mJumpForce;
    Vector3 mvTargetCamAngles = new Vector3(0, 0, 0);

    float mCameraPosToShift;
    /// <summary>
    /// CountDownEvent only starts a countdown while this is not -1; a finished countdown leaves it
    /// at -1.
    /// </summary>
    [SerializeField]
    float mfCountdownValue = -1.0f;
    float mfDelayTime = 1;

    CustomTimer mInput1Timer = new CustomTimer();
    CustomTimer mInput2Timer = new CustomTimer();

    /// <summary>
    /// True while the body touches any collider and false after leaving one; JumpUp needs it true
    /// and SlideDown needs it false.
    /// </summary>
    bool mCanJump;
    float mInitialYPosition;
    float mCamInitXAngle;
    /// <summary>
    /// Jump start height and start plus 4, used as the x range of LinearRelationValue for the
    /// camera tilt; zero until the first jump.
    /// </summary>
    float mInitialXPosForJump;
    float mFinalXPosForJump;
    Vector3 mJumpForceCalculated;

    [SerializeField]
    Vector3 mvecMagnetTriggerGOPos = new Vector3(0f, 0f, 0f);

    public Vector3 mInitialPlayerPos;
    public GameObject _MagnetTriggerGO;
    public GUIText _CountDownText;
    GUIText mReadyText;

    float mfmaxTime;

    Vector3 mInitialCameraPos;
    Vector3 mInitialCameraRot;
    float mfDistanceBtwPlayer = 10f;
    /// <summary>
    /// Set when automatic mode starts a dodge; blocks further dodges until PositionPlayerToPath
    /// sees the lane reached.
    /// </summary>
    private bool mbAutoChange;
    /// <summary>
    /// Keeps the ready-state audio calls to one per run of this component.
    /// </summary>
    bool mbSingleUpdate;
    Vector3 tempPos;
    Vector3 startPosOnScreen;
    Vector3 EndPosOnScreen;



    /// <summary>
    /// Captures the starting camera and player transforms that ResetPlayer restores, and seeds the
    /// camera targets so the first moving frame eases from the scene's layout rather than from the
    /// field defaults.
    /// </summary>
    private void Awake() {
        PlayerInstace = this;
        mvTargetCameraPosition = _CameraObject.transform.position;
        mInitialCameraPos = _CameraObject.transform.position;
        mShadowInitialYPosition = _ShadowObject.transform.position.y;
        mCalculatedPosition = transform.position;
        mInitialXPosition = transform.position.x;
        mInitialYPosition = transform.position.y;
        mInitialCameraRot = _CameraObject.transform.eulerAngles;
        mCamInitXAngle = _CameraObject.eulerAngles.x;
        mvTargetCamAngles = _CameraObject.eulerAngles;
        mPlayerTransform = transform;
        mInitialPlayerPos = mPlayerTransform.transform.position;
        mvecMagnetTriggerGOPos.Set(0f, 2f, mPlayerTransform.position.z + mfDistanceBtwPlayer);
        // GameManager.instance must already exist here, because Start reads its game state.
        mGameManger = GameManager.instance;
    }

    private void Start() {
        _ThreshholdForSwipe = (_ThreshholdForSwipe / 480) * Screen.height;
        mPlayerBody = GetComponent<Rigidbody>();
        mPlayerTransform = transform;
        mPlayer = _PlayerFBX.GetComponent<Animator>();
        // JumpUp assigns this directly as velocity, so _JumpHeight acts as an upward speed;
        // SlideDown uses twice it as a downward impulse.
        mJumpForce = new Vector3(0f, _PlayerMovementValues._JumpHeight, 0f);
        mInitialDiffBtwCamAndPlayer = mPlayerTransform.position - _CameraObject.position;
        _SwipeStatus = eSwipeStatus.None;
        _PlayerPathStatus = ePlayerPathStatus.Middle;
        ShieldMaterial.SetActive(false);
        // If play has already begun, GameStartEvent runs, but BeforeStart then sets Idle again;
        // Update's idle branch calls GameStartEvent on a later frame while the state stays
        // eGameplay.
        if (mGameManger._eGamestates == eGameStates.eGameplay)
        {
            GameStartEvent();
        }
        Input.multiTouchEnabled = false;
        BeforeStart();
    }
    /// <summary>
    /// Speeds up only past z = 2500 and while the speed is at most 0.48, by 0.002 per second; from
    /// 0.36 it takes about 60 seconds to pass 0.48.
    /// </summary>
    void IncreaseSpeed()
    {
        if (mPlayerTransform.position.z >= 2500 && _PlayerMovementValues._PlayerSpeed <= 0.48f)
        {
            _PlayerMovementValues._PlayerSpeed += 0.002f*Time.deltaTime;
        }
    }
    /// <summary>
    /// Vehicles add 0.01, 0.015 or 0.025, and any other power-up falls to the default case, which
    /// subtracts the car's 0.025.
    /// </summary>
    public void ChangePlayerSpeedOnPower()
    {
        switch(mGameManger._PowerUpGenerator._PowerUps)
        {
            case ePowerUps.eAuto:
                _PlayerMovementValues._PlayerSpeed += (0.01f);
                break;
                
            case ePowerUps.eCar:
                _PlayerMovementValues._PlayerSpeed += (0.025f);
                break;
            case ePowerUps.eScooter:
                _PlayerMovementValues._PlayerSpeed += (0.015f);
                break;
            default:
                _PlayerMovementValues._PlayerSpeed -=(0.025f);
                break;


        }
    }
    private void Update()
    {
        if (transform.position.y <= 1.92f && GameManager.instance._PowerUpGenerator._PowerUps == ePowerUps.eAuto)
        {

        }
        // Movement runs only while moving and not paused; speed, then position, then input, so a
        // swipe's lane change is applied on the next frame.
        if (_PlayerState == ePlayerState.Moving && mGameManger._eGamestates != eGameStates.eGamePause )
        {
            IncreaseSpeed();
            PositionPlayerToPath();
            CheckForInput();


            // Automatic mode casts 30 units forward from the player; an "Obstacles" hit dodges
            // from the middle lane to the right, and from either side lane toward the middle.
            if(_PlayerActionState == ePlayerActionState.Automatic)
            {
                RaycastHit hit;
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                if(!mbAutoChange)
                {
                    if (Physics.Raycast(transform.position, forward, out hit, 30.0f))
                    {
                        if (hit.collider.gameObject.tag == "Obstacles")
                        {
                            mbAutoChange = true;
                            if (_PlayerPathStatus == ePlayerPathStatus.Middle)
                            { JumpRight(); }
                            else if (_PlayerPathStatus == ePlayerPathStatus.Right)
                            { JumpLeft(); }
                            else if (_PlayerPathStatus == ePlayerPathStatus.Left)
                            { JumpRight(); }
                        }

                    }
                 
                }


            }
        }
        else
        {
            // Not moving: the gameplay state starts the run, and the ready state plays its cue
            // once and drives the countdown.
            if (mGameManger._eGamestates == eGameStates.eGameplay)
            {
                GameStartEvent();
            }
            else if (mGameManger._eGamestates == eGameStates.eGameReady)
            {
                if (mbSingleUpdate == false)
                {
                    AudioHandler.AudioInstance.ReduceVolume();
                    AudioHandler.AudioInstance.ReachOnTimeAudio();
                    mbSingleUpdate = true;
                }
                // A new StartDelay starts every frame of the ready state, and each calls
                // CountDownEvent one second later; that method only advances when its own
                // one-second clock has run out, so the extra calls change nothing.
                StartCoroutine("StartDelay");


            }

            // After a celebration sets Idle, the camera turns while GameManager asks for a
            // rotation.
            if (_PlayerState == ePlayerState.Idle && mGameManger._eCameraStatus == eCameraStatus.eRotate)
            {
                SuccessCameraRotation();
            }
        }

        // The shadow follows the player's x and z (0.4 behind) but keeps its own fixed height,
        // which MakePlayerFallDown lowers.
        mvShadowPosition.Set(mPlayerTransform.position.x, mShadowInitialYPosition, mPlayerTransform.position.z-0.4f);
        _ShadowObject.position = mvShadowPosition;
        // While airborne after a jump, the camera pitch target drops linearly with height: 3
        // degrees lower at 4 units above the jump start.
        if (!mCanJump && mInitialXPosForJump != 0)
        {
            mvTargetCamAngles.x = LinearRelationValue(mInitialXPosForJump, mCamInitXAngle, mFinalXPosForJump, mCamInitXAngle - 3, mPlayerTransform.position.y);
        }

    

        MoveMagnetTrigger();
    }

    IEnumerator StartDelay() {
           yield return new WaitForSeconds(1f);
           CountDownEvent();
       }

    /// <summary>
    /// Returns the y on the straight line through (initX, initY) and (finalX, finalY) at
    /// CurrentXValue, extrapolating past the ends; e.g. (2, 10)-(6, 7) at 4 gives a gradient of
    /// -0.75 and a result of 8.5. The two x values must differ.
    /// </summary>
    float LinearRelationValue(float initXValue, float initYValue, float finalXValue, float finalYValue, float CurrentXValue)
    {
        float gradient = (finalYValue - initYValue) / (finalXValue - initXValue);
        float YValue = gradient * (CurrentXValue - initXValue) + initYValue;
        return YValue;
    }

    /// <summary>
    /// Any contact counts as ground: it allows jumping and puts the camera pitch and height targets
    /// back to their rest values.
    /// </summary>
    private void OnCollisionStay(Collision other)
    {
        mvTargetCamAngles.x = mCamInitXAngle;
        mvTargetCameraPosition.y = mInitialYPosition - mInitialDiffBtwCamAndPlayer.y;
        mCanJump = true;


    }

    private void OnCollisionExit(Collision other)
    {
        mCanJump = false;
    }
    void CanJumFun()
    {
        mCanJump = false;
    }
    void CheckForInput()
    {
        NormalSystemInput();

    }
    /// <summary>
    /// Reads one swipe at a time with the mouse button, which touches drive as mouse input by
    /// default. A press starts the swipe; while the button is held, the swipe fires as soon as the
    /// drag reaches the threshold. Releasing before that fires with the last measured drag.
    /// </summary>
    void NormalSystemInput()
    {
        if (_SwipeStatus == eSwipeStatus.None && Input.GetMouseButtonDown(0))
        {
            _SwipeStatus = eSwipeStatus.swiping;
            startPosOnScreen = Input.mousePosition;

        }
        else if (_SwipeStatus == eSwipeStatus.swiping)
        {
            if (Input.GetMouseButton(0) )
            {
                EndPosOnScreen = Input.mousePosition;
                vswipeDelta = EndPosOnScreen - startPosOnScreen;
                if (vswipeDelta.magnitude >= _ThreshholdForSwipe)
                {
                    // Resetting the status before acting means a held finger fires only once; the
                    // next swipe needs a new press.
                    _SwipeStatus = eSwipeStatus.None;
                    ActionAfterSwipe(vswipeDelta);
                
                }

            }
            if (Input.GetMouseButtonUp(0))
            {
                _SwipeStatus = eSwipeStatus.None;
                if(vswipeDelta.magnitude< _ThreshholdForSwipe)
                {
                    ActionAfterSwipe(vswipeDelta);
                }
               
            }
        }
    }
   
    /// <summary>
    /// The larger axis wins, and a tie, including a zero drag, counts as vertical. Vertical swipes
    /// are ignored while flying or automatic; otherwise up jumps and down slides.
    /// </summary>
    void ActionAfterSwipe(Vector3 vswipeDelta)
    {
        if (Mathf.Abs(vswipeDelta.y) < Mathf.Abs(vswipeDelta.x))
        {

            if (vswipeDelta.x > 0)
            {
                JumpRight();
            }
            else
            {
                JumpLeft();
            }
        }
        else if (Mathf.Abs(vswipeDelta.y) >= Mathf.Abs(vswipeDelta.x))
        {
            if(_PlayerActionState == ePlayerActionState.fly || _PlayerActionState == ePlayerActionState.Automatic)
            {
                Debug.Log(_PlayerActionState);
               
            }
            else if (vswipeDelta.y > 0)
            {
                JumpUp();
            }
            else
            {
                SlideDown();
            }
        }

        // With the radio power-up active, every swipe ends by setting the animator to state 0, the
        // value PlayRunningAnimation uses.
        if (GameManager.instance._PowerUpGenerator._PowerUps == ePowerUps.eRadio)
            AnimationResetCall(0);
    }


    /// <summary>
    /// Moves the lane target one step right (Left to Middle, Middle to Right); PositionPlayerToPath
    /// does the actual sliding. The animation plays unless a car, scooter or auto is ridden while
    /// coins are not blinking, or the player flies. Already in the right lane, only the animation
    /// is reset to 0, and not while flying, automatic or on the radio power-up.
    /// </summary>
    void JumpRight()
    {
        if ((mGameManger._PowerUpGenerator._PowerUps == ePowerUps.eCar || mGameManger._PowerUpGenerator._PowerUps == ePowerUps.eScooter || mGameManger._PowerUpGenerator._PowerUps == ePowerUps.eAuto) && !mGameManger._CoinsGenerator.IsStartedBlinking)
        {


        }else if (_PlayerActionState != ePlayerActionState.fly)
        {
            PlayRightJumpAnimation();
        }
        if (_PlayerPathStatus == ePlayerPathStatus.Middle)
        {
            _PlayerPathStatus = ePlayerPathStatus.Right;
        }
        else if (_PlayerPathStatus == ePlayerPathStatus.Left)
        {
            _PlayerPathStatus = ePlayerPathStatus.Middle;
        }
        else if (_PlayerPathStatus == ePlayerPathStatus.Right && _PlayerActionState != ePlayerActionState.fly && _PlayerActionState != ePlayerActionState.Automatic && GameManager.instance._PowerUpGenerator._PowerUps != ePowerUps.eRadio)
        {
            AnimationResetCall(0);
        }
   
    }

    /// <summary>
    /// Mirror of JumpRight, except that riding any vehicle skips the animation whether or not coins
    /// blink.
    /// </summary>
    void JumpLeft()
    {
        if (mGameManger._PowerUpGenerator._PowerUps == ePowerUps.eCar || mGameManger._PowerUpGenerator._PowerUps == ePowerUps.eScooter || mGameManger._PowerUpGenerator._PowerUps == ePowerUps.eAuto)
        {



        }else if (_PlayerActionState != ePlayerActionState.fly)
        {
            PlayLeftJumpAnimation();
        }
        if (_PlayerPathStatus == ePlayerPathStatus.Middle)
        {
            _PlayerPathStatus = ePlayerPathStatus.Left;
            
        }
        else if (_PlayerPathStatus == ePlayerPathStatus.Right)
        {
            _PlayerPathStatus = ePlayerPathStatus.Middle;

        }
        else if (_PlayerPathStatus == ePlayerPathStatus.Left && _PlayerActionState != ePlayerActionState.fly && _PlayerActionState != ePlayerActionState.Automatic && GameManager.instance._PowerUpGenerator._PowerUps != ePowerUps.eRadio)
        {
            AnimationResetCall(0);
        }
    }

   

    /// <summary>
    /// Velocity is cleared before the ground check, so an up swipe in the air also stops the body.
    /// On the ground it sets the upward velocity to _JumpHeight and records the tilt range at the
    /// end of the frame.
    /// </summary>
    void JumpUp()
    {

        mPlayerBody.velocity = Vector3.zero;
        if (mCanJump)
        {
            PlayJumpAnimation();
            mPlayerBody.velocity = mJumpForce;
            StartCoroutine(SetInitialJumpValues());
            _PlayerActionState = ePlayerActionState.Jumping;
        }
    }

    /// <summary>
    /// Records the height at the end of the frame as the start of the tilt range; the end of the
    /// range is 4 units higher.
    /// </summary>
    IEnumerator SetInitialJumpValues()
    {
        yield return new WaitForEndOfFrame();
        mInitialXPosForJump = mPlayerTransform.position.y;
        mFinalXPosForJump = mPlayerTransform.position.y + 4;
    }

    /// <summary>
    /// Acts only in the air and when not already sliding: pushes down with an impulse of twice the
    /// jump value, 6 units with the default of 3.
    /// </summary>
    void SlideDown()
    {
        if (!mCanJump && _PlayerActionState != ePlayerActionState.Sliding)
        {
            _PlayerActionState = ePlayerActionState.Sliding;
            mPlayerBody.AddForce(-2*mJumpForce, ForceMode.Impulse);
            AnimationResetCall(0);
        }
    }

    /// <summary>
    /// Turns gravity off and sets the fly state; PositionPlayerToPath then lifts the player to
    /// height 7, and the Landing state brings it back down.
    /// </summary>
    public void SuperHeroFly()
    {
        mPlayerBody.velocity = Vector3.zero;

        _PlayerActionState = ePlayerActionState.fly;
        PlaySuperHeroAnimation();
        mPlayerTransform.GetComponent<Rigidbody>().useGravity = false;
        Debug.Log(_PlayerActionState);


    }


    /// <summary>
    /// Moves the player by one frame. X eases toward the lane (start x minus, at, or plus
    /// _HorizontalRangeToShift) at _SpeedToChangePath units per second, z advances, and the camera
    /// follows. With the defaults, a lane change of 7 units at 40 per second takes about 0.18
    /// seconds.
    /// </summary>
    void PositionPlayerToPath()
    {
        switch (_PlayerPathStatus)
        {
            case ePlayerPathStatus.Left:
                mCalculatedPosition.x = Mathf.MoveTowards(mPlayerTransform.position.x, mInitialXPosition - (_PlayerMovementValues._HorizontalRangeToShift), _PlayerMovementValues._SpeedToChangePath * Time.deltaTime);
                // The camera eases to two thirds of the lane offset, e.g. -4.67 for a range of 7,
                // so it only partly follows the side lanes.
                mCameraPosToShift = -(_PlayerMovementValues._HorizontalRangeToShift)/1.5f;
                // Compares the position before this frame's move; equality means the lane was
                // already reached, which frees the automatic dodge.
                if (mPlayerTransform.position == mCalculatedPosition)
                    mbAutoChange = false;

                break;
            case ePlayerPathStatus.Right:
                mCalculatedPosition.x = Mathf.MoveTowards(mPlayerTransform.position.x, mInitialXPosition + (_PlayerMovementValues._HorizontalRangeToShift), _PlayerMovementValues._SpeedToChangePath * Time.deltaTime);
                mCameraPosToShift = (_PlayerMovementValues._HorizontalRangeToShift) / 1.5f;
                if (mPlayerTransform.position == mCalculatedPosition)

                    mbAutoChange = false;

                break;
            case ePlayerPathStatus.Middle:
                mCalculatedPosition.x = Mathf.MoveTowards(mPlayerTransform.position.x, mInitialXPosition, _PlayerMovementValues._SpeedToChangePath * Time.deltaTime);
                mCameraPosToShift = 0;
                if (mPlayerTransform.position == mCalculatedPosition)
                    mbAutoChange = false;
                break;
            default:
                break;
        }

        // Rises 0.1 units a frame toward height 7 and tilts the camera toward 10 degrees of pitch
        // at 0.1 degrees a frame.
        if (_PlayerActionState == ePlayerActionState.fly)
        {
            if (mPlayerTransform.position.y < 7)
            {
                mPlayerTransform.position = new Vector3(mPlayerTransform.position.x, Mathf.MoveTowards(mPlayerTransform.position.y, 7, 0.1f), mPlayerTransform.position.z);
                mvTargetCameraPosition.y = mPlayerTransform.position.y - mInitialDiffBtwCamAndPlayer.y;
                _CameraObject.rotation = Quaternion.Euler(Mathf.MoveTowardsAngle(_CameraObject.eulerAngles.x, 10, 0.1f), 0, 0);
            }
        }
        else if (_PlayerActionState == ePlayerActionState.Landing)
        {
            // Descends 0.1 a frame toward 1.92 with gravity back on; at height 2 or below it snaps
            // to 1.92 and resumes running.
            mPlayerTransform.position = new Vector3(mPlayerTransform.position.x, Mathf.MoveTowards(mPlayerTransform.position.y, 1.92f, 0.1f), mPlayerTransform.position.z);
            mPlayerTransform.GetComponent<Rigidbody>().useGravity = true;
            mvTargetCameraPosition.y = mPlayerTransform.position.y - mInitialDiffBtwCamAndPlayer.y;
            _CameraObject.rotation = Quaternion.Euler(Mathf.MoveTowardsAngle(_CameraObject.eulerAngles.x, 0, 0.1f), 0, 0);
            if (mPlayerTransform.position.y <= 2)
            {
                mPlayerTransform.position = new Vector3(mPlayerTransform.position.x, 1.92f, mPlayerTransform.position.z);
                _PlayerActionState = ePlayerActionState.Running;
                PlayRunningAnimation();




            }
        }


        // SmoothStep with fixed ends z and z+5 turns _PlayerSpeed into a per-frame step: at 0.36
        // it gives 0.1296 times 2.28, about 0.296 of 5, or roughly 1.48 units per frame, not
        // scaled by frame time.
        mCalculatedPosition.Set(mCalculatedPosition.x, mPlayerTransform.position.y, Mathf.SmoothStep(mCalculatedPosition.z, mCalculatedPosition.z + 5, _PlayerMovementValues._PlayerSpeed));
        mPlayerTransform.position = mCalculatedPosition;
        // Camera x eases at 0.2 per frame and y at 0.4 per frame toward the target height, while z
        // keeps the fixed offset behind the player.
        mvTargetCameraPosition.Set(Mathf.MoveTowards(mvTargetCameraPosition.x, mCameraPosToShift, mSpeedToShiftCamera), Mathf.MoveTowards(_CameraObject.position.y, mvTargetCameraPosition.y, 2 * mSpeedToShiftCamera), mPlayerTransform.position.z - mInitialDiffBtwCamAndPlayer.z);
        _CameraObject.position = mvTargetCameraPosition;

        // Pitch eases 0.5 degrees a frame toward the target set by the jump tilt or by ground
        // contact.
        mvTargetCamAngles.Set(Mathf.MoveTowards(_CameraObject.eulerAngles.x, mvTargetCamAngles.x, mSpeedToRotateCamera), mvTargetCamAngles.y, mvTargetCamAngles.z);
        // The flight and the landing tilt the camera themselves, above.
        if (_PlayerActionState != ePlayerActionState.fly && _PlayerActionState != ePlayerActionState.Landing)
            _CameraObject.eulerAngles = mvTargetCamAngles;
    }


    /// <summary>
    /// Turns the camera's yaw toward 5 degrees at 0.05 a frame and, until it gets there, slides the
    /// camera x toward -10 at 0.5 units a second. Reaching 5 marks the camera status completed,
    /// which stops Update calling this.
    /// </summary>
    void SuccessCameraRotation()
    {
        _CameraObject.eulerAngles = new Vector3(_CameraObject.eulerAngles.x, Mathf.MoveTowards(_CameraObject.eulerAngles.y, 5, 0.05f), _CameraObject.eulerAngles.z);
        if (_CameraObject.eulerAngles.y < 5)
        {
            _CameraObject.position = new Vector3(Mathf.MoveTowards(_CameraObject.position.x, -10, 0.5f * Time.deltaTime), _CameraObject.position.y, _CameraObject.position.z);
        }else if(_CameraObject.eulerAngles.y >= 5)
        {
            mGameManger._eCameraStatus = eCameraStatus.eComopleted;
        }
    }

    void PlayRunningAnimation()
    {
        // After a collision, state 5, the value PlayDyingAnimation also sets, replaces running.
        if (_PlayerState != ePlayerState.Collided)
            mPlayer.SetInteger("State", 0);
        else
            mPlayer.SetInteger("State", 5);
    }
    void PlayIdleAnimation()
    {
        mPlayer.SetInteger("State", -1);
    }

    void PlayJumpAnimation()
    {
        mPlayer.SetInteger("State", 3);
    }
   
    void PlayRightJumpAnimation()
    {
        // Skipped when the model is inactive or already in this state, so repeated swipes do not
        // set it again.
        if (mPlayer.gameObject.activeSelf && mPlayer.GetInteger("State") != 1)
        {
            mPlayer.SetInteger("State", 1);
        }
    }

    void PlayLeftJumpAnimation()
    {
        if (mPlayer.gameObject.activeSelf && mPlayer.GetInteger("State") != 2)
        {
            mPlayer.SetInteger("State", 2);
        }

    }

    void PlaySlideAnimation()
    {
        mPlayer.SetInteger("State", 7);
    }

    void PlayCeleberateAnimation()
    {
        mPlayer.SetInteger("State", 8);
    }

    void PlaySuperHeroAnimation()
    {
        mPlayer.SetInteger("State", 9);
    }

    /// <summary>
    /// Sets the requested state, except after a collision, when it keeps state 5.
    /// </summary>
    public void AnimationResetCall(int state)
    {
        if (_PlayerState != ePlayerState.Collided)
        { mPlayer.SetInteger("State", state); }
        else
        { mPlayer.SetInteger("State", 5); }
    }

    void PlayDyingAnimation()
    {
        mPlayer.SetInteger("State", 5);
    }

    /// <summary>
    /// Setting Moving is what switches Update to its movement branch.
    /// </summary>
    public void GameStartEvent()
    {
        PlayRunningAnimation();
        _PlayerActionState = ePlayerActionState.Running;
        _PlayerState = ePlayerState.Moving;
    }

    public void BeforeStart()
    {
        PlayIdleAnimation();
        _PlayerActionState = ePlayerActionState.Idle;
        _PlayerState = ePlayerState.Idle;
    }
    /// <summary>
    /// Counts 3, 2, 1, GO, one step per second of Time.time. The first call shows the text and sets
    /// 4; each call after the one-second mark decrements. At 2 the countdown audio plays; at 0 "GO"
    /// shows, the music starts and the state turns to gameplay. At -1 the text hides and is put
    /// back to "3", and an object named RawImage is switched off if found.
    /// </summary>
    public void CountDownEvent()
    {
        
            // A null mReadyText marks that no countdown is running.
            if (mReadyText == null && mfCountdownValue != -1.0f)
            {
                mReadyText = _CountDownText;
                _CountDownText.gameObject.SetActive(true);
                mfmaxTime = Time.time + mfDelayTime;
                mfCountdownValue = 4.0f;
            }
            if (Time.time >= mfmaxTime)
            {
                mfCountdownValue--;
                mfmaxTime = Time.time + mfDelayTime;
                if (mfCountdownValue > 0)
                {
                    mReadyText.text = mfCountdownValue.ToString();
                    if(mfCountdownValue == 2)
                    {
                        AudioHandler.AudioInstance.CountDownAudio();
                    }

                }
                else if (mfCountdownValue == 0)
                {
                    AudioHandler.AudioInstance.IncreaseVolume();
                    mGameManger._AudioHandler.PlayGameMusic();
                    mReadyText.text = "GO";
                    mGameManger._eGamestates = eGameStates.eGameplay;
                }
                if (mfCountdownValue < 0.0f)
                {
                    _CountDownText.gameObject.SetActive(false);
                    _CountDownText.text = "3";
                    mReadyText = null;
                    if (GameObject.Find("RawImage") != null)
                    {
                        GameObject.Find("RawImage").SetActive(false);
                    }
                }
            }

    }
    
    /// <summary>
    /// Marks the player collided and dead, recentres the lane, snaps y to 1.92 and sets the revive
    /// state, so Update stops moving the player. The -2 z velocity pushes the body back until
    /// OneSecDelay clears it.
    /// </summary>
    public void GameOverEvent()
    {
        AudioHandler.AudioInstance.PlayHitSound();
        _SwipeStatus = eSwipeStatus.None;
        _PlayerState = ePlayerState.Collided;
        _PlayerActionState = ePlayerActionState.Dead;
        _PlayerPathStatus = ePlayerPathStatus.Middle;
        mPlayerBody.velocity = new Vector3(0, 0, -2);
        PlayDyingAnimation();
        transform.position = new Vector3(transform.position.x, 1.92f, transform.position.z);
        mGameManger._eGamestates = eGameStates.eGameRevivie;
        mGameManger._PlayerController.MagnetMaterial.SetActive(false);
        StartCoroutine("OneSecDelay");
    }

    /// <summary>
    /// Totals the coins, then after a zero-second wait stops the body. The end-game flow runs
    /// through GameStateManager when _IsIGLRunning is set; otherwise the revive popup opens.
    /// </summary>
    IEnumerator OneSecDelay()
    {
        GameManager.instance._ScoreHandler.UpdateTotalCoins();
        yield return new WaitForSeconds(0);
        mPlayerBody.velocity = Vector3.zero;
        if (GameManager._IsIGLRunning)
        {
            GameObject.Find("GameStateManager").GetComponent<GameStateManager>().SelectEndGame();
        }
        else
        {
            mGameManger._PopUpScreenManager.LoadScreen("ReviveScreen");
        }
        yield return null;
    }

    /// <summary>
    /// Disabling the component stops Update, so nothing moves or reads input; the animator freezes
    /// too.
    /// </summary>
    public void PausePlayer()
    {
        this.enabled = false;
        mPlayer.enabled = false;
    }

    public void ResumePlayer()
    {
        this.enabled = true;
        mPlayer.enabled = true;
    }

    /// <summary>
    /// Only lowers the shadow; Update places it at this height from then on.
    /// </summary>
    public void MakePlayerFallDown()
    {
        mShadowInitialYPosition = -3;
    }

    public void RevivePlayer()
    {
        _PlayerState = ePlayerState.Moving;
        _PlayerActionState = ePlayerActionState.Running;
        PlayRunningAnimation();
    }
    /// <summary>
    /// Idle sends Update to its non-moving branch, where the camera rotation can run.
    /// </summary>
    public void Celeberate()
    {
        _PlayerState = ePlayerState.Idle;
        _PlayerActionState = ePlayerActionState.Celeberate;
        mPlayerBody.velocity = Vector3.zero;
        PlayCeleberateAnimation();
        mGameManger._eGamestates = eGameStates.eGameOver;
    }

    /// <summary>
    /// Clears magnet and power-up state and destroys the whole hierarchy of the obstacle that was
    /// hit; half a second later ReviveAfterDelay restarts the run.
    /// </summary>
    public void ResetPlayerOnRevive()
    {
        GameManager.instance._CoinsGenerator._IsMagnetActive = false;
        GameManager.instance._CoinsGenerator._iMagnetTimer = 0;
        GameManager.instance._CoinsGenerator.miPowerUpTimer = 0;
        GameManager.instance._Magnet.StopMagnetPower();
        GameManager.instance._CoinsGenerator.BlinkEffeck(false);
        GameManager.instance._PowerUpGenerator._PowerUps = ePowerUps.eNone;

        _PlayerActionState = ePlayerActionState.Idle;
        if (mGameManger._CollisionManager._CollidedObj != null)
            Destroy(mGameManger._CollisionManager._CollidedObj.transform.root.gameObject);
        vswipeDelta.x = 0;
        _SwipeStatus = eSwipeStatus.None;
        StartCoroutine("ReviveAfterDelay");
    }

    IEnumerator ReviveAfterDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // X is set to 0, not the start x captured in Awake. mCalculatedPosition must follow, or
        // the next frame would move the player back.
        mPlayerTransform.position = new Vector3(0f, mPlayerTransform.position.y, mPlayerTransform.position.z);
        mCalculatedPosition = mPlayerTransform.position;
        mGameManger._eGamestates = eGameStates.eGameplay;
        _PlayerState = ePlayerState.Moving;
        _PlayerActionState = ePlayerActionState.Running;
        PlayRunningAnimation();
        _PlayerPathStatus = ePlayerPathStatus.Middle;
        // The run restarts at speed 0.36 in the middle lane, with the radio power-up, a power-up
        // timer of 200 and the shield shown.
        _PlayerMovementValues._PlayerSpeed = 0.36f;
        mInput1Timer.isTimerRunning = false;
        mInput2Timer.isTimerRunning = false;
        mGameManger._PowerUpGenerator._PowerUps = ePowerUps.eRadio;
        mGameManger._CoinsGenerator.miPowerUpTimer = 200;
        mGameManger._PlayerController.MagnetMaterial.SetActive(false);
        mGameManger._PlayerController.ShieldMaterial.SetActive(true);

    }

    IEnumerator Shieldfor10secs()
    {
        yield return new WaitForSeconds(10);
        mGameManger._PowerUpGenerator._PowerUps = ePowerUps.eNone;
        mGameManger._PlayerController.ShieldMaterial.SetActive(false);
        StopCoroutine("Shieldfor10secs");
    }

    /// <summary>
    /// Restores the player and camera to their Awake values: idle, middle lane, speed 0.36.
    /// </summary>
    public void ResetPlayer()
    {
        
        vswipeDelta.x = 0;
        mPlayerTransform.transform.position = mInitialPlayerPos;
        mCalculatedPosition = mInitialPlayerPos;
        PlayIdleAnimation();
        _PlayerActionState = ePlayerActionState.Idle;
        _PlayerState = ePlayerState.Idle;
        mvTargetCameraPosition = mInitialCameraPos;
        mPlayerTransform.position = mInitialPlayerPos;
        _PlayerPathStatus = ePlayerPathStatus.Middle;
        _CameraObject.transform.position = mInitialCameraPos;
        _CameraObject.transform.eulerAngles = mInitialCameraRot;
        _SwipeStatus = eSwipeStatus.None;
        _PlayerMovementValues._PlayerSpeed = 0.36f;
        mInput1Timer.isTimerRunning = false;
        mInput2Timer.isTimerRunning = false;
    }

    public void SetGodModeMaterial(bool IsActive)
    {
        if (IsActive)
        {
            _PlayerRenderer.material = _GodModeMaterial;
        }
        else
        {
            _PlayerRenderer.material = _NormalMaterial;
        }
    }



    /// <summary>
    /// Keeps the magnet trigger at x 0, height 2 and 10 units ahead of the player every frame,
    /// whichever lane the player is in.
    /// </summary>
    void MoveMagnetTrigger()
    {

        mvecMagnetTriggerGOPos.Set(0f, 2f, mPlayerTransform.position.z + mfDistanceBtwPlayer);
        _MagnetTriggerGO.transform.position = mvecMagnetTriggerGOPos;


    }

    /// <summary>
    /// Adds 0.05 per call while below 1.2, so from 1.0 it stops after about four calls.
    /// </summary>
    public void IncreaseAnimationSpeed()
    {
        if (mPlayer.speed < 1.2f)
        {
            mPlayer.speed = mPlayer.speed + 0.05f;
        }
    }

    /// <summary>
    /// Reloads the scene named Runner, which builds this controller again.
    /// </summary>
    public void Retry()
    {
        Application.LoadLevel("Runner");
    }

}

/// <summary>
/// Elapsed-time counter on Time.time: setting StartTimerWithValue starts it, RunTimer is polled to
/// advance and check it, and pause and resume leave paused time out.
/// </summary>
[Serializable]
public class CustomTimer
{
    public bool isTimerRunning;

    private bool isTimePaused;

    private float mStartTimer;

    private float mTimerNeeded;

    private float mTimePassed;

    private float mPausedTime;

    public float StartTimerWithValue
    {
        get
        {
            return mTimerNeeded;
        }
        set
        {
            mStartTimer = Time.time;
            mTimerNeeded = value;
            isTimerRunning = true;
        }
    }

    public float TimerPassed
    {
        set
        {
            mTimePassed = value;
        }
        get
        {
            return mTimePassed;
        }
    }

    public float TimerNeeded
    {
        set
        {
            mTimerNeeded = value;
        }
        get
        {
            return mTimerNeeded;
        }
    }

    /// <summary>
    /// Checks the stored elapsed time before refreshing it, so it returns true once more after the
    /// duration passes. With 2 seconds needed, a call at 2.1 (after 1.9) still returns true, and
    /// the next call returns false and stops the timer. While paused it returns true without
    /// updating.
    /// </summary>
    public bool RunTimer()
    {
        if (!isTimePaused)
        {
            if (mTimePassed <= mTimerNeeded)
            {
                mTimePassed = Time.time - mStartTimer;

                return true;
            }
            else
            {
                isTimerRunning = false;

                return false;
            }
        }

        return true;
    }

    public void PauseTimer()
    {
        isTimePaused = true;

        mPausedTime = Time.time;
    }

    /// <summary>
    /// Moves the start forward by the paused span; e.g. paused for 3 seconds at an elapsed time of
    /// 1, it resumes at an elapsed time of 1.
    /// </summary>
    public void ResumeTimer()
    {
        isTimePaused = false;
        mStartTimer = mStartTimer + (Time.time - mPausedTime);
    }
}
