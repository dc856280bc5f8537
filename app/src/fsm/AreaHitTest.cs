/*
 * Checks each frame in preupdate whether a target of the chosen kind is inside or outside an area
 * object, and ends the action once the chosen condition holds. setInit finds the area object,
 * taking AreaHitObj first and then AreaHitObjContainer, and caches its AreaHitObj component.
 * preupdate calls setInit again while the object is missing. AreaHitManager answers the in-area
 * question using the target kind's name.
 */
using System;
using System.Runtime.Serialization;
using DataMember = via.attribute.DataMemberAttribute;
using via;
using via.fsm;
using via.attribute;
using via.motion;
using via.physics;


namespace app.fsm {
    /// <summary>
    /// AreaのInOut検知専用
    /// </summary>
    [DisplayName("appFsm.AreaHitTest")]
    public class AreaHitTest : via.fsm.Action {
        /// <summary>
        /// These member names are passed through ToString to AreaHitManager, so renaming a member
        /// changes the key used in the query.
        /// </summary>
        public enum TargetParam {
            Player,
            Enemy
        }

        public enum TestTypeParam {
            InArea,
            OutArea,
        };

        /// <summary>
        /// 対象を直接指定
        /// </summary>
        public GameObjectRef AreaHitObj;
        protected GameObject AreaHitObjObj;

        /// <summary>
        /// 対象をキャラクタマネージャから探して指定するためのContainer
        /// </summary>
        [DataMember]
        private ObjectManager.SelectableContainerObjectName AreaHitObjContainer = new ObjectManager.SelectableContainerObjectName();

        /// <summary>
        /// Cached component. While it is null, preupdate does nothing. setInit is retried only
        /// while the object itself is missing, not when the object exists but lacks the component.
        /// </summary>
        private AreaHitObj _AreaHitCompo;
        /// <summary>
        /// チェック対象（エリア内、エリア外）
        /// </summary>
        [Description("チェックタイプ")]
        public TestTypeParam TestType = TestTypeParam.OutArea;

        [Description("ターゲットタイプ")]
        public TargetParam TargetType = TargetParam.Enemy;

        //開始
        public override void start(ActionArg arg) {
            setInit(arg);
        }

        //毎フレーム
        public override void preupdate(ActionArg arg) {
            //すでに処理が終わっているならば抜ける
            if (arg.DoneAction) {
                return;
            }
            if (AreaHitObjObj == null) {
                setInit(arg);
            }
            if (_AreaHitCompo != null) {
                //判定フラグ
                bool isMatched = false;
                switch (TestType) {
                    case TestTypeParam.InArea:
                        //エリア内にいるか
                        if (SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj(TargetType.ToString(), _AreaHitCompo)) {
                            isMatched = true;
                        }
                        break;
                    // OutArea is the negation of the InArea query. With the defaults OutArea and
                    // Enemy, the action ends on the first frame in which "Enemy" is not staying in
                    // the area.
                    case TestTypeParam.OutArea:
                        //エリア外にいるか
                        if (SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj(TargetType.ToString(), _AreaHitCompo) == false) {
                            isMatched = true;
                        }
                        break;
                }
                if (isMatched) {
                    //アクションEnd
                    arg.notifyActionEnd();
                }
            }
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        /// <param name="arg"></param>
        private void setInit(ActionArg arg) {
            //プレイヤーを基本で取ってくる
            GameManager.getGameObject(this.AreaHitObj, ref AreaHitObjObj);

            //対象がNULLならばターゲットを指定して検索
            if (AreaHitObjObj == null) {
                GameManager.getCharacter(null, AreaHitObjContainer, ref AreaHitObjObj);
            }

            //それでも取得できてねぇのか？
            if (AreaHitObjObj == null) {
                return;
            }

            _AreaHitCompo = AreaHitObjObj.getComponent<AreaHitObj>();

            if (_AreaHitCompo == null) {
                // A found object without the component only logs this error; preupdate then never
                // matches, and the action stays running.
                via.debug.errorLine("トリガーインアクションのコンポーネントが無い！！ ");
            }

        }

    }
}
