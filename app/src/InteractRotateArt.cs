/*
 * Runs a manual interaction that turns a linked art object one step about its local z axis and
 * reports whether the resulting step count matches SuccessNum. doAwake resolves the art object,
 * the sound container and the lights, and creates a single four-step ArtParam. setInteract starts
 * a session only when none is running: it moves NowState to Init and registers with
 * InteractManager. Each lateUpdate first animates any moving ArtParam and then advances the state:
 * Init starts a right turn, the end of that turn leads to Exit, and Exit calls InteractClose to
 * set ReturnSuccess before releasing the manager.
 */
using System;
using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// 美術品回転インタラクト
    /// </summary>
    public class InteractRotateArt : InteractObjectBase
    {
        /// <summary>
        /// 管理状態
        /// </summary>
        public enum ArtState
        {
            /// <summary>
            /// NotStart is the value NowState holds before the first interaction, and the switch in
            /// lateUpdate does nothing for it.
            /// </summary>
            NotStart = 0,   //状態無し
            Init,   //初期設定
            /// <summary>
            /// RotLeft and RotRight set the sign of the animation in lateUpdate, and whether RotNum
            /// is incremented or decremented when a step completes.
            /// </summary>
            RotLeft, //左回転
            RotRight,    //右回転
            Exit, //終了
        };

        /// <summary>
        /// 現在の状態
        /// </summary>
        private ArtState NowState;
        /// <summary>
        /// 回転スピード
        /// </summary>
        [via.attribute.HideAttribute]
        public float RotateSpeed = 15;     //回転速度

        /// <summary>
        /// 成功したか
        /// </summary>
        [via.attribute.HideAttribute]
        public bool ReturnSuccess = false;
        /// <summary>
        /// 終了した
        /// </summary>
        [via.attribute.HideAttribute]
        public bool IsReturn = false;
        /// <summary>
        /// プレハブ用
        /// </summary>
        private List<LightDetailSearch> LightDetailSearchList = new List<LightDetailSearch>();

        /// <summary>
        /// WwiseContainerApp
        /// </summary>
        private WwiseContainerApp MyWwiseContainerApp;
        /// <summary>
        /// このスクリプト参照用
        /// </summary>
        public via.GameObjectRef ArtObject;

        /// <summary>
        /// このスクリプト参照用
        /// </summary>
        protected via.GameObject ArtObjObj;

        /// <summary>
        /// Played by startInteract; doStart passes it to WwiseInit after the base start.
        /// </summary>
        public SePlayParam WwiseInteractSe = new SePlayParam();
        /// <summary>
        /// 1個ずつ行う場合に使用する
        /// </summary>
        [Serializable]
        public class ArtParam
        {
            /// <summary>
            /// 現在の回転数
            /// </summary>
            public int RotNum = 0;
            /// <summary>
            /// 最小回転数
            /// </summary>
            public int RotMin = 0;
            /// <summary>
            /// 最大回転数
            /// </summary>
            public int RotMax = 4;
            /// <summary>
            /// RotRad is the angle of one step in radians, and AddRad is how far the current step
            /// has turned, reset by rotStart. IsMove is true while a step is animating, and it is
            /// the only thing lateUpdate checks before moving the object.
            /// </summary>
            public float RotRad = 0;
            public float AddRad = 0;
            public bool IsMove = false;
            /// <summary>
            /// 作成と同時に必要な角度(deg)を計算
            /// </summary>
            /// <param name="max"></param>
            public ArtParam(int min, int max)
            {
                RotMin = min;
                RotMax = max;
                // 360 / RotMax is integer division done before the conversion. The default max of
                // 4 gives 90 degrees, about 1.5708 rad, a max of 7 gives 51 degrees, and a max of
                // zero throws DivideByZeroException.
                RotRad = via.math.deg2rad(360 / RotMax);
            }
            public void rotStart()
            {
                AddRad = 0;
                IsMove = true;
            }
            public void rotEnd()
            {
                IsMove = false;
            }
        };


        /// <summary>
        /// Only index 0 is used by initRotRight and getRotNumber, and lateUpdate reads the first
        /// AllNum entries, so the list must hold at least AllNum items; doAwake adds the single (0,
        /// 4) entry.
        /// </summary>
        public List<ArtParam> ArtParamList = new List<ArtParam>();



        /// <summary>
        /// 使用する交点数
        /// </summary>
        private int AllNum = 1;

        /// <summary>
        /// 正解回数
        /// </summary>
        public uint SuccessNum = 3; //SuccessCheckに使用するNum

        /// <summary>
        /// 初期化時
        /// </summary>
        protected override void doAwake()
        {
            _InteractCategory = Category.ManualInteract;
            _InteractType = Type.ManualSendFsmEvent;
            _SearchObject = this.GameObject;

            // If ArtObjObj stays null, lateUpdate skips the whole per-step block. A started turn
            // then leaves RotNum unchanged and IsMove true, while the state still moves on to
            // Exit.
            GameManager.getGameObject(ArtObject, ref ArtObjObj);
            //WwiseContainerApp.
            MyWwiseContainerApp = _SearchObject.getComponent<WwiseContainerApp>();
            //ライトが複数ある場合を考慮
            Util.getComponentsInChildren<LightDetailSearch>(_SearchObject, this.LightDetailSearchList);
            // The object's own LightDetailSearch is appended after the children's, so its
            // IsInteract is switched together with the others.
            LightDetailSearch _LightDetailSearch = _SearchObject.getComponent<LightDetailSearch>();
            if (_LightDetailSearch != null)
            {
                this.LightDetailSearchList.Add(_LightDetailSearch);
            }

            //開始時の回転数は0スタート
            ReturnSuccess = false;
            IsReturn = false;
            // The single ArtParam starts at RotNum 0, with four steps of 90 degrees.
            ArtParamList.Add(new ArtParam(0, 4));
            IsDispTargetKeyHelp = true;
            base.doAwake();
        }
        /// <summary>
        /// プレイヤー判定用
        /// </summary>
        /// <param name="userObject"></param>
        public override void setInteract(via.GameObject userObject)
        {
            //検索中の場合は回避　IsDetailSearchは外部で見させていない
            if (!IsDetailSearch)
            {
                // IsDetailSearch stays true from startInteract until Exit, so calls made during a
                // turn are ignored.
                _UserObject = userObject;

                startInteract(_UserObject);
            }
        }
        /// <summary>
        /// プレイヤー判定用
        /// </summary>
        /// <param name="userObject"></param>
        private void startInteract(via.GameObject userObject)
        {
            // Clears the previous outcome so that IsReturn and ReturnSuccess describe only this
            // session.
            IsReturn = false;
            ReturnSuccess = false;
            NowState = ArtState.Init;
            if (LightDetailSearchList.Count > 0)
            {
                foreach (LightDetailSearch _LightDetailSearch in LightDetailSearchList)
                {
                    _LightDetailSearch.IsInteract = true;
                }
            }
            IsDetailSearch = true;
            InteractManager.IsNowInteract = true;
            InteractManager.NowInteractObject = this;
            WwisePlaySE(WwiseInteractSe);
            FsmExecute();
            // KeyWait 0 lets the Init case start the turn on the next lateUpdate. The movement
            // loop runs before the switch, so the animation begins one frame after that.
            KeyWait = 0.0f;
        }

        /// <summary>
        /// lateUpdateだと判定が遅いのでArt位置調整以外updateファンクション
        /// </summary>
        public override void lateUpdate()
        {
            // IsAllEnd stays true unless some ArtParam is still in the middle of a step; the
            // RotLeft and RotRight cases use it to move to Exit.
            bool IsAllEnd = true;
            int _ScreenWidth = (int)via.SceneManager.MainView.Size.w;
            int _ScreenHeight = (int)via.SceneManager.MainView.Size.h;
            int _ScreenDist = (int)via.SceneManager.MainView.Size.h;
            for (int artIndex = 0; artIndex < this.AllNum; artIndex++)
            {
                // For each moving entry the angle is rebuilt from the step base RotRad * RotNum
                // plus or minus AddRad. AddRad grows by RotateSpeed / RotMax per second, so with
                // the defaults 15 / 4 = 3.75 rad/s a 1.5708 rad step takes about 0.42 s.
                if (this.ArtParamList[artIndex].IsMove)
                {
                    if (ArtObjObj != null)
                    {
                        //現在角度を獲得
                        float _ArtRot = ArtObjObj.Transform.LocalEulerAngle.z;
                        //基準角度を作成
                        float _RotRad = 0;
                        //基準角度を作成
                        _RotRad = ArtParamList[artIndex].RotRad * ArtParamList[artIndex].RotNum;
                        //移動量を加算
                        ArtParamList[artIndex].AddRad += RotateSpeed / ArtParamList[artIndex].RotMax * via.Application.ElapsedSecond;
                        //境界判定
                        if (ArtParamList[artIndex].AddRad >= ArtParamList[artIndex].RotRad)
                        {
                            //最中であれば次数をカウントする
                            if (NowState == ArtState.RotLeft)
                            {
                                // The wrap keeps RotNum within RotMin..RotMax-1: with 0 and 4,
                                // incrementing 3 gives 4, which becomes 0.
                                ArtParamList[artIndex].RotNum++;
                                if (ArtParamList[artIndex].RotNum >= ArtParamList[artIndex].RotMax)
                                {
                                    ArtParamList[artIndex].RotNum = ArtParamList[artIndex].RotMin;
                                }
                            }
                            else if (NowState == ArtState.RotRight)
                            {
                                ArtParamList[artIndex].RotNum--;
                                if (ArtParamList[artIndex].RotNum < ArtParamList[artIndex].RotMin)
                                {
                                    // Decrementing 0 gives -1, which wraps to RotMax-1 = 3.
                                    ArtParamList[artIndex].RotNum = ArtParamList[artIndex].RotMax-1;
                                }
                            }
                            // Snaps to the exact step angle so that accumulated frame time cannot
                            // overshoot. A right turn from RotNum 0 animates from 0 down to
                            // -1.5708 and then snaps to 3 * 1.5708 = 4.7124, the same orientation
                            // one full turn on.
                            _RotRad = ArtParamList[artIndex].RotRad * ArtParamList[artIndex].RotNum;
                            _ArtRot = _RotRad;
                            ArtParamList[artIndex].rotEnd();
                        }
                        else
                        {
                            // A step still in progress keeps IsAllEnd false, so the state machine
                            // keeps waiting.
                            IsAllEnd = false;
                            //最中であれば角度を決定する
                            if (NowState == ArtState.RotLeft)
                            {
                                _ArtRot = _RotRad + ArtParamList[artIndex].AddRad;
                            }
                            else if (NowState == ArtState.RotRight)
                            {
                                _ArtRot = _RotRad - ArtParamList[artIndex].AddRad;
                            }
                        }
                        // Only z is kept; x and y are written as 0 on every frame an entry moves.
                        ArtObjObj.Transform.LocalEulerAngle = new via.vec3(0, 0, _ArtRot);
                    }
                }
            }
            if (IsDetailSearch)
            {
                switch (NowState)
                {
                    case ArtState.Init:
                        if (((KeyWait <= 0.0f)))
                        {
                            KeyWait = 0.0f;

                            // Every interaction turns exactly one step to the right.
                            initRotRight();
                        }
                        break;
                    case ArtState.RotLeft:
                        if (IsAllEnd)
                        {
                            // On the frame the step completes, IsAllEnd is already true, so Exit
                            // is entered in that same frame and runs on the next lateUpdate.
                            NowState = ArtState.Exit;
                        }
                        break;
                    case ArtState.RotRight:
                        if (IsAllEnd)
                        {
                            NowState = ArtState.Exit;
                        }
                        break;
                    case ArtState.Exit:
                        if ((KeyWait <= 0.0f))
                        {
                            // InteractClose must run before IsDetailSearch is cleared, because it
                            // evaluates the result only while IsDetailSearch is true.
                            InteractClose();
                            IsReturn = true;
                            IsDetailSearch = false;
                            InteractManager.IsNowInteract = false;
                            InteractManager.NowInteractObject = null;
                            InteractManager.KeyWait = 1;
                            KeyWait = 0.0f;
                        }
                        break;
                }
            }

            // KeyWait counts down by frame time but stops once it falls to -2 or below, so it
            // stays bounded while idle.
            if (KeyWait > -2.0f)
            {
                KeyWait -= via.Application.ElapsedSecond;
            }

            base.lateUpdate();
        }

        private void initRotRight()
        {
            NowState = ArtState.RotRight;
            // Only the first ArtParam is started, whatever AllNum holds.
            ArtParamList[0].rotStart();
        }
        private void triggerSE( string triggerIdName )
        {
            // Does nothing for an empty name, or when doAwake found no WwiseContainerApp.
            if( triggerIdName != "" && MyWwiseContainerApp != null )
            {
                MyWwiseContainerApp.trigger( triggerIdName );
            }
        }
        /// <summary>
        /// 初期化後
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            WwiseInit( WwiseInteractSe );
        }

        /// <summary>
        /// 回転数を照らし合わせ
        /// </summary>
        /// <returns></returns>
        private int getRotNumber()
        {
            // Converts RotNum into the number of right steps taken from 0. With RotMax 4, RotNum
            // 3, 2 and 1 give 1, 2 and 3, and RotNum 0 gives 4, which is folded back to 0.
            int _RotNumber = ArtParamList[0].RotMax - ArtParamList[0].RotNum;
            if (_RotNumber == ArtParamList[0].RotMax)
            {
                _RotNumber = 0;
            }
            return _RotNumber;
        }

        /// <summary>
        /// インタラクト終了
        /// </summary>
        protected void InteractClose()
        {
            // The result is computed only for an active session, so a call after IsDetailSearch is
            // cleared changes nothing.
            if (IsDetailSearch)
            {
                IsReturn = true;
                // With SuccessNum 3 this holds only when RotNum is 1, that is after three right
                // turns from the start, or seven, eleven and so on.
                if (getRotNumber() == SuccessNum)
                {
                    ReturnSuccess = true; //解錠字の返答
                }
                else
                {
                    ReturnSuccess = false;
                }
                if (LightDetailSearchList.Count > 0)
                {
                    foreach (LightDetailSearch _LightDetailSearch in LightDetailSearchList)
                    {
                        _LightDetailSearch.IsInteract = false;
                    }
                }
            }
        }
        /// <summary>
        /// インタラクト強制終了
        /// </summary>
        public override void ForcedTermination()
        {
            // Records the result and releases the lights before the base termination runs.
            InteractClose();
            base.ForcedTermination();
        }
    }
}
