/*
 * Decides which background compartments are drawn from the culling zones the player is currently
 * inside. Zone components call the static add and remove methods, which update the ID lists under
 * a lock and only raise flags. doLateUpdate then runs drawProc or hideProc once, re-syncs props
 * visibility and asks EnvActivateManager to update activation. Compartments are found by UniqueId
 * through EnvCompartmentManager, and each change also toggles a matching light folder and
 * schedules the compartment's folder-update flag. Exception zones inject their referenced order
 * while culling is on hold or disabled, and requestCullingCut and requestCullingRestoration switch
 * culling off and on for all compartments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;

namespace app
{
    public class EnvCullingController : SingletonBehavior<EnvCullingController>
    {

        /// <summary>
        /// Raised by addCurrentOrder and requestCullingRestoration, and consumed in the next
        /// doLateUpdate to run drawProc.
        /// </summary>
        private bool DrawRequest = false;
        /// <summary>
        /// Raised by removeCurrentOrder, and consumed in doLateUpdate to run hideProc.
        /// </summary>
        private bool HideRequest = false;
        /// <summary>
        /// Set when the last zone is left or culling is cut. While it is set, doLateUpdate only
        /// does work if an exception request is queued.
        /// </summary>
        private bool OnHoldeRequest = false;

        [Description("背景描画カリングシステムを有効/無効設定")]
        public bool EnableEnvCulling
        {
            get
            {
                return _EnableEnvCulling;
            }
            set
            {
                _EnableEnvCulling = value;
            }
        }
        private bool _EnableEnvCulling = true;


        //現在のオーダー
        private List<EnvCullingOrder> CurrentOrderList = new List<EnvCullingOrder>();

        //描画依頼リスト
        private List<uint> RequestIDList = new List<uint>();

        //現在描画中のリスト
        private List<uint> DrawIDList = new List<uint>();

        //静的オブジェクト非表示リスト
        private List<uint> HidePropsList = new List<uint>();

        //アクティブ化背景リスト
        private List<uint> ActivateEnvSceneList = new List<uint>();

        //不可視描画除外リスト
        private List<EnvCullingExceptionOrder> ExceptionList = new List<EnvCullingExceptionOrder>();
        /// <summary>
        /// Exception zones the player has overlapped since the last late update. exceptionProc
        /// turns each into a current order and then clears this list, whereas ExceptionList holds
        /// every registered exception zone.
        /// </summary>
        private List<EnvCullingExceptionOrder> RequestExceptionList = new List<EnvCullingExceptionOrder>();

        /// <summary>
        /// Deferred application of state. The static entry points only edit lists and flags, and
        /// the visible draw changes happen here at most once per frame.
        /// </summary>
        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // 例外ゾーン用
            if (OnHoldeRequest || !EnableEnvCulling)
            {
                // Queued exception requests are processed and then fall through to the normal draw
                // and hide handling below. With none queued, nothing else happens this frame.
                if (RequestExceptionList.Count > 0)
                {
                    exceptionProc();
                }
                else
                {
                    return;
                }
            }

            bool Request = false;
            if (DrawRequest)
            {
                drawProc();
                DrawRequest = false;
                Request = true;
            }

            if (HideRequest)
            {
                hideProc();
                HideRequest = false;
                Request = true;
            }

            if (Request)
            {
                // After any draw or hide pass, props are re-synced against HidePropsList and
                // activation is refreshed.
                updatePropsDraw();
                // アクティベートがあれば一緒に制御
                if(SingletonBehavior<EnvActivateManager>.Instance != null)
                {
                    SingletonBehavior<EnvActivateManager>.Instance.updateActivate();
                }


                // Each pass turns exception zone updates back off; enableExceptionZone is the only
                // place here that turns them on.
                foreach (EnvCullingExceptionOrder eceo in _Instance.ExceptionList)
                {
                    eceo.GameObject.UpdateSelf = false;
                }

            }
        }

        /// <summary>
        /// Adds a zone the player entered. A duplicate order returns early without raising
        /// DrawRequest. Its draw IDs join RequestIDList and its hide IDs join HidePropsList. Its
        /// own draw IDs and those of every adjacent zone join ActivateEnvSceneList, so neighbours
        /// are activated but not drawn.
        /// </summary>
        public static void addCurrentOrder(EnvCullingOrder eco)
        {
            if (_Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvCullingController>._Instance)
            {
                if (!_Instance.CurrentOrderList.Contains(eco))
                {
                    _Instance.CurrentOrderList.Add(eco);
                }
                else
                {
                    return;
                }

                foreach (var DrawID in eco.DrawIDList)
                {
                    if (!_Instance.RequestIDList.Contains(DrawID))
                    {
                        _Instance.RequestIDList.Add(DrawID);
                    }
                }

                foreach (var HideID in eco.HideStaticIDList)
                {
                    if (!_Instance.HidePropsList.Contains(HideID))
                    {
                        _Instance.HidePropsList.Add(HideID);
                    }
                }

                foreach (var DrawID in eco.DrawIDList)
                {
                    if (!_Instance.ActivateEnvSceneList.Contains(DrawID))
                    {
                        _Instance.ActivateEnvSceneList.Add(DrawID);
                    }
                }

                foreach (var AdjacentOrder in eco.AdjacentList)
                {
                    foreach (var DrawID in AdjacentOrder.DrawIDList)
                    {
                        if (!_Instance.ActivateEnvSceneList.Contains(DrawID))
                        {
                            _Instance.ActivateEnvSceneList.Add(DrawID);
                        }
                    }
                }

            }
            // Entering any zone ends the hold, so the next late update runs drawProc.
            _Instance.OnHoldeRequest = false;
            _Instance.DrawRequest = true;
        }

        /// <summary>
        /// Removing an order rebuilds the three derived lists from the orders that remain rather
        /// than subtracting this order's IDs, so IDs shared with another current zone survive.
        /// Example: with zones A {1,2} and B {2,3}, leaving A leaves RequestIDList as {2,3}, and
        /// hideProc then turns off 1.
        /// </summary>
        public static void removeCurrentOrder(EnvCullingOrder eco)
        {
            if (_Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvCullingController>._Instance)
            {
                if (_Instance.CurrentOrderList.Contains(eco))
                {
                    _Instance.CurrentOrderList.Remove(eco);
                }
                else
                {
                    return;
                }

                _Instance.updateRquestList();
                _Instance.updateHidePropsList();
                _Instance.updateActivateEnvSceneList();
            }

            // With no current zone left, doLateUpdate reacts only to exception requests until an
            // order is added again.
            if (_Instance.CurrentOrderList.Count == 0)
            {
                _Instance.OnHoldeRequest = true;
            }
            _Instance.HideRequest = true;
        }

        /// <summary>
        /// Applies the current request state to one compartment immediately, and does nothing while
        /// culling is disabled. An unrequested compartment has its object, lights, props and parent
        /// folder hidden and IsFolderUpdate cleared. A requested one is recorded in DrawIDList, has
        /// its parent folder drawn and IsFolderUpdate set, and has its props hidden if it is listed
        /// in HidePropsList.
        /// </summary>
        public static void setCullingStatus(EnvCompartmentSetting ecs)
        {
            if (_Instance == null || !_Instance.EnableEnvCulling)
            {
                return;
            }

            if (!_Instance.RequestIDList.Contains(ecs.UniqueId))
            {
                ecs.GameObject.DrawSelf = false;
                _Instance.setDrawLight(ecs, false);
                _Instance.setDrawProps(ecs, false);
                ecs.GameObject.Folder.Parent.DrawSelf = false;
                ecs.IsFolderUpdate = false;
                return;
            }

            // Recording the ID here makes a later drawProc treat it as already drawn and skip it.
            if (!_Instance.DrawIDList.Contains(ecs.UniqueId))
            {
                _Instance.DrawIDList.Add(ecs.UniqueId);
            }

            if (_Instance.HidePropsList.Contains(ecs.UniqueId))
            {
                _Instance.setDrawProps(ecs, false);
            }
            ecs.GameObject.Folder.Parent.DrawSelf = true;
            ecs.IsFolderUpdate = true;
        }

        /// <summary>
        /// Called by each exception zone on awake; a zone that is already registered is ignored.
        /// </summary>
        public static void addExceptionList(EnvCullingExceptionOrder eceo)
        {
            if (_Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvCullingController>._Instance)
            {
                if (!_Instance.ExceptionList.Contains(eceo))
                {
                    _Instance.ExceptionList.Add(eceo);
                }
            }
        }

        public static void removeExceptionList(EnvCullingExceptionOrder eceo)
        {
            if (_Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvCullingController>._Instance)
            {
                if (_Instance.ExceptionList.Contains(eceo))
                {
                    _Instance.ExceptionList.Remove(eceo);
                }
            }
        }

        /// <summary>
        /// Called every frame while the player overlaps an exception zone; the zone is queued only
        /// once until exceptionProc clears the list.
        /// </summary>
        public static void addRequestExceptionList(EnvCullingExceptionOrder eceo)
        {
            if (_Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvCullingController>._Instance)
            {
                if (!_Instance.RequestExceptionList.Contains(eceo))
                {
                    _Instance.RequestExceptionList.Add(eceo);
                }
            }
        }

        public static void enableExceptionZone()
        {
            if (_Instance == null)
            {
                return;
            }

            foreach (EnvCullingExceptionOrder eceo in _Instance.ExceptionList)
            {
                eceo.GameObject.UpdateSelf = true;
            }
        }

        /// <summary>
        /// Reports whether an ID is requested for drawing. It returns false when there is no
        /// controller, and true for any ID while culling is disabled.
        /// </summary>
        public static bool isExistReqList(uint id)
        {

            if (_Instance == null)
            {
                return false;
            }

            if (!_Instance.EnableEnvCulling)
            {
                return true;
            }

            foreach (var elm in _Instance.RequestIDList)
            {
                if (id == elm)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like isExistReqList, but it also covers IDs of adjacent zones.
        /// EnvLoadReceiver.requestStandby uses it to refuse leaving standby.
        /// </summary>
        public static bool isExistActivateEnvSceneList(uint id)
        {

            if (_Instance == null)
            {
                return false;
            }

            if (!_Instance.EnableEnvCulling)
            {
                return true;
            }

            foreach(var elm in _Instance.ActivateEnvSceneList)
            {
                if (id == elm)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns culling off and forces every registered compartment visible. DrawIDList and
        /// HidePropsList are emptied, but RequestIDList and CurrentOrderList are kept and still
        /// change as zones are entered and left.
        /// </summary>
        public static void requestCullingCut()
        {
            if(_Instance == null)
            {
                return;
            }

            _Instance.DrawIDList.Clear();
            _Instance.HidePropsList.Clear();
            _Instance.OnHoldeRequest = true;
            _Instance.EnableEnvCulling = false;

            foreach(EnvCompartmentSetting ecs in EnvCompartmentManager.Instance.MasterECSList)
            {
                ecs.GameObject.DrawSelf = true;
                _Instance.setDrawLight(ecs, true);
                _Instance.setDrawProps(ecs, true);
                ecs.GameObject.Folder.Parent.DrawSelf = true;
                ecs.IsFolderUpdate = true;
		ecs.setMainSceneOnUpdate();
            }
        }

        /// <summary>
        /// Hides every registered compartment, turns culling back on and raises DrawRequest. After
        /// a cut DrawIDList is empty, so the next drawProc redraws every ID in RequestIDList.
        /// </summary>
        public static void requestCullingRestoration()
        {
            if (_Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvCullingController>._Instance)
            {

                foreach (EnvCompartmentSetting ecs in EnvCompartmentManager.Instance.MasterECSList)
                {
                    ecs.GameObject.DrawSelf = false;
                    _Instance.setDrawLight(ecs, false);
                    _Instance.setDrawProps(ecs, false);
                    ecs.GameObject.Folder.Parent.DrawSelf = false;
                    ecs.IsFolderUpdate = false;
		    ecs.setMainSceneOnUpdate();
                }

                _Instance.OnHoldeRequest = false;
                _Instance.EnableEnvCulling = true;
                _Instance.DrawRequest = true;
                _Instance.DrawRequest = true;
            }
        }


        /// <summary>
        /// Empties every list, including the registered exception zones, along with
        /// EnvActivateManager's and AsyncLoadManager's lists when those exist. No DrawSelf state is
        /// changed.
        /// </summary>
        public static void clearAllList()
        {
            if (_Instance == null)
            {
                return;
            }

            _Instance.RequestIDList.Clear();
            _Instance.CurrentOrderList.Clear();
            _Instance.DrawIDList.Clear();
            _Instance.HidePropsList.Clear();
            _Instance.ExceptionList.Clear();
            _Instance.RequestExceptionList.Clear();
            _Instance.ActivateEnvSceneList.Clear();

            // アクティベートがあれば制御状態を一緒にクリア
            if (SingletonBehavior<EnvActivateManager>.Instance != null)
            {
                SingletonBehavior<EnvActivateManager>.Instance.clearRequestList();
            }

            if (SingletonBehavior<AsyncLoadManager>.Instance != null)
            {
                SingletonBehavior<AsyncLoadManager>.Instance.clearAllList();
            }
        }

        /// <summary>
        /// Returns true as soon as any requested ID has a receiver in the primary AsyncLoadManager
        /// whose load target is neither ready nor active.
        /// </summary>
        public static bool ckException()
        {
            if (_Instance == null)
            {
                return false;
            }

            if(SingletonBehavior<AsyncLoadManager>.Instance != null &&
               SingletonBehavior<AsyncLoadManager>.Instance.Primary != null)
            {
                foreach (uint DrawID in _Instance.RequestIDList)
                {
                    EnvLoadReceiver elr = SingletonBehavior<AsyncLoadManager>.Instance.Primary.getEnvLoatReceiver(DrawID);
                    if (elr != null && !elr.LoadTarget.Ready && !elr.LoadTarget.Active)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool isOnHoldeRequest()
        {
            return OnHoldeRequest;
        }

        /// <summary>
        /// 背景をぶっ描きする
        /// </summary>
        private void drawProc()
        {
            // Draws each requested ID not yet in DrawIDList. IDs whose compartment is not found
            // are neither drawn nor recorded, so a later draw pass tries them again.
            foreach (uint DrawID in RequestIDList)
            {
                if (!DrawIDList.Contains(DrawID))
                {
                    EnvCompartmentSetting ecs = EnvCompartmentManager.getEcs(DrawID);
                    if (ecs != null)
                    {
                        ecs.GameObject.DrawSelf = true;
                        setDrawLight(ecs, true);
                        DrawIDList.Add(DrawID);
                        if (!HidePropsList.Contains(DrawID))
                        {
                            setDrawProps(ecs, true);
                        }
                        ecs.GameObject.Folder.Parent.DrawSelf = true;
                        ecs.IsFolderUpdate = true;
                        // The folder update flag is applied on the next main-scene update, not
                        // immediately.
                        ecs.setMainSceneOnUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// 既に描き終わったやつを非表示にする
        /// </summary>
        private void hideProc()
        {
            // IDs that are no longer requested are collected first and removed after the loop,
            // because DrawIDList cannot change while it is being enumerated. An ID whose
            // compartment is gone is still dropped.
            List<uint> DeleteIDList = new List<uint>();

            foreach (uint DrawID in DrawIDList)
            {
                if (!RequestIDList.Contains(DrawID))
                {
                    EnvCompartmentSetting ecs = EnvCompartmentManager.getEcs(DrawID);
                    if (ecs != null)
                    {
                        ecs.GameObject.DrawSelf = false;
                        setDrawProps(ecs, false);
                        setDrawLight(ecs, false);
                        ecs.GameObject.Folder.Parent.DrawSelf = false;
                        ecs.IsFolderUpdate = false;
                        ecs.setMainSceneOnUpdate();
                    }

                    DeleteIDList.Add(DrawID);
                }
            }

            foreach (uint DeleteID in DeleteIDList)
            {
                DrawIDList.Remove(DeleteID);
            }
        }


        /// <summary>
        /// 描画リクエスト更新
        /// </summary>
        private void updateRquestList()
        {
            // Keeps only IDs that some remaining order still lists, using the same
            // collect-then-remove pattern as hideProc.
            if (CurrentOrderList.Count == 0)
            {
                RequestIDList.Clear();
                return;
            }

            List<uint> DeleteIDList = new List<uint>();
            bool deleteHit;
            foreach (uint checkElm in RequestIDList)
            {
                deleteHit = true;
                foreach (var orderElm in CurrentOrderList)
                {
                    if (orderElm.DrawIDList.Contains(checkElm))
                    {
                        deleteHit = false;
                        break;
                    }
                }
                if (deleteHit)
                {
                    DeleteIDList.Add(checkElm);
                }
            }

            foreach (uint DeleteID in DeleteIDList)
            {
                if (RequestIDList.Contains(DeleteID))
                {
                    RequestIDList.Remove(DeleteID);
                }
            }
        }


        /// <summary>
        /// 非表示リクエスト更新
        /// </summary>
        private void updateHidePropsList()
        {
            if (CurrentOrderList.Count == 0)
            {
                HidePropsList.Clear();
                return;
            }

            List<uint> DeleteIDList = new List<uint>();
            bool deleteHit;
            foreach (uint checkElm in HidePropsList)
            {
                deleteHit = true;
                foreach (var orderElm in CurrentOrderList)
                {
                    if (orderElm.HideStaticIDList.Contains(checkElm))
                    {
                        deleteHit = false;
                        break;
                    }
                }
                if (deleteHit)
                {
                    DeleteIDList.Add(checkElm);
                }
            }

            foreach (uint DeleteID in DeleteIDList)
            {
                if (HidePropsList.Contains(DeleteID))
                {
                    HidePropsList.Remove(DeleteID);
                }
            }
        }

        /// <summary>
        /// アクティベートリスト更新
        /// </summary>
        private void updateActivateEnvSceneList()
        {
            // An ID survives if any current order lists it, either directly or through one of its
            // adjacent orders. The inner break only leaves the adjacent loop, so deleteHit is
            // checked again to stop scanning orders.
            if(CurrentOrderList.Count == 0)
            {
                ActivateEnvSceneList.Clear();
                return;
            }

            List<uint> DeleteIDList = new List<uint>();
            bool deleteHit;
            foreach (uint checkElm in ActivateEnvSceneList)
            {
                deleteHit = true;
                foreach (var orderElm in CurrentOrderList)
                {
                    if (orderElm.DrawIDList.Contains(checkElm))
                    {
                        deleteHit = false;
                        break;
                    }
                    foreach(var adElm in orderElm.AdjacentList)
                    {
                        if(adElm.DrawIDList.Contains(checkElm))
                        {
                            deleteHit = false;
                            break;
                        }
                    }
                    if (!deleteHit)
                    {
                        break;
                    }
                }
                if (deleteHit)
                {
                    DeleteIDList.Add(checkElm);
                }
            }

            foreach (uint DeleteID in DeleteIDList)
            {
                if (ActivateEnvSceneList.Contains(DeleteID))
                {
                    ActivateEnvSceneList.Remove(DeleteID);
                }
            }
        }


        /// <summary>
        /// 背景のStaticPropsとDynamicPropsの描画制御
        /// 基本は描画中の背景のものを描画するけど、オーダー側から非表示リクエストが来たら止める（静的オブジェクトだけだけど）
        /// </summary>
        void updatePropsDraw()
        {
            // Comparing with IsPropsDraw avoids rewriting DrawSelf when the props already match
            // the wanted state.
            foreach (uint DrawID in DrawIDList)
            {
                EnvCompartmentSetting ecs = EnvCompartmentManager.getEcs(DrawID);
                if (ecs != null)
                {
                    if (!HidePropsList.Contains(DrawID))
                    {
                        if (!ecs.IsPropsDraw)
                        {
                            setDrawProps(ecs, true);
                        }
                    }
                    else
                    {
                        if (ecs.IsPropsDraw)
                        {
                            setDrawProps(ecs, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 背景ごとのStaticPropsとDynamicPropsの描画制御
        /// </summary>
        /// <param name="ecs"></param>
        /// <param name="flag"></param>
        void setDrawProps(EnvCompartmentSetting ecs, bool flag)
        {
            // Either root may be unset; IsPropsDraw is updated either way.
            if (ecs.StaticProps.Target != null)
            {
                ecs.StaticProps.Target.DrawSelf = flag;
            }

            if (ecs.DynamicProps.Target != null)
            {
                ecs.DynamicProps.Target.DrawSelf = flag;
            }

            ecs.IsPropsDraw = flag;
        }

        void setDrawLight(EnvCompartmentSetting ecs, bool flag)
        {
            if (ecs.GameObject == null || ecs.GameObject.Folder == null)
            {
                return;
            }

            // The light folder is found by replacing every "_st" in the compartment folder's path
            // with "_light". If the scene has no folder at that path, nothing changes.
            string lightFolderPath = ecs.GameObject.Folder.Path;
            lightFolderPath = lightFolderPath.Replace("_st", "_light");

            Folder LightFolder = SceneManager.CurrentScene.findFolder(lightFolderPath);
            if (LightFolder != null)
            {
                LightFolder.DrawSelf = flag;
            }
        }

        void exceptionProc()
        {
            // Each queued exception zone injects the culling order on its UseOrder object. That
            // clears the hold and raises DrawRequest, so the rest of this same late update draws
            // it.
            foreach (EnvCullingExceptionOrder eceo in RequestExceptionList)
            {
                if (eceo.UseOrder.Target != null)
                {
                    EnvCullingOrder eco = eceo.UseOrder.Target.getComponent<EnvCullingOrder>();
                    if (eco != null)
                    {
                        addCurrentOrder(eco);
                    }
                }
            }

            RequestExceptionList.Clear();

            foreach (EnvCullingExceptionOrder eceo in ExceptionList)
            {
                eceo.GameObject.UpdateSelf = false;
            }
        }


    }
}
