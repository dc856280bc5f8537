/*
 * Runs a clock-hands puzzle on the object it sits on. Interacting, when no item is required or the
 * required item is in the inventory, locks player movement and camera and flies the main camera to
 * a close-up. The player then turns the minute hand left or right in quarter-hour steps, and the
 * hour hand moves with it when the minute hand crosses the hour. lateUpdate drives everything each
 * frame: it first animates any hand whose IsMove is set, then advances the ClockState machine,
 * whose states share the KeyWait countdown as their timer. The interact button compares the shown
 * time with SuccessNumber, and both success and backing out pass through Close and Exit. Exit
 * returns the camera and calls InteractClose to restore the player state saved in startInteract.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using app.vr;

namespace app
{
/// <summary>
/// 時計ギミックUier
/// </summary>
public class InteractClockPuzzle : InteractObjectBase
{
    /// <summary>
    /// 状態
    /// </summary>
    public enum ClockState
    {
        NotStart = 0,           // 何もしていない
        Init,                   // 開始演出
        MainMove,               // 操作中
        /// <summary>
        /// Besides marking the phase, RotLeft and RotRight steer the animation: lateUpdate reads
        /// NowState every frame to decide whether a moving hand's angle grows or shrinks, and
        /// whether RotNum is incremented or decremented when the step completes.
        /// </summary>
        RotLeft,                // 左回転中
        RotRight,               // 右回転中
        Success,                // クリア
        SuccessWait,            // クリア後待機
        /// <summary>
        /// mainMove only reads the buttons once KeyWait is at or below zero, so NotSuccess normally
        /// passes on to Close on the very next frame.
        /// </summary>
        NotSuccess,             // クリア失敗
        Close,                  // 終了処理
        Exit,                   // 戻す
    };

    /// <summary>
    /// 一つ分入れる
    /// </summary>
    [Serializable]
    public class ClockParam
    {
        // ジョイントの名前
        [via.attribute.DescriptionAttribute("ジョイント名")]
        public string JointName = "";       
        // ジョイントの回転数
        public int RotNum = 0;              
        // ジョイントの最低回転数
        public int RotMin = 0;              
        // ジョイントの最大回転数
        public int RotMax = 4;              
        // ジョイントの角度
        public float RotRad = 0.0f;         
        // 動いた値
        public float AddRad;                
        // 動いているか
        public bool IsMove;                 
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jointname">ジョイント名</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        public ClockParam(string jointname , int min , int max)
        {
            JointName   = jointname;
            RotMin      = min;
            RotMax      = max;
            // RotRad is one step of the hand. 360 / RotMax is integer division in degrees before
            // conversion, so RotMax 4 gives 90 degrees and RotMax 12 gives 30 degrees; a RotMax of
            // zero throws DivideByZeroException.
            RotRad      = via.math.deg2rad(360 / RotMax);
        }
        /// <summary>
        /// モーション開始
        /// </summary>
        public void rotStart()
        {
            // Resetting AddRad starts the step from the hand's current resting angle. No direction
            // is stored here; lateUpdate takes it from NowState, and IsMove is the flag lateUpdate
            // polls to animate the joint.
            AddRad      = 0.0f;
            IsMove      = true;
        }
        /// <summary>
        /// 回転終了
        /// </summary>
        public void rotEnd()
        {
            // Once IsMove is false, lateUpdate stops writing this joint. isEnd stays true only if
            // no moving hand is still mid-step.
            IsMove      = false;
        }

    }

    // 回転スピード
    [via.attribute.HideAttribute]
    public float RotateSpeed = 15.0f;
    // オブジェクトの中にあるライト詳細調査
    private List<LightDetailSearch> LightDetailSearchList = new List<LightDetailSearch>();
    // インタラクト音
    public SePlayParam WwiseInteractSe = new SePlayParam();
    // 調整アイテムGET表示
    private float DispGetWait = 3.0f;
    // プレイヤーのカメラの有効
    private bool PlayerCameraEnabledBack = true;
    // プレイヤーの縦回転の有効
    private bool PlayerUpperVerticalEnabledBack = true;

    // 拡大カメラ位置
    public vec3 CameraPosInit = new vec3(-0.15f, 0.5f, 0.70f);
    // 拡大カメラ角度
    public vec3 CameraAngleInit = new vec3(-40.0f, -40.0f, 0.0f);
    /// <summary>
    /// Used instead of CameraPosInit as the close-up offset, in the search object's space, when
    /// stereo mode is active.
    /// </summary>
    public vec3 VrCameraPosInit = new vec3(-0.15f, 0.5f, 0.70f);
    /// <summary>
    /// Filled in doAwake. Index 0 must be the long hand and index 1 the short hand, because
    /// mainMove, getMinute and getHour read those positions, and lateUpdate walks the first AllNum
    /// entries.
    /// </summary>
    public List<ClockParam> ClockParamList = new List<ClockParam>();
    // 変数数
    private int AllNum = 2;
    // 成功判定用
    [via.attribute.IgnoreDataMemberAttribute]
    public uint[] SuccessNumber = new uint[2];

    // 状態
    private ClockState NowState;

    // 成功したかどうか
    [via.attribute.HideAttribute]
    public bool ReturnSuccess = false;
    /// <summary>
    /// 戻すか
    /// </summary>
    [via.attribute.HideAttribute]
    public bool IsReturn = false;

    // カメラ情報のバックアップ 位置
    private vec3 _BackupCameraPos;
    // カメラ情報のバックアップ 回転
    private Quaternion _BackupCameraRot;
    // 動かしているやつの番号
    private int CursorNum = 0;
    // 時計の状態
    public int[] DebugNow = new int[2];
    // UIが開いているか
    private bool IsOpenUI = false;

    // サウンド
    private WwiseContainerApp MyWwiseContainerApp;

    /// <summary>起動時</summary>
    protected override void doAwake()
    {
        _InteractCategory = Category.NoManageInteract;
        _InteractType = Type.NoManageClock;

        // The object itself is the search object: its joints are the hands rotated in lateUpdate,
        // its world matrix places the close-up camera, and its WwiseContainerApp plays the trigger
        // sounds.
        _SearchObject = this.GameObject;
        MyWwiseContainerApp = _SearchObject.getComponent<WwiseContainerApp>();

        // Light detail searches under the object are collected, plus one on the object itself if
        // present, so startInteract and InteractClose can flip their IsInteract flags together.
        Util.getComponentsInChildren(_SearchObject, LightDetailSearchList);

        LightDetailSearch lightSearch = _SearchObject.getComponent<LightDetailSearch>();
        if (lightSearch != null)
        {
            LightDetailSearchList.Add(lightSearch);
        }
        ReturnSuccess = false;
        IsReturn = false;

        // ジョイントの情報入力
        ClockParamList.Add(new ClockParam("_LongHand"   , 0 , 4));  // 長針
        // The long hand has 4 positions of 15 minutes (90 degrees each) and the short hand has 12
        // positions of one hour (30 degrees each). Both start at RotNum 0, which getMinute and
        // getHour read as 12:00.
        ClockParamList.Add(new ClockParam("_ShortHand"  , 0 , 12)); // 短針

        // 成功の数入れる
        SuccessNumber[0] = 15;  // 分
        // Traced through getMinute and getHour, 15 minutes needs long-hand RotNum 3 (4 - 3 = 1,
        // times 15), and hour 10 needs short-hand RotNum 2 (12 - 2). The solution is therefore
        // 10:15.
        SuccessNumber[1] = 10;  // 時間
        // メインの起動
        base.doAwake();
    }
    /// <summary>
    /// インタラクト
    /// </summary>
    public override void setInteract(GameObject userObject)
    {
        // 調査中は何もしない
        if (IsDetailSearch == true)
        {
            // Returning while a session is open keeps a second interaction from backing up the
            // already moved camera and resetting the state machine.
            return;
        }
        _UserObject = userObject;
        // ゲームオブジェクトが登録されていない or
        // 鍵穴にカギが設定されているなら
        if (ItemBase == null || SingletonBehavior<InventoryManager>.Instance.checkItemSlotIn(ItemBase) == true)
        {
            // ItemBase is looked up in doStart on this object or its parent; a null ItemBase means
            // no item is required.
            startInteract(_UserObject);
        }
    }

    /// <summary>
    /// The camera pose must be backed up before the Init state starts moving the camera. The player
    /// camera and vertical-rotation Enabled values are saved so InteractClose can restore them
    /// instead of forcing them on.
    /// </summary>
    private void startInteract(GameObject userObject)
    {
        IsReturn = false;
        ReturnSuccess = false;

        // 初期状態
        NowState = ClockState.Init;
        // _MainCameraObj being set is also what InteractClose checks before it lifts the camera
        // and movement locks applied just below.
        _MainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
        _MainCameraObj = _MainCamera.GameObject;

        // 位置回転情報を記録
        _BackupCameraPos = _MainCameraObj.Transform.Position;
        _BackupCameraRot = _MainCameraObj.Transform.Rotation;

        // プレイヤーCameraオペレーション 無効
        SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(false, PlayerDefine.OperationLayer.Interact);
        // プレイヤーの移動を無効
        SingletonBehavior<GameManager>.Instance.setPlayerMove(false, PlayerDefine.OperationLayer.Interact);

        // ライト調査を無効
        if (LightDetailSearchList.Count > 0)
        {
            foreach (LightDetailSearch lightDetailSearch in LightDetailSearchList)
            {
                // Set on every collected light detail search for the length of the session;
                // InteractClose clears it again.
                lightDetailSearch.IsInteract = true;
            }
        }

        via.GameObject player = GameManager.getPlayer();
        // PlayerCameraを切る
        PlayerCamera playerCamera = player.getComponent<PlayerCamera>();
        PlayerUpperVerticalRotate playerVertCameraRotate;

        if (playerCamera != null)
        {
            // The player is hidden and vertical rotation switched off only when a PlayerCamera
            // exists, and the same condition guards the restore in InteractClose.
            PlayerCameraEnabledBack = playerCamera.Enabled;
            // PlayerCameraを切る
            playerCamera.Enabled = false;
            // Playerを見えないようにする
            player.DrawSelf = false;

            // カメラの上下回転も切る
            playerVertCameraRotate = player.getComponent<PlayerUpperVerticalRotate>();
            PlayerUpperVerticalEnabledBack = playerVertCameraRotate.Enabled;
            playerVertCameraRotate.Enabled = false;
        }

        // IsDetailSearch gates the whole state machine in lateUpdate and blocks setInteract; it
        // stays set until the Exit state finishes.
        IsDetailSearch = true;

        // These shared InteractManager fields mark this object as the active interaction until the
        // Exit state clears them.
        InteractManager.IsNowInteract = true;
        InteractManager.NowInteractObject = this;

        WwisePlaySE(WwiseInteractSe);

        // 処理
        successInteract();

        // FSM起動
        FsmExecute();

        // The 0.5 seconds are the length of the Init camera move. lateUpdate counts KeyWait down
        // and switches to MainMove when it runs out, so no input is read before then.
        this.KeyWait = 0.5f;

        // In stereo mode a VR fade and the camera override start here; the fade ends when Init
        // finishes, and the override ends in InteractClose.
        if (VrManager.IsStereoModeWithInstanceCheck)
        {
            SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, nameof(InteractClockPuzzle));
            vrStartCameraOverride();
        }
    }

    /// <summary>
    /// ガイドアイコン表示
    /// </summary>
    private void dispGuideIcon()
    {
        GuideIcon.SettingData settingData = new GuideIcon.SettingData();
        settingData.GuideID = "guide34";        

        SingletonBehavior<MenuManager>.Instance.openGuideIcon(settingData);
        // IsOpenUI records the open guide icon, so whichever path closes it first does so once and
        // clears the flag. Those paths are a failed or successful check, the Close state and
        // InteractClose.
        IsOpenUI = true;
    }

    /// <summary>
    /// lateupdate
    /// </summary>
    public override void lateUpdate()
    {
        // 止まっているか
        bool isEnd = true;

        // 座標から回転を設定
        for (int i = 0; i < this.AllNum; i++)
        {
            // Hands are animated before the state switch so isEnd is up to date when RotLeft or
            // RotRight decide whether to return to MainMove.
            if (ClockParamList[i].IsMove == true)
            {
                // ジョイント検索
                Joint j = _SearchObject.Transform.getJointByName(ClockParamList[i].JointName);
                if (j != null)
                {
                    // 角度取得
                    float rot = j.LocalEulerAngle.z;
                    // 1本分追加
                    float addRot = 0.0f;
                    // addRot is the resting angle of the current position; for example, long-hand
                    // RotNum 2 gives 2 × 90 = 180 degrees.
                    addRot = ClockParamList[i].RotRad * ClockParamList[i].RotNum;

                    // Speed is divided by RotMax so both hands take the same time per step. The
                    // long hand covers π/2 at 15/4 per second and the short hand π/6 at 15/12 per
                    // second, both in about 0.42 seconds (2π / 15), so a carried hour finishes
                    // with the minute step.
                    ClockParamList[i].AddRad += (RotateSpeed / ClockParamList[i].RotMax) * via.Application.ElapsedSecond;
                    // 回転終了
                    if (ClockParamList[i].AddRad >= ClockParamList[i].RotRad)
                    {
                        // 次の回転数を入れる
                        if (NowState == ClockState.RotLeft)
                        {
                            // Left turns raise RotNum and wrap from RotMax to RotMin, e.g. long
                            // hand 3 → 4 → 0. Right turns lower it and wrap from below RotMin to
                            // RotMax - 1, e.g. 0 → -1 → 3.
                            ClockParamList[i].RotNum++;

                            if (ClockParamList[i].RotNum >= ClockParamList[i].RotMax)
                            {
                                ClockParamList[i].RotNum = ClockParamList[i].RotMin;
                            }
                        }
                        else if (NowState == ClockState.RotRight)
                        {
                            ClockParamList[i].RotNum--;

                            if (ClockParamList[i].RotNum < ClockParamList[i].RotMin)
                            {
                                ClockParamList[i].RotNum = ClockParamList[i].RotMax - 1;
                            }
                        }
                        // On completion the angle snaps to an exact multiple of RotRad rather than
                        // the overshot base plus AddRad, so frame-time overshoot never accumulates
                        // across steps.
                        addRot = ClockParamList[i].RotRad * ClockParamList[i].RotNum;
                        rot = addRot;

                        // ここで終了にしないと一つずれる
                        ClockParamList[i].rotEnd();
                    }
                    else
                    {
                        // モーション中
                        isEnd = false;

                        // Mid-step, the angle is the starting position's angle plus or minus the
                        // progress so far, with the sign taken from NowState.
                        if (NowState == ClockState.RotLeft)
                        {
                            rot = addRot + ClockParamList[i].AddRad;
                        }
                        else if (NowState == ClockState.RotRight)
                        {
                            rot = addRot - ClockParamList[i].AddRad;
                        }
                    }

                    // 回転反映
                    j.LocalEulerAngle = new vec3(0, 0, rot);
                }
            }

            // デバッグ用
            DebugNow[i] = ClockParamList[i].RotNum;
        }

        // 調整状態の時のみ
        if (IsDetailSearch == true)
        {
            switch (NowState)
            {
                // 初期演出
                case ClockState.Init:
                    // The close-up target is the offset transformed by the search object's world
                    // matrix, so it follows wherever the clock is placed. Each frame blends the
                    // camera between target and current pose, and the pose snaps exactly onto the
                    // target when KeyWait runs out.
                    mat4 initWMat = _SearchObject.Transform.WorldMatrix;

                    vec3 toInitPos = vector.transformCoord(CameraPosInit, initWMat);
                    if (VrManager.IsStereoModeWithInstanceCheck)
                    {
                        toInitPos = vector.transformCoord(VrCameraPosInit, initWMat);
                    }
                    _MainCameraObj.Transform.Position = vector.lerp(toInitPos, _MainCameraObj.Transform.Position, 0.85f);

                    mat4 initCameraMat = _SearchObject.Transform.WorldMatrix;
                    // CameraAngleInit is in degrees; it is converted, made into a roll-pitch-yaw
                    // rotation and then combined with the object's world rotation.
                    Quaternion toInitRot = via.quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(CameraAngleInit));

                    toInitRot = via.quaternion.mul(toInitRot, via.matrix.rotateQuaternion(initCameraMat));
                    _MainCameraObj.Transform.Rotation = via.quaternion.lerp(toInitRot, _MainCameraObj.Transform.Rotation, 0.85f);

                    if (this.KeyWait <= 0.0f)
                    {
                        _MainCameraObj.Transform.Position = toInitPos;
                        _MainCameraObj.Transform.Rotation = toInitRot;

                        // ガイドアイコン表示
                        dispGuideIcon();

                        this.KeyWait = 0.0f;
                        NowState = ClockState.MainMove;

                        if (VrManager.IsStereoModeWithInstanceCheck)
                        {
                            SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, nameof(InteractClockPuzzle));
                        }
                    }

                    // In stereo mode the blended pose is passed to the VR camera override every
                    // frame, during both Init and Exit.
                    if (VrManager.IsStereoModeWithInstanceCheck)
                    {
                        vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
                        vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
                    }

                    break;

                // 通常操作
                case ClockState.MainMove:

                    mainMove();
                    break;

                // 左回転中から戻る
                case ClockState.RotLeft:
                    // 終了したとき
                    if (isEnd == true)
                    {
                        // Control returns to MainMove only after every started hand has snapped to
                        // its next position, so a key press cannot start a new step mid-animation.
                        NowState = ClockState.MainMove;
                    }
                    break;

                // 右回転中から戻る
                case ClockState.RotRight:
                    // 終了したとき
                    if (isEnd == true)
                    {
                        NowState = ClockState.MainMove;
                    }
                    break;

                // 成功インタラクト
                case ClockState.Success:
                    // successCheck enters Success with KeyWait at zero, so this branch sets
                    // IsReturn on the next frame. SuccessWait then holds for 5 seconds before
                    // Close.
                    if (this.KeyWait <= 0.0f)
                    {
                        // 終了するので持ってこない
                        IsReturn = true;
                        NowState = ClockState.SuccessWait;
                        this.KeyWait = 5.0f;
                    }
                    break;
                // 成功インタラクト後待機
                case ClockState.SuccessWait:
                    if (this.KeyWait <= 0.0f)
                    {
                        NowState = ClockState.Close;
                    }
                    break;
                // 失敗インタラクト
                case ClockState.NotSuccess:
                    if (this.KeyWait <= 0.0f)
                    {
                        NowState = ClockState.Close;
                    }
                    break;

                // 終了時
                case ClockState.Close:
                    // Close lasts a single frame: it closes any guide still open, gives Exit 0.5
                    // seconds to blend the camera back, and starts the VR fade that InteractClose
                    // ends.
                    if (IsOpenUI == true)
                    {
                        SingletonBehavior<MenuManager>.Instance.closeGuideIcon();
                        IsOpenUI = false;
                    }

                    this.KeyWait = 0.5f;
                    NowState = ClockState.Exit;

                    if (VrManager.IsStereoModeWithInstanceCheck)
                    {
                        SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, nameof(InteractClockPuzzle));
                    }

                    break;
                // 視点を戻す
                case ClockState.Exit:
                    // 操作視点を戻す
                    _MainCameraObj.Transform.Position = vector.lerp(_BackupCameraPos, _MainCameraObj.Transform.Position, 0.85f);
                    // Uses the same blend as Init, here toward the pose saved in startInteract; no
                    // final snap is applied.
                    _MainCameraObj.Transform.Rotation = quaternion.lerp(_BackupCameraRot, _MainCameraObj.Transform.Rotation, 0.85f);

                    if (this.KeyWait <= 0.0f)
                    {
                        // InteractClose runs while IsDetailSearch is still true, since it does
                        // nothing otherwise. Clearing the flag afterwards also makes a later
                        // ForcedTermination a no-op.
                        InteractClose();

                        IsReturn = true;
                        IsDetailSearch = false;
                        InteractManager.IsNowInteract = false;
                        InteractManager.NowInteractObject = null;

                        // インタラクトキー入力待機
                        InteractManager.KeyWait = 1;
                    }

                    if (VrManager.IsStereoModeWithInstanceCheck)
                    {
                        vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
                        vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
                    }

                    break;

            }

        }

        // Timers count down after the state switch, so a wait set this frame, such as the 5
        // seconds in Success, is first checked on the next frame.
        if (this.KeyWait > 0.0f)
        {
            this.KeyWait -= via.Application.ElapsedSecond;
        }
        if (this.DispGetWait > 0.0f)
        {
            this.DispGetWait -= via.Application.ElapsedSecond;
        }

        // メインの起動
        base.lateUpdate();
    }



    /// <summary>
    /// 時間計算
    /// </summary>
    private int getHour()
    {

        // Hour positions run backwards: RotNum 0 reads 12, 1 reads 11, and so on down to 11
        // reading 1. Because the wrap keeps RotNum in 0..11, the result stays in 1..12.
        int rotateNum = this.ClockParamList[1].RotNum;
        int timeHour = 12 - rotateNum;

        return timeHour;
    }
    /// <summary>
    /// 分計算
    /// </summary>
    private int getMinute()
    {
        // Minute positions also run backwards. RotNum 0 gives 4 - 0 = 4, folded to 0 minutes; 1
        // gives 3 × 15 = 45; 2 gives 30; 3 gives 15. 60 / RotMax is integer division, exact for
        // RotMax 4.
        int rotateNum = ClockParamList[0].RotMax - this.ClockParamList[0].RotNum;
        if (rotateNum == ClockParamList[0].RotMax)
        {
            rotateNum = 0;
        }
        rotateNum *= 60 / ClockParamList[0].RotMax;
        return rotateNum;
    }
    /// <summary>
    /// 現在操作中のジョイント名
    /// </summary>
    private string getCurrentJoint()
    {
        return ClockParamList[CursorNum].JointName;
    }


    /// <summary>
    /// 主な操作
    /// </summary>
    public void mainMove()
    {
        // Rotation keys are checked before the buttons and return right after starting a step, so
        // a single frame never both turns a hand and checks or exits.
        if (IsDetailSearch == true)
        {
            if (this.KeyWait <= 0.0f)
            {
                // 何か押されたか
                bool move = false;
                // 左回しキー
                if (getKeyLeft() == true)
                {
                    move = true;

                    NowState = ClockState.RotLeft;

                    // 長針
                    ClockParamList[0].rotStart();
                    // Left raises the long hand's RotNum, which lowers the minutes (:00 → :45).
                    // Leaving the RotMin position therefore crosses the hour backwards and steps
                    // the hour hand too, so 12:00 becomes 11:45.
                    if (ClockParamList[0].RotNum == ClockParamList[0].RotMin)
                    {
                        ClockParamList[1].rotStart();
                    }
                }
                // 右回しキー
                else if (getKeyRight() == true)
                {
                    move = true;

                    NowState = ClockState.RotRight;

                    // 長針
                    ClockParamList[0].rotStart();
                    // Right lowers RotNum, and only from RotMin + 1 (:45) does the long hand reach
                    // :00. The hour hand steps forward only then, e.g. 11:45 becomes 12:00.
                    if (ClockParamList[0].RotNum == ClockParamList[0].RotMin + 1)
                    {
                        ClockParamList[1].rotStart();
                    }
                }

                if (move == true)
                {
                    // 操作音
                    triggerSE("SND_DF_SM_SE_CURSOR");
                    triggerSE("SND_DF_SM2141_SE_CLOCK_GIMMICK_ROTATE");

                    return;
                }
            }

            if (this.KeyWait <= 0.0f)
            {
                // インタラクト下キー
                bool interactDown = false;

                //   検査ボタン
                if (getInteractButton(_UserObject) == true)
                {

                    // A correct time is handled inside successCheck. A wrong one sets NotSuccess,
                    // which passes straight through Close and ends the session.
                    if (successCheck() == false)
                    {
                        NowState = ClockState.NotSuccess;
                        if (IsOpenUI == true)
                        {
                            SingletonBehavior<MenuManager>.Instance.closeGuideIcon();
                            IsOpenUI = false;
                        }
                    }

                }
                //   戻るボタン
                else if (getInteractOffButton(_UserObject) == true)
                {
                    interactDown = true;
                }

                // インタラクト終了
                if (interactDown == true)
                {
                    // ポーズ中は無視
                    if (SingletonBehavior<GameManager>.Instance.IsPause == true)
                    {
                        return;
                    }

                    NowState = ClockState.Close;
                }
            }
        }
    }



    /// <summary>
    /// クリアの判定
    /// </summary>
    private bool successCheck()
    {
        // Minute and hour are both compared. SuccessNumber holds uint, so each int result is
        // compared after both sides are widened to long.
        bool success = true;
        // 分判定
        if (getMinute() != SuccessNumber[0])
        {
            success = false;
        }
        // 時間判定
        if (getHour() != SuccessNumber[1])
        {
            success = false;
        }

        if (success == true)
        {
            ReturnSuccess = true;

            triggerSE("SND_DF_SM2141_SE_CLOCK_GIMMICK_SUCCESS");

            // 成功演出に移行
            this.KeyWait = 0.0f;
            NowState = ClockState.Success;

            if (IsOpenUI == true)
            {
                SingletonBehavior<MenuManager>.Instance.closeGuideIcon();
                IsOpenUI = false;
            }
        }


        return success;
    }

    private void triggerSE(string triggerIdName)
    {
        // Empty names and a missing WwiseContainerApp are ignored without any error.
        if (triggerIdName != "" && MyWwiseContainerApp != null)
        {
            MyWwiseContainerApp.trigger(triggerIdName);
        }
    }



    protected override void doStart()
    {
        base.doStart();
        // Item is looked up on this object first, then on its direct parent only. A null result
        // lets setInteract start without an item.
        ItemBase = this.GameObject.getComponent<Item>();
        //　Itemをつけたやつが親の可能性あるのでそこも判定
        if (ItemBase == null)
        {
            if (this.GameObject.Transform.Parent != null)
            {
                via.GameObject parentObj = this.GameObject.Transform.Parent.GameObject;
                ItemBase = parentObj.getComponent<Item>();
            }
        }
        WwiseInit(WwiseInteractSe);
    }

    /// <summary>
    /// インタラクト終了
    /// </summary>
    protected void InteractClose()
    {
        // Guarded by IsDetailSearch, so a session that was never started or is already closed is
        // left alone.
        if (IsDetailSearch == true)
        {
            IsReturn = true;

            // Camera operation and movement are re-enabled only when _MainCameraObj is set, which
            // happens in startInteract.
            if (_MainCameraObj != null)
            {
                // プレイヤーCameraオペレーション 有効
                SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(true , PlayerDefine.OperationLayer.Interact);
                // プレイヤーの移動を有効
                SingletonBehavior<GameManager>.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);
            }

            via.GameObject player = GameManager.getPlayer();
            // PlayerCameraを戻す
            PlayerCamera playerCamera = player.getComponent<PlayerCamera>();
            if (playerCamera != null)
            {
                // The camera and vertical rotation get their saved Enabled values back, while the
                // player is made visible regardless of its earlier DrawSelf.
                playerCamera.Enabled = PlayerCameraEnabledBack;

                // Playerを見えるようにする
                player.DrawSelf = true;

                // カメラの縦も更新
                PlayerUpperVerticalRotate playerVertCameraRotate = player.getComponent<PlayerUpperVerticalRotate>();
                playerVertCameraRotate.Enabled = this.PlayerUpperVerticalEnabledBack;
            }

            // ライト調査を有効
            if (LightDetailSearchList.Count > 0)
            {
                foreach (LightDetailSearch lightDetailSearch in LightDetailSearchList)
                {
                    lightDetailSearch.IsInteract = false;
                }
            }

            if (IsOpenUI == true)
            {
                SingletonBehavior<MenuManager>.Instance.closeGuideIcon();
                IsOpenUI = false;
            }

            // Ends the VR fade started in Close and the camera override begun in startInteract.
            if (VrManager.IsStereoModeWithInstanceCheck)
            {
                SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, nameof(InteractClockPuzzle));
                vrEndCameraOverride();
            }
        }
    }

    /// <summary>
    /// 強制終了
    /// </summary>
    public override void ForcedTermination()
    {
        // InteractClose restores player, lights, UI and VR state before the base handling runs;
        // when the session has already closed, InteractClose does nothing.
        InteractClose();
        base.ForcedTermination();
    }
}
}
