/*
 * Drives physics capsules from the spheres an effect reports, frame by frame. The static create
 * checks a RequestSetCollider and an inclusive ID range, finds or adds one EffectSphereCollider on
 * that collider's GameObject, and registers a Requester; several calls on one GameObject share the
 * component, each adding a Requester. On every lateUpdate, under a lock on Requesters, each
 * Requester copies its container's spheres into the capsule shapes at consecutive request-set IDs.
 * Inactive Requesters are then removed, and the component disables itself once none remain, until
 * register enables it again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;


using app;
using via;
using via.physics;

namespace app
{
/// <summary>
/// エフェクトと連動して当たり判定を生成するBehavior
/// </summary>
public class EffectSphereCollider : via.Behavior
{
        #region データ
        /// <summary>
        /// 登録されているリクエスト一覧
        /// </summary>
        private List<Requester> Requesters = new List<Requester>();
        #endregion

        #region ==クラス==
        /// <summary>
        /// [ID: 動作一つにつき一つ生成するヘルパクラス
        /// </summary>
        class Requester 
        {
                #region ==変数：フラグ==
                /// <summary>
                /// [ID: アクティブかどうかを返すフラグ
                /// </summary>
                public bool isActive
                { get; private set; }
                #endregion

                #region ==変数：Collisionへの登録に使うデータ==
                /// <summary>
                /// Target whose request sets receive the capsule shapes; cleared by deactivate.
                /// </summary>
                via.physics.RequestSetCollider RequestSet;

                /// <summary>
                /// Source of the sphere positions and radii, polled on each update.
                /// </summary>
                ISimpleEffectContainer          Container;

                /// <summary>
                /// -1 means not yet read. It is filled once from maxEffectSphereNum on the first
                /// update after the container has started, and is used only to check the ID range.
                /// </summary>
                int                             MaxSphereNum = -1;

                /// <summary>
                /// Inclusive ID range; create has already ensured StartID &lt;= EndID &lt;
                /// NumRequestSets.
                /// </summary>
                uint                            StartID;
                uint                            EndID;

                /// <summary>
                /// When true, spheres sharing an allocationKey are chained into a run of connected
                /// capsules.
                /// </summary>
                bool                            IsContinuous;
                #endregion

                #region メソッド

                #region ==コンストラクタ==
                /// <summary>
                /// [ID: エフェクトをCollisionに登録する
                /// </summary>
                public Requester(via.physics.RequestSetCollider requestSet, ISimpleEffectContainer container, uint start, uint end, bool isContinuous)
                {
                        // No validation here; register, reached only from create, runs after
                        // create has rejected bad colliders and ranges.
                        Container   = container;
                        RequestSet  = requestSet;
                        StartID     = start;
                        EndID       = end;
                        IsContinuous = isContinuous;

                        //アクティブ
                        isActive = true;
                }
                #endregion

                #region ==更新と情報の取得==
                /// <summary>
                /// [ID: 更新
                /// </summary>
                public void update()
                {
                        //アクティブでなければ処理しない
                        if (!isActive) {
                                // Once deactivated, a Requester stays inert; nothing in this class
                                // sets isActive back to true.
                                return;
                        }

                        //エフェクトの情報１つ１つをCollisionに登録する
                        if (
                                Container == null            ||
                                Container.isFinished         ||
                                RequestSet == null           ||
                                !RequestSet.Valid
                        ){
                                //参照がnullまたは無効化されている場合はリクエスト破棄
                                deactivate();
                                // The cleared Requester is dropped by the RemoveAll in the
                                // component's lateUpdate in this same frame.
                                return;
                        }

                        //開始前は処理しない
                        if (Container.isBeforeStart) {
                                // Waiting is not failure: the Requester stays active and retries
                                // next frame, and MaxSphereNum is not read before the container
                                // starts.
                                return;
                        }

                        //設定されている情報数を確認する
                        if (MaxSphereNum < 0) {
                                //登録されているエフェクトプロバイダから
                                //情報数の最大値を取得し、
                                //当たり判定を登録する番号数が十分足りるか確認する
                                MaxSphereNum = (int)Container.maxEffectSphereNum;

                                //0がかえってきたら処理しない
                                if (MaxSphereNum <= 0) {
                                        // An effect reporting no spheres ends the Requester for
                                        // good.
                                        deactivate();
                                        return;
                                }
                                //登録するSphereの数が足りない場合対応できない可能性がある警告を出しておく
                                if ((EndID - StartID + 1) < MaxSphereNum) {
                                        // Fires at most once, because MaxSphereNum is read once.
                                        // E.g. StartID 2 and EndID 5 give 4 slots; a MaxSphereNum
                                        // of 6 warns, and each frame then writes at most 4
                                        // spheres.
                                        debug.errorLine("{0} にエフェクトから出すための十分な数の当たりが登録されていません。処理は続行しますが、当たりが出ない可能性があります。StartID:{1} EndID:{2} 最低必要数:{3}"
                                                ,RequestSet.GameObject.Name ,StartID, EndID, MaxSphereNum);
                                }
                        }

                        //エフェクトプロバイダで表示しているSphereの情報を登録する
                        {
                                // Sphere i of the ordered list goes to request-set ID StartID + i.
                                uint setID = this.StartID;

                                // Read once per update; the same sphere list feeds both modes.
                                var effectResult    = Container.effectSpheres;
                                // Rebuilt each frame, so ordering never carries over between
                                // updates.
                                List<EffectSphereHolder.SphereInfo> sortedResult = new List<EffectSphereHolder.SphereInfo>();
                                
                                // Example: spheres A(no 2), B(no 0), A(no 1) split into A:[2,1]
                                // and B:[0]. A sorts to [1,2], and the groups are appended in
                                // dictionary enumeration order, e.g. [A1, A2, B0].
                                if(IsContinuous)
                                {
                                        //連続球は隣どうしをCapsuleでつなぐため、allocationKeyごとに世代順に並べる

                                        //(1)表示している球情報のリストを子リストAllocationKeyごとにわける
                                        Dictionary <System.Object,List<EffectSphereHolder.SphereInfo>> devidedResult = new Dictionary<System.Object,List<EffectSphereHolder.SphereInfo>>();
                                        foreach (var sphereInfo in effectResult) 
                                        {
                                                // Grouping uses the dictionary's default equality on
                                                // object, so spheres with equal keys share one
                                                // group.
                                                System.Object currentKeyObject = sphereInfo.allocationKey;
                                                List<EffectSphereHolder.SphereInfo> currentSphereList;
                                                
                                                //すでにキーのリストがあるか確かめる(なかったら追加しておく)
                                                if(!devidedResult.TryGetValue(currentKeyObject, out currentSphereList))
                                                {
                                                        // The first sphere with a new key creates that key's
                                                        // group.
                                                        currentSphereList = new List<EffectSphereHolder.SphereInfo>();
                                                        devidedResult.Add(currentKeyObject, currentSphereList);
                                                }
                                                
                                                //該当キーのリストに球情報を登録
                                                currentSphereList.Add(sphereInfo);
                                        }
                                        
                                        //(2)子リストの中で世代順にソートをかけてから、親リストに球情報を登録する
                                        foreach(var group in devidedResult.Values)
                                        {
                                                // Sorts ascending by no; equal values compare as 0,
                                                // and List.Sort does not keep their input order.
                                                group.Sort((EffectSphereHolder.SphereInfo a,EffectSphereHolder.SphereInfo b) => {
                                                        if (a.no < b.no) return -1;
                                                        else if(a.no > b.no) return 1;
                                                        else return 0;
                                                        });

                                                // Groups are appended whole, so the spheres of one
                                                // key stay adjacent, which the look-ahead at the
                                                // next sphere relies on.
                                                foreach(var sphereInfo in group)
                                                {
                                                        sortedResult.Add(sphereInfo);
                                                }
                                        }
                                        
                                }//if(IsContinuous)
                                else
                                {
                                        //世代順にソートをかけなくても良い場合、エフェクトクラスで作られたものをそのまま採用する
                                        sortedResult.AddRange(effectResult);
                                }

                                //情報リスト通りに当たり情報を反映する
                                for (int i = 0; i < sortedResult.Count; i++) {
                                        //リクエストセット上に、対応するリクエストIDを作る
                                        RequestSet.registerRequestSet(setID);

                                        //リクエストセットを登録したら、対応する当たりが登録されているか確認する。
                                        if (RequestSet.getNumCollidables(setID) == 0) {
                                                //登録されていなかったら、何もしない
                                                debug.errorLine("{0} の持つ当たりの ID:{1} に形状が登録されていないため、エフェクトに当たりをつけられません", RequestSet.GameObject.Name,setID);
                                        }
                                        else {
                                                //カプセル当たりを取得して、登録情報を更新する
                                                via.physics.Collidable collidableData   = RequestSet.getCollidable(setID, 0);
                                                // Only the first collidable of each ID is used. An
                                                // ID with none was reported above and skipped, but
                                                // setID still advances, so that sphere is dropped
                                                // rather than moved to the next ID.
                                                via.physics.Collider collider           = collidableData as via.physics.Collider;

                                                //形状を直接更新する
                                                collider.UpdateShape = false;
                                                
                                                //当たり判定の形状を取得
                                                var shape = collidableData.TransformedShape;

                                                // Shapes other than Capsule are reported and
                                                // skipped; as with an empty ID, the sphere's slot is
                                                // still used up.
                                                if (shape.ShapeType != ShapeType.Capsule) {
                                                        //Capsule以外はサポートしない
                                                        debug.errorLine("{0} の持つ当たりの ID:{1} の形状が Capsuleでないため、エフェクトに当たりをつけられません", RequestSet.GameObject.Name, setID);
                                                }
                                                else {
                                                        var sphereShape = shape as via.physics.CapsuleShape;

                                                        //当たり判定の位置情報を決定
                                                        var sphereInfo  = sortedResult[i];

                                                        //リソース接続してるなら次のSphereとCapsuleをつなげる
                                                        if (IsContinuous) 
                                                        {
                                                                // Each capsule starts at its sphere's current
                                                                // position; the end point depends on what follows in
                                                                // the sorted list.
                                                                sphereShape.PosA = sphereInfo.position;

                                                                //次の球があり、
                                                                //次の球とリソースが同じ場合は座標を次の球と接合する
                                                                if (i < sortedResult.Count - 1)
                                                                {
                                                                        // Compared with ==, which on object is reference
                                                                        // equality. Continuing the example, A1's capsule
                                                                        // runs from A1 to A2.
                                                                        if (sortedResult[i + 1].allocationKey == sphereInfo.allocationKey) 
                                                                        {
                                                                                sphereShape.PosB = sortedResult[i + 1].position;
                                                                        }
                                                                        else 
                                                                        {
                                                                                //次の球が別のリソースなら、終了点を位置とする
                                                                                if (!sphereInfo.isLast)
                                                                                {
                                                                                        // Last sphere of a group that is followed by another
                                                                                        // group, such as A2 in the example: it ends at
                                                                                        // startPosition unless isLast is set, and then at
                                                                                        // oldPosition.
                                                                                        sphereShape.PosB = sphereInfo.startPosition;
                                                                                }
                                                                                else 
                                                                                {
                                                                                        sphereShape.PosB = sphereInfo.oldPosition;
                                                                                }
                                                                        }
                                                                }
                                                                else {
                                                                        //次の球がないので、終了点を位置とする
                                                                        if (!sphereInfo.isLast)
                                                                        {
                                                                                // Same end-point rule for the final sphere in the
                                                                                // list, such as B0 in the example.
                                                                                sphereShape.PosB = sphereInfo.startPosition;
                                                                        }
                                                                        else 
                                                                        {
                                                                                sphereShape.PosB = sphereInfo.oldPosition;
                                                                        }
                                                                }
                                                        }// if(IsContinuous)
                                                        else
                                                        {
                                                                //リソース接続不要型の時は
                                                                //そのままSphereシェイプとしてCapsuleを作る
                                                                sphereShape.PosA = sphereInfo.position;
                                                                // Each sphere becomes its own capsule from position
                                                                // to oldPosition; allocationKey and order play no
                                                                // part.
                                                                sphereShape.PosB = sphereInfo.oldPosition;
                                                        }

                                                // The radius is applied in both modes.
                                                sphereShape.Radius = sphereInfo.radius;
                                                }// if(shape.ShapeType != ShapeType.Capsule)
                                        }

                                        //当たり判定へのリクエストIDを更新
                                        setID++;
                                        //setIDがユーザー指定の値を超えていたら
                                        if (setID > EndID) {
                                                // Stops after EndID, so at most EndID - StartID + 1
                                                // spheres are written; e.g. IDs 3..4 with 5 spheres
                                                // fill only 3 and 4. IDs past the list's length keep
                                                // whatever shapes they had.
                                                break;
                                        }
                                }
                        }
                }//update
                #endregion//更新と情報の取得

                #region ==処理==
                /// <summary>
                /// [ID: 処理を終了する
                /// </summary>
                private void deactivate()
                {
                        // Drops both references so the Requester holds nothing once it is removed.
                        isActive = false;
                        RequestSet = null;
                        Container = null;
                }
                #endregion

                #endregion
        }
        #endregion

        #region メソッド

        #region ==静的==
        /// <summary>
        /// A null or invalid collider is ignored silently, while range errors are logged.
        /// isContinuous defaults to false, which gives unconnected capsules.
        /// </summary>
        public static void create(via.physics.RequestSetCollider requestSetCollider, ISimpleEffectContainer container, uint startID, uint endID, bool isContinuous = false)
        {
                if (requestSetCollider == null) {
                        return;
                }
                if (!requestSetCollider.Valid) {
                        return;
                }
                //startIDがendIDより大きい時
                if (startID > endID) {
                        // E.g. startID 5 with endID 3 is rejected before any component is created.
                        debug.errorLine("EffectSphereCollider : startID は endID 以下の値にして下さい");
                        return;
                }
                // IDs count from zero: a collider with 8 request sets accepts endID up to 7.
                if (requestSetCollider.NumRequestSets <= endID) {
                        debug.errorLine("EffectSphereCollider : 指定されたRequestSetColliderが十分な数の当たりを持っていません");
                        return;
                }

                EffectSphereCollider thisObj;

                //指定されたGameObjectにEffectSphereColliderが登録されているか確認する
                thisObj = requestSetCollider.GameObject.getComponent<EffectSphereCollider>();
                //なければ作成する
                if (thisObj == null) {
                        // Every create on this GameObject reuses the same component, which then
                        // holds one Requester per call.
                        thisObj = requestSetCollider.GameObject.createComponent<EffectSphereCollider>();
                }

                //リクエストを登録する
                thisObj.register(requestSetCollider, container, startID, endID, isContinuous);
        }//create

        /// <summary>
        /// [ID: 指定したエフェクト一つを、格納しているRequestSetColliderの当たりへ配属させる「リクエスト」を登録する
        /// </summary>
        private void register(via.physics.RequestSetCollider collider, ISimpleEffectContainer container, uint startID, uint endID, bool isContinuous)
        {
                Requester request;

                lock (Requesters)
                {
                        // Constructing and adding under the lock keeps the list consistent with
                        // the locked loop in lateUpdate.
                        request = new Requester(collider, container, startID, endID, isContinuous);
                        // Enabling after adding restarts processing if an earlier lateUpdate
                        // disabled the component because the list was empty.
                        Requesters.Add(request);

                        //登録後、処理を有効化しておく..
                        activate();
                }
        }
        #endregion


        #region processing--------

        public override void lateUpdate()
        {
                base.lateUpdate();

                // Updates, removal and the empty check happen under one lock, so a Requester
                // deactivated during update is removed in the same pass.
                lock (Requesters)
                {
                        //リクエストを順次更新する
                        foreach (Requester requester in Requesters)
                        {
                                // Each update may deactivate its Requester. The list is not
                                // changed inside this loop, only by the RemoveAll after it.
                                requester.update();
                        }

                        //無効になったリクエストは消す
                        Requesters.RemoveAll(requester => !requester.isActive);

                        //登録残数が0なら、本体の処理を停止
                        if (Requesters.Count == 0)
                        {
                                // Disabled once empty; register re-enables the component when a
                                // new request arrives.
                                deactivate();
                        }
                }
        }
        /// <summary>
        /// 処理を有効化する
        /// </summary>
        private void activate()
        {
                Enabled = true;
        }

        /// <summary>
        /// 処理を停止する
        /// </summary>
        private void deactivate()
        {
                Enabled = false;
        }
        #endregion

        #endregion

}

}
