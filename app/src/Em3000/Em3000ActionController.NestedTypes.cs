/*
 * Declares the nested types and per-instance state of the Em3000 action controller. A message
 * record pairs a Guid and an integer type with an end flag. A turn process interpolates between
 * two quaternions, using either elapsed time or a ratio supplied by hand, and its caller polls it
 * through update and getRotation. A speed unit clamps every motion speed it receives into a fixed
 * range, and the controller keeps one unit per speed group in a dictionary. The remaining fields
 * hold timers, action lists, a message queue, cached distances and precomputed name hashes that
 * the controller's other parts read and update.
 */
using System;
using System.Collections.Generic;

namespace app.Em3000
{
    /// <summary>
    /// em3000専用のAICを持つ
    /// ・モーションコントロール
    /// ・シーケンス再生
    /// ・こっそり移動制御
    /// 
    /// といった機能を持つ
    /// </summary>
    public partial class Em3000ActionController : EnemyActionController
    {
        #region メッセージ

        /// <summary>
        /// メッセージ
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// ID
            /// </summary>
            public System.Guid ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            System.Guid _ID = Guid.Empty;

            /// <summary>
            /// タイプ
            /// </summary>
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            int _Type;

            /// <summary>
            /// メッセージの終了を通知
            /// </summary>
            public bool IsEnd
            {
                // The setter is public, so whoever handles the message can mark it finished after
                // construction.
                get { return _IsEnd; }
                set { _IsEnd = value; }
            }
            bool _IsEnd;

            /// <summary>
            /// Every new message starts with IsEnd false, whatever the ID and type passed in.
            /// </summary>
            public MessageType(System.Guid messageID, int messageType)
            {
                ID = messageID;
                Type = messageType;
                IsEnd = false;
            }
        }
        #endregion

        /// <summary>
        /// 正面向きプロセス
        /// 指定した時間、相手の向きを計算し回転させる
        /// ラディアン・クオータニオン注意
        /// </summary>
        private class ProgramableTurnProcess
        {
            /// <summary>
            /// Shared one-second cap for the forced release in update. A process whose duration is
            /// at most this long finishes once its updates have added up to this much time,
            /// whatever its ratio.
            /// </summary>
            private static readonly float LifeTime = 1.0f;

            /// <summary>
            /// 更新情報の取得方法
            /// </summary>
            public enum RatioUpdateType
            {
                Time,             // 時間
                Manual,           // 手動
            };

            bool MyIsFinish;                 ///< 更新は終了するか。 
            float MyRatio;              ///< 経過に対する、現在進んでいる数値。 
            /// <summary>
            /// Holds the last clamped value given to setRatio. It reaches MyRatio only when update
            /// next runs.
            /// </summary>
            float MyRatioBuffer;      ///< 手動で渡された情報を保持する 
            float MyTime; //!< 経過時間 
            float MyTimeCount;//!< 経過時間をカウントする変数 
            /// <summary>
            /// Seconds added on every update in both modes, but only compared against LifeTime for
            /// the forced release.
            /// </summary>
            float MyLifeTimeCount;
            ///< プロセスの更新経過情報の更新方法。 
            RatioUpdateType Type;
            /// <summary>
            /// The start and target are fixed at construction. Update only changes the interpolated
            /// current rotation.
            /// </summary>
            via.Quaternion MyStartRotation;
            via.Quaternion MyTargetRotation;
            /// <summary>
            /// Holds the result of the most recent update, and equals the start rotation until
            /// update has run once.
            /// </summary>
            via.Quaternion MyCurrentaRotation;

            public bool IsFinish
            {
                get { return MyIsFinish; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="startRotation"></param>
            /// <param name="targetRotation"></param>
            /// <param name="time"></param>
            public ProgramableTurnProcess(via.Quaternion startRotation, via.Quaternion targetRotation, float time)
            {
                // Time mode derives the ratio from elapsed seconds divided by time. A time of zero
                // or less makes the first update jump straight to the target.
                Type = RatioUpdateType.Time;
                MyStartRotation = startRotation;
                MyTargetRotation = targetRotation;
                MyTime = time;
                MyCurrentaRotation = MyStartRotation;
            }

            public ProgramableTurnProcess(via.Quaternion startRotation, via.Quaternion targetRotation)
            {
                // Manual mode leaves MyTime at zero, which satisfies MyTime <= LifeTime. A manual
                // process is therefore force-finished after one second of updates even if setRatio
                // never reaches 1.
                Type = RatioUpdateType.Manual;
                MyStartRotation = startRotation;
                MyTargetRotation = targetRotation;
                MyCurrentaRotation = MyStartRotation;
            }

            /// <summary>
            /// 経過状況を手動で伝える。指定値はクランプされるので中継する必要が無い。 
            /// </summary>
            /// <param name="ratio">指定値</param>
            public void setRatio(float ratio)
            {
                // The call is ignored once the process has finished, and also on any time-driven
                // process, whose ratio comes only from the clock.
                if (MyIsFinish)
                {
                    return;
                }

                if (Type == RatioUpdateType.Time)
                {
                    return;
                }

                // Clamping here turns values such as 1.5 or -0.2 into 1 and 0, so callers can pass
                // raw progress without checking it.
                MyRatioBuffer = MathEx.clamp01(ratio);
            }

            /// <summary>
            /// 更新処理。 
            /// </summary>
            public void update()
            {
                if (MyIsFinish)
                {
                    return;
                }

                // 強制開放 
                MyLifeTimeCount += via.Application.ElapsedSecond;
                // Forced release. With MyTime 0.5, or in manual mode, the process finishes once
                // one second of updates has accumulated. With MyTime 3 this branch never fires and
                // only the ratio can end it. The rest of update still runs on this frame, so the
                // rotation is refreshed once more.
                if (MyTime <= LifeTime && MyLifeTimeCount >= LifeTime)
                {
                    MyIsFinish = true;
                }

                // モード別に処理。 
                switch (Type)
                {
                    // データ保持タイプを時間に指定された場合の処理。 
                    case RatioUpdateType.Time:
                        if (MyTime > 0)
                        {
                            MyTimeCount += via.Application.ElapsedSecond;
                            // Capping the count at MyTime keeps the ratio at most 1. For example,
                            // MyTime 0.5 with 0.2 s elapsed gives 0.4, and with 0.6 s elapsed
                            // gives exactly 1.
                            if (MyTimeCount >= MyTime)
                            {
                                MyTimeCount = MyTime;
                            }
                            MyRatio = MyTimeCount / MyTime;
                        }
                        else
                        {
                            // A duration of zero or less is treated as already complete, so no
                            // division by MyTime happens.
                            MyRatio = 1.0f;
                        }
                        break;

                    // データ保持タイプを、手動に指定されて、現在まで経過されてきた情報をそのまま流す。 
                    case RatioUpdateType.Manual:
                        // Uses whatever setRatio last stored, or zero if it was never called, so a
                        // manual process stays at the start rotation until it gets a ratio.
                        MyRatio = MyRatioBuffer;
                        break;
                }
                // Spherical interpolation between the fixed endpoints, so the ratio alone sets the
                // pose. A ratio of 0.5 lands halfway along the arc.
                MyCurrentaRotation = via.quaternion.slerp(MyStartRotation, MyTargetRotation, MyRatio);

                // 経過積分値が１を超えたら。 
                if (MyRatio >= 1.0f)
                {
                    // Reaching a ratio of 1 ends the process. Later update and setRatio calls
                    // return at once, so getRotation keeps returning the final rotation.
                    MyIsFinish = true;
                }
            }

            /// <summary>
            /// 現在の回転を取得する。 
            /// </summary>
            /// <returns>現在の回転</returns>
            public via.Quaternion getRotation()
            {
                return MyCurrentaRotation;
            }
        }

        /// <summary>
        /// モーション再生速度調整器
        /// 
        /// 速度は最小値以上最大値以下しか許容されない
        /// 
        /// 加算の場合
        /// setSpeed(currentSpeed + num)のスタイル
        /// 乗算の場合
        /// setSpeed(currentSpeed * num)のスタイル
        /// 除算の場合
        /// setSpeed(currentSpeed / num)のスタイル
        /// </summary>
        private class MotionSpeedControlUnit
        {
            /// <summary>
            /// A negative minimum is raised to zero so the lower bound is never negative. The
            /// maximum is kept exactly as given.
            /// </summary>
            public MotionSpeedControlUnit(float speedMin, float speedMax)
            {
                if (speedMin < 0.0f)
                {
                    speedMin = 0.0f;
                }

                SpeedMin = speedMin;
                SpeedMax = speedMax;
            }

            public float currentSpeed
            {
                get { return Speed; }
            }

            /// <summary>
            /// 速度セッター
            /// </summary>
            /// <param name="speed"></param>
            public void setSpeed(float speed)
            {
                // Every speed passes through this clamp. With the Attack unit's range of 0.1 to
                // 2.0, setSpeed(3) stores 2 and setSpeed(0.05) stores 0.1.
                Speed = via.math.clamp(speed, SpeedMin, SpeedMax);
            }

            float SpeedMin;
            float SpeedMax = 1.0f;
            /// <summary>
            /// Starts at 1.0 without going through the clamp, so the speed reads 1 until setSpeed
            /// is first called. This value lies inside both ranges the controller sets up.
            /// </summary>
            float Speed = 1.0f;
        }

        /// <summary>
        /// These values are the keys of the controller's speed dictionary. Base is limited to 0
        /// through 1 and Attack to 0.1 through 2.
        /// </summary>
        public enum MotionSpeedControlGroup
        {
            /// <summary>
            /// 全モーションに乗算する
            /// </summary>
            Base,

            /// <summary>
            /// 攻撃(ダメージを除く)モーションに乗算する
            /// </summary>
            Attack,
        }

        /// <summary>
        /// The new modifier hides a Message member inherited from EnemyActionController. Num comes
        /// last, so its value, 18, equals the number of messages declared before it.
        /// </summary>
        public new enum Message
        {
            AppearUnDiscovery,
            AppearDiscoveryShort,
            AppearDiscoveryMiddle,
            UnDiscovery,
            Wander,
            WalkFast,
            WalkNormal,

            StepIn,

            AttackHit,
            AttackUnHit,

            AttackGuard,

            DamageHandgun,
            DamageKnifeFirst,
            DamageKnife,

            NoBullet,

            DeadPL,

            Provoke,

            PlayerGetOff,

            Num,
        }
        //--------------------------------------------------------------------------

        /// <summary>
        /// 鉄骨オブジェクト名
        /// </summary>
        private readonly string NameBrokenSteelframe01A = "BrokenSteelframe01A";
        private readonly string NameBrokenSteelframe01B = "BrokenSteelframe01B";

        /// <summary>
        /// 即死判定を行うか
        /// </summary>
        bool IsEnableDie = true;

        /// <summary>
        /// 行動リスト(短)
        /// </summary>
        List<app.Em3000.Action.ActionType> _ActionShortList = new List<app.Em3000.Action.ActionType>();

        /// <summary>
        /// 行動リスト(中)
        /// </summary>
        List<app.Em3000.Action.ActionType> _ActionMidList = new List<app.Em3000.Action.ActionType>();

        /// <summary>
        /// 攻撃予告のウエイトタイマー
        /// </summary>
        TinyTimer _ActionDelayTimer = new TinyTimer();

        /// <summary>
        /// レスト予告のウエイトタイマー
        /// </summary>
        TinyTimer _RestDelayTimer = new TinyTimer();

        /// <summary>
        /// ダメージ積算クリアタイマー
        /// </summary>
        TinyTimer _DamageTotalPLClearTimer = new TinyTimer();

        /// <summary>
        /// メッセージキュー
        /// </summary>
        List<MessageType> _MessageList = new List<MessageType>();

        /// <summary>
        /// メッセージ送信の間隔を管理するタイマー
        /// </summary>
        TinyTimer _MessageDelayTimer = new TinyTimer();

        /// <summary>
        /// マンションAIに発見されていないか計測するタイマー
        /// </summary>
        TinyTimer _MansionAIForceDiscoveryTimer = new TinyTimer();

        /// <summary>
        /// プレイヤとの距離
        /// </summary>
        float _DistanceEMPL = 1000;

        /// <summary>
        /// 車との距離
        /// </summary>
        float _DistanceEMCar = 1000;

        /// <summary>
        /// パスクエリを実行可能な距離
        /// </summary>
        float _QueryPathMax = 10;

        /// <summary>
        /// ウォーキングのデバック情報表示リスト
        /// </summary>
        List<via.GameObject> _DebugWalkList = new List<via.GameObject>();

        /// <summary>
        /// バレットのプレハブ
        /// </summary>
        [via.attribute.DataMember]
        via.Prefab _ThrowAttackPrefab = new via.Prefab();

        /// <summary>
        /// エムハチオンリー用のダメージ判定
        /// </summary>
        app.Em8000.Em8000DamageDecider MyEm8000DamageDecider = new app.Em8000.Em8000DamageDecider();

        /// <summary>
        /// FBIKのジョイント名ハッシュ
        /// </summary>
        uint FBIKTargetJointHash = via.str.makeHash("Neck");


        /// <summary>
        /// モーション速度操作に使用する情報(管理)
        /// </summary>
        Dictionary<MotionSpeedControlGroup, MotionSpeedControlUnit> DictMotionSpeedControlGroupSpeed = new Dictionary<MotionSpeedControlGroup, MotionSpeedControlUnit>()
        {
            {MotionSpeedControlGroup.Base,           new MotionSpeedControlUnit(0.0f, 1.0f)},
            {MotionSpeedControlGroup.Attack,           new MotionSpeedControlUnit(0.1f, 2.0f)},
        };

        #region 仕様テスト用とか
        /// <summary>
        /// ブレンド用の加算レイヤーとか
        /// </summary>
        private class Dev_AddBlendDamageDraw
        {
            /// <summary>
            /// ダメージ部位とモーション情報の対応
            /// ただし、指定したモーション情報は認証してないので、怯んだりしないと思います。
            /// </summary>
            public static readonly Dictionary<EnemyResistParameter.EnemyResistParts, uint> DictPartsNameHash = new Dictionary<EnemyResistParameter.EnemyResistParts, uint>()
            {
                {EnemyResistParameter.EnemyResistParts.Chest,        via.str.makeHash("Chest")},
                {EnemyResistParameter.EnemyResistParts.Stomach,      via.str.makeHash("Stomach")},
                {EnemyResistParameter.EnemyResistParts.Head,         via.str.makeHash("Head")},
                {EnemyResistParameter.EnemyResistParts.LeftUpperArm, via.str.makeHash("L_UpperArm")},
                {EnemyResistParameter.EnemyResistParts.LeftLowerArm, via.str.makeHash("L_Forearm")},
                {EnemyResistParameter.EnemyResistParts.RightUpperArm, via.str.makeHash("R_UpperArm")},
                {EnemyResistParameter.EnemyResistParts.RightLowerArm, via.str.makeHash("R_Forearm")},
                {EnemyResistParameter.EnemyResistParts.LeftUpperLeg, via.str.makeHash("L_Shin")},
                {EnemyResistParameter.EnemyResistParts.LeftLowerLeg, via.str.makeHash("L_Foot")},
                {EnemyResistParameter.EnemyResistParts.RightUpperLeg, via.str.makeHash("R_Shin")},
                {EnemyResistParameter.EnemyResistParts.RightLowerLeg, via.str.makeHash("R_Foot")},
            };

            /// <summary>
            /// One entry per record, with defaults of part User00, MotionID -1 and TimeMax of 1
            /// second.
            /// </summary>
            public class Info
            {
                public via.Joint Joint;
                public float TimeCount;

                /// <summary>
                /// 加算する情報
                /// </summary>
                public EnemyResistParameter.EnemyResistParts parts = EnemyResistParameter.EnemyResistParts.User00;
                public int MotionID = -1;
                public float TimeMax = 1.0f;
            }

            List<Info> InfoList = new List<Info>();

            object LockObj = new object();

            public void update()
            {
            }

            public void addInfo(via.GameObject gameObject, EnemyResistParameter.EnemyResistParts parts, int motionID, float time = 1.0f)
            {
            }
        }
        #endregion

        /// <summary>
        /// テストです
        /// </summary>
        app.SequenceTrackObject.Em8000Track Em8000Track = new SequenceTrackObject.Em8000Track();
        /// <summary>
        /// Starts as a lambda that does nothing, so the field can be invoked before any handler is
        /// assigned without a null check.
        /// </summary>
        System.Action<ResistResultSet> on_RegistResultSet = (a) => { return; };


        /// <summary>
        /// As a static readonly field, the hash is computed once for the type rather than per
        /// instance or per use.
        /// </summary>
        private static readonly uint TagBlendBase = via.str.makeHash("BlendBase");

    }
}
