//
// 追加符号影響テスト用の描画
//

using System.Collections.Generic;
using via.motion;
using via;

namespace app.Garnolor
{
    /// <summary>
    /// Keeps a short-lived list of body-part joints chosen for additive damage blending, with one
    /// entry per resist part and each entry expiring after its own duration. addInfo fills the list
    /// from any caller, and doLateUpdate ages and prunes it under the same lock.
    /// </summary>
    public class TestGarnolorDebugDrawAddBlendDamage : DoomsUpdater
    {
        #region// -------------------------------- Inner class --------------------------------

        /// <summary>
        /// 情報クラス
        /// </summary>
        private class AddBlendDamageInfo
        {
            /// <summary>
            /// 表示部位
            /// </summary>
            public EnemyResistParameter.EnemyResistParts parts = EnemyResistParameter.EnemyResistParts.User00;
            /// <summary>
            /// モーションID
            /// </summary>
            public int MotionID = -1;
            /// <summary>
            /// Joint
            /// </summary>
            public Joint Joint = null;
            /// <summary>
            /// Seconds counted since the entry was added or last refreshed; doLateUpdate adds the
            /// frame time and drops the entry once this reaches TimeMax.
            /// </summary>
            public float TimeCount = 0f;
            /// <summary>
            /// Lifetime in seconds, taken from addInfo's time argument; with the default 5 and a
            /// steady 0.016 s frame, the count first reaches 5 on about the 313th late update, and
            /// the entry is removed then.
            /// </summary>
            public float TimeMax = 1f;
        }

        #endregion// -------------------------------- Inner class --------------------------------

        /// <summary>
        /// 表示情報データ
        /// </summary>
        List<AddBlendDamageInfo> InfoList = new List<AddBlendDamageInfo>();

        /// <summary>
        /// Guards InfoList so that addInfo and doLateUpdate never iterate and modify the list at
        /// the same time.
        /// </summary>
        object LockObj = new object();

        public void addInfo(GameObject gameObject, EnemyResistParameter.EnemyResistParts parts, int motionID, float time = 5.0f)
        {
            // Parts with no entry in DictPartsNameHash, including the User00 default, are ignored,
            // so only the body parts listed there can ever be stored.
            if (DictPartsNameHash.ContainsKey(parts) == false)
            {
                return;
            }

            // Looks up the joint by the hashed name from the table; if the object's transform has
            // no such joint, nothing is stored.
            Joint joint = gameObject.Transform.getJointByHash(DictPartsNameHash[parts]);
            if (joint == null)
            {
                return;
            }

            AddBlendDamageInfo newInfo = new AddBlendDamageInfo()
            {
                parts = parts,
                Joint = joint,
                MotionID = motionID,
                TimeMax = time
            };

            lock (LockObj)
            {
                // At most one entry per part is kept: a repeat call refreshes the existing entry's
                // motion ID and restarts its timer with the new limit, while its Joint stays the
                // one found on the first call.
                if (InfoList.Exists(info => info.parts == parts))
                {
                    InfoList.ForEach(info =>
                    {
                        if (info.parts != parts)
                        {
                            return;
                        }

                        info.MotionID = motionID;
                        info.TimeCount = 0f;
                        info.TimeMax = time;
                    });
                    return;
                }

                InfoList.Add(newInfo);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            lock (LockObj)
            {
                InfoList.ForEach(info =>
                {
                    info.TimeCount += via.Application.ElapsedSecond;
                });

                // Removal runs after the time increment inside the same lock, so an entry whose
                // limit is zero or negative is dropped on the first late update after it is added.
                InfoList.RemoveAll(info =>
                {
                    return (info.TimeCount >= info.TimeMax);
                });
            }
        }
        #region// -------------------------------- C++側で判定 --------------------------------

        /// <summary>
        /// 対応表
        /// </summary>
        private Dictionary<EnemyResistParameter.EnemyResistParts, uint> DictPartsNameHash = new Dictionary<EnemyResistParameter.EnemyResistParts, uint>()
        {
            { EnemyResistParameter.EnemyResistParts.Chest, str.makeHash("Chest") },
            { EnemyResistParameter.EnemyResistParts.Stomach, str.makeHash("Stomach") },
            { EnemyResistParameter.EnemyResistParts.Head, str.makeHash("Head") },
            { EnemyResistParameter.EnemyResistParts.LeftUpperArm, str.makeHash("L_UpperArm") },
            { EnemyResistParameter.EnemyResistParts.LeftLowerArm, str.makeHash("L_Forearm") },
            { EnemyResistParameter.EnemyResistParts.RightUpperArm, str.makeHash("R_UpperArm") },
            { EnemyResistParameter.EnemyResistParts.RightLowerArm, str.makeHash("R_Forearm") },
            { EnemyResistParameter.EnemyResistParts.LeftUpperLeg, str.makeHash("L_Shin") },
            { EnemyResistParameter.EnemyResistParts.LeftLowerLeg, str.makeHash("L_Foot") },
            { EnemyResistParameter.EnemyResistParts.RightUpperLeg, str.makeHash("R_Shin") },
            { EnemyResistParameter.EnemyResistParts.RightLowerLeg, str.makeHash("R_Foot") }
        };

        #endregion// -------------------------------- C++側で判定 --------------------------------
    }
}
