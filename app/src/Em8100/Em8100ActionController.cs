using System;
using System.Collections.Generic;

using via;
using via.motion;
using via.render;
using via.timeline;
using via.behaviortree;

using DamageInfo = app.Collision.HitController.DamageInfo;
using PartsType = app.Collision.PartsType;

namespace app.Em8100
{
    /// <summary>
    /// Em8100 アクションコントローラ.
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em8100/")]
    public class Em8100ActionController : EnemyActionController
    {
        #region 定数宣言

        /// <summary>
        /// メッセージの種類.
        /// </summary>
        public enum Message
        {
            /// <summary>
            /// Each value is stored as an int in MessageType.Type and passed to getMessageID, so
            /// Idle is 0, IdleBurnEnd 1, Attack 2, AttackBurnEnd 3, Damage 4 and DeadPL 5.
            /// setMessage, setDamageMessage and setPLDeadMessage pass these numbers directly. Num
            /// is 6, and setupMessageType registers no line under it.
            /// </summary>
            Idle,           //視点
            IdleBurnEnd,    //視点_終盤
            Attack,         //攻撃
            AttackBurnEnd,  //攻撃_終盤
            Damage,         //ダメージ
            DeadPL,         //PL死亡
            Num
        }

        #endregion

        #region メンバ変数宣言

        /// <summary>
        /// 思考コンポーネント.
        /// </summary>
        protected Em8100Think MyThink;

        /// <summary>
        /// ステータスコンポーネント.
        /// </summary>
        protected IEm8100Status MyStatus;

        /// <summary>
        /// オーダーコンポーネント.
        /// </summary>
        protected Em8100Order MyOrder;

        /// <summary>
        /// オーバーライドアクションコントローラコンポーネント.
        /// </summary>
        protected Em8100OverrideActionController MyOverrideActionController;

        /// <summary>
        /// 視野制御コンポーネント.
        /// </summary>
        protected Em8100LookAtController MyLookAtController;

        /// <summary>
        /// 弱点制御コンポーネント.
        /// </summary>
        protected Em8100WeakController MyWeakController;

        /// <summary>
        /// ムーブメントコントローラコンポーネント.
        /// </summary>
        protected MovementController MyMovementController;

        /// <summary>
        /// Wwise制御コンポーネント.
        /// </summary>
        protected WwiseContainerApp MyWwiseContainerApp;

        /// <summary>
        /// オブジェクトエフェクトマネージャコンポーネント.
        /// </summary>
        protected ObjectEffectManager MyObjectEffectManager;

        /// <summary>
        /// リクエストセットコライダーコンポーネント.
        /// </summary>
        protected via.physics.RequestSetCollider MyRequestSetCollider;

        /// <summary>
        /// ゲームイベントアクションコントローラーコンポーネント.
        /// </summary>
        private GameEventActionController MyGameEventActionController;

        /// <summary>
        /// 弱点により大きなダメージを受けたとき（頭も含む）.
        /// </summary>
        private bool _IsWeakDamage = false;

        /// <summary>
        /// ふっとび吹き飛びダメージを受けたとき.
        /// </summary>
        /// <remarks>
        /// 降りてくる&檻に攻撃受けたとき、到達時に空中状態なとき&エサ使用ダメージ.
        /// </remarks>
        private bool _IsDropDamage = false;

        /// <summary>
        /// ノックダウンダメージを受けたとき.
        /// </summary>
        /// <remarks>
        /// 地上にいる時に爆弾ダメージ被ダメージ時.
        /// </remarks>
        private bool _IsDownDamage = false;

        /// <summary>
        /// 攻撃成功時.
        /// </summary>
        private bool _IsAttackHit = false;

        /// <summary>
        /// 横からのダメージを受けたとき(右).
        /// </summary>
        private bool _IsStrikeR = false;

        /// <summary>
        /// 横からのダメージを受けたとき(左).
        /// </summary>
        private bool _IsStrikeL = false;

        /// <summary>
        /// 横からのビームダメージを受けたとき(右).
        /// </summary>
        private bool _IsStrikeBeamR = false;

        /// <summary>
        /// 横からのビームダメージを受けたとき(左).
        /// </summary>
        private bool _IsStrikeBeamL = false;

        /// <summary>
        /// 尻尾で決まったビームダメージを受けたとき.
        /// </summary>
        private bool _IsStrikeTail = false;

        /// <summary>
        /// 対象がスタンしてるときに横からダメージを受けたとき.
        /// </summary>
        private bool _IsStrikeDamage = false;

        /// <summary>
        /// よじ登り初回移動処理終了.
        /// </summary>
        private bool _IsClimbFirstEnd = false;

        /// <summary>
        /// よじ登りディレイタイマーセット中.
        /// </summary>
        private bool _IsClimbDelayTimerSet = false;

        /// <summary>
        /// ビームからトビオリディレイタイマーセット中.
        /// </summary>
        private bool _IsDescendDelayTimerSet = false;

        /// <summary>
        /// 降りていく中（ビームからトビオリ）にビーム掴み中に着弾したらビーム掴みディレイタイマーセット中.
        /// </summary>
        private bool _IsClimbDescendDelayTimerSet = false;

        /// <summary>
        /// よじ登りディレイ終了.
        /// </summary>
        private bool _IsClimbDelayEnd = false;

        /// <summary>
        /// ビームからトビオリディレイ終了.
        /// </summary>
        private bool _IsDescendDelayEnd = false;

        /// <summary>
        /// 降りていく中（ビームからトビオリ）にビーム掴み中に着弾したらビーム掴みディレイ終了.
        /// </summary>
        private bool _IsClimbDescendDelayEnd = false;

        /// <summary>
        /// アクションディレイタイマー終了.
        /// </summary>
        private bool _IsActionDelayEnd = false;

        /// <summary>
        /// 戦闘開始.
        /// </summary>
        /// <remarks>
        /// イベントによるジャック開始で戦闘開始.
        /// </remarks>
        private bool _IsBattleStart = false;

        /// <summary>
        /// 地震連撃発生.
        /// </summary>
        /// <remarks>
        /// 地震連撃発生フラグ.
        /// </remarks>
        private bool _IsTremors = false;

        /// <summary>
        /// 地震連撃終了.
        /// </summary>
        /// <remarks>
        /// 地震連撃終了フラグ.
        /// </remarks>
        private bool _IsTremorsEnd = false;

        /// <summary>
        /// 最終形態.
        /// </summary>
        /// <remarks>
        /// 燃焼モード最終形態フラグ.
        /// </remarks>
        private bool _IsBurnEnd = false;

        /// <summary>
        /// チュートリアル終了.
        /// </summary>
        /// <remarks>
        /// 弱点0で上っていき、頭が出ている状態.
        /// </remarks>
        private bool _IsTutorialEnd = false;

        /// <summary>
        /// コンボ予備動作中.
        /// </summary>
        /// <remarks>
        /// フラグたってる間は威嚇できない.
        /// </remarks>
        private bool _IsPreCombo = false;

        /// <summary>
        /// コンボ攻撃中.
        /// </summary>
        /// <remarks>
        /// フラグたってる間は威嚇できない.
        /// </remarks>
        private bool _IsCombo = false;

        /// <summary>
        /// ビーム状態中.
        /// </summary>
        private bool _IsBeam = false;

        /// <summary>
        /// ビーム掴み状態中.
        /// </summary>
        private bool _IsGrabEMClimb = false;

        /// <summary>
        /// 視点状態中.
        /// </summary>
        private bool _IsInsight= false;

        /// <summary>
        /// 旋回中＆接地(ビーム用)
        /// </summary>
        private bool _IsTurnNearlyEnd = false;

        /// <summary>
        /// 登攀中
        /// </summary>
        private bool _IsClimbNearlyEnd = false;

        /// <summary>
        /// 大ダメージの種類.
        /// </summary>
        private int _DamageType = 0;

        /// <summary>
        /// スケール変更タイマーを設定する弱点インデックス.
        /// </summary>
        private int _WeakIndex = 0;

        /// <summary>
        /// 旋回ディレイタイマー.
        /// </summary>
        private TinyTimer _TurnDelayTimer = new TinyTimer();

        /// <summary>
        /// アクションディレイタイマー.
        /// </summary>
        private TinyTimer _ActionDelayTimer = new TinyTimer();

        /// <summary>
        /// よじ登りディレイタイマー.
        /// </summary>
        private TinyTimer _ClimbDelayTimer = new TinyTimer();

        /// <summary>
        /// ビームからトビオリディレイタイマー.
        /// </summary>
        private TinyTimer _DescendDelayTimer = new TinyTimer();

        /// <summary>
        /// 降りていく中（ビームからトビオリ）にビーム掴み中に着弾したらそこからビーム掴みディレイ.
        /// </summary>
        private TinyTimer _ClimbDescendDelayTimer = new TinyTimer();

        /// <summary>
        /// コンボ用ディレイタイマー.
        /// </summary>
        private TinyTimer _ComboDelayTimer = new TinyTimer();

        /// <summary>
        /// 燃焼タイマー.
        /// </summary>
        private TinyTimer _BurnTimer = new TinyTimer();

        /// <summary>
        /// 属性ダメージ時の飛沫点情報保持タイマー.
        /// </summary>
        private TinyTimer _SplashPointSaveTimer = new TinyTimer();

        /// <summary>
        /// 体のスケール変更タイマー.
        /// </summary>
        private TinyTimer _ChangeScaleTimer = new TinyTimer();

        /// <summary>
        /// 体のスケール変更タイマーリスト.
        /// </summary>
        private List<TinyTimer> _WeakChangeScaleTimer = new List<TinyTimer>();

        /// <summary>
        /// 弱点ごとのスケール変更ディレイタイマー.
        /// </summary>
        private TinyTimer _EachWeakChangeScaleTimer = new TinyTimer();

        /// <summary>
        /// メッセージを捕捉するリスト.
        /// </summary>
        private List<MessageType> _MessageList = new List<MessageType>();

        /// <summary>
        /// メッセージ間ディレイタイマー.
        /// </summary>
        private TinyTimer _MessageDelayTimer = new TinyTimer();

        /// <summary>
        /// 敵登攀リスト.
        /// </summary>
        private List<via.GameObject> _EMClimbList = new List<via.GameObject>();

        /// <summary>
        /// 燃焼使用ギミックGameObject.
        /// </summary>
        private List<via.GameObject> _EMHideLast = new List<via.GameObject>();

        /// <summary>
        /// 燃焼使用ギミックGameObject.
        /// </summary>
        private List<via.GameObject> _EMOpenableLast = new List<via.GameObject>();

        /// <summary>
        /// 本編使用ギミックGameObject.
        /// </summary>
        private List<via.GameObject> _EMHide = new List<via.GameObject>();

        /// <summary>
        /// 本編使用ギミックGameObject.
        /// </summary>
        private List<via.GameObject> _EMOpenable = new List<via.GameObject>();

        /// <summary>
        /// 本編使用ギミックGameObject.
        /// </summary>
        private List<via.GameObject> _EMExit = new List<via.GameObject>();

        /// <summary>
        /// 燃焼使用ギミックエフェクトコンテナ.
        /// </summary>
        private List<CreatedEffectContainer> _ExplosionEffect = new List<CreatedEffectContainer>();

        /// <summary>
        /// 燃焼使用ギミックエフェクトコンテナ.
        /// </summary>
        private List<CreatedEffectContainer> _BurnEffect = new List<CreatedEffectContainer>();

        /// <summary>
        /// ビーム判定のオフセット値
        /// </summary>
        private float _EMClimbOffset = 3.0f;

        /// <summary>
        /// 弱点最大数.
        /// </summary>
        private int _WeaknessMaxCount = 8;

        /// <summary>
        /// 激昂できる弱点最大数.
        /// </summary>
        private int _SplashMaxCount = 4;

        /// <summary>
        /// 弱点の列.
        /// </summary>
        private List<via.Joint> _WeakJoint = new List<Joint>();

        /// <summary>
        /// 唾液の列.
        /// </summary>
        private List<via.Joint> _MouthJoint = new List<Joint>();

        /// <summary>
        /// 尻尾ジョイント.
        /// </summary>
        private via.Joint _TailJoint = new Joint();

        /// <summary>
        /// 右肩ジョイント.
        /// </summary>
        private via.Joint _RUpperArmJoint = new Joint();

        /// <summary>
        /// 左肩ジョイント.
        /// </summary>
        private via.Joint _LUpperArmJoint = new Joint();

        /// <summary>
        /// 水飛沫演出のSE停止フレーム.
        /// </summary>
        private float _WaterPauseFrame = 80;

        /// <summary>
        /// 水飛沫演出のSE修了フレーム.
        /// </summary>
        private float _WaterEndFrame = 159;

        /// <summary>
        /// 一定値分待機する時間.
        /// </summary>
        private float _EachWeakChangeScaleDelay = 0.1f;

        /// <summary>
        /// 本体元のスケール値.
        /// </summary>
        private float _OriginScale = 1.0f;

        /// <summary>
        /// 尻尾のスケール値.
        /// </summary>
        private float _TailScale = 0.7f;

        /// <summary>
        /// 右肩のスケール値.
        /// </summary>
        private float _RUpperArmScale = 0.5f;

        /// <summary>
        /// 左肩のスケール値.
        /// </summary>
        private float _LUpperArmScale = 0.8f;

        /// <summary>
        /// 弱点ごとの最終フラグ.
        /// </summary>
        private List<bool> _IsChangeScaleEnd = new List<bool>();

        /// <summary>
        /// 予備動作中のコンボID.
        /// </summary>
        /// <remarks>
        /// この予備動作を一度行ったらきちんと威嚇するまで固定.
        /// 急に変わらないように.
        /// </remarks>
        private int _PreComboKind = 99;

        /// <summary>
        /// 攻撃のコンボID.
        /// </summary>
        /// <remarks>
        /// この攻撃を一度行ったらきちんと威嚇するまで固定.
        /// </remarks>
        private int _ComboKind = 99;

        /// <summary>
        /// リクエストされた激昂ゲージ上昇の対象部位インデックス.
        /// </summary>
        private int _SplashDamageIndex = 99;

        /// <summary>
        /// 属性ダメージ時の飛沫点情報保持時間.
        /// </summary>
        private int _SplashDamageTimer = 5;

        /// <summary>
        /// 追撃区間1PL開始位置.
        /// </summary>
        private vec3 _Climb1Pos = new vec3(121.3371f, -5.2557f, 73.6489f);

        /// <summary>
        /// PL開始位置.
        /// </summary>
        private vec3 _StartPLPos = new vec3(117.7289f, -0.5004401f, 69.13833f);

        /// <summary>
        /// 状態.
        /// </summary>
        private int _BurnState = 0;

        /// <summary>
        /// コンボ状態.
        /// </summary>
        private int _ComboState = 0;

        /// <summary>
        /// コンボ回数.
        /// </summary>
        private int _ComboCount = 0;

        /// <summary>
        /// 弱点演出アニメ再生コンポーネント.
        /// </summary>
        private TimeLineKicker _WeakTimeLineKicker;

        /// <summary>
        /// 死亡演出アニメ再生コンポーネント.
        /// </summary>
        private TimeLineKicker _DeadTimeLineKicker;

        /// <summary>
        /// メッセージ状態.
        /// </summary>
        private Goal.Battle.Message _MessageStatus = Goal.Battle.Message.Non;

        /// <summary>
        /// メッセージディレイ終了フラグ.
        /// </summary>
        private bool _IsMessageDelayTimerSetEnd = false;

        /// <summary>
        /// セリフハンドル.
        /// </summary>
        private MessageSystem.Handle _MessageHandle = null;

        /// <summary>
        /// メッセージのディレイ時間.
        /// </summary>
        /// <remarks>会話で発話する毎に、会話への移行時間が短くなるので、会話のキリが良ければ次の会話に移行した方がよい.</remarks>
        private float _MessageDelay = 0;

        /// <summary>
        /// 死亡可能状態.
        /// </summary>
        private bool _IsEnableDie = false;

        /// <summary>
        /// 敵の存在エリア.
        /// </summary>
        private EnemyExistZone _EnemyExistZone = null;

        /// <summary>
        /// 敵の存在エリアグループ.
        /// </summary>
        private EnemyExistZoneGroup _EnemyExistZoneGroup = null;

        /// <summary>
        /// ダメージ情報.
        /// </summary>
        private DamageInfo _DamageInfo = null;

        #endregion

        #region プロパティ

        //------------------------------
        #region 状態

        /// <summary>
        /// 待機状態中であるか.
        /// </summary>
        public bool IsIdle { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.Idle); } }

        /// <summary>
        /// 待機（掴み）状態中であるか.
        /// </summary>
        public bool IsIdleGrab { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.IdleGrab); } }

        /// <summary>
        /// 歩行状態中であるか.
        /// </summary>
        public bool IsWalk { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.Walk); } }

        /// <summary>
        /// 移動旋回状態中であるか.
        /// </summary>
        public bool IsTurnWalk { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.TurnWalk); } }

        /// <summary>
        /// 旋回状態中であるか.
        /// </summary>
        public bool IsTurn { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.Turn); } }

        /// <summary>
        /// ビーム旋回状態中であるか.
        /// </summary>
        public bool IsBeamTurn
        {
            get
            {
                // Both conditions are needed. A Turn action running while IsBeam is false counts
                // only as IsTurn, and IsBeam with any other action active gives false here.
                if(IsBeam && (MyCommandActionContainer.isActive(Em8100ActionTag.Code.Turn)))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 通常攻撃中であるか.
        /// </summary>
        public bool IsAttack { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.Attack); } }

        /// <summary>
        /// 被ダメージ状態中であるか.
        /// </summary>
        public bool IsDamage { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.Damage); } }

        /// <summary>
        /// 弱点により大きなダメージを受けたとき（頭も含む）.
        /// </summary>
        public bool IsWeakDamage
        {
            // Nothing in this class sets the flag to true. doUpdate reads it to arm the
            // ClimbDescendDelay timer, and restart clears it.
            get { return this._IsWeakDamage; }
            set { this._IsWeakDamage = value; }
        }

        /// <summary>
        /// ふっとび吹き飛びダメージを受けたとき.
        /// </summary>
        public bool IsDropDamage
        {
            // Read only in requestLargeDamage, where a set flag stops the large Damage action from
            // being requested; restart clears it.
            get { return this._IsDropDamage; }
            set { this._IsDropDamage = value; }
        }

        /// <summary>
        /// ノックダウンダメージを受けたとき.
        /// </summary>
        public bool IsDownDamage
        {
            // In setLargeDamage this flag gives type 18, but only while IsBeam is false. On the
            // beam the IsBeam branch is taken instead, and a grab still overrides the result with
            // 13.
            get { return this._IsDownDamage; }
            set { this._IsDownDamage = value; }
        }

        /// <summary>
        /// 降下状態中であるか.
        /// </summary>
        public bool IsDescend { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.Descend); } }

        /// <summary>
        /// 掴み状態中であるか.
        /// </summary>
        public bool IsGrab { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.Grab); } }

        /// <summary>
        /// 掴み登攀状態中であるか.
        /// </summary>
        public bool IsGrabClimb { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.GrabClimb); } }

        /// <summary>
        /// 掴み降下状態中であるか.
        /// </summary>
        public bool IsGrabDescend { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.GrabDescend); } }
        
        /// <summary>
        /// 掴み旋回状態中であるか.
        /// </summary>
        public bool IsGrabTurn { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.GrabTurn); } }

        /// <summary>
        /// 死亡状態中であるか.
        /// </summary>
        public bool IsDead { get { return MyCommandActionContainer.isActive(Em8100ActionTag.Code.Dead); } }

        /// <summary>
        /// 攻撃成功であるか.
        /// </summary>
        public bool IsAttackHit
        {
            get { return this._IsAttackHit; }
            set { this._IsAttackHit = value; }
        }

        /// <summary>
        /// 横からのダメージを受けたとき(右).
        /// </summary>
        public bool IsStrikeR
        {
            // IsStrikeR and IsStrikeL refine the direction type only while IsStrikeDamage is set.
            // R is tested first, so if both are set the right-strike variant wins. For example, a
            // hit from behind with IsStrikeDamage and IsStrikeR gives 11.
            get { return this._IsStrikeR; }
            set { this._IsStrikeR = value; }
        }

        /// <summary>
        /// 横からのダメージを受けたとき(左).
        /// </summary>
        public bool IsStrikeL
        {
            get { return this._IsStrikeL; }
            set { this._IsStrikeL = value; }
        }

        /// <summary>
        /// 横からのビームダメージを受けたとき(右).
        /// </summary>
        public bool IsStrikeBeamR
        {
            // When either beam flag is set, setLargeDamage replaces the direction type: 14 without
            // IsStrikeDamage, otherwise 15 if IsStrikeBeamR is set and 16 if only IsStrikeBeamL
            // is. The later IsBeam, IsDownDamage and grab checks can still overwrite it.
            get { return this._IsStrikeBeamR; }
            set { this._IsStrikeBeamR = value; }
        }

        /// <summary>
        /// 横からのビームダメージを受けたとき(左).
        /// </summary>
        public bool IsStrikeBeamL
        {
            get { return this._IsStrikeBeamL; }
            set { this._IsStrikeBeamL = value; }
        }

        /// <summary>
        /// 尻尾で決まったビームダメージを受けたとき.
        /// </summary>
        public bool IsStrikeTail
        {
            // Read in doLateUpdate while ChangeScaleTimer is not moving. A set flag puts the tail
            // joint back at OriginScale, and a cleared flag shrinks it to TailScale, which is 0.7
            // by default.
            get { return this._IsStrikeTail; }
            set { this._IsStrikeTail = value; }
        }

        /// <summary>
        /// 対象がスタンしてるときに横からダメージを受けたとき.
        /// </summary>
        public bool IsStrikeDamage
        {
            // Gates both the R/L refinement of the direction types and the choice between 14 and
            // 15 or 16 for side beam hits; restart clears it.
            get { return this._IsStrikeDamage; }
            set { this._IsStrikeDamage = value; }
        }

        /// <summary>
        /// よじ登り初回.
        /// </summary>
        public bool IsClimbFirstEnd
        {
            get { return this._IsClimbFirstEnd; }
            set { this._IsClimbFirstEnd = value; }
        }

        /// <summary>
        /// よじ登りディレイ中.
        /// </summary>
        public bool IsClimbDelayTimerSet
        {
            // Set by doUpdate when the climb delay is armed on the ground, and cleared when IsBeam
            // turns true. The timer is therefore armed once per ground stay rather than on every
            // frame.
            get { return this._IsClimbDelayTimerSet; }
            set { this._IsClimbDelayTimerSet = value; }
        }

        /// <summary>
        /// ビームからトビオリディレイ中.
        /// </summary>
        public bool IsDescendDelayTimerSet
        {
            // The descend counterpart of IsClimbDelayTimerSet. doUpdate arms it once while IsBeam
            // is true, and drops it together with its end flag when IsBeam turns false.
            get { return this._IsDescendDelayTimerSet; }
            set { this._IsDescendDelayTimerSet = value; }
        }

        /// <summary>
        /// 降りていく中（ビームからトビオリ）にビーム掴み中に着弾したらビーム掴みディレイ中.
        /// </summary>
        public bool IsClimbDescendDelayTimerSet
        {
            // Set when a weak hit arms ClimbDescendDelayTimer, and cleared when that timer
            // finishes; restart leaves it as it is.
            get { return this._IsClimbDescendDelayTimerSet; }
            set { this._IsClimbDescendDelayTimerSet = value; }
        }

        /// <summary>
        /// よじ登りディレイ終了.
        /// </summary>
        public bool IsClimbDelayEnd
        {
            // Turns true when the ground climb delay ends, either by its own timer or early
            // through IsClimbDescendDelayEnd. It stays true until IsBeam turns true or restart
            // runs, and while it is true doUpdate stops polling the climb timer.
            get { return this._IsClimbDelayEnd; }
            set { this._IsClimbDelayEnd = value; }
        }

        /// <summary>
        /// ビームからトビオリディレイ終了.
        /// </summary>
        public bool IsDescendDelayEnd
        {
            // Same role as IsClimbDelayEnd on the beam side: set when the descend delay ends, and
            // cleared when the boss leaves the beam or restart runs.
            get { return this._IsDescendDelayEnd; }
            set { this._IsDescendDelayEnd = value; }
        }

        /// <summary>
        /// 降りていく中（ビームからトビオリ）にビーム掴み中に着弾したらそこからビーム掴みディレイ終了.
        /// </summary>
        public bool IsClimbDescendDelayEnd
        {
            // Works as a one-shot signal. It is set when ClimbDescendDelayTimer finishes, then
            // consumed by the climb block on the ground or the descend block on the beam, ending
            // that block's delay at once. If neither block is waiting, it stays true until one is.
            get { return this._IsClimbDescendDelayEnd; }
            set { this._IsClimbDescendDelayEnd = value; }
        }

        /// <summary>
        /// アクションディレイ終了.
        /// </summary>
        public bool IsActionDelayEnd
        {
            // Set true in doUpdate once ActionDelayTimer finishes after battleStart, while the
            // boss is alive. This class never arms ActionDelayTimer, and restart leaves this flag
            // as it is.
            get { return this._IsActionDelayEnd; }
            set { this._IsActionDelayEnd = value; }
        }

        /// <summary>
        /// 戦闘開始.
        /// </summary>
        public bool IsBattleStart
        {
            // Set only by battleStart, which is reached from onAppear with ForceBattleStart and
            // from the end of the jack-start motion. It gates the action delay polling in
            // doUpdate.
            get { return this._IsBattleStart; }
            set { this._IsBattleStart = value; }
        }

        /// <summary>
        /// 地震連撃発生.
        /// </summary>
        public bool IsTremors
        {
            // True from the Enter of the TremorsStart tag until the TremorsEnd motion finishes;
            // during that time requestLargeDamage requests no large reaction.
            get { return this._IsTremors; }
            set { this._IsTremors = value; }
        }

        /// <summary>
        /// 地震連撃終了.
        /// </summary>
        public bool IsTremorsEnd
        {
            // Set when the TremorsEnd motion finishes. From then on doUpdate skips all climb,
            // descend and climb-descend delay handling, requestDeadAction picks the Stand death,
            // and weakCtrl turns every weak-point hit into a death request.
            get { return this._IsTremorsEnd; }
            set { this._IsTremorsEnd = value; }
        }

        /// <summary>
        /// 燃焼モード最終形態、
        /// </summary>
        public bool IsBurnEnd
        {
            // Selects the phase-2 anger and splash rates in gaugeCtrl and the BurnEnd idle and
            // attack lines in setMessage; this class itself only clears it, in restart.
            get { return this._IsBurnEnd; }
            set { this._IsBurnEnd = value; }
        }

        /// <summary>
        /// 弱点0のとき.
        /// </summary>
        public bool IsTutorialEnd
        {
            // Set by weakCtrl once the weak controller's broken count reaches
            // TutorialEndWeakCount; only restart clears it again.
            get { return this._IsTutorialEnd; }
            set { this._IsTutorialEnd = value; }
        }

        /// <summary>
        /// コンボ予備動作中.
        /// </summary>
        public bool IsPreCombo
        {
            // clearCombo and restart clear both combo flags; this class never sets either one to
            // true.
            get { return this._IsPreCombo; }
            set { this._IsPreCombo = value; }
        }

        /// <summary>
        /// コンボ攻撃中.
        /// </summary>
        public bool IsCombo
        {
            get { return this._IsCombo; }
            set { this._IsCombo = value; }
        }

        /// <summary>
        /// ビームパフォーマンスフラグ状態、
        /// </summary>
        public bool IsBeam
        {
            // The boss's floor flag. It picks the 2F or 1F effect group, decides which delay
            // doUpdate runs (climb on the ground, descend on the beam), and selects the Beam death
            // type and damage type 17. It also drives the answers of the four player-layer tests.
            get { return this._IsBeam; }
            set { this._IsBeam = value; }
        }

        /// <summary>
        /// ビーム掴み状態中.
        /// </summary>
        public bool IsGrabEMClimb
        {
            get { return this._IsGrabEMClimb; }
            set { this._IsGrabEMClimb = value; }
        }

        /// <summary>
        /// 視点状態中.
        /// </summary>
        public bool IsInsight
        {
            get { return this._IsInsight; }
            set { this._IsInsight = value; }
        }

        /// <summary>
        /// 旋回中＆接地(ビーム用)
        /// </summary>
        public bool IsTurnNearlyEnd
        {
            get { return this._IsTurnNearlyEnd; }
            set { this._IsTurnNearlyEnd = value; }
        }

        /// <summary>
        /// 登攀中
        /// </summary>
        public bool IsClimbNearlyEnd
        {
            get { return this._IsClimbNearlyEnd; }
            set { this._IsClimbNearlyEnd = value; }
        }

        #endregion
        //------------------------------
        #region 旋回方向

        /// <summary>
        /// 旋回方向.
        /// </summary>
        private Quaternion _TurnDirection;

        /// <summary>
        /// 旋回方向.
        /// </summary>
        public Quaternion TurnDirection
        {
            get { return this._TurnDirection; }
            set { this._TurnDirection = value; }
        }

        /// <summary>
        /// 旋回ディレイタイマー
        /// </summary>
        public TinyTimer TurnDelayTimer
        {
            // This and the other timer properties hand out the instances this class polls. restart
            // replaces them with new TinyTimer objects, so a reference a caller keeps across a
            // restart is no longer the one being checked.
            get { return this._TurnDelayTimer; }
            set { this._TurnDelayTimer = value; }
        }

        /// <summary>
        /// アクションディレイタイマー
        /// </summary>
        public TinyTimer ActionDelayTimer
        {
            // Polled only while IsBattleStart is true and the boss is alive. Its length comes from
            // whatever sets it, since this class never calls set on it.
            get {return this._ActionDelayTimer; }
            set { this._ActionDelayTimer= value; }
        }

        /// <summary>
        /// よじ登りディレイタイマー.
        /// </summary>
        public TinyTimer ClimbDelayTimer
        {
            // Armed by doUpdate on the ground for BattleDirective.battle.ClimbDelay seconds. For
            // example, with a ClimbDelay of 5, IsClimbDelayEnd turns true after 5 s off the beam,
            // unless IsClimbDescendDelayEnd ends it sooner.
            get { return this._ClimbDelayTimer; }
            set { this._ClimbDelayTimer = value; }
        }

        /// <summary>
        /// ビームからトビオリディレイタイマー.
        /// </summary>
        public TinyTimer DescendDelayTimer
        {
            // Armed by doUpdate on the beam for BattleDirective.battle.DescendDelay seconds, and
            // cleared as soon as IsBeam turns false.
            get { return this._DescendDelayTimer; }
            set { this._DescendDelayTimer = value; }
        }

        /// <summary>
        /// 降りていく中（ビームからトビオリ）にビーム掴み中に着弾したらそこからビーム掴みディレイ.
        /// </summary>
        public TinyTimer ClimbDescendDelayTimer
        {
            // Armed for BattleDirective.battle.ClimbDescendDelay seconds by a weak hit. When it
            // finishes it raises IsClimbDescendDelayEnd, which cuts short whichever floor delay is
            // running.
            get { return this._ClimbDescendDelayTimer; }
            set { this._ClimbDescendDelayTimer = value; }
        }

        /// <summary>
        /// コンボディレイタイマー.
        /// </summary>
        public TinyTimer ComboDelayTimer
        {
            get { return this._ComboDelayTimer; }
            set { this._ComboDelayTimer = value; }
        }

        /// <summary>
        /// 燃焼タイマー.
        /// </summary>
        public TinyTimer BurnTimer
        {
            // Reused for both burn stages. changeBurn arms it with Burn1PerSec, and doUpdate
            // re-arms it once for the second stage.
            get { return this._BurnTimer; }
            set { this._BurnTimer = value; }
        }

        /// <summary>
        /// 属性ダメージ時の飛沫点情報保持タイマー.
        /// </summary>
        public TinyTimer SplashPointSaveTimer
        {
            // Set to _SplashDamageTimer (5 s) on every large-damage check. When it runs out,
            // doUpdate puts SplashDamageIndex back to 99.
            get { return this._SplashPointSaveTimer; }
            set { this._SplashPointSaveTimer = value; }
        }

        /// <summary>
        /// 体のスケール変更タイマー.
        /// </summary>
        public TinyTimer ChangeScaleTimer
        {
            // Only its isMove state is read, in doLateUpdate, to decide whether the tail scale is
            // written this frame; nothing in this class sets it.
            get { return this._ChangeScaleTimer; }
            set { this._ChangeScaleTimer = value; }
        }

        /// <summary>
        /// 体のスケール変更タイマーリスト.
        /// </summary>
        public List<TinyTimer> WeakChangeScaleTimer
        {
            // One timer per weak point, indexed like WeakJoint. doStart fills it with
            // WeaknessMaxCount entries, and doLateUpdate indexes it up to WeaknessMaxCount - 1, so
            // the list must keep at least that many entries.
            get { return this._WeakChangeScaleTimer; }
            set { this._WeakChangeScaleTimer = value; }
        }

        /// <summary>
        /// メッセージを捕捉するリスト.
        /// </summary>
        public List<MessageType> MessageList
        {
            // Filled by setupMessageType in doStart. getMessageID walks it in order and uses each
            // entry's IsEnd flag as a "used this round" mark.
            get { return this._MessageList; }
            set { this._MessageList = value; }
        }

        /// <summary>
        /// メッセージディレイタイマー.
        /// </summary>
        public TinyTimer MessageDelayTimer
        {
            // Armed by doUpdate with MessageDelay after each line ends; setMessage will not draw a
            // line until it has run out.
            get { return this._MessageDelayTimer; }
            set { this._MessageDelayTimer = value; }
        }

        #endregion
        //------------------------------
        #region 敵boss領域のオブジェクト(ビーム、、)

        /// <summary>
        /// 浅瀬GameObject.
        /// </summary>
        private via.GameObject _ShallowWater = null;

        /// <summary>
        /// 浅瀬GameObject.
        /// </summary>
        public GameObject ShallowWater
        {
            // Its TimeLineKicker is driven by battleStart, changeBurn, breakBeam and battleEnd.
            // With no object set, all of those water steps are skipped.
            get { return this._ShallowWater; }
            set { this._ShallowWater = value; }
        }

        /// <summary>
        /// 登攀GameObject.
        /// </summary>
        private via.GameObject _EMClimb = null;

        /// <summary>
        /// 登攀GameObject.
        /// </summary>
        public GameObject EMClimb
        {
            // Height reference for the player-layer tests. A player counts as up on the beam when
            // at least _EMClimbOffset below this object's y, and a null value makes all four tests
            // return false.
            get { return this._EMClimb; }
            set { this._EMClimb = value; }
        }

        /// <summary>
        /// 登攀GameObjectリスト.
        /// </summary>
        public List<via.GameObject> EMClimbList
        {
            // Searched by getNearEMClimb. Nothing in this class fills it, so an empty list makes
            // that search return null.
            get { return this._EMClimbList; }
            set { this._EMClimbList= value; }
        }

        /// <summary>
        /// 登攀GameObject最終位置.
        /// </summary>
        private via.GameObject _EMClimbNearPos = null;

        /// <summary>
        /// 登攀GameObject最終位置.
        /// </summary>
        public GameObject EMClimbNearPos
        {
            get { return this._EMClimbNearPos; }
            set { this._EMClimbNearPos = value; }
        }

        /// <summary>
        /// 登場GameObject.
        /// </summary>
        private via.GameObject _EMAppear = null;

        /// <summary>
        /// 登場GameObject.
        /// </summary>
        public GameObject EMAppear
        {
            // processTremors reads its position and rotation without a null check once the
            // sequence asks for the reposition, so it must be set by then.
            get { return this._EMAppear; }
            set { this._EMAppear = value; }
        }

        /// <summary>
        /// 押し出しGameObject.
        /// </summary>
        private via.GameObject _EMPush = null;

        /// <summary>
        /// 押し出しGameObject.
        /// </summary>
        public GameObject EMPush
        {
            get { return this._EMPush; }
            set { this._EMPush = value; }
        }


        /// <summary>
        /// 燃焼使用ギミックGameObject.
        /// </summary>
        public List<via.GameObject> EMHideLast
        {
            // Used only by breakBeam: objects in EMHideLast lose their colliders and drawing, and
            // objects in EMOpenableLast gain both.
            get { return this._EMHideLast; }
            set { this._EMHideLast = value; }
        }

        /// <summary>
        /// 燃焼使用ギミックGameObject.
        /// </summary>
        public List<via.GameObject> EMOpenableLast
        {
            get { return this._EMOpenableLast; }
            set { this._EMOpenableLast = value; }
        }
        /// <summary>
        /// 本編使用ギミックGameObject.
        /// </summary>
        public List<via.GameObject> EMHide
        {
            // The changeBurn counterpart of the Last lists: EMHide objects are hidden and
            // disabled, and EMOpenable objects are shown and enabled.
            get { return this._EMHide; }
            set { this._EMHide = value; }
        }

        /// <summary>
        /// 本編使用ギミックGameObject.
        /// </summary>
        public List<via.GameObject> EMOpenable
        {
            get { return this._EMOpenable; }
            set { this._EMOpenable = value; }
        }

        /// <summary>
        /// 本編使用ギミックGameObject.
        /// </summary>
        public List<via.GameObject> EMExit
        {
            // Each entry that has an ObjectEffectManager gets one Explosion and one Burn effect in
            // changeBurn. Entries without one are skipped, so the effect lists can be shorter than
            // this list.
            get { return this._EMExit; }
            set { this._EMExit = value; }
        }

        /// <summary>
        /// 燃焼使用ギミックエフェクトコンテナ.
        /// </summary>
        public List<CreatedEffectContainer> ExplosionEffect
        {
            // Filled by changeBurn and finished in doOnDestroy. Entries can be null when
            // requestEffect returns none.
            get { return this._ExplosionEffect; }
            set { this._ExplosionEffect = value; }
        }

        /// <summary>
        /// 燃焼使用ギミックエフェクトコンテナ.
        /// </summary>
        public List<CreatedEffectContainer> BurnEffect
        {
            get { return this._BurnEffect; }
            set { this._BurnEffect = value; }
        }

        #endregion
        //------------------------------
        #region 弱点数関連

        /// <summary>
        /// プレイヤーから被ダメージ受け取り時の敵の移動方向制御角度.
        /// </summary>
        private float _AttackAngle = default(float);

        /// <summary>
        /// プレイヤーから被ダメージ受け取り時の敵の移動方向制御距離.
        /// </summary>
        private float _AttackDistance = default(float);

        /// <summary>
        /// 弱点達成数.
        /// </summary>
        private int _WeaknessEndCount = 0;

        /// <summary>
        /// プレイヤーから被ダメージ受け取り時の敵の移動方向制御角度.
        /// </summary>
        public float AttackAngle
        {
            get {return this._AttackAngle; }
            set {this._AttackAngle = value; }
        }

        /// <summary>
        /// プレイヤーから被ダメージ受け取り時の敵の移動方向制御距離.
        /// </summary>
        public float AttackDistance
        {
            get {return this._AttackDistance; }
            set {this._AttackDistance = value; }
        }

        /// <summary>
        /// 弱点達成数.
        /// </summary>
        public int WeaknessEndCount
        {
            get {return this._WeaknessEndCount; }
            set {this._WeaknessEndCount = value; }
        }

        /// <summary>
        /// 弱点最大数.
        /// </summary>
        public int WeaknessMaxCount
        {
            // Defaults to 8. doStart uses it to size WeakJoint, MouthJoint, WeakChangeScaleTimer
            // and the scale flags, and doLateUpdate loops up to it, so a change only takes safe
            // effect before doStart. setLargeDamage also compares the broken count against it to
            // choose type 17.
            get { return this._WeaknessMaxCount; }
            set { this._WeaknessMaxCount = value; }
        }

        #endregion
        //------------------------------
        #region 通常のジャックのみ

        /// <summary>
        /// プレイヤーから被ダメージ受け取り時の激昂ゲージ上昇最大回数.
        /// </summary>
        public int SplashMaxCount
        {
            get { return this._SplashMaxCount; }
            set { this._SplashMaxCount = value; }
        }

        /// <summary>
        /// 弱点の列.
        /// </summary>
        public List<via.Joint> WeakJoint
        {
            // Built in doStart, one joint per weak point in the order Weak_01 upward. doLateUpdate
            // overwrites each entry's LocalScale every frame outside events and death.
            get{ return _WeakJoint; }
            set{ _WeakJoint = value; }
        }

        /// <summary>
        /// 唾液の列.
        /// </summary>
        public List<via.Joint> MouthJoint
        {
            get{ return _MouthJoint; }
            set{ _MouthJoint = value; }
        }

        /// <summary>
        /// 尻尾ジョイント.
        /// </summary>
        public via.Joint TailJoint
        {
            get { return _TailJoint; }
            set { _TailJoint = value; }
        }

        /// <summary>
        /// 右肩ジョイント.
        /// </summary>
        public via.Joint RUpperArmJoint
        {
            get { return _RUpperArmJoint; }
            set { _RUpperArmJoint = value; }
        }

        /// <summary>
        /// 左肩ジョイント.
        /// </summary>
        public via.Joint LUpperArmJoint
        {
            get { return _LUpperArmJoint; }
            set { _LUpperArmJoint = value; }
        }

        /// <summary>
        /// 本体元のスケール値.
        /// </summary>
        public float OriginScale
        {
            // The resting end of each weak-point pulse, and the tail scale while IsStrikeTail is
            // set.
            get {return this._OriginScale; }
            set {this._OriginScale = value; }
        }

        /// <summary>
        /// 尻尾のスケール値.
        /// </summary>
        public float TailScale
        {
            get {return this._TailScale; }
            set {this._TailScale = value; }
        }

        /// <summary>
        /// 燃焼状態.
        /// </summary>
        public int BurnState
        {
            // 0 means no burn yet, 1 the first stage, 2 the second stage and 3 the final one.
            // changeBurn moves 0 to 1, doUpdate moves 1 to 2 and 2 to 3 on BurnTimer, and
            // battleEnd forces 3.
            get { return this._BurnState; }
            set { this._BurnState = value; }
        }

        /// <summary>
        /// コンボ状態.
        /// </summary>
        public int ComboState
        {
            // ComboState is reset by clearCombo and by restart, while ComboCount, ComboKind and
            // PreComboKind are reset only by restart.
            get { return this._ComboState; }
            set { this._ComboState = value; }
        }

        /// <summary>
        /// コンボ回数.
        /// </summary>
        public int ComboCount
        {
            get { return this._ComboCount; }
            set { this._ComboCount = value; }
        }

        /// <summary>
        /// 予備動作ID.
        /// </summary>
        public int PreComboKind
        {
            get { return this._PreComboKind; }
            set { this._PreComboKind = value; }
        }

        /// <summary>
        /// 攻撃コンボID.
        /// </summary>
        public int ComboKind
        {
            get { return this._ComboKind; }
            set { this._ComboKind = value; }
        }


        /// <summary>
        /// リクエストされた激昂ゲージ上昇の対象部位インデックス.
        /// </summary>
        public int SplashDamageIndex
        {
            // Set in requestLargeDamage to 0..7 from the resist part, or left at 99 for other
            // parts, and held for 5 s before doUpdate resets it to 99.
            get { return this._SplashDamageIndex; }
            set { this._SplashDamageIndex = value; }
        }

        /// <summary>
        /// 弱点演出アニメ再生コンポーネント.
        /// </summary>
        public TimeLineKicker WeakTimeLineKicker
        {
            // Found in doStart from a fixed VFX object. setWeakDamageEffect kicks it only when a
            // per-weak-point hit effect was created.
            get { return this._WeakTimeLineKicker; }
            set { this._WeakTimeLineKicker = value; }
        }

        /// <summary>
        /// 死亡演出アニメ再生コンポーネント.
        /// </summary>
        public TimeLineKicker DeadTimeLineKicker
        {
            // Found in doStart from a fixed VFX object and kicked when the JackEventFinishSuccess
            // tag is entered.
            get { return this._DeadTimeLineKicker; }
            set { this._DeadTimeLineKicker = value; }
        }
        #endregion
        //------------------------------
        #region メッセージ表示可否関連

        /// <summary>
        /// メッセージ状態.
        /// </summary>
        public Goal.Battle.Message MessageStatus
        {
            // Moves forward only. It reaches AppearEnd through onAppear or the jack-start motion,
            // and setMessage then advances it to Battle1 and Battle2. Damage and player-death
            // lines need Battle2 or later.
            get { return this._MessageStatus; }
            set { this._MessageStatus = value; }
        }

        /// <summary>
        /// セリフハンドル.
        /// </summary>
        public MessageSystem.Handle MessageHandle
        {
            // The most recent battle line. A null or ended handle means setMessage and
            // setDamageMessage may draw a new one.
            get { return this._MessageHandle; }
            set { this._MessageHandle = value; }
        }

        /// <summary>
        /// メッセージのディレイ時間.
        /// </summary>
        /// <remarks>会話で発話する毎に、会話への移行時間が短くなるので、会話のキリが良ければ次の会話に移行した方がよい.</remarks>
        public float MessageDelay
        {
            // Chosen by setMessage for the line it is drawing, then used by doUpdate once that
            // line ends. For example, with a delay of 8, the next battle line can come no sooner
            // than 8 s after the current one finishes.
            get { return this._MessageDelay; }
            set { this._MessageDelay = value; }
        }

        #endregion
        //------------------------------
        #region 登場制限関連

        /// <summary>
        /// 死亡可能状態.
        /// </summary>
        public bool IsEnableDie
        {
            get { return this._IsEnableDie; }
            set { this._IsEnableDie = value; }
        }

        /// <summary>
        /// 敵の存在エリア.
        /// </summary>
        public EnemyExistZone EnemyExistZone
        {
            get { return this._EnemyExistZone; }
            set { this._EnemyExistZone = value; }
        }

        /// <summary>
        /// 敵の存在エリアグループ.
        /// </summary>
        public EnemyExistZoneGroup EnemyExistZoneGroup
        {
            get { return this._EnemyExistZoneGroup; }
            set { this._EnemyExistZoneGroup = value; }
        }
        #endregion

        #endregion

        #region アクション

        /// <summary>
        /// Runs before doStart. It fetches the sibling components and registers the command actions
        /// that the state properties query by Em8100ActionTag code.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // Component lookups. Later code dereferences MyThink, MyStatus, MyWeakController and
            // MyMovementController without null checks, so they must exist on the same GameObject.
            MyThink = GameObject.getComponent<Em8100Think>();
            // The status is looked up through Util.getCharacterStatus as the IEm8100Status
            // interface rather than by a plain component type.
            MyStatus = Util.getCharacterStatus<IEm8100Status>(GameObject);
            MyOrder = GameObject.getComponent<Em8100Order>();
            MyOverrideActionController = GameObject.getComponent<Em8100OverrideActionController>();
            MyLookAtController = GameObject.getComponent<Em8100LookAtController>();
            MyWeakController = GameObject.getComponent<Em8100WeakController>();
            MyMovementController = GameObject.getComponent<MovementController>();
            MyWwiseContainerApp = GameObject.getComponent<WwiseContainerApp>();
            MyObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();
            MyRequestSetCollider = GameObject.getComponent<via.physics.RequestSetCollider>();
            // setupEventActionProcess in doStart calls addProcess on this component without a null
            // check.
            MyGameEventActionController = GameObject.getSameComponent<GameEventActionController>();

            // アクション登録.
            MyCommandActionContainer.add<Em8100.Action.Dead>();
            // The IsIdle, IsWalk, IsDamage and similar properties ask the container whether one of
            // these registered actions is active.
            MyCommandActionContainer.add<Em8100.Action.Damage>();
            MyCommandActionContainer.add<Em8100.Action.Descend>();
            MyCommandActionContainer.add<Em8100.Action.Grab>();
            MyCommandActionContainer.add<Em8100.Action.GrabClimb>();
            MyCommandActionContainer.add<Em8100.Action.GrabDescend>();
            MyCommandActionContainer.add<Em8100.Action.GrabTurn>();
            MyCommandActionContainer.add<Em8100.Action.Attack>();
            MyCommandActionContainer.add<Em8100.Action.SplashAttack>();
            MyCommandActionContainer.add<Em8100.Action.Turn>();
            MyCommandActionContainer.add<Em8100.Action.Walk>();
            MyCommandActionContainer.add<Em8100.Action.TurnWalk>();
            MyCommandActionContainer.add<Em8100.Action.IdleGrab>();
            MyCommandActionContainer.add<Em8100.Action.Idle>();
        }

        /// <summary>
        /// Order matters here. The action tags and event processes are registered first, then the
        /// terrain filters, the joint and timer lists, the timeline kickers, the dialogue pool, the
        /// motion speed and the effect group handlers.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            // The override controller is optional; restart is called only when it exists.
            if (MyOverrideActionController != null)
            {
                MyOverrideActionController.restart();
            }
            // EmAction.mcambからの操作.
            Em8100ActionTag.registerToBasicAnimationController(myBasicAnimController);

            // Event processes must be registered before any event tag can fire in this object's
            // motions.
            setupEventActionProcess();

            // レイキャスト.
            MyMovementController.setFilterInfo(Collision.CollisionSystem.Filter.TerrainCheckEnemy);
            // Both terrain filters are set; the boss ray cast is applied after the enemy one.
            MyMovementController.setFilterInfo(Collision.CollisionSystem.Filter.TerrainCheckBoss);

            // 弱点の列.
            WeakJoint.Clear();
            MouthJoint.Clear();
            string weakJoint = "Weak";
            string mouthJoint = "Mouth";
            // Builds joint names Weak_01..Weak_08. The mouth names are Mouth, then
            // Mouth_02..Mouth_08, because index 0 keeps the plain "Mouth" name. The "_0" prefix
            // only works for counts up to 9; a tenth joint would be named "Weak_010".
            for (int i = 0; i < WeaknessMaxCount; i++)
            {
                var jointNumber = i + 1;
                if(jointNumber != 1)
                {
                mouthJoint = "Mouth_0" + jointNumber;
                }
                weakJoint = "Weak_0" + jointNumber;
                // WeakJoint[i] and MouthJoint[i] both refer to weak point i + 1. Each joint is
                // found by the hash of its name.
                WeakJoint.Add(GameObject.Transform.getJointByHash(via.str.makeHash(weakJoint)));
                MouthJoint.Add(GameObject.Transform.getJointByHash(via.str.makeHash(mouthJoint)));
            }
            // These three joints are looked up once, by fixed names, and rescaled every late
            // update outside events and death.
            TailJoint = GameObject.Transform.getJointByHash(via.str.makeHash("Tail_01"));
            RUpperArmJoint = GameObject.Transform.getJointByHash(via.str.makeHash("R2_UpperArm"));
            LUpperArmJoint = GameObject.Transform.getJointByHash(via.str.makeHash("L2_UpperArm"));

            // One scale timer and one direction flag per weak point. Both lists are rebuilt
            // together so their indices match WeakJoint.
            WeakChangeScaleTimer.Clear();
            _IsChangeScaleEnd.Clear();
            
            for (int i = 0; i < WeaknessMaxCount; i++)
            {
                WeakChangeScaleTimer.Add(new TinyTimer());
                _IsChangeScaleEnd.Add(false);
            }

            // Starts the staggered start-up of the per-weak-point pulse timers handled in
            // doLateUpdate.
            _EachWeakChangeScaleTimer.set(_EachWeakChangeScaleDelay,false,TinyTimer.Mode.Up);
            // With _EachWeakChangeScaleDelay at 0.1 s, joint 0's pulse starts after 0.1 s and
            // joint 7's after about 0.8 s, so the eight pulses stay out of phase.
            _WeakIndex = 0;

            // 弱点時の演出.
            GameObject gameObject = ObjectManager.Instance.findObject(new ObjectID(Group.Vfx, "em8100_Weak_Hit_00"));
            // 弱点アニメーションのタイムラインキッカーコンポーネント.
            WeakTimeLineKicker = gameObject.getComponent<TimeLineKicker>();

            // 死亡演出.
            GameObject deadEffectObject = ObjectManager.Instance.findObject(new ObjectID(Group.Vfx, "vfx_clp_bh7_Death_sm8100_00"));
            // 死亡アニメーションのタイムラインキッカーコンポーネント.
            DeadTimeLineKicker = deadEffectObject.getComponent<TimeLineKicker>();

            // Builds the line pool that getMessageID draws from; it must run before setMessage can
            // be reached from doUpdate.
            setupMessageType();

            // モーション全体の速さ設定.
            myMotionManager.setMotionPlaySpeed(MyThink.BattleDirective.common.MotionSpeed);

            // エフェクトコンテナ生成完了通知時グループ設定のコールバック.
            System.Action<ISimpleEffectContainer> cb = container =>
            {
                // The group is picked when each effect is created, from IsBeam at that moment: 2F
                // on the beam, 1F otherwise.
                String groupName = "";
                if(IsBeam)
                {
                    groupName = "2F";
                }
                else
                {
                    groupName = "1F";
                }
                container.addGroups( groupName );
            };
            // The same callback is attached to each attack, hand, body and tail effect ID below,
            // so every one of them gets a floor group.
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.ShortAttackL), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.ShortAttackR), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.TailAttackL), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.TailAttackSwingL), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.TailAttackR), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.TailAttackSwingR), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HandL), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HandR), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HandSagL), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HandSagR), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.Body), cb );
            // ビーム切り替え可能な胴体.
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BodyLight), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BodySag), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.Tail), cb );
            // 予備動作用.
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BodyLong), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BodyShort), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.LowerBody), cb );
            MyObjectEffectManager.addHandlerForEffectCreatedByFsmOrSequence( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.TailShort), cb );
        }

        /// <summary>
        /// Runs each frame. In order it handles the gaze, arms the message delay after a line ends,
        /// tries the next line, advances the burn stage, expires the splash index, runs the climb,
        /// descend and climb-descend delays, and finally polls the action delay.
        /// </summary>
        protected override void doUpdate()
        {
            base.doUpdate();

            // ターゲットの方向に視線を向ける.
            // 視点がらみのリクエストがなければデフォルトのターゲットを見つめる.
            if (MyLookAtController != null)
            {
                // Looking at the player is forbidden while there is no target, while dead or
                // damaged, and during event actions. In those cases the look-at target is cleared.
                MyLookAtController.forbid = setLookAtForbid();
                // setLookAtForbid is evaluated every frame, so the gaze comes back on its own once
                // the blocking state ends.
                if (MyLookAtController.forbid)
                {
                    MyLookAtController.clearTarget();
                }
                else
                {
                    // A negative value is passed for the last argument; its meaning is defined by
                    // LookAtController.
                    MyLookAtController.setLookAtTarget(GameManager.getPlayer(), HumanJoint.Hash.Head, -1f);
                }
            }

            // メッセージのディレイタイマー設定.
            if (MessageHandle == null || MessageHandle.IsEnd())
            {
                // The flag keeps the delay timer from being re-armed every frame while no line is
                // showing. Without it the timer would restart each frame and never finish.
                if (!this._IsMessageDelayTimerSetEnd)
                {
                    this.MessageDelayTimer.set(this.MessageDelay, false, TinyTimer.Mode.Up);
                    this._IsMessageDelayTimerSetEnd = true;
                }
            }

            // A new line was shown, so let the delay timer be set again when that line ends.
            if (setMessage())
            {
                this._IsMessageDelayTimerSetEnd = false;
            }

            // 激昂ゲージの上昇ディレイ設定後の上昇開始をタイマーの直指定で行う.
            if(BurnTimer.checkUpdate(true))
            {
                // BurnState 1 and 2 each end when BurnTimer runs out. From state 3 the timer is
                // not re-armed, and further expiries change nothing.
                if(BurnState == 1)
                {
                    BurnState = 2;
                    // The second timer runs Burn2PerSec minus Burn1PerSec. With values 10 and 25,
                    // state 2 begins 10 s after changeBurn and state 3 begins at 25 s.
                    var burnPerSec2 = MyThink.BattleDirective.common.Burn2PerSec - MyThink.BattleDirective.common.Burn1PerSec;
                    BurnTimer.set(burnPerSec2, false, TinyTimer.Mode.Up);
                }
                else if(BurnState == 2)
                {
                    BurnState = 3;
                }
            }

            // 属性ダメージを受けた際の飛沫点設定維持.
            if(SplashPointSaveTimer.checkUpdate(false))
            {
                // After 5 s without a new large-damage check, the splash target index returns to
                // the "none" value 99.
                SplashDamageIndex = 99;
            }

            // よじ登り/ビーム降りる判定 地震連撃終了してない＆イベントアクション.
            if (!IsTremorsEnd && !MyStatus.isEventActionActive)
            {
                // Each of the climb and descend blocks arms its timer once per floor state, polls
                // it, and drops it when IsBeam flips. The climb-descend block arms on a weak hit.
                // The whole section stops once tremors end and pauses while an event action runs.
                if (!IsClimbDelayTimerSet)
                {
                    // よじ登りディレイを設定.
                    if (!IsBeam && !ClimbDelayTimer.isMove)
                    {
                        // Armed only off the beam and only when the timer is not already running.
                        ClimbDelayTimer.set(MyThink.BattleDirective.battle.ClimbDelay, false, TinyTimer.Mode.Up);
                        IsClimbDelayTimerSet = true;
                    }
                }
                else
                {
                    // ビーム状態にきたらよじ登りディレイタイマーを切る.
                    if (IsBeam)
                    {
                        // Reaching the beam discards any running climb delay, so a return to the
                        // ground starts it again from zero.
                        ClimbDelayTimer.clear();
                        IsClimbDelayTimerSet = false;
                        IsClimbDelayEnd = false;
                    }
                    else
                    {
                        if (!IsClimbDelayEnd)
                        {
                            // よじ登りディレイタイマーを直制御して終了させる.
                            if (ClimbDelayTimer.checkUpdate(false) || IsClimbDescendDelayEnd)
                            {
                                // Either the timer finishing or a pending climb-descend signal
                                // ends the delay. The signal is consumed here so it takes effect
                                // only once.
                                ClimbDelayTimer.forceOver();
                                IsClimbDelayEnd = true;
                                IsClimbDescendDelayEnd = false;
                            }
                        }
                    }
                }

                if (!IsDescendDelayTimerSet)
                {
                    // トビオリディレイを設定.
                    if (IsBeam && !DescendDelayTimer.isMove)
                    {
                        // Armed only on the beam and only when the timer is not already running.
                        DescendDelayTimer.set(MyThink.BattleDirective.battle.DescendDelay, false, TinyTimer.Mode.Up);
                        IsDescendDelayTimerSet = true;
                    }
                }
                else
                {
                    // ビームから降りて通常状態になったらトビオリディレイタイマーを切る.
                    if (!IsBeam)
                    {
                        // Leaving the beam discards the descend delay and its end flag, so the
                        // next beam stay starts a fresh delay.
                        DescendDelayTimer.clear();
                        IsDescendDelayTimerSet = false;
                        IsDescendDelayEnd = false;
                    }
                    else
                    {
                        if (!IsDescendDelayEnd)
                        {
                            // トビオリディレイタイマーを直制御して終了させる.
                            if (DescendDelayTimer.checkUpdate(false) || IsClimbDescendDelayEnd)
                            {
                                // Mirrors the climb block: the timer running out or the
                                // climb-descend signal ends the delay, and the signal is consumed.
                                DescendDelayTimer.forceOver();
                                IsDescendDelayEnd = true;
                                IsClimbDescendDelayEnd = false;
                            }
                        }
                    }
                }

                // ビームトビオリ中にビームからトビオリしていることからの復帰後の弱点ダメージを受けたら掴み状態に.
                if (!IsClimbDescendDelayTimerSet)
                {
                    // A weak hit starts the ClimbDescendDelay once. IsWeakDamage is only read
                    // here; it is cleared elsewhere, for example in restart.
                    if (IsWeakDamage && !ClimbDescendDelayTimer.isMove)
                    {
                        // The end flag is cleared before arming, so a signal left over from an
                        // earlier round cannot end the new delay at once.
                        ClimbDescendDelayTimer.set(MyThink.BattleDirective.battle.ClimbDescendDelay, false, TinyTimer.Mode.Up);
                        // 最初に初期化.
                        IsClimbDescendDelayEnd = false;
                        IsClimbDescendDelayTimerSet = true;
                    }
                }
                else
                {
                    if (!IsClimbDescendDelayEnd)
                    {
                        // ビームトビオリ中にビームからトビオリしていることからの復帰後の弱点ダメージを受けたら掴み状態に.
                        if (ClimbDescendDelayTimer.checkUpdate(false))
                        {
                            // The climb and descend blocks run earlier in doUpdate, so on the next
                            // frame they see this end flag before the arming block could clear it
                            // again for a new weak hit.
                            IsClimbDescendDelayEnd = true;
                            IsClimbDescendDelayTimerSet = false;
                        }
                    }
                }
            }

            // 戦闘開始してからのアクションディレイタイマー判定.
            if (IsBattleStart && !MyStatus.IsDead)
            {
                // Only the rising edge matters: the flag is set true and never set back here.
                if (ActionDelayTimer.checkUpdate(false))
                {
                    // アクション選定の解禁.
                    IsActionDelayEnd = true;
                }
            }
        }

        /// <summary>
        /// Runs after animation each frame, except during event actions or after death. It writes
        /// the tail and arm joint scales, starts the weak-point pulse timers one at a time, and
        /// drives every weak joint's scale from its timer.
        /// </summary>
        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // イベント実行中はやらない
            if (!MyStatus.isEventActionActive && !MyStatus.IsDead)
            {
                // ここに置かないと初期化しても通常スケールに戻らない.
                // 尻尾状態変更.
                if (!ChangeScaleTimer.isMove)
                {
                    if (IsStrikeTail)
                    {
                        TailJoint.LocalScale = new vec3(_OriginScale, _OriginScale, _OriginScale);
                    }
                    else
                    {
                        TailJoint.LocalScale = new vec3(_TailScale, _TailScale, _TailScale);
                    }
                }

                // 両腕共通ですがオンオフするときに制御.
                RUpperArmJoint.LocalScale = new vec3(_RUpperArmScale, _RUpperArmScale, _RUpperArmScale);
                // The arm scale fields have no setters, so these joints are held at 0.5 and 0.8
                // every frame outside events and death.
                LUpperArmJoint.LocalScale = new vec3(_LUpperArmScale, _LUpperArmScale, _LUpperArmScale);

                // スケール変更タイマー設定ディレイ処理.
                if(_WeakIndex < WeaknessMaxCount)
                {
                    // Once _WeakIndex reaches WeaknessMaxCount every pulse timer has been started,
                    // and this staggering stops for the rest of the object's life.
                    if(_EachWeakChangeScaleTimer.checkUpdate(false))
                    {
                        // Each weak joint's timer runs for WeakChangeScaleDelay, the length of one
                        // half of a pulse.
                        WeakChangeScaleTimer[_WeakIndex].set(
                            MyThink.BattleDirective.battle.WeakChangeScaleDelay, false, TinyTimer.Mode.Up);
                        _WeakIndex++;
                        _EachWeakChangeScaleTimer.set(_EachWeakChangeScaleDelay, false, TinyTimer.Mode.Up);
                    }
                }

                // スケール変更タイマー制御.
                for (int i = 0; i < WeaknessMaxCount; i++)
                {
                    // Each weak joint ping-pongs between OriginScale and WeakScaleMax: when its
                    // timer reaches WeakChangeScaleDelay the direction flag flips and the timer
                    // restarts, so one full pulse takes two delays. With a delay of 0.5 s, a joint
                    // grows for 0.5 s and shrinks for 0.5 s.
                    if(WeakChangeScaleTimer[i].timerSec >= MyThink.BattleDirective.battle.WeakChangeScaleDelay)
                    {
                        if(_IsChangeScaleEnd[i])
                        {
                            _IsChangeScaleEnd[i] = false;
                        }
                        else
                        {
                            _IsChangeScaleEnd[i] = true;
                        }

                        // The timer restarts for the next half-pulse in the opposite direction.
                        WeakChangeScaleTimer[i].set(MyThink.BattleDirective.battle.WeakChangeScaleDelay, false, TinyTimer.Mode.Up);
                    }
                    // The update runs after the wrap check, so timerRatio stays in the 0..1 range
                    // for the lerp below.
                    WeakChangeScaleTimer[i].update();

                    float destScale = 1.0f;
                    // For example, with OriginScale 1.0, WeakScaleMax 1.3 and timerRatio 0.25, a
                    // growing joint gets 1.075 and a shrinking one gets 1.225.
                    if(!_IsChangeScaleEnd[i])
                    {
                        destScale = math.lerp(OriginScale, MyThink.BattleDirective.battle.WeakScaleMax, WeakChangeScaleTimer[i].timerRatio);
                    }
                    else
                    {
                        destScale = math.lerp(MyThink.BattleDirective.battle.WeakScaleMax, OriginScale, WeakChangeScaleTimer[i].timerRatio);
                    }

                    // スケール変更.
                    WeakJoint[i].LocalScale = new vec3(destScale,destScale,destScale);
                }
            }
        }

        /// <summary>
        /// Only the effects created through changeBurn are finished here; effects raised elsewhere
        /// are left to their own owners.
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // The burn and explosion effects are owned by this controller, so they are finished
            // here. Null entries come from requestEffect and are skipped.
            foreach( var e in ExplosionEffect )
            {
                if( e != null ) e.finishAll();
            }
            foreach( var e in BurnEffect )
            {
                if( e != null ) e.finishAll();
            }
        }

        /// <summary>
        /// リスタートする.
        /// </summary>
        public void restart()
        {
            // Resets command actions and per-fight state. It does not clear IsStrikeTail,
            // IsGrabEMClimb, IsClimbDescendDelayTimerSet or IsClimbDescendDelayEnd, the descend
            // and splash timers, or the message list's used flags.
            myCommandActionController.restart();

            // 外見状態.
            IsWeakDamage = false;
            IsDropDamage = false;
            IsDownDamage = false;
            IsStrikeR = false;
            IsStrikeL = false;
            IsStrikeBeamR = false;
            IsStrikeBeamL = false;
            IsStrikeDamage = false;
            IsClimbFirstEnd = false;
            IsClimbDelayTimerSet = false;
            IsDescendDelayTimerSet = false;
            IsClimbDelayEnd = false;
            IsDescendDelayEnd = false;
            IsTremors = false;
            IsTremorsEnd = false;
            IsBurnEnd = false;
            IsTutorialEnd = false;
            IsPreCombo = false;
            IsCombo = false;
            IsBeam = false;
            IsInsight = false;
            IsTurnNearlyEnd = false;
            IsClimbNearlyEnd = false;

            // タイマー初期化.
            TurnDelayTimer = new TinyTimer();
            // Replacing the timers drops any countdown in progress, including the burn and message
            // delays.
            ActionDelayTimer = new TinyTimer();
            ClimbDelayTimer = new TinyTimer();
            DescendDelayTimer = new TinyTimer();
            ComboDelayTimer = new TinyTimer();
            BurnTimer = new TinyTimer();
            MessageDelayTimer = new TinyTimer();

            // 弱点達成数.
            WeaknessEndCount = 0;

            // 状態.
            BurnState = 0;
            ComboState = 0;
            ComboCount = 0;
            // 99 is the "none" value for the combo, pre-combo and splash indices.
            PreComboKind = 99;
            ComboKind = 99;
            SplashDamageIndex = 99;

            // With the handle dropped, setMessage no longer waits on the line that was showing
            // before the restart.
            MessageHandle = null;
        }

        /// <summary>
        /// Restart resumes dialogue after the appearance lines. ForceBattleStart also starts the
        /// battle and warps the boss to the first chase point, skipping the intro event.
        /// </summary>
        public void onAppear(Em8100Order.Appear.Type AppearType = Em8100Order.Appear.Type.None)
        {
            // リスタート.
            restart();
            // 登場する.
            switch (AppearType)
            {
                // With Type.None no case matches, so only restart runs and MessageStatus keeps its
                // earlier value.
                case Em8100Order.Appear.Type.Restart:
                    MessageStatus = Goal.Battle.Message.AppearEnd;
                    break;
                case Em8100Order.Appear.Type.ForceBattleStart:
                    MessageStatus = Goal.Battle.Message.AppearEnd;
                    battleStart();

                    // The same warp target the jack-start motion uses when it ends; the boss keeps
                    // its current rotation.
                    movementController.warp(_Climb1Pos, GameObject.Transform.Rotation);
                    break;
            }
        }

        public override void giveDamage(DamageInfo damageInfo, Dictionary<PartsType, float> stunPartsByDamage)
        {
            // Stored for later resist callbacks, for example requestLargeDamage and slip damage,
            // which read _DamageInfo instead of their own parameter.
            _DamageInfo = damageInfo;
            // 思考にダメージを通知.
            MyThink.setTarget(damageInfo.attackOwner, EnemyThinkBase.ReasonType.Outer);

            // The target is set before the base damage handling, which can lead to
            // requestDamageAction or requestResistAction.
            base.giveDamage(damageInfo, stunPartsByDamage);
        }

        public override void giveDie(DamageInfo damageInfo)
        {
            // The base death handling runs first. requestDeadAction then also stops navigation and
            // sends the battle-ended notice.
            base.giveDie(damageInfo);

            // After the base death handling, the death action variant is picked from the current
            // state.
            requestDeadAction();
        }

        public GameObject getNearEMAppear(GameObject target)
        {
            // Returns the nearest visible EmAppear prop on the XZ plane. Candidates 1000 or more
            // units away are ignored, so the result can be null.
            var ngObject = ObjectManager.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmAppear));
            // The starting distance works as a cap: a prop must be strictly closer than 1000 units
            // to be chosen.
            float distance = 1000;

            GameObject nearObject = null;

            for(int i = 0; i < ngObject.Count; i++)
            {
                if(ngObject[i].DrawSelf)
                {
                    float calcDistance = MathEx.distanceXZ(target.Transform.Position , ngObject[i].Transform.Position);
                    if(calcDistance < distance)
                    {
                        nearObject = ngObject[i];
                        distance = calcDistance;
                    }
                }
            }
            return nearObject;
        }

        public GameObject getNearEMPush(GameObject target)
        {
            // Same search as getNearEMAppear over EmPush props: visible only, XZ distance,
            // 1000-unit cap, null when none qualifies.
            var ngObject = ObjectManager.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmPush));
            float distance = 1000;

            GameObject nearObject = null;

            for ( int i = 0; i < ngObject.Count; i++ )
            {
                if( ngObject[i].DrawSelf )
                {
                    float calcDistance = MathEx.distanceXZ(target.Transform.Position , ngObject[i].Transform.Position);
                    if ( calcDistance < distance )
                    {
                        nearObject = ngObject[i];
                        distance = calcDistance;
                    }
                }
            }
            return nearObject;
        }

        public GameObject getNearEMClimb(GameObject target)
        {
            // Same nearest-visible search as getNearEMAppear, but over EMClimbList, which the
            // caller fills.
            float distance = 1000;

            GameObject nearObject = null;

            // With an empty list the loop does not run and null is returned.
            for(int i = 0; i < EMClimbList.Count; i++)
            {
                if(EMClimbList[i].DrawSelf)
                {
                    float calcDistance = MathEx.distanceXZ(target.Transform.Position , EMClimbList[i].Transform.Position);
                    if(calcDistance < distance)
                    {
                        nearObject = EMClimbList[i];
                        distance = calcDistance;
                    }
                }
            }
            return nearObject;
        }

        public List<GameObject> getNearEMHides(GameObject target)
        {
            List<GameObject> ngObject = new List<GameObject>();

            var ngList = ObjectManager.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmHide));
            // Returns every visible EmHide prop within 200 XZ units. The list can be empty.
            float distance = 200;

            for(int i = 0; i < ngList.Count; i++)
            {
                if(ngList[i].DrawSelf)
                {
                    float calcDistance = MathEx.distanceXZ(target.Transform.Position , ngList[i].Transform.Position);
                    // Every qualifying prop is added, not just the nearest, in the order
                    // findObjectList returned them.
                    if(calcDistance < distance)
                    {
                        ngObject.Add(ngList[i]);
                    }
                }
            }
            return ngObject;
        }

        public List<GameObject> getNearEMOpenables ( GameObject target )
        {
            List<GameObject> ngObject = new List<GameObject>();

            var ngList = ObjectManager.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmOpenable));
            // Unlike getNearEMHides, hidden props are included, since openables may be invisible
            // until shown.
            float distance = 200;

            for ( int i = 0; i < ngList.Count; i++ )
            {
                // Distance is the only filter here; DrawSelf is not checked.
                float calcDistance = MathEx.distanceXZ(target.Transform.Position , ngList[i].Transform.Position);
                if ( calcDistance < distance )
                {
                    ngObject.Add(ngList[i]);
                }
            }
            return ngObject;
        }

        public List<GameObject> getNearEMExits(GameObject target)
        {
            List<GameObject> ngObject = new List<GameObject>();

            var exsitList = ObjectManager.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmExit));
            // Exit props within 30 XZ units, visible or not.
            float distance = 30;

            for ( int i = 0; i < exsitList.Count; i++ )
            {
                // The 30-unit radius is much tighter than the 200 used for hides and openables.
                float calcDistance = MathEx.distanceXZ(target.Transform.Position , exsitList[i].Transform.Position);
                if ( calcDistance < distance )
                {
                    ngObject.Add(exsitList[i]);
                }
            }
            return ngObject;
        }

        /// <summary>
        ///  コンボ状態をクリアする.
        /// </summary>
        public void clearCombo()
        {
            // Only the state and the two flags are cleared; ComboCount, ComboKind and PreComboKind
            // keep their values.
            ComboState = 0;
            IsCombo = false;
            IsPreCombo = false;
        }

        /// <summary>
        /// 中抵抗値をリセットする.
        /// </summary>
        public void resetMiddleResist()
        {
            // Only the middle tier is reset here. The small tier is reset on every damage action,
            // and the large tier only through resetLargeResist.
            enemyResistController.reset(EnemyResistParameter.EnemyResistType.Middle, false);
        }

        /// <summary>
        /// 大抵抗値をリセットする.
        /// </summary>
        public void resetLargeResist()
        {
            enemyResistController.reset(EnemyResistParameter.EnemyResistType.Large, false);
        }

        /// <summary>
        /// Spawns a splash effect facing dir, plus a sphere collider active for two frames. For
        /// count n the window is frames 2n+1 to 2n+2; for example count 3 gives frames 7..8. Count
        /// 0 uses frames 1..2, the same as count 0 in that formula would. If the effect manager is
        /// missing, the collider is created with a null container.
        /// </summary>
        public CreatedEffectContainer splash(vec3 pos, vec3 dir, uint count = 0)
        {
            CreatedEffectContainer container = null;
            // The rotation is built from dir and the world Y axis and passed to the effect request
            // as a quaternion.
            mat4 rotMat = MathEx.makeMatrixZY(dir, vec3.AxisY);
            Quaternion rotation = quaternion.makeRotationMatrix(rotMat);
            if( MyObjectEffectManager != null )
            {
                // The effect is placed at pos and stays in the returned container. The caller owns
                // that container and must finish it.
                container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashLoop), pos, rotation );
            }
            uint startFrame = 1;
            uint endFrame = 2;
            if( count != 0 )
            {
                startFrame = count * 2 + 1;
                endFrame = count * 2 + 2;
            }
            // The collider's active frames are tied to the effect container, so spaced counts give
            // later splashes later windows.
            EffectSphereCollider.create( MyRequestSetCollider, container, startFrame, endFrame, false );
            return container;
        }
        #region セリフ

        /// <summary>
        /// プレイヤーにやられたときのセリフ.
        /// </summary>
        /// <returns>表示できたらtrue.</returns>
        public bool setDamageMessage()
        {
            // セリフのID.
            Guid messageId = Guid.Empty;

            // Unlike setMessage, this neither waits on MessageDelayTimer nor skips while the boss
            // is damaged. requestLargeDamage calls it just before requesting the Damage action.
            if (MyThink.Target == null)
            {
                return false;
            }

            // 死亡している場合は呼ばない.
            if (MyStatus.IsDead)
            {
                return false;
            }

            // イベントアクション中の場合は呼ばない.
            if (MyStatus.isEventActionActive)
            {
                return false;
            }

            // 既に表示している場合は表示しない.
            if (MessageHandle != null && !MessageHandle.IsEnd())
            {
                return false;
            }

            // 決められた状態以外は表示しない.
            if ((int)MessageStatus < (int)Goal.Battle.Message.Battle2)
            {
                // Damage lines are withheld until the opening lines have moved MessageStatus to
                // Battle2.
                return false;
            }

            // Type 4 is Message.Damage. Lines are used in turn and the set resets once all have
            // been used.
            messageId = getMessageID(4);

            // getMessageID recycles used lines, so this is only empty when no Damage line is
            // registered.
            if (messageId == Guid.Empty)
            {
                return false;
            }

            DrawMessageParam messageParam = new DrawMessageParam(GameObject, null);
            // Keeping the handle makes setMessage and later damage lines wait until this one ends.
            MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(messageId, messageParam, true);

            return true;
        }

        /// <summary>
        /// PL死亡セリフ.
        /// </summary>
        /// <returns>表示できたらtrue.</returns>
        public bool setPLDeadMessage()
        {
            // セリフのID.
            Guid messageId = Guid.Empty;

            // Unlike setDamageMessage, this does not check whether a line is still showing. It
            // draws anyway and overwrites MessageHandle.
            if (MyThink.Target == null)
            {
                return false;
            }

            // 死亡している場合は呼ばない.
            if (MyStatus.IsDead)
            {
                return false;
            }

            // イベントアクション中の場合は呼ばない.
            if (MyStatus.isEventActionActive)
            {
                return false;
            }

            // 決められた状態以外は表示しない.
            if ((int)MessageStatus < (int)Goal.Battle.Message.Battle2)
            {
                // Like damage lines, player-death lines need MessageStatus at Battle2 or later.
                return false;
            }

            // Type 5 is Message.DeadPL.
            messageId = getMessageID(5);

            if(messageId == Guid.Empty)
            {
                return false;
            }

            DrawMessageParam messageParam = new DrawMessageParam(GameObject, null);
            MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(messageId, messageParam, true);

            return true;
        }

        #endregion

        #region その他

        public void battleStart()
        {
            // IsBattleStart is set even when ShallowWater is missing, so action-delay polling
            // starts either way.
            IsBattleStart = true;

            // 戦闘開始の時のギミック.
            // 流れ出してる水演出.
            if (ShallowWater != null)
            {
                // Starting the battle stops the water-flow timeline.
                TimeLineKicker timeLineKicker = ShallowWater.getComponent<TimeLineKicker>();
                if (timeLineKicker != null)
                {
                    timeLineKicker.requestStop();
                }
            }
        }

        /// <summary>
        /// 燃焼状態へ切り替える.
        /// </summary>
        public void changeBurn(bool isEnd = false)
        {
            // 本編ギミック消去.
            for(int i = 0; i < EMHide.Count; i++)
            {
                // Colliders are switched off as well as drawing, so hidden objects stop blocking.
                via.physics.Colliders collider = EMHide[i].getComponent<via.physics.Colliders>();
                if( collider != null ) collider.Enabled = false;
                EMHide[i].DrawSelf = false;
            }

            // 本編ギミック表示.
            for(int i = 0; i < EMOpenable.Count; i++)
            {
                via.physics.Colliders collider = EMOpenable[i].getComponent<via.physics.Colliders>();
                if( collider != null ) collider.Enabled = true;
                EMOpenable[i].DrawSelf = true;
            }

            // 本編追尾演出追加.
            ExplosionEffect.Clear();
            // The lists are emptied and refilled here; doOnDestroy later finishes whatever they
            // hold.
            BurnEffect.Clear();
            for( int i = 0; i < EMExit.Count; ++i )
            {
                var manager = EMExit[i].getComponent<ObjectEffectManager>();
                if (manager != null)
                {
                    // One Explosion and one Burn request per EMExit object, added in pairs so both
                    // lists stay in step.
                    ExplosionEffect.Add(manager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.Explosion)));
                    BurnEffect.Add(manager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.Burn)));
                }
            }

            // 燃焼ゲージ増減タイマー設定.
            if(BurnState == 0)
            {
                // The burn gauge starts only from state 0, so calling changeBurn again does not
                // restart the stages.
                BurnState = 1;
                BurnTimer.set(MyThink.BattleDirective.common.Burn1PerSec , false , TinyTimer.Mode.Up);
            }

            // 松明着火.
            MyWwiseContainerApp.trigger(3886439920);

            // 流れ出してる水演出.
            if (!isEnd)
            {
                if (ShallowWater != null)
                {
                    TimeLineKicker timeLineKicker = ShallowWater.getComponent<TimeLineKicker>();
                    if (timeLineKicker != null)
                    {
                        // The water timeline plays only if it has not ended, and is told to pause
                        // at _WaterPauseFrame (80). With isEnd true this step is skipped entirely.
                        if (timeLineKicker.isEndTimeline() == false)
                        {
                            timeLineKicker.requestPlay();
                            timeLineKicker.requestPause(_WaterPauseFrame);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps in the final-phase gimmicks and turns on the falling fire dust. With isEnd false,
        /// a water timeline that has not ended resumes past its pause.
        /// </summary>
        public void breakBeam(bool isEnd = false)
        {
            // 本編ギミック消去.
            for(int i = 0; i < EMHideLast.Count; i++)
            {
                // Same hide and show as changeBurn, but for the final-phase lists.
                via.physics.Colliders collider = EMHideLast[i].getComponent<via.physics.Colliders>();
                if( collider != null ) collider.Enabled = false;
                EMHideLast[i].DrawSelf = false;
            }

            // 本編ギミック表示.
            for(int i = 0; i < EMOpenableLast.Count; i++)
            {
                via.physics.Colliders collider = EMOpenableLast[i].getComponent<via.physics.Colliders>();
                if( collider != null ) collider.Enabled = true;
                EMOpenableLast[i].DrawSelf = true;
            }

            // ボートから夕焼け崩れて火柱.
            GameObject breakObj = ObjectManager.Instance.findObject(new ObjectID(Group.Prop, "BoatHouse_firedust"));
            // The fire dust object is optional; its emitter zone is switched on only if both the
            // object and the component exist.
            if(breakObj != null)
            {
                VFXEmitZoneGroup emitZone = breakObj.getComponent<VFXEmitZoneGroup>();
                if(emitZone != null)
                {
                    emitZone.isActive = true;
                }
            }
            
            // 流れ出してる水演出finish.
            if(!isEnd)
            {
                if(ShallowWater != null)
                {
                    TimeLineKicker timeLineKicker = ShallowWater.getComponent<TimeLineKicker>();
                    if(timeLineKicker != null)
                    {
                        if(timeLineKicker.isEndTimeline() == false)
                        {
                            // No pause is requested this time, so the water timeline plays on from
                            // where changeBurn paused it.
                            timeLineKicker.requestPlay();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// バトル終了.
        /// </summary>
        public void battleEnd()
        {
            // Forces the final burn state and plays the water timeline from _WaterEndFrame.
            BurnState = 3;

            // 流れ出してる水演出finish.
            if(ShallowWater != null)
            {
                // The frame is set before play, so the water jumps to _WaterEndFrame (159) whether
                // or not it had reached the pause point.
                TimeLineKicker timeLineKicker = ShallowWater.getComponent<TimeLineKicker>();
                if(timeLineKicker != null)
                {
                    timeLineKicker.setFrame(_WaterEndFrame);
                    timeLineKicker.requestPlay();
                }
            }
        }

        /// <summary>
        /// PLのポジションがビーム判定のObject位置より高い位置にいるかどうか.
        /// </summary>
        public bool isTargetBeam()
        {
            // The player counts as "on the beam" when at least _EMClimbOffset (3) below the
            // EMClimb object. For example, with EMClimb at y = 10, a player at y = 7 qualifies.
            // With no EMClimb object, this always returns false.
            if( EMClimb == null ) return false;

            // If there is no player, the result is false.
            var pls = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if(pls != null)
            {
                if(pls.Transform.Position.y >= EMClimb.Transform.Position.y - _EMClimbOffset)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// PLのポジションがビーム判定のObject位置より高い位置にいるかどうか＆敵がビームより下にいるかどうか.
        /// </summary>
        public bool isTargetBeamEnemyGround()
        {
            // Adds !IsBeam to the isTargetBeam test. With EMClimb at y = 10, a player at y = 8 and
            // the boss on the ground, the result is true.
            if( EMClimb == null ) return false;

            var pls = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if(pls != null)
            {
                if(pls.Transform.Position.y >= EMClimb.Transform.Position.y - _EMClimbOffset && !IsBeam)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// PLのポジションがビーム判定のObject位置より低い位置にいるかどうか＆敵がビームより上にいるかどうか.
        /// </summary>
        public bool isTargetGroundEnemyBeam()
        {
            // The inverse case: the player is strictly below EMClimb.y - 3 while IsBeam is set.
            // With EMClimb at y = 10, a player at y = 6.9 qualifies.
            if( EMClimb == null ) return false;

            var pls = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if(pls != null)
            {
                if(pls.Transform.Position.y < EMClimb.Transform.Position.y - _EMClimbOffset && IsBeam)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// PLのポジションと敵の立ち位置の同じだとき.
        /// </summary>
        public bool isTargetEnemySameLayer()
        {
            // True when the player's level, judged by the same 3-unit rule, matches the boss's
            // IsBeam level.
            if( EMClimb == null ) return false;

            var pls = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if(pls != null)
            {
                // The first check matches both on the beam level and the second both on the ground
                // level; mixed levels fall through to false.
                if(pls.Transform.Position.y >= EMClimb.Transform.Position.y - _EMClimbOffset && IsBeam)
                {
                    return true;
                }
                if(pls.Transform.Position.y < EMClimb.Transform.Position.y - _EMClimbOffset && !IsBeam)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// PL死亡しているかどうか.
        /// </summary>
        /// <returns>死亡してたらtrue.</returns>
        public bool isPLDead()
        {
            // Missing player and missing status are both treated as not dead.
            var pl = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if(pl == null)
            {
                return false;
            }

            // A missing player or a missing status counts as alive.
            IPlayerStatus status = Util.getCharacterStatus<IPlayerStatus>(pl);
            if(status == null)
            {
                return false;
            }
            if(status.IsDead)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// PLとGhostのどちらの弱点を見せるか.
        /// </summary>
        public void setEventWeakParts()
        {
            // Forwarded unchanged to the weak controller; the JackEventFinish tag calls it on
            // Enter.
            MyWeakController.setEventWeakParts();
        }

        #endregion

        #region ダメージ受け時の共通処理

        /// <summary>
        /// ダメージ受け時の共通処理.
        /// </summary>
        /// <param name="resultSet">判定結果情報.</param>
        /// <remarks>大ダメージを受けた時の処理を行う.</remarks>
        protected override void requestDamageAction( ResistResultSet resultSet )
        {
            // 小抵抗値リセット.
            enemyResistController.reset(EnemyResistParameter.EnemyResistType.Small, false);

            // 大ダメージ時の処理.
            requestLargeDamage(resultSet);
        
        }

        /// <summary>
        /// ダメージが効かない時の処理.
        /// </summary>
        /// <param name="resultSet">判定結果情報.</param>
        protected override void requestResistAction( ResistResultSet resultSet )
        {
            // 大ダメージ時の処理.
            if(requestLargeDamage(resultSet))
            {
                // A large reaction replaces the small flinch; the two are never requested for the
                // same hit.
                return;
            }

            // Reached only when no large Damage action was requested. The additive flinch may
            // still play for the first weak part.
            requestSmallDamage(resultSet);
        }

        /// <summary>
        /// 時間制の火属性ダメージを受け始めた時の処理.
        /// </summary>
        /// <param name="damageInfo">与えられたダメージ情報.</param>
        protected override void onSlipFireStart(DamageInfo damageInfo)
        {
            // Slip fire is the path where fire hits get their effect, sound and gauge, since
            // requestLargeDamage skips those steps for fire and acid.
            base.onSlipFireStart(damageInfo);

            // The effect uses this call's damageInfo for the part, but head-hit placement inside
            // setWeakDamageEffect reads the stored _DamageInfo.
            setWeakDamageEffect(damageInfo);
            // This passes the stored _DamageInfo from the last giveDamage, not this call's
            // damageInfo, so the sound follows the earlier hit's part.
            setWeakDamageSE(_DamageInfo);

            // 激昂ゲージ.
            gaugeCtrl(damageInfo);
        }

        /// <summary>
        /// 時間制の火属性ダメージを受け終えた時の処理.
        /// </summary>
        protected override void onSlipFireEnd()
        {
            base.onSlipFireEnd();
        }

        /// <summary>
        /// 時間制の吹き飛ばし属性ダメージを受け始めた時の処理.
        /// </summary>
        /// <param name="damageInfo">与えられたダメージ情報.</param>
        protected override void onSlipAcidStart(DamageInfo damageInfo)
        {
            // Acid follows the same path as slip fire: effect, sound from the stored hit, then the
            // gauge.
            base.onSlipAcidStart(damageInfo);

            setWeakDamageEffect(damageInfo);
            setWeakDamageSE(_DamageInfo);

            // 激昂ゲージ.
            gaugeCtrl(damageInfo);
        }

        /// <summary>
        /// 時間制の吹き飛ばし属性ダメージを受け終えた時の処理.
        /// </summary>
        protected override void onSlipAcidEnd()
        {
            base.onSlipAcidEnd();
        }

        #endregion

        #region ダメージ待遇及びダメージ受け時の共通処理

        /// <summary>
        /// 死亡アクションの要求.
        /// </summary>
        protected override void requestDeadAction()
        {
            // The death variant is derived from state at call time; the four branches cover every
            // case, so code is always assigned.
            ActionCode code;
            // Order matters: after the tremor combo, the reinforcement death wins over the grab
            // and beam variants.
            if(IsTremorsEnd)
            {
                code = new ActionCode(Em8100ActionTag.Code.Dead, (int)Em8100.Action.Dead.Type.Stand);
            }
            else if(MyThink.BattleStatus == Em8100Think.Status.Grab)
            {
                code = new ActionCode(Em8100ActionTag.Code.Dead, (int)Em8100.Action.Dead.Type.Grab);
            }
            else if(IsBeam)
            {
                code = new ActionCode(Em8100ActionTag.Code.Dead, (int)Em8100.Action.Dead.Type.Beam);
            }
            else
            {
                code = new ActionCode(Em8100ActionTag.Code.Dead, (int)Em8100.Action.Dead.Type.Ground);
            }
            
            // The death action is requested before navigation is stopped and the battle-ended
            // notice is sent.
            myCommandActionController.requestCommandAction(code);

            // ナビゲーションを強制停止.
            MyThink.navigation.stop();

            // バトル終了.
            sendBattleEnded();
        }

        /// <summary>
        /// 小ダメージモーションをリクエスト.
        /// </summary>
        /// <param name="resultSet">判定結果情報.</param>
        /// <returns>小ダメージ要求時にtrue.</returns>
        private bool requestSmallDamage(ResistResultSet resultSet)
        {
            // beamMode stays 0 for every part except the first weak point, and 0 means no flinch.
            int beamMode = 0;
            var parts = resultSet.resistParts;
            // Only the first weak part, User01 or User11, gets the additive beam flinch. Every
            // other part returns false without any motion.
            if(parts == EnemyResistParameter.EnemyResistParts.User01 ||
               parts == EnemyResistParameter.EnemyResistParts.User11)
            {
                // The values passed with it to setAddBlendAction are used as they stand.
                beamMode = 3000;
            }

            if(beamMode == 0)
            {
                return false;
            }

            // 重ねる用モーションを要求.
            MyOverrideActionController.setAddBlendAction(40,
                beamMode, 1);
            // true tells requestResistAction that an additive motion was requested.
            return true;
        }

        /// <summary>
        /// 大ダメージモーションをリクエスト.
        /// </summary>
        /// <param name="resultSet">判定結果情報.</param>
        /// <returns>大ダメージ要求時にtrue.</returns>
        private bool requestLargeDamage(ResistResultSet resultSet)
        {
            // 激昂ゲージの増量情報取得.
            SplashDamageIndex = 99;
            // Index 99 stays set when the part is not one of User01..08 or User11..18.
            var parts = resultSet.resistParts;
            // Each weak part and its head part share an index. For example, User03 and User13 both
            // give 2.
            switch(parts)
            {
                case EnemyResistParameter.EnemyResistParts.User01:
                case EnemyResistParameter.EnemyResistParts.User11:
                    SplashDamageIndex = 0;
                    break;
                case EnemyResistParameter.EnemyResistParts.User02:
                case EnemyResistParameter.EnemyResistParts.User12:
                    SplashDamageIndex = 1;
                    break;
                case EnemyResistParameter.EnemyResistParts.User03:
                case EnemyResistParameter.EnemyResistParts.User13:
                    SplashDamageIndex = 2;
                    break;
                case EnemyResistParameter.EnemyResistParts.User04:
                case EnemyResistParameter.EnemyResistParts.User14:
                    SplashDamageIndex = 3;
                    break;
                case EnemyResistParameter.EnemyResistParts.User05:
                case EnemyResistParameter.EnemyResistParts.User15:
                    SplashDamageIndex = 4;
                    break;
                case EnemyResistParameter.EnemyResistParts.User06:
                case EnemyResistParameter.EnemyResistParts.User16:
                    SplashDamageIndex = 5;
                    break;
                case EnemyResistParameter.EnemyResistParts.User07:
                case EnemyResistParameter.EnemyResistParts.User17:
                    SplashDamageIndex = 6;
                    break;
                case EnemyResistParameter.EnemyResistParts.User08:
                case EnemyResistParameter.EnemyResistParts.User18:
                    SplashDamageIndex = 7;
                    break;
            }
            // The hold timer restarts on every large-damage check, whatever the part.
            SplashPointSaveTimer.set(_SplashDamageTimer, false, TinyTimer.Mode.Up);

            // 激昂ゲージの増量.
            if(damageAttribute != DamageAttribute.Fire && damageAttribute != DamageAttribute.Acid)
            {
                // Fire and acid are left out because their slip-start handlers raise the gauge
                // themselves, which avoids counting them twice.
                gaugeCtrl(_DamageInfo);
            }

            // 弱点ダメージのチェック.
            if(!weakCtrl(_DamageInfo, resultSet.resistParts))
            {
                if(damageAttribute != DamageAttribute.Fire && damageAttribute != DamageAttribute.Acid)
                {
                    setWeakDamageEffect(_DamageInfo);
                    setWeakDamageSE(_DamageInfo);
                }
                // When no weak point registered damage, the hit effect and sound for the struck
                // part still play (except for fire and acid), and no large reaction follows.
                return false;
            }

            // Type 0 means setLargeDamage found no matching side and no override applied.
            if(_DamageType == 0)
            {
                return false;
            }

            // No large reaction during the tremor combo or while drop damage is set. The gauge and
            // weak-point counters were still updated above.
            if(IsTremors || IsDropDamage)
            {
                return false;
            }

            // The damage line is tried before the action is requested; a refused line does not
            // stop the reaction.
            setDamageMessage();
            // 大ダメージ.
            myCommandActionController.requestCommandAction(
                new ActionCode(Em8100ActionTag.Code.Damage, _DamageType)
            );

            return true;
        }

        /// <summary>
        /// 弱体ダメージ.
        /// </summary>
        /// <param name="damageInfo">与えられたダメージ情報.</param>
        private bool setWeakDamageEffect(DamageInfo damageInfo)
        {
            // container is set only for parts User01..08, which is what later decides whether the
            // weak timeline is kicked.
            CreatedEffectContainer container = null;

            if(MyObjectEffectManager == null)
            {
                return false;
            }

            // Parts User01..08 play per-weak-point effects and kick the weak timeline. Head parts
            // User11..18 play a head-hit effect facing against the last hit's direction. The
            // return value is always true once a manager exists.
            switch(damageInfo.Parts)
            {
                // Each weak part has its own hit effect ID, User01 through User08 matching
                // HitWeak1 through HitWeak8.
                case PartsType.User01:
                    container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitWeak1) );
                    break;
                case PartsType.User02:
                    container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitWeak2) );
                    break;
                case PartsType.User03:
                    container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitWeak3) );
                    break;
                case PartsType.User04:
                    container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitWeak4) );
                    break;
                case PartsType.User05:
                    container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitWeak5) );
                    break;
                case PartsType.User06:
                    container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitWeak6) );
                    break;
                case PartsType.User07:
                    container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitWeak7) );
                    break;
                case PartsType.User08:
                    container = MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitWeak8) );
                    break;
                case PartsType.User11:
                case PartsType.User12:
                case PartsType.User13:
                case PartsType.User14:
                case PartsType.User15:
                case PartsType.User16:
                case PartsType.User17:
                case PartsType.User18:
                    // The effect faces against the stored hit's direction and sits at the stored
                    // hit's position; its container is not kept.
                    mat4 rotMat = MathEx.makeMatrixZY(-_DamageInfo.Direction, vec3.AxisY);
                    Quaternion rotation = quaternion.makeRotationMatrix(rotMat);

                    MyObjectEffectManager.requestEffect( Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.HitHead), _DamageInfo.Position, rotation );
                    break;
            }
            // Head hits and other parts leave container null, so only per-weak-point hits kick the
            // weak timeline.
            if(container != null && WeakTimeLineKicker != null)
            {
                WeakTimeLineKicker.requestKick();
            }
            return true;
        }

        /// <summary>
        /// 弱体ダメージSE.
        /// </summary>
        /// <param name="damageInfo">与えられたダメージ情報.</param>
        private bool setWeakDamageSE(DamageInfo damageInfo)
        {
            // Without the Wwise component the method returns false and plays nothing.
            if(MyWwiseContainerApp == null)
            {
                return false;
            }

            switch(damageInfo.Parts)
            {
                case PartsType.User01:
                case PartsType.User02:
                case PartsType.User03:
                case PartsType.User04:
                case PartsType.User05:
                case PartsType.User06:
                case PartsType.User07:
                case PartsType.User08:
                    // All eight weak parts share one Wwise event ID and all eight head parts share
                    // another, triggered by number.
                    MyWwiseContainerApp.trigger(574819950);
                    break;
                case PartsType.User11:
                case PartsType.User12:
                case PartsType.User13:
                case PartsType.User14:
                case PartsType.User15:
                case PartsType.User16:
                case PartsType.User17:
                case PartsType.User18:
                    MyWwiseContainerApp.trigger(2553421196);
                    break;
            }
            // Returns true once the component exists, even when the part matched neither group and
            // nothing played.
            return true;
        }

        /// <summary>
        /// プレイヤーから属性ダメージを受けたときの激昂ゲージ上昇制御.
        /// </summary>
        /// <param name="damageInfo">与えられたダメージ情報.</param>
        private bool gaugeCtrl(DamageInfo damageInfo)
        {
            // Without a BattleDirective nothing is added and false is returned; otherwise the
            // result is always true.
            bool amAttack = false;
            // 設定されてなかったらしない.
            if (this.MyThink.BattleDirective == null)
            {
                return false;
            }

            // Both switch groups set amAttack, so any weak-point or head part uses the DamagedWeak
            // rates. Every other part uses DamagedNotWeak.
            switch (damageInfo.Parts)
            {
                case PartsType.User01:
                case PartsType.User02:
                case PartsType.User03:
                case PartsType.User04:
                case PartsType.User05:
                case PartsType.User06:
                case PartsType.User07:
                case PartsType.User08:
                    amAttack = true;
                    break;
                case PartsType.User11:
                case PartsType.User12:
                case PartsType.User13:
                case PartsType.User14:
                case PartsType.User15:
                case PartsType.User16:
                case PartsType.User17:
                case PartsType.User18:
                    amAttack = true;
                    break;
            }

            if(amAttack == true)
            {
                // Gauge rates by phase: the final burn form uses set 2, after the tutorial
                // threshold set 1, and otherwise set 0. IsBurnEnd is checked first, so it wins.
                if(IsBurnEnd)
                {
                    // For example, with anger2.DamagedWeak 5 and splash2.DamagedWeak 2, each weak
                    // or head hit in the final form adds 5 to AngerRate and 2 to SplashRate.
                    MyStatus.AngerRate += MyThink.BattleDirective.anger2.DamagedWeak;
                    MyStatus.SplashRate += MyThink.BattleDirective.splash2.DamagedWeak;
                }
                else if(IsTutorialEnd)
                {
                    MyStatus.AngerRate += MyThink.BattleDirective.anger1.DamagedWeak;
                    MyStatus.SplashRate += MyThink.BattleDirective.splash1.DamagedWeak;
                }
                else
                {
                    MyStatus.AngerRate += MyThink.BattleDirective.anger0.DamagedWeak;
                    MyStatus.SplashRate += MyThink.BattleDirective.splash0.DamagedWeak;
                }
                
            }
            else
            {
                if(IsBurnEnd)
                {
                    MyStatus.AngerRate += MyThink.BattleDirective.anger2.DamagedNotWeak;
                    MyStatus.SplashRate += MyThink.BattleDirective.splash2.DamagedNotWeak;
                }
                else if(IsTutorialEnd)
                {
                    MyStatus.AngerRate += MyThink.BattleDirective.anger1.DamagedNotWeak;
                    MyStatus.SplashRate += MyThink.BattleDirective.splash1.DamagedNotWeak;
                }
                else
                {
                    MyStatus.AngerRate += MyThink.BattleDirective.anger0.DamagedNotWeak;
                    MyStatus.SplashRate += MyThink.BattleDirective.splash0.DamagedNotWeak;
                }
            }
            // The rates are only added to; no limit is applied in this method.
            return true;
        }

        /// <summary>
        /// 弱点制御.
        /// </summary>
        /// <param name="damageInfo">与えられたダメージ情報.</param>
        /// <param name="damageParts">誘発されたのはどの部位か.</param>
        private bool weakCtrl(DamageInfo damageInfo,EnemyResistParameter.EnemyResistParts damageParts)
        {
            // amDamage becomes true only when the weak controller reports at least one weak part
            // damaged.
            int amWeakParts = 0;
            int endCount = 0;
            bool amDamage = false;

            // A positive result means a weak point took damage. The direction type is computed
            // only then, so _DamageType keeps its previous value on other hits.
            amWeakParts = MyWeakController.setWeakDamage(damageInfo, damageParts);

            // 弱点ダメージあり.
            if(amWeakParts > 0)
            {
                // The direction type is stored on the instance because requestLargeDamage reads it
                // after this method returns.
                _DamageType = setLargeDamage(damageInfo);
                amDamage = true;

                // The broken count comes from the weak controller, not from WeaknessEndCount.
                endCount = MyWeakController.getWeaknessEndCount();
                // Reaching TutorialEndWeakCount broken weak points moves the gauge rates to set 1.
                if(endCount >= MyThink.BattleDirective.battle.TutorialEndWeakCount)
                {
                    IsTutorialEnd = true;
                }

                // After the tremor combo, any weak-point hit kills the boss directly.
                if(IsTremorsEnd)
                {
                    requestDeadAction();
                }
            }
            // A false result leads requestLargeDamage to play the plain hit effect and request no
            // large reaction.
            return amDamage;
        }

        /// <summary>
        /// ダメージの方向.
        /// </summary>
        /// <param name="damageInfo">与えられたダメージ情報.</param>
        /// <returns>貰った方向情報.</returns>
        private int setLargeDamage(DamageInfo damageInfo)
        {
            // The damage type encodes where the attacker stands: front 1..3, right 4..6, left
            // 7..9, back 10..12. Within each group, +1 means a right strike and +2 a left strike
            // while IsStrikeDamage is set. Side beam hits override this with 14..16. On the beam
            // with all weak points broken, the type is 17; on the ground a knockdown gives 18.
            // Grab overrides everything with 13, and 0 means no reaction.
            int damageType = 0;
            // 貰った方向.
            Transform transform = this.GameObject.Transform;
            // 前から.
            if(MathEx.isFrontDeg(transform, damageInfo.attackOwner.Transform.Position, 90))
            {
                // Sides are tested in the order front, right, left, back, each with 90 degrees,
                // and the first match wins. If none matches, the type stays 0.
                damageType = 1;
                if (IsStrikeDamage)
                {
                    if (IsStrikeR)
                    {
                        damageType = 2;
                    }
                    else if (IsStrikeL)
                    {
                        damageType = 3;
                    }
                }
            }
            // 右から.
            else if(MathEx.isRightDeg(transform, damageInfo.attackOwner.Transform.Position, 90))
            {
                damageType = 4;
                if (IsStrikeDamage)
                {
                    if (IsStrikeR)
                    {
                        damageType = 5;
                    }
                    else if (IsStrikeL)
                    {
                        damageType = 6;
                    }
                }
            }
            // 左から.
            else if(MathEx.isLeftDeg(transform, damageInfo.attackOwner.Transform.Position, 90))
            {
                damageType = 7;
                if (IsStrikeDamage)
                {
                    if (IsStrikeR)
                    {
                        damageType = 8;
                    }
                    else if (IsStrikeL)
                    {
                        damageType = 9;
                    }
                }
            }
            // 後ろから.
            else if(MathEx.isBackDeg(transform, damageInfo.attackOwner.Transform.Position, 90))
            {
                damageType = 10;
                if (IsStrikeDamage)
                {
                    if (IsStrikeR)
                    {
                        damageType = 11;
                    }
                    else if (IsStrikeL)
                    {
                        damageType = 12;
                    }
                }
            }

            // For example, a side beam hit from the right while IsStrikeDamage is set gives 15,
            // whatever direction type was computed above.
            if (IsStrikeBeamR || IsStrikeBeamL)
            {
                // 残像で倒す.
                if (IsStrikeDamage)
                {
                    if (IsStrikeBeamR) // 右横.
                    {
                        damageType = 15;
                    }
                    else // 左横.
                    {
                        damageType = 16;
                    }
                }
                else
                {
                    damageType = 14;
                }
            }

            // On the beam with fewer than WeaknessMaxCount points broken, the earlier type is kept
            // and IsDownDamage is not consulted.
            if(IsBeam)
            {
                var endCount = MyWeakController.getWeaknessEndCount();
                if(endCount >= WeaknessMaxCount)
                {
                    damageType = 17;
                }
            }
            else if(IsDownDamage)
            {
                damageType = 18;
            }

            // Grab is checked last, so a grab turns any nonzero or zero type into 13.
            if(MyThink.BattleStatus == Em8100Think.Status.Grab)
            {
                damageType = 13;
            }

            return damageType;
        }
        #endregion

        #region セリフ
        /// <summary>
        /// 視点の取り方が適切かどうか.
        /// </summary>
        /// <returns>視点取得を禁止する状態ならtrue.</returns>
        private bool setLookAtForbid()
        {
            if (MyThink.Target == null)
            {
                return true;
            }
            // Same blocking conditions as setMessage, so the gaze and the dialogue stop together.
            if(MyStatus.IsDead ||
                MyStatus.IsDamage)
            {
                return true;
            }
            if(MyStatus.isEventActionActive)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// セリフ再生.
        /// </summary>
        /// <returns>表示できたらtrue.</returns>
        private bool setMessage()
        {
            // セリフのID.
            Guid messageId = Guid.Empty;

            // Same order of gates as setLookAtForbid, then the handle and delay checks, then the
            // choice of line by MessageStatus.
            if (MyThink.Target == null)
            {
                return false;
            }

            // 死亡している場合は呼ばない.
            if (MyStatus.IsDead || MyStatus.IsDamage)
            {
                return false;
            }

            // イベントアクション中の場合は呼ばない.
            if (MyStatus.isEventActionActive)
            {
                return false;
            }

            // 既に表示している場合は表示しない.
            if (MessageHandle != null && !MessageHandle.IsEnd())
            {
                return false;
            }

            // 会話のディレイ時間内の場合は表示しない.
            if(!MessageDelayTimer.checkUpdate(false))
            {
                // This gate keeps the gap set by MessageDelay between lines; doUpdate arms the
                // timer once the previous line ends.
                return false;
            }

            // バトル開始～
            if (MessageStatus <= Goal.Battle.Message.AppearEnd)
            {
                // The delay set here applies after this line ends, because doUpdate arms the timer
                // from MessageDelay.
                MessageDelay = MyThink.BattleDirective.battle.MessageAppearDelay;
                // The first battle line. Each branch here advances MessageStatus one step, so each
                // opening line is drawn once per fight.
                messageId = via.gui.MsgID.c35_em3050_0440;
                MessageStatus = Goal.Battle.Message.Battle1;
            }
            // バトル開始後会話.
            else if(MessageStatus <= Goal.Battle.Message.Battle1)
            {
                // From the second opening line on, the regular MessageDelay paces every following
                // line.
                MessageDelay = MyThink.BattleDirective.battle.MessageDelay;
                messageId = via.gui.MsgID.c35_em3050_0450;
                MessageStatus = Goal.Battle.Message.Battle2;
            }
            else if(MessageStatus >= Goal.Battle.Message.Battle2)
            {
                // From Battle2 on, the line depends on the current action. A boss that is neither
                // idle, grabbing idle, turning nor attacking gets no line, though MessageDelay has
                // already been updated.
                MessageDelay = MyThink.BattleDirective.battle.MessageDelay;
                // 待機.
                if(MyStatus.IsIdle || MyStatus.IsIdleGrab || MyStatus.IsTurn)
                {
                    // Idle, idle-grab and turn share the idle lines; IsBurnEnd switches to the
                    // final-form set.
                    if(!IsBurnEnd)
                    {
                        messageId = getMessageID(0);
                    }
                    else
                    {
                        messageId = getMessageID(1);
                    }
                    
                }
                // 攻撃.
                else if(MyStatus.IsAttack)
                {
                    if(!IsBurnEnd)
                    {
                        messageId = getMessageID(2);
                    }
                    else
                    {
                        messageId = getMessageID(3);
                    }

                }
            }

            // Empty only when no branch chose a line; getMessageID itself always returns an ID for
            // registered types.
            if (messageId == Guid.Empty)
            {
                return false;
            }
            DrawMessageParam messageParam = new DrawMessageParam(GameObject, null);
            MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(messageId, messageParam, true);

            return true;
        }
        #region メッセージ関連

        #region メッセージの種類

        /// <summary>
        /// セリフの発話情報.
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// セリフID.
            /// </summary>
            private Guid _ID = Guid.Empty;

            /// <summary>
            /// 種類.
            /// </summary>
            private int _Type = 0;

            /// <summary>
            /// 終了フラグ.
            /// </summary>
            private bool _IsEnd = false;

            /// <summary>
            /// セリフID.
            /// </summary>
            public Guid ID
            {
                // ID is the line to draw, Type one of the Message values as an int, and IsEnd
                // marks the line as used in the current round.
                get { return this._ID; }
                set { this._ID = value; }
            }

            /// <summary>
            /// 種類.
            /// </summary>
            public int Type
            {
                get { return this._Type; }
                set { this._Type = value; }
            }

            /// <summary>
            /// 終了フラグ.
            /// </summary>
            public bool IsEnd
            {
                get { return this._IsEnd; }
                set { this._IsEnd = value; }
            }

            /// <summary>
            /// コンストラクタ.
            /// </summary>
            /// <param name="messageID">対象のID.</param>
            /// <param name="messageType">タイプ.</param>
            public MessageType(Guid messageID, int messageType)
            {
                // New entries start unused, so each line can be drawn once before its type resets.
                ID = messageID;
                Type = messageType;
                IsEnd = false;
            }
        }

        #endregion

        /// <summary>
        /// Registers sixteen lines: three idle, three idle final-form, three attack, two attack
        /// final-form, three damage and two player-death. Clearing first keeps a second call from
        /// duplicating the pool.
        /// </summary>
        private void setupMessageType()
        {
            //idle用.
            MessageList.Clear();
            // The Type of each entry maps to the Message enum. Lines of the same type are used in
            // list order.
            MessageType idleMessage1 = new MessageType(via.gui.MsgID.c35_em3050_0460, (int)Message.Idle);
            MessageList.Add(idleMessage1);
            MessageType idleMessage2 = new MessageType(via.gui.MsgID.c35_em3050_0470, (int)Message.Idle);
            MessageList.Add(idleMessage2);
            MessageType idleMessage3 = new MessageType(via.gui.MsgID.c35_em3050_0480, (int)Message.Idle);
            MessageList.Add(idleMessage3);

            //idle終盤用.
            MessageType idleBurnEndMessage1 = new MessageType(via.gui.MsgID.c35_em3050_0540, (int)Message.IdleBurnEnd);
            MessageList.Add(idleBurnEndMessage1);
            MessageType idleBurnEndMessage2 = new MessageType(via.gui.MsgID.c35_em3050_0550, (int)Message.IdleBurnEnd);
            MessageList.Add(idleBurnEndMessage2);
            MessageType idleBurnEndMessage3 = new MessageType(via.gui.MsgID.c35_em3050_0560, (int)Message.IdleBurnEnd);
            MessageList.Add(idleBurnEndMessage3);

            // attack用.
            MessageType attackMessage1 = new MessageType(via.gui.MsgID.c35_em3050_0490, (int)Message.Attack);
            MessageList.Add(attackMessage1);
            MessageType attackMessage2 = new MessageType(via.gui.MsgID.c35_em3050_0500, (int)Message.Attack);
            MessageList.Add(attackMessage2);
            MessageType attackMessage3 = new MessageType(via.gui.MsgID.c35_em3050_0505, (int)Message.Attack);
            MessageList.Add(attackMessage3);

            // attack終盤用.
            MessageType attackBurnEndMessage1 = new MessageType(via.gui.MsgID.c35_em3050_0580, (int)Message.AttackBurnEnd);
            MessageList.Add(attackBurnEndMessage1);
            MessageType attackBurnEndMessage2 = new MessageType(via.gui.MsgID.c35_em3050_0590, (int)Message.AttackBurnEnd);
            MessageList.Add(attackBurnEndMessage2);

            // ダメージ.
            MessageType damageMessage1 = new MessageType(via.gui.MsgID.c35_em3050_0510, (int)Message.Damage);
            MessageList.Add(damageMessage1);
            MessageType damageMessage2 = new MessageType(via.gui.MsgID.c35_em3050_0520, (int)Message.Damage);
            MessageList.Add(damageMessage2);
            MessageType damageMessage3 = new MessageType(via.gui.MsgID.c35_em3050_0530, (int)Message.Damage);
            MessageList.Add(damageMessage3);

            //PL死亡.
            MessageType deadPLMessage1 = new MessageType(via.gui.MsgID.c35_em3050_0600, (int)Message.DeadPL);
            MessageList.Add(deadPLMessage1);
            MessageType deadPLMessage2 = new MessageType(via.gui.MsgID.c35_em3050_0610, (int)Message.DeadPL);
            MessageList.Add(deadPLMessage2);
        }
        /// <summary>
        /// Returns the first unused line of the given type and marks it used. When all are used,
        /// the marks are cleared and the search runs again. If no line of that type exists at all,
        /// this recurses without end.
        /// </summary>
        private Guid getMessageID(int messageType)
        {
            // For example, the three Damage lines come out in list order on the first three calls.
            // The fourth call finds none unused, clears the Damage marks and returns the first
            // line again.
            Guid messageID = Guid.Empty;

            for (int i = 0; i < MessageList.Count; i++)
            {
                if (MessageList[i].Type == messageType &&
                    !MessageList[i].IsEnd)
                {
                    messageID = MessageList[i].ID;
                    // The line is marked used as it is handed out, so the next call of the same
                    // type moves to the next entry.
                    MessageList[i].IsEnd = true;
                    break;
                }
            }

            if (messageID == Guid.Empty)
            {
                // Only this type's marks are cleared; other types keep their progress.
                clearMessageType(messageType);
                messageID = getMessageID(messageType);
            }

            return messageID;
        }

        /// <summary>
        /// メッセージIDの取得可否のリセット.
        /// </summary>
        /// <param name="messageType">対象の種類.</param>
        private void clearMessageType(int messageType)
        {
            // Entries of other types are left untouched.
            for(int i = 0; i < MessageList.Count; i++)
            {
                if(MessageList[i].Type == messageType)
                {
                    MessageList[i].IsEnd = false;
                }
            }
        }

        #endregion

        #endregion

        #region シーケンス
        /// <summary>
        /// Called once from doStart. Each process gets its own closure state, and the order of
        /// registration follows the scenes.
        /// </summary>
        private void setupEventActionProcess()
        {
            MyGameEventActionController.addProcess(
                processJackStart
            );
            MyGameEventActionController.addProcess(
                processTremors
            );
            MyGameEventActionController.addProcess(
                processJackOpenDoor
            );
            MyGameEventActionController.addProcess(
                processJackFinish
            );
            MyGameEventActionController.addProcess(
                processJackFinishLoop
            );
            MyGameEventActionController.addProcess(
                processJackFinishSuccess
            );
        }

        /// <summary>
        /// 飛兄来る.
        /// </summary>
        private void processJackStart(MotionDelegate.AddTagHandlerParam param)
        {
            // Each process owns its local state through closures. Those locals persist across tag
            // entries because registration happens only once.
            param.Hashes.Add(Em8100MotionHash.Tag.EventActionState.JackEventStart);

            // These locals live in the closures for the life of the object and are not reset on
            // Enter, so the sequence line is drawn at most once.
            SequenceTrackObject.Em8100Track _EnemyTrack = new SequenceTrackObject.Em8100Track();
            bool _IsSeqMessage = false;
            bool _IsSeqMessageEnd = false;
            float _DispFrame = 942;
            Mesh floorMesh = null;

            // On entry the floor rock part is hidden and the boat-house break is started in step
            // with the boss's motion.
            param.Enter = (arg) =>
            {
                // 岩表示削除.
                GameObject gameObject = ObjectManager.Instance.findObject(new ObjectID(Group.Prop, "sm9209_Boss2FBefore01A_Dynamic"));
                if(gameObject != null)
                {
                    // Keeping the mesh in the closure lets Run switch part 0 back on without
                    // another lookup.
                    floorMesh = gameObject.getComponent<Mesh>();
                    if(floorMesh != null)
                    {
                        // 描画オフ
                        floorMesh.PartsEnable[0] = false;
                    }
                }

                // 小屋壊れてる.
                GameObject breakObj = ObjectManager.Instance.findObject(new ObjectID(Group.Prop, "sm9319_BreakBoatHouse"));
                if(breakObj != null)
                {
                    // The boat-house break is synced to the boss's current motion frame on layer
                    // 0.
                    float frame = myMotion.Layer[0].Frame;
                    MotionDestruct destruct = breakObj.getComponent<MotionDestruct>();
                    if(destruct != null)
                    {
                        // Passing the current layer-0 frame lets the break motion start from the
                        // same point as the boss's motion.
                        destruct.setBreak(GameObject, 0, frame);
                    }
                }
            };

            // Each frame, Run polls the sequence track until it asks for the line, shows the rock
            // again past frame 942, and starts the battle when the motion ends.
            param.Run = (arg) =>
            {
                // バーチャルシーケンス用.
                if (!_IsSeqMessage)
                {
                    // The track is polled only until its flag reads true; after that the last
                    // value is kept.
                    mySequenceController.foreachTrackObj<SequenceTrackObject.Em8100Track>(arg.LayerIndex, _EnemyTrack,
                        (obj) =>
                        {
                            _IsSeqMessage = obj.IsSeqMessage;
                        }
                    );
                }
                // _IsSeqMessageEnd keeps the line from being drawn again on later frames.
                if(_IsSeqMessage && !_IsSeqMessageEnd )
                {
                    System.Guid messageID = via.gui.MsgID.c35_em3050_0430;
                    var messageParam = new DrawMessageParam( GameObject, null );
                    SingletonBehavior<MessageSystem>.Instance.drawMessage( messageID, messageParam, true );
                    _IsSeqMessageEnd = true;
                }

                // 岩描画ある程度オン
                if(myMotionManager.getMotionFrame(0) >= _DispFrame)
                {
                    // Part 0 comes back once the layer-0 frame reaches _DispFrame (942).
                    if(floorMesh != null)
                    {
                        // 描画オン.
                        floorMesh.PartsEnable[0] = true;
                    }
                }

                // 戦闘開始.
                if(myMotionManager.isMotionEnd(arg.LayerIndex))
                {
                    // MessageStatus is set to AppearEnd here so setMessage begins with the first
                    // battle line.
                    MessageStatus = Goal.Battle.Message.AppearEnd;
                    battleStart();

                    // 掴み止まる地点.
                    movementController.warp(_Climb1Pos, GameObject.Transform.Rotation);

                    // 小屋の前に飛ばす.
                    GameObject tgtObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                    if(tgtObject != null)
                    {
                        // This local is the player's MovementController; it hides the boss's
                        // movementController, which was used just above.
                        MovementController movementController = tgtObject.getComponent<MovementController>();
                        movementController.warp(_StartPLPos, tgtObject.Transform.Rotation);
                    }
                }
            };
        }

        /// <summary>
        /// 地震連撃.
        /// </summary>
        private void processTremors(MotionDelegate.AddTagHandlerParam param)
        {
            // One process serves both tags; Enter and Run branch on arg.TagHash.
            param.Hashes.Add(Em8100MotionHash.Tag.EventActionState.TremorsStart);
            param.Hashes.Add(Em8100MotionHash.Tag.EventActionState.TremorsEnd);

            SequenceTrackObject.Em8100Track _EnemyTrack = new SequenceTrackObject.Em8100Track();

            // All of these are per-entry working state; the flags are reset in Enter, while the
            // lerp objects are reused.
            IPlayerStatus _PlayerStatus = null;
            PosLerp _PosLerp = new PosLerp();
            float _PosLerpTime = 2.0f;
            vec3 _PosLerpPos;
            Quaternion _PosLerpQuat;
            bool _IsSeqPosition = false;
            bool _IsSeqPositionEnd = false;
            bool _IsSeqDisp = false;
            bool _IsSeqBreakBeam = false;
            bool _IsBreakEnd = false;
            PosLerp _PLPosLerp = new PosLerp();
            float _PLPosLerpTime = 1.0f;
            vec3 _PLPosLerpPos;
            Quaternion _PLPosLerpQuat;

            // Enter fetches the player status, clears the sequence flags, and handles the start or
            // end setup for the tag that fired.
            param.Enter = (arg) =>
            {
                GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                if (player != null)
                {
                    _PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(player);
                }

                // 初期化.
                _IsSeqPosition = false;
                _IsSeqPositionEnd = false;
                _IsSeqDisp = false;
                _IsSeqBreakBeam = false;
                _IsBreakEnd = false;

                // 地震連撃開始.
                if (arg.TagHash == Em8100MotionHash.Tag.EventActionState.TremorsStart)
                {
                    // RootMotion解禁.
                    movementController.IsAdjust = false;

                    // 地震連撃発生フラグ.
                    IsTremors = true;
                }

                // 地震連撃終了.
                if (arg.TagHash == Em8100MotionHash.Tag.EventActionState.TremorsEnd)
                {
                    // _PlayerStatus is dereferenced without a null check, so a player must exist
                    // when the end tag fires.
                    if (!_PlayerStatus.IsDead)
                    {
                        // PLの位置を飛ばす.
                        GameObject gameObject = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "TremorsPLBlowPoint"));
                        // The blow point is optional; without it the player is not moved, but the
                        // interaction below still starts.
                        if (gameObject != null)
                        {
                            vec3 destPos = gameObject.Transform.Position;
                            _PLPosLerpPos = destPos;
                            // The player faces 90 degrees about Y from the blow point's rotation,
                            // and is moved there over 1 s.
                            _PLPosLerpQuat = gameObject.Transform.Rotation * quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(90f));
                            // The lerp only records its target here; Run calls update on it every
                            // frame to move the player.
                            _PLPosLerp.set(player.Transform, _PLPosLerpPos, _PLPosLerpQuat, _PLPosLerpTime);
                        }

                        // The interaction is looked up under the event controller's owner object
                        // and started by name.
                        InteractEventAction interactEventAction = Util.getComponentInChildren<InteractEventAction>(MyGameEventActionController.ownerObj);
                        if (interactEventAction != null)
                        {
                            interactEventAction.startInteract("em8100_Tremors_PL");
                        }
                    }
                }
            };

            // Run latches three sequence cues, repositions the boss on the start tag, applies burn
            // and beam-break on the end tag, and advances both lerps.
            param.Run = (arg) =>
            {
                // バーチャルシーケンス用.
                if (!_IsSeqPosition)
                {
                    // Each flag latches: once the track reports it true, polling stops, and it
                    // stays true until the next Enter clears it.
                    mySequenceController.foreachTrackObj<SequenceTrackObject.Em8100Track>(arg.LayerIndex, _EnemyTrack,
                        (obj) =>
                        {
                            _IsSeqPosition = obj.IsSeqPosition;
                        }
                    );
                }
                if (!_IsSeqDisp)
                {
                    mySequenceController.foreachTrackObj<SequenceTrackObject.Em8100Track>(arg.LayerIndex, _EnemyTrack,
                        (obj) =>
                        {
                            _IsSeqDisp = obj.IsSeqDisp;
                        }
                    );
                }
                if (!_IsSeqBreakBeam)
                {
                    mySequenceController.foreachTrackObj<SequenceTrackObject.Em8100Track>(arg.LayerIndex, _EnemyTrack,
                        (obj) =>
                        {
                            _IsSeqBreakBeam = obj.IsSeqBreakBeam;
                        }
                    );
                }

                if (arg.TagHash == Em8100MotionHash.Tag.EventActionState.TremorsStart)
                {
                    // 他の座標POSをもらう.
                    if (_IsSeqPosition)
                    {
                        // The boss glides to EMAppear over 2 s once the sequence asks for it. This
                        // happens only once per entry.
                        if (!_IsSeqPositionEnd)
                        {
                            // The target is read once, when the cue first arrives, so later moves
                            // of EMAppear do not affect this glide.
                            _PosLerpPos = EMAppear.Transform.Position;
                            _PosLerpQuat = EMAppear.Transform.Rotation;
                            _PosLerp.set(GameObject.Transform, _PosLerpPos, _PosLerpQuat, _PosLerpTime);
                            _IsSeqPositionEnd = true;
                        }
                    }
                }

                // 地震連撃終了.
                if (arg.TagHash == Em8100MotionHash.Tag.EventActionState.TremorsEnd)
                {
                    // 本編に繋げる.
                    if (_IsSeqBreakBeam)
                    {
                        // 燃焼開始.
                        if (BurnState == 0)
                        {
                            // isEnd true skips the water play and pause in changeBurn, and the
                            // burn starts only if it has not started already.
                            changeBurn(true);
                        }
                        // ビーム崩壊ギミック.
                        if (!_IsBreakEnd)
                        {
                            // _IsBreakEnd keeps breakBeam to one call per entry; isEnd false lets
                            // the water timeline play on.
                            breakBeam(false);
                            _IsBreakEnd = true;
                        }
                    }

                    // 表示オフ.
                    if (_IsSeqDisp)
                    {
                        // RootMotion解禁.
                        movementController.IsAdjust = true;
                        // Root-motion adjustment and event gravity are switched back on, and the
                        // weak controller breaks the remaining weak points.
                        movementController.isApplyGravityForEvent = true;

                        // 羽のエフェクト消し全部破壊.
                        MyWeakController.LastWeakDamage();
                    }
                }

                // アニメーション最終.
                if (myMotionManager.isMotionEnd(arg.LayerIndex))
                {
                    if (arg.TagHash == Em8100MotionHash.Tag.EventActionState.TremorsEnd)
                    {
                        // The tremor flags swap only when the end motion finishes, which starts
                        // the post-tremor rules elsewhere in this class.
                        IsTremors = false;
                        IsTremorsEnd = true;
                    }
                }

                // Both lerps update every run; they have no effect until set.
                _PosLerp.update();
                _PLPosLerp.update();
            };
        }

        /// <summary>
        /// 飛兄のジャックスタート.
        /// </summary>
        private void processJackOpenDoor(MotionDelegate.AddTagHandlerParam param)
        {
            // A single-tag process with only an Enter handler; nothing runs per frame.
            param.Hashes.Add(Em8100MotionHash.Tag.EventActionState.JackEventOpenDoor);

            param.Enter = (arg) =>
            {
                // 岩壁表示.
                GameObject gameObject = ObjectManager.Instance.findObject(new ObjectID(Group.Prop, "sm6029_DoorBoatHouse_Obstacle"));
                // The obstacle's collider is switched on but its drawing is left as it is;
                // JackEventFinish switches the same collider off.
                if(gameObject != null)
                {
                    via.physics.Colliders coll = gameObject.getComponent<via.physics.Colliders>();
                    if( coll != null ) coll.Enabled = true;
                }

                // メッセージ.
                System.Guid messageID = via.gui.MsgID.c35_em3450_0670_0100;
                // This line is drawn without storing a handle, so it does not hold back
                // setMessage.
                var messageParam = new DrawMessageParam( GameObject, null );
                SingletonBehavior<MessageSystem>.Instance.drawMessage( messageID, messageParam, true );
            };
        }

        /// <summary>
        /// 針投与!.
        /// </summary>
        private void processJackFinish(MotionDelegate.AddTagHandlerParam param)
        {
            // On entry the event weak parts are shown, the event floor turns solid and visible,
            // the door obstacle is opened, and the first line is drawn; Run adds a second line
            // after 6 s.
            param.Hashes.Add(Em8100MotionHash.Tag.EventActionState.JackEventFinish);

            // This local hides the class's _MessageHandle field, so lines drawn here leave
            // MessageHandle unchanged.
            MessageSystem.Handle _MessageHandle = null;
            TinyTimer _MessageTimer = new TinyTimer();
            float _MessageDelay = 6.0f;

            bool _IsSeqMessageEnd = false;

            param.Enter = (arg) =>
            {
                // 他の弱点表示させる.
                setEventWeakParts();

                // 止水床描画.
                GameObject gameObject = ObjectManager.Instance.findObject(new ObjectID(Group.Prop, "sm9195_BoatBossEventFloor01A_Dynamic"));
                // The event floor gets both its collider and its drawing switched on.
                if(gameObject != null)
                {
                    via.physics.Colliders coll = gameObject.getComponent<via.physics.Colliders>();
                    if( coll != null ) coll.Enabled = true;
                    gameObject.DrawSelf = true;
                }

                // 岩壁表示オフ.
                GameObject obstacleObject = ObjectManager.Instance.findObject(new ObjectID(Group.Prop, "sm6029_DoorBoatHouse_Obstacle"));
                // Only the collider is switched off, undoing the door process's collider change.
                if(obstacleObject != null)
                {
                    via.physics.Colliders coll = obstacleObject.getComponent<via.physics.Colliders>();
                    if( coll != null ) coll.Enabled = false;
                }

                // メッセージ先に出す.
                System.Guid messageID = via.gui.MsgID.c35_em3050_5100;
                var messageParam = new DrawMessageParam( GameObject, null );
                _MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage( messageID, messageParam, true );
                // The second line is held back by _MessageDelay (6 s) from this first one.
                _MessageTimer.set(_MessageDelay, false, TinyTimer.Mode.Up);
            };

            param.Run = (arg) =>
            {
                // メッセージ指定遅らす.
                if (_MessageTimer.checkUpdate(false) && !_IsSeqMessageEnd)
                {
                    // _IsSeqMessageEnd is not reset on Enter, so this follow-up line is drawn at
                    // most once.
                    System.Guid messageID = (via.gui.MsgID.c35_em3450_0400);
                    var messageParam = new DrawMessageParam( GameObject, null );
                    SingletonBehavior<MessageSystem>.Instance.drawMessage( messageID, messageParam, true );
                    _IsSeqMessageEnd = true;
                }
            };
        }

        /// <summary>
        /// 針投与!ループ.
        /// </summary>
        private void processJackFinishLoop(MotionDelegate.AddTagHandlerParam param)
        {
            // Same two-line pattern as processJackFinish with different lines and no scene
            // changes.
            param.Hashes.Add(Em8100MotionHash.Tag.EventActionState.JackEventFinishLoop);

            MessageSystem.Handle _MessageHandle = null;
            TinyTimer _MessageTimer = new TinyTimer();
            float _MessageDelay = 6.0f;

            bool _IsSeqMessageEnd = false;

            param.Enter = (arg) =>
            {
                // メッセージ先に出す.
                System.Guid messageID = via.gui.MsgID.c35_pl0050_0410;
                // The stored handle is the closure's own local, not the class's MessageHandle.
                var messageParam = new DrawMessageParam( GameObject, null );
                _MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage( messageID, messageParam, true );
                _MessageTimer.set(_MessageDelay, false, TinyTimer.Mode.Up);
            };

            param.Run = (arg) =>
            {
                // メッセージ指定遅らす.
                if (_MessageTimer.checkUpdate(false) && !_IsSeqMessageEnd)
                {
                    // Drawn once, 6 s after Enter, and not again on later entries.
                    System.Guid messageID = (via.gui.MsgID.c35_em3450_0420);
                    var messageParam = new DrawMessageParam( GameObject, null );
                    SingletonBehavior<MessageSystem>.Instance.drawMessage( messageID, messageParam, true );
                    _IsSeqMessageEnd = true;
                }
            };
        }

        private void processJackFinishSuccess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em8100MotionHash.Tag.EventActionState.JackEventFinishSuccess);

            // These are per-process closure state; _IsDeleteEnd is not reset on Enter.
            GameObject _Syringe = null;
            GameObject _PLObj = null;
            float _DeleteFrame = 245.0f;
            bool _IsDeleteEnd = false;

            param.Enter = (arg) =>
            {
                // The syringe is attached to the player's weapon joint with zero offset, then
                // detached and hidden at motion frame 245.
                _Syringe = ObjectManager.Instance.findObject(new ObjectID(Group.Prop, "sm0382_DybbukMedicine_Event_Use"));
                // Both objects must exist for the syringe to be attached; the death timeline is
                // kicked either way.
                _PLObj = ObjectManager.Instance.getPlayer();
                if(_Syringe != null && _PLObj != null)
                {
                    Util.connectParent(_PLObj, _Syringe, false);
                    Util.setActive(_Syringe, true);
                    // Parenting uses the weapon joint name, and the local transform is zeroed so
                    // the syringe sits exactly on it.
                    _Syringe.Transform.ParentJoint = "R_Wep";
                    _Syringe.Transform.LocalPosition = vec3.Zero;
                    _Syringe.Transform.LocalRotation = via.Quaternion.Identity;
                }

                // 死亡演出.
                if(DeadTimeLineKicker != null)
                {
                    // The death timeline starts on entry, in parallel with the success motion.
                    DeadTimeLineKicker.requestKick();
                }
            };

            param.Run = (arg) =>
            {
                // If the syringe was not found, the removal step is skipped but the motion-end
                // check still runs.
                if(_Syringe != null)
                {
                    // 針消す.
                    if(!_IsDeleteEnd)
                    {
                        // Removal waits for the layer-0 motion frame to reach _DeleteFrame (245).
                        if(myMotionManager.getMotionFrame(0) >= _DeleteFrame)
                        {
                            Util.disconnectParent(_Syringe);
                            Util.setActive(_Syringe, false);
                            // The flag keeps the detach and deactivate from repeating on later
                            // frames.
                            _IsDeleteEnd = true;
                        }
                    }
                }

                // アニメーション最終.
                if(myMotionManager.isMotionEnd(arg.LayerIndex))
                {
                    // Death is finalized only when the success motion ends. This call runs on
                    // every frame after that while the process stays active.
                    finishDead(true, true);
                }
            };
        }

        #endregion
    }
}
