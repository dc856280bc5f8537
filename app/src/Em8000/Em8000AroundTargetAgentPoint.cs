/*
 * Holds one standing point around a target, made of a fixed direction and distance group, plus the
 * result of a navigation path query toward that point. setup turns the direction enum into a unit
 * vector and fills in a default alias, and resetParameter clears every query result.
 * notifyQueryStart marks a query as pending and chooses whether to raycast; then the delegate from
 * getSuccessHandler or getFailHandler fills in or clears the node position, start position, blend
 * position and the optional raycast ground hit. Result fields are read and written under LockObj
 * through the lowercase properties, so other threads can read them.
 */
using static app.AI.AINavigationHelper;
using app.AI;
using via;
using via.attribute;
using via.navigation;
using via.navigation.map;
using app.Collision;

//---------------------------------------------------------
// ターゲット周辺エージェントへの誘導を行うコンポーネント
//---------------------------------------------------------
namespace app.Em8000
{
    /// <summary>
    /// A serialized point that tells where one agent should stand relative to the target. Its query
    /// state is guarded by LockObj.
    /// </summary>
    public class Em8000AroundTargetAgentPoint : DoomsBehavior
    {
        // IsActive 有効フラグ
        [DataMember]
        internal bool IsActive = true;

        // Alias 識別用文字列
        [DataMember]
        internal string Alias = "";

        // エージェントがターゲットからどちらの方向にいればよいか
        [DataMember]
        internal Em8000AroundTargetAgent.Direction Direction;

        // エージェントがターゲットからどの距離グループにいればよいか
        [DataMember]
        internal Em8000AroundTargetAgent.DistanceGroup DistanceGroup;

        // 上記方向ベクトル値定義用辞書
        private static readonly System.Collections.Generic.Dictionary<Em8000AroundTargetAgent.Direction, vec3> DictDirectionVector = new System.Collections.Generic.Dictionary<Em8000AroundTargetAgent.Direction, vec3>()
        {
            { Em8000AroundTargetAgent.Direction.Front     , new vec3( 0,0,1) }
            ,{ Em8000AroundTargetAgent.Direction.Back     , new vec3( 0,0,-1) }
            ,{ Em8000AroundTargetAgent.Direction.Left     , new vec3( 1,0,0) }
            ,{ Em8000AroundTargetAgent.Direction.Right    , new vec3(-1,0,0) }
            ,{ Em8000AroundTargetAgent.Direction.FrontLeft, new vec3( 1,0,1) }
            ,{ Em8000AroundTargetAgent.Direction.FrontRight,new vec3(-1,0,1) }
            ,{ Em8000AroundTargetAgent.Direction.BackLeft , new vec3( 1,0,-1) }
            ,{ Em8000AroundTargetAgent.Direction.BackRight, new vec3(-1,0,-1) }
        };

        // ターゲット位置から向くべき方向ベクトル
        private vec3 NormalizedDirection = vec3.Zero;

        // 引き寄せ先ノード位置
        private vec3? NodePos = null;

        // 引き寄せ開始位置
        private vec3? PointPos = null;

        // 引き寄せ中位置
        private vec3? BlendPos = null;

        // 引き寄せ先ノード法線
        private vec3? NodeNormal = null;

        // レイキャストによる補正後接地位置
        private vec3? RayCastPos = null;

        // レイキャストによる補正後接地法線
        private vec3? RayCastNormal = null;

        // ロック用オブジェクト
        private object LockObj = new object();

        // レイキャスト使用フラグ
        private bool IsUseRayCast = false;

        // クエリ中フラグ
        private bool IsQueryPath = false;

        // パス認識フラグ
        private bool HasPath = false;

        // レイキャスト補正成功フラグ
        private bool HasRayCastPos = false;


        //------------------------------------------
        // 以下スレッドから参照可能な変数にアタッチ
        //------------------------------------------

        // 向くべき方向ベクトル取得
        internal vec3 normalizedDirection
        {
            get
            {
                // Read without the lock; in this class only setup writes NormalizedDirection.
                return NormalizedDirection;
            }
        }

        // レイキャスト成功フラグ取得
        internal bool hasRayCastPos
        {
            get
            {
                bool ret;
                // Copying into a local under the lock gives the caller one consistent read of the
                // field.
                lock ( LockObj ) ret = HasRayCastPos;
                return ret;
            }

            // The setter is private, so only resetParameter and the two handlers change this flag.
            private set
            {
                lock ( LockObj ) HasRayCastPos = value;
            }
        }

        // レイキャストによる補正後接地位置取得
        internal vec3? rayCastPos
        {
            get
            {
                vec3? ret;
                lock ( LockObj ) ret = RayCastPos;
                return ret;
            }

            private set
            {
                lock ( LockObj ) RayCastPos = value;
            }
        }

        // レイキャストによる補正後接地法線取得
        internal vec3? rayCastNormal
        {
            get
            {
                vec3? ret;
                lock ( LockObj ) ret = RayCastNormal;
                return ret;
            }

            private set
            {
                lock ( LockObj ) RayCastNormal = value;
            }
        }

        // クエリ中フラグ取得
        internal bool isQueryPath
        {
            get
            {
                bool ret;
                lock ( LockObj ) ret = IsQueryPath;
                return ret;
            }

            private set
            {
                lock ( LockObj ) IsQueryPath = value;
            }
        }

        // パス認識フラグ取得
        internal bool hasPath
        {
            get
            {
                bool ret;
                lock ( LockObj ) ret = HasPath;
                return ret;
            }

            private set
            {
                lock ( LockObj ) HasPath = value;
            }
        }

        // 引き寄せ先ノード位置取得
        internal vec3? nodePos
        {
            get
            {
                vec3? ret;
                lock ( LockObj ) ret = NodePos;
                return ret;
            }

            private set
            {
                lock ( LockObj ) NodePos = value;
            }
        }

        // 引き寄せ開始位置取得
        internal vec3? pointPos
        {
            get
            {
                vec3? ret;
                lock ( LockObj ) ret = PointPos;
                return ret;
            }

            // Unlike the result properties above, this setter is internal, so other code in the
            // assembly can overwrite the start position.
            set
            {
                lock ( LockObj ) PointPos = value;
            }
        }

        // 引き寄せ中位置取得
        internal vec3? blendPos
        {
            get
            {
                vec3? ret;
                lock ( LockObj ) ret = BlendPos;
                return ret;
            }

            set
            {
                lock ( LockObj ) BlendPos = value;
            }
        }

        // 引き寄せ先ノード法線取得
        internal vec3? nodeNormal
        {
            get
            {
                vec3? ret;
                lock ( LockObj ) ret = NodeNormal;
                return ret;
            }

            set
            {
                lock ( LockObj ) NodeNormal = value;
            }
        }

        // セットアップ
        internal void setup()
        {
            // An unmapped Direction logs an error and falls back to +Z, so NormalizedDirection is
            // not left at zero after setup.
            if ( ( DictDirectionVector.ContainsKey( this.Direction ) ) == false )
            {
                via.debug.errorLine("[" + this.GetType().ToString() + "]DictDirectionVector.ContainsKey( Direction) == false !! : NormalizedDirection seted to vec3.AxisZ" );
                NormalizedDirection = vec3.AxisZ;
            }
            else
            {
                // In the table, Left is +x and Right is -x. Diagonals have length √2, so
                // normalizing matters: (1,0,1) becomes about (0.707,0,0.707).
                this.NormalizedDirection = MathEx.normalize( DictDirectionVector[this.Direction] );
            }
            // An empty Alias is built from the DistanceGroup and Direction names joined by an
            // underscore, and a non-empty Alias is kept.
            if( Alias=="" )
                this.Alias = this.DistanceGroup.ToString()+"_"+this.Direction.ToString();
        }

        // パラメータ初期化
        internal void resetParameter()
        {
            // The property setters lock LockObj again. C# locks are reentrant on the same thread,
            // so this does not deadlock, and the outer lock lets readers see the whole reset at
            // once.
            lock ( LockObj )
            {
                this.hasRayCastPos = false;
                this.rayCastPos = null;
                this.rayCastNormal = null;
                this.isQueryPath = false;
                this.hasPath = false;
                this.nodePos = null;
                this.pointPos = null;
                this.blendPos = null;
                this.nodeNormal = null;
                this.IsUseRayCast = false;
            };
        }

        // 探索成功時のハンドラ取得
        internal DelegateExistPathSuccess getSuccessHandler()
        {
            // The delegate is bound to this instance, so the handler writes into this point's
            // fields.
            return handlerSuccess;
        }

        // 探索失敗時のハンドラ取得
        internal DelegateExistPathFail getFailHandler()
        {
            return handlerFail;
        }

        // 探索開始通知
        internal void notifyQueryStart( bool isUseRayCast )
        {
            lock ( LockObj )
            {
                this.isQueryPath = true;
                // Remembered for handlerSuccess, which raycasts only when this is true.
                this.IsUseRayCast = isUseRayCast;
            }
        }

        // パス探索成功時処理(呼び出し時点でLockされているはず)
        private void handlerSuccess( via.navigation.map.PathInfo pathInfo )
        {
            lock ( LockObj )
            {
                this.hasPath = true;
                // 引き寄せ先ノード
                NodeInfo nodeInfo = pathInfo.Node[ (int)pathInfo.getNodeCount() - 1 ];

                // The last node of the path is the pull target.
                this.nodePos = nodeInfo.Pos;
                // The start position is where this component's GameObject stands when the handler
                // runs.
                this.pointPos = this.GameObject.Transform.Position;
                // The blend position keeps the start's x and z but takes the node's height: start
                // (2,0,5) and node (3,1.5,4) give (2,1.5,5).
                this.blendPos = ( this.nodePos != null && this.pointPos != null ) ? new vec3?( new vec3( this.pointPos.Value.x, this.nodePos.Value.y, this.pointPos.Value.z ) ) : null;
                this.nodeNormal = nodeInfo.Normal;

                this.isQueryPath = false;
                // Earlier raycast results are cleared first, so a miss or a skipped raycast leaves
                // hasRayCastPos false.
                this.hasRayCastPos = false;
                this.rayCastPos = null;
                this.rayCastNormal = null;

                if( IsUseRayCast==true )
                {
                    if( this.blendPos != null )
                    {
                        CollisionSystem.HitResult result = new CollisionSystem.HitResult();
                        // The ray runs from 1 unit above to 1 unit below the blend position
                        // against terrain, so blend y=1.5 casts from 2.5 down to 0.5. Ground
                        // further off is not found.
                        bool hit = SingletonBehavior<CollisionSystem>.Instance.castRay( this.blendPos.Value+new vec3(0,1,0), this.blendPos.Value-new vec3(0,1,0), ref result, CollisionSystem.Filter.TerrainCheckDefault, false );
                        if ( hit == true )
                        {
                            // The ground position and normal are stored only on a hit.
                            this.hasRayCastPos = true;
                            this.rayCastPos = result.Position;
                            this.rayCastNormal = result.Normal;

                        }
                    }
                }
            }
        }

        // パス探索失敗時処理(呼び出し時点でLockされているはず)
        private void handlerFail( FailReport failReport )
        {
            // Failure clears the pending flag and every result, like resetParameter, but leaves
            // IsUseRayCast as it was.
            lock ( LockObj )
            {
                this.hasPath = false;
                this.nodePos = null;
                this.pointPos = null;
                this.blendPos = null;
                this.nodeNormal = null;
                this.isQueryPath = false;
                this.hasRayCastPos = false;
                this.rayCastPos = null;
                this.rayCastNormal = null;
            };
        }

        // デバッグ用出力
        internal void debugDraw()
        {
        }
    }
}
