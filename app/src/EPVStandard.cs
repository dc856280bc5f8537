/*
 * Turns lists of effect placement elements into effect requests, spawns them through EffectManager
 * as auto-destroying containers, and tracks them until they end. requestEffect builds a lazy
 * iterator of RequestInfo. The iterator either works out each element's pose from the object, a
 * joint or the camera, plus optional terrain hits, or gives every element a pose the caller passes
 * in. processContainer then registers the container, attaches camera-follow and VR-hide behaviors
 * to its players, and queues lifetime managers. update ticks those managers and drops finished
 * containers under a lock on _LimitedLifeTimeEffectList; when nothing is left it disables the
 * component, and the next request enables it again.
 */
using System;
using System.Collections.Generic;
using via;

namespace app
{
    [via.attribute.UpdateOrderAttribute(-60)]
    [via.attribute.Browsable(false)]
    class EPVStandard : EPVBase
    {
        /// <summary>
        /// Computes each element's placement itself; a null list yields null without touching
        /// EffectManager.
        /// </summary>
        public CreatedEffectContainer requestEffect(IEnumerable<EPVStandardData.Element> elements)
        {
            if (elements == null) return null;

            // The iterator is lazy, so no pose is computed until createEffectAutoDestroy
            // enumerates it; elements is then enumerated a second time by processContainer.
            IEnumerable<EffectManager.RequestInfo> enumerator = getRequestEnumerator(elements);
            CreatedEffectContainer container = EffectManager.Instance.createEffectAutoDestroy(GameObject, enumerator);
            processContainer(elements, container);
            return container;
        }

        /// <summary>
        /// Uses the given pose and follow target for every element instead of each element's own
        /// offset, joint and landing settings.
        /// </summary>
        public CreatedEffectContainer requestEffect(IEnumerable<EPVStandardData.Element> elements, vec3 pos, Quaternion quat, GameObject followTarget = null, string followJoint = null)
        {
            IEnumerable<EffectManager.RequestInfo> enumerator = getRequestEnumerator(elements, pos, quat, followTarget, followJoint);
            CreatedEffectContainer container = EffectManager.Instance.createEffectAutoDestroy(GameObject, enumerator);
            processContainer(elements, container);
            return container;
        }
        private IEnumerable<EffectManager.RequestInfo> getRequestEnumerator(IEnumerable<EPVStandardData.Element> elements)
        {
            // One RequestInfo is fetched before the loop and its fields are overwritten for every
            // element, so each yielded value should be consumed before the next step.
            EffectManager.RequestInfo info = EffectManager.Instance.getRequestInfo();

            foreach (EPVStandardData.Element elem in elements)
            {
                // Elements marked for program-given placement cannot be posed here; they are
                // logged and skipped, yielding no request, and belong to the pos/quat overload.
                if (elem.jointName == "vfx_program_position")
                {
                    debug.errorLine(GameObject.Name + " の持つ ?-" + elem.id + " 番のエフェクトはプログラムで位置指定が必要です");
                    continue;
                }

                mat4 tgtMat;
                Transform tgtComp = GameObject.Transform;

                // Camera-related elements take the camera transform as their parent instead of
                // this object.
                if (elem.hasRelationToCamera)
                    tgtComp = getCameraTrans();

                tgtMat = tgtComp.WorldMatrix;
                Quaternion tgtRot = tgtComp.Rotation;

                Quaternion rot;         // 最終的に使用する回転
                // relaxedRot is the rotation that the terrain alignment and the final rotQuat
                // build on; tgtRot stays the parent rotation used later to make the rotation
                // relative.
                Quaternion relaxedRot = tgtRot;  // 親の回転を考慮しない回転 

                // 位置／回転のいずれも親にリレーションしていない場合
                if (!elem.hasRelationAtPosition && !elem.hasRelationAtRotation)
                {
                    // With no parent relation at all, the offset is treated as a world position.
                    tgtMat = mat4.Identity;
                }
                // 親がジョイントの場合で、特に名称の指定がない場合は親の行列をそのまま使用
                else if (!string.IsNullOrEmpty(elem.jointName) && !elem.jointName.Equals("root"))
                {
                    // A missing joint only logs, and tgtMat and tgtRot keep the transform's
                    // values.
                    Joint joint = tgtComp.getJointByName(elem.jointName);
                    if (joint == null)
                    {
                        debug.errorLine(GameObject.Name + " の持つ ?-" + elem.id + " 番の効果に設定されている関節 " + elem.jointName + " が見つかりません");
                    }
                    else
                    {
                        tgtMat = joint.WorldMatrix;
                        tgtRot = joint.Rotation;
                        // relaxedRot takes the joint rotation only for camera-following or
                        // joint-based rotation (ParentJoint, as in EPVExpertDestruction); otherwise it stays the object's own rotation.
                        if (elem.relationType == EPVDataBase.EffectRelationType.FollowCamera || elem.baseRotation == EPVDataBase.RotateBase.ParentJoint)
                            relaxedRot = tgtRot;
                    }
                }

                // Without a rotation relation, both rotations reset to identity, so the final
                // rotation comes from elem.rotation and any terrain alignment.
                if (!elem.hasRelationAtRotation)
                {
                    tgtRot = Quaternion.Identity;
                    relaxedRot = tgtRot;
                }

                // Example: with tgtMat set to identity, an offset of (0,1,2) gives destPos (0,1,2)
                // in world space.
                vec3 destPos = vector.transformCoord(elem.offset, tgtMat);
                vec3 hitPos = vec3.Zero;
                vec3 hitNormal = vec3.AxisZ;
                bool landResult = false;
                if (elem.isLanding)
                {
                    vec3 start = destPos;
                    // The ray starts searchTerrainDistance above destPos and runs twice that
                    // length downward, so it covers that distance on either side. Example:
                    // distance 5 and destPos.y 10 cast from y 15 down to y 5.
                    start.y += elem.searchTerrainDistance;
                    
                    if (!EffectHelper.collision.castRay(start, -vec3.AxisY, elem.searchTerrainDistance * 2, out hitPos, out hitNormal))
                    {
                        // If no ground is hit, the element is dropped and gets no request.
                        continue;
                    }
                    else
                    {
                        landResult = true;
                        destPos = hitPos;
                    }
                }

                // 回転計算
                vec3  rotation = elem.rotation;
                // Degrees to radians; for example, 90 becomes about 1.5708.
                rotation.x = math.deg2rad(rotation.x);
                rotation.y = math.deg2rad(rotation.y);
                rotation.z = math.deg2rad(rotation.z);

                // Euler angles are applied in elem.rotationOrder, then converted to a quaternion.
                mat4 rotMat = matrix.makeEuler(rotation, elem.rotationOrder);
                Quaternion rotQuat = quaternion.makeRotationMatrix(rotMat);

                // Two-step alignment of the local Y axis to the ground normal. The first rotation
                // is about the rotated -X axis, toward the normal's projection onto the local Y-Z
                // plane. The second is about the resulting local Z axis, onto the normal itself.
                if (landResult && elem.isUseTerrainNormal)
                {
                    vec3 basis = vec3.AxisY;
                    vec3 trans = vec3.AxisZ;
                    basis = vector.transform(basis, relaxedRot);
                    basis = vector.normalize(basis);
                    trans = vector.transform(trans, relaxedRot);
                    trans = vector.normalize(trans);
                    float bDot = vector.dot(basis, hitNormal);
                    float tDot = vector.dot(trans, hitNormal);
                    vec3 proj = basis * bDot + trans * tDot;
                    // The angle is unsigned, so both +rad and -rad are tried and the one whose
                    // rotated basis lands closer to proj is kept.
                    float rad = EffectHelper.angle(basis, proj);
                    vec3 axis = -vec3.AxisX;
                    axis = vector.transform(axis, relaxedRot);
                    Quaternion q1 = quaternion.makeRotationAxis(axis, rad);
                    vec3 b1 = vector.transform(basis, q1);
                    Quaternion q2 = quaternion.makeRotationAxis(axis, -rad);
                    vec3 b2 = vector.transform(basis, q2);
                    if (vector.length(proj - b1) > vector.length(proj - b2))
                        q1 = q2;

                    vec3 b3 = vector.transform(basis, q1);
                    Quaternion newTrans = relaxedRot * q1;
                    // Same sign test as above, this time against the full hit normal.
                    float rad2 = EffectHelper.angle(b3, hitNormal);
                    vec3 axis2 = vec3.AxisZ;
                    axis2 = vector.transform(axis2, newTrans);
                    Quaternion q3 = quaternion.makeRotationAxis(axis2, rad2);
                    vec3 t1 = vector.transform(b3, q3);
                    Quaternion q4 = quaternion.makeRotationAxis(axis2, -rad2);
                    vec3 t2 = vector.transform(b3, q4);
                    if (vector.length(hitNormal - t1) > vector.length(hitNormal - t2))
                        q3 = q4;

                    newTrans = newTrans * q3;
                    // The aligned rotation replaces relaxedRot, so the element's own Euler
                    // rotation is applied on top of the ground orientation.
                    relaxedRot = newTrans;
                }
                rotQuat = rotQuat * relaxedRot;

                GameObject followTarget = null;

                // 親付け計算
                if (elem.hasParentRelation)
                {
                    // For camera-related elements this is the camera's game object.
                    followTarget = tgtComp.GameObject;

                    // Converts world values into the parent's space. Example: a parent at (10,0,0)
                    // with identity rotation turns destPos (12,0,0) into (2,0,0).
                    mat4 invTgt = matrix.inverse(tgtMat);

                    // 行列逆転を使って、位置と回転を親の持つ行列から相対的なものに変換する
                    destPos = vector.transformCoord(destPos, invTgt);
                    // Removes the parent rotation so the effect's rotation becomes relative;
                    // tgtRot is identity when rotation is not related.
                    rotQuat = rotQuat * quaternion.inverse(tgtRot);
                }

                info.Data = elem;
                info.Pos = destPos;
                info.Rotation = rotQuat;
                info.FollowTarget = followTarget;
                // The joint name is passed through as stored, including empty or "root".
                info.FollowJoint = elem.jointName;
                yield return info;
            }
        }

        private IEnumerable<EffectManager.RequestInfo> getRequestEnumerator(IEnumerable<EPVStandardData.Element> elements,
                                                                            vec3 pos, Quaternion quat, GameObject followTarget, string followJoint)
        {
            // Every element gets the same caller-given pose and follow settings; no offset, joint
            // or terrain data is read.
            EffectManager.RequestInfo info = EffectManager.Instance.getRequestInfo();

            foreach (EPVStandardData.Element elem in elements)
            {
                info.Data = elem;
                info.Pos = pos;
                info.Rotation = quat;
                info.FollowJoint = followJoint;
                info.FollowTarget = followTarget;
                yield return info;
            }
        }

        /// <summary>
        /// Does nothing when creation produced no container.
        /// </summary>
        private void processContainer(IEnumerable<EPVStandardData.Element> elements, CreatedEffectContainer container)
        {
            if (container == null)
                return;

            // This lock guards both _LimitedLifeTimeEffectList and CreatedEffects, so update can
            // walk them safely.
            lock (_LimitedLifeTimeEffectList)
            {
                CreatedEffects.Add(container);
            }

            foreach (EPVStandardData.Element elem in elements)
            {
                //--------------------------------------------
                // カメラ位置フォロー用処理
                //--------------------------------------------
                if (elem.hasRelationToCameraPosOnly)
                {
                    // Passes the container a callback taking an EffectPlayer; it attaches a
                    // CameraFollower configured from this element.
                    container.doSomethingRelevantToDataForEffectSystem(elem
                                                                       , delegate (via.effect.EffectPlayer player)
                                                                         {
                                                                             // foreach gives each iteration its own elem, so each
                                                                             // callback sees its own element.
                                                                             addCameraFollower(elem, player);
                                                                         });
                }

                //--------------------------------------------
                // VR で非表示にする処理
                //--------------------------------------------
                if (elem.hasRelationToCamera && elem.hideModeForVR != EPVStandardData.Element.HideModeForVREnum.None)
                {
                    container.doSomethingRelevantToDataForEffectSystem(elem
                                                                       , delegate (via.effect.EffectPlayer player)
                                                                       {
                                                                           // Attaches the per-frame VR visibility toggle to the
                                                                           // player's object.
                                                                           player.GameObject.createComponent<HideEffectForVR>();
                                                                       });
                }

                //--------------------------------------------
                // 終了処理用リストに登録
                //--------------------------------------------
                addToLimitedLifeTimeList(elem, container);
            }
            Enabled = true;     // すでに自分自身が無効になっていても有効にしておく
        }

        /// <summary>
        /// Only requests a finish; containers are removed later, in update, once they report
        /// emitting finished.
        /// </summary>
        public void finishEffectAll()
        {
            foreach (CreatedEffectContainer e in CreatedEffects)
            {
                e.finishAll();
            }
        }

        /// <summary>
        /// 指定した配置情報から、放出位置を計算してpos に代入して返す。
        /// 位置サーチの結果、配置不可である場合は false を、配置可能な場合は true を返す。
        /// </summary>
        public bool calcStaticEmitPos(EPVStandardData.Element elem, ref via.vec3 pos)
        {
            // Mirrors the position part of getRequestEnumerator without rotation or parenting,
            // always from this object's transform.
            via.Transform t = GameObject.Transform;

            // カメラに関係する場合はエラー
            if (elem.hasRelationToCamera)
                return false;

            // Same matrix choice as in the request path; a missing joint logs and keeps the
            // object's world matrix.
            mat4 tgtMat = t.WorldMatrix;
            // 位置／回転のいずれも親にリレーションしていない場合
            if (!elem.hasRelationAtPosition && !elem.hasRelationAtRotation)
            {
                tgtMat = mat4.Identity;
            }
            // 親がジョイントの場合で、特に名称の指定がない場合は親の行列をそのまま使用
            else if (!string.IsNullOrEmpty(elem.jointName) && !elem.jointName.Equals("root"))
            {
                Joint joint = t.getJointByName(elem.jointName);
                if (joint == null)
                {
                    debug.errorLine(GameObject.Name + " の持つ ?-" + elem.id + " 番の効果に設定されている関節 " + elem.jointName + " が見つかりません");
                }
                else
                {
                    tgtMat = joint.WorldMatrix;
                }
            }

            // pos is written before the landing search, so on a false return it still holds this
            // unlanded point.
            pos = vector.transformCoord(elem.offset, tgtMat);
            vec3 hitPos = vec3.Zero;
            vec3 hitNormal = vec3.AxisZ;
            if (elem.isLanding)
            {
                vec3 start = pos;
                start.y += elem.searchTerrainDistance;

                // Same search window as the request path: searchTerrainDistance above and below
                // the point.
                if (EffectHelper.collision.castRay(start, -vec3.AxisY, elem.searchTerrainDistance * 2, out hitPos, out hitNormal))
                {
                    pos = hitPos;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Ticks the lifetime managers, prunes finished work, and disables the component once
        /// nothing is tracked.
        /// </summary>
        public override void update()
        {
            base.update();

            lock (_LimitedLifeTimeEffectList)
            {
                // Iterating backward keeps RemoveAt from shifting entries that have not yet been
                // visited.
                for (int i = _LimitedLifeTimeEffectList.Count - 1; i >= 0; i--)
                {
                    _LimitedLifeTimeEffectList[i].update();
                    if (_LimitedLifeTimeEffectList[i].isFinished)
                        _LimitedLifeTimeEffectList.RemoveAt(i);
                }

                // Containers leave the list once they report emitting finished, whether or not
                // they were ever lifetime-tracked.
                CreatedEffects.RemoveAll(container => container.isFinishedEmitting);
            }

            if (_LimitedLifeTimeEffectList.Count == 0 && CreatedEffects.Count == 0)
                Enabled = false;
        }

        /// <summary>
        /// A negative lifeFrame means no lifetime limit, so no manager is created.
        /// </summary>
        private void addToLimitedLifeTimeList(EPVStandardData.Element elem, CreatedEffectContainer container)
        {
            if (elem.lifeFrame < 0)
                return;

            LifeManager manager = new LifeManager(elem, container);
            lock (_LimitedLifeTimeEffectList)
            {
                _LimitedLifeTimeEffectList.Add(manager);
            }
        }

        /// <summary>
        /// Pending lifetime managers; the list also serves as the lock object for both lists.
        /// </summary>
        private List<LifeManager> _LimitedLifeTimeEffectList = new List<LifeManager>();
        /// <summary>
        /// Containers from requestEffect, kept for finishEffectAll and for deciding when to
        /// disable.
        /// </summary>
        private List<CreatedEffectContainer> CreatedEffects = new List<CreatedEffectContainer>();
        /// <summary>
        /// Per element and container, counts time once the element has started. When lifeFrame is
        /// reached it kills the element or asks it to finish, then waits for the container to
        /// report emission over.
        /// </summary>
        class LifeManager
        {
            CreatedEffectContainer Container;
            EPVStandardData.Element Element;
            /// <summary>
            /// Accumulates DeltaTime and is compared directly with lifeFrame. Example: with
            /// lifeFrame 30 and DeltaTime 0.5, the limit is reached on the 60th counted update.
            /// </summary>
            float Timer;
            /// <summary>
            /// Set after finishForEPV so the finish request is sent only once.
            /// </summary>
            bool IsFinishing;

            public bool isFinished { get; private set; }

            public LifeManager(EPVStandardData.Element elem, CreatedEffectContainer container)
            {
                Element = elem;
                Container = container;
                Timer = 0;
                isFinished = false;
            }

            public void update()
            {
                // Once finished, the container reference is dropped.
                if (isFinished)
                {
                    Container = null;
                    return;
                }

                if (Container == null)
                {
                    isFinished = true;
                    return;
                }

                // The container ending emission finishes the manager regardless of the timer.
                if (Container.isFinishedEmittingForEPV(Element))
                {
                    isFinished = true;
                    return;
                }

                if (Element.lifeFrame < 0)
                    return;

                if (IsFinishing)
                    return;

                // Time does not accumulate while the element has not started yet.
                if (Container.isBeforeStartForEPV(Element))
                    return;

                Timer += via.Application.DeltaTime;
                if (Timer >= Element.lifeFrame)
                {
                    // Kill ends the element at once; any other endType asks for a normal finish.
                    if (Element.endType == EffectCommonDefine.EffectEndType.Kill)
                    {
                        kill();
                        return;
                    }
                    Container.finishForEPV(Element);
                    IsFinishing = true;
                }
            }

            void kill()
            {
                if(Container != null)
                    Container.killForEPV(Element);
                
                // A kill marks the manager finished immediately, without waiting for emission to
                // end.
                isFinished = true;
            }
        }

        private static void addCameraFollower(EPVStandardData.Element data, via.effect.EffectPlayer player)
        {
            // The follower sits on the player's object. Setting cameraTrans first captures the
            // object's current local position as the camera-relative offset.
            CameraFollower follower = player.GameObject.createComponent<CameraFollower>();

            follower.cameraTrans = getCameraTrans();
            follower.relationType = data.relationType;
            follower.effectPlayer = player;
            follower.camNodeBillboardSec = data.camNodeBillbardSec;
        }

        static Transform getCameraTrans()
        {
            return EffectHelper.camera.getCameraTrans();
        }

        [via.attribute.UpdateOrderAttribute(120)]
        class CameraFollower : Behavior
        {
            // カメラに追従するノードビルボードに必要な情報２
            static readonly string XPositionParamName = "Xposition";
            static readonly string YPositionParamName = "Yposition";
            static readonly string ZPositionParamName = "Zposition";

            /// <summary>
            /// Hash of the joint name "Camera", looked up on the camera transform.
            /// </summary>
            static readonly UInt32 CameraJointHash = via.str.makeHash("Camera");

            Transform CameraTrans;
            Joint CameraJoint;

            vec3 LocalPosition;
            /// <summary>
            /// Camera position from the previous lateUpdate, used to derive camera velocity.
            /// </summary>
            vec3 OldCameraPos;
            via.effect.EffectPlayer EffectPlayer;

            // カメラに追従するノードビルボードに必要な情報１
            via.effect.ExternParameter XPosition;
            via.effect.ExternParameter YPosition;
            via.effect.ExternParameter ZPosition;
            

            public Transform cameraTrans
            {
                get
                {
                    return CameraTrans;
                }
                set
                {
                    CameraTrans = value;
                    CameraJoint = null;

                    if (CameraTrans != null)
                    {
                        // Stores the effect's local position in camera space. Example: a camera at
                        // (0,0,5) with identity rotation turns (0,0,7) into (0,0,2).
                        LocalPosition = vector.transformCoord(GameObject.Transform.LocalPosition, matrix.inverse(CameraTrans.WorldMatrix));
                        OldCameraPos = CameraTrans.Position;
                        CameraJoint = CameraTrans.getJointByHash(CameraJointHash);
                    }
                }
            }
            public EPVDataBase.EffectRelationType relationType { get; set; }
            public via.effect.EffectPlayer effectPlayer { get { return EffectPlayer; } set { EffectPlayer = value; } }
            public float camNodeBillboardSec { get; set; }
            // 上記ビルボード用
            bool isNodeBillboard { get { return relationType == EPVDataBase.EffectRelationType.CameraNodeBillboard; } }
            // カメラジョイントが取得できている場合はジョイントの座標を、そうでない場合はカメラトランスフォームの座標を取る
            vec3 cameraPos { get { if (CameraJoint != null) return CameraJoint.Position; if (cameraTrans != null) return cameraTrans.Position; return vec3.Zero; } }

            /// <summary>
            /// Parameters are created once, only when a player is assigned and the mode is node
            /// billboard.
            /// </summary>
            public override void start()
            {
                base.start();

                // NodeBillboardのパラメータを作成しておく
                if (effectPlayer != null && isNodeBillboard)
                {
                    createNodeBillboardParam(XPositionParamName, ref XPosition);
                    createNodeBillboardParam(YPositionParamName, ref YPosition);
                    createNodeBillboardParam(ZPositionParamName, ref ZPosition);
                }
            }

            public override void lateUpdate()
            {
                updatePos();
                updateNodeBillboard();
            }

            /// <summary>
            /// Repositions the effect relative to the camera each late update.
            /// </summary>
            void updatePos()
            {
                if (cameraTrans == null)
                {
                    // Going through the setter also clears the cached CameraJoint.
                    cameraTrans = null;
                    return;
                }

                // Only FollowCameraPos and node billboard modes move the effect; other relation
                // types leave the position alone.
                if (relationType == EPVDataBase.EffectRelationType.FollowCameraPos || isNodeBillboard)
                {
                    // The stored offset is rotated by the effect's own current rotation before
                    // being added to the camera position.
                    vec3 pos = vector.transform(LocalPosition, GameObject.Transform.Rotation);

                    // エフェクト自身の位置をカメラ位置から少しずらした場所に設定する
                    GameObject.Transform.Position = cameraPos + pos;
                }
            }

            void updateNodeBillboard()
            {
                if (!isNodeBillboard)
                    return;

                if (cameraTrans == null)
                    return;

                vec3 camPos = cameraPos;

                // Camera velocity scaled by half of camNodeBillboardSec. Example: a move of
                // (0,0,2) over 0.5 seconds gives (0,0,4), and with camNodeBillboardSec 1 that
                // writes 2 to Zposition.
                vec3 deltaPos = camPos - OldCameraPos;
                deltaPos /= via.Application.ElapsedSecond;
                deltaPos *= camNodeBillboardSec / 2;

                XPosition.Value = deltaPos.x;
                YPosition.Value = deltaPos.y;
                ZPosition.Value = deltaPos.z;

                // Saved for the next frame's velocity.
                OldCameraPos = camPos;
            }

            /// <summary>
            /// Reuses an existing extern parameter of that name, or creates one and adds it to the
            /// player.
            /// </summary>
            void createNodeBillboardParam(string name, ref via.effect.ExternParameter param)
            {
                param = EffectPlayer.getExternParameter(name);
                if (param == null)
                {
                    param = new via.effect.ExternParameter();
                    param.Name = name;
                    EffectPlayer.ExternParameters.Add(param);
                }
            }
        }

        // VR で非表示にする処理を行う
        class HideEffectForVR : Behavior
        {
            public override void lateUpdate()
            {
                base.lateUpdate();

                // Re-evaluated every late update, so visibility follows the renderer's current VR
                // state.
                if (via.render.Renderer.VrVideoMode && !via.render.Renderer.Vr2dDisplay)
                {
                    GameObject.DrawSelf = false;
                }
                else
                {
                    GameObject.DrawSelf = true;
                }
            }
        }
    }
}
