/*
 * Holds the per-element playback data. ElementHolder carries one matched data element with its
 * attack type and resource-switch distance from getTargetElements into Player.start, which copies
 * those fields into a PlayTrack. A PlayTrack keeps one element's state while its slot is active:
 * emission flags that start and updatePlayElements set and lateUpdate consumes, repeat timers, and
 * the emit position and axes that playEffect writes for the blood and scar recorders.
 */
using via;
using app;

namespace app
{
    public partial class EPVExpertCharacterBlood
    {
        /// <summary>
        /// 再生に必要な情報のホルダー
        /// </summary>
        class ElementHolder
        {
            /// <summary>
            /// 要素
            /// </summary>
            public EPVExpertCharacterBloodData.CharaBloodElement Elem;

            /// <summary>
            /// 要素の攻撃属性
            /// </summary>
            public EPVDefine.AttackTypeEnum AttackType;

            /// <summary>
            /// リソース切り替えに必要な距離
            /// </summary>
            public float SwitchResourceDistance = 1.0f;
        }

        /// <summary>
        /// 再生に必要な情報
        /// </summary>
        class PlayTrack
        {
            #region PROP

            /// <summary>
            /// 固定向きを使用しているか
            /// </summary>
            public bool isUseNormal
            {
                get
                {
                    // True for CollisionNormal and InverseCollisionNormal; playEffect then builds
                    // the rotation around the collision normal with a random spin. It reads
                    // PlayData, so it is evaluated only while the track is active.
                    return this.PlayData.zDirection      == EPVExpertCharacterBloodData.ZDirectionType.CollisionNormal ||
                           this.PlayData.zDirection == EPVExpertCharacterBloodData.ZDirectionType.InverseCollisionNormal;
                }
            }

            /// <summary>
            /// 攻撃方向を使用しているか
            /// </summary>
            public bool isUseAttackDirection
            {
                get
                {
                    // True for AttackDirection and InverseAttackDirection; checked only when
                    // isUseNormal is false. When both are false, playEffect uses the saw or
                    // default direction mode.
                    return this.PlayData.zDirection == EPVExpertCharacterBloodData.ZDirectionType.AttackDirection ||
                           this.PlayData.zDirection == EPVExpertCharacterBloodData.ZDirectionType.InverseAttackDirection;
                }
            }

            /// <summary>
            /// リソースを切り替える距離（2乗値）
            /// </summary>
            public float SwitchResourceDistanceSq = 0.5f;

            /// <summary>
            /// リピートエフェクトを再生するタイミング
            /// </summary>
            public TinyTimer RepeatTimer = new TinyTimer();

            /// <summary>
            /// リピート血をレコードに記録するタイミング
            /// </summary>
            public TinyTimer RepeatRecordTimer = new TinyTimer();
            #endregion

            #region VAR

            /// <summary>
            /// エフェクトを再生するデータ
            /// </summary>
            public EPVExpertCharacterBloodData.CharaBloodElement PlayData;

            /// <summary>
            /// 攻撃属性
            /// </summary>
            public EPVDefine.AttackTypeEnum AttackType;

            /// <summary>
            /// エフェクトの発生位置（ジョイント付与はしない）
            /// </summary>
            public vec3 EmitPos;

            /// <summary>
            /// エフェクトの生成に使った垂直軸
            /// </summary>
            public vec3 EmitAxisZ;

            /// <summary>
            /// エフェクトの生成に使った垂直軸
            /// </summary>
            public vec3 EmitAxisY;

            /// <summary>
            /// エフェクトの発生位置に最も近いジョイントで、YZ軸補正はかけていない
            /// </summary>
            public uint? EmitJointNameHash;

            /// <summary>
            /// 再生を行うならtrue
            /// </summary>
            public bool IsPlayEffect;

            /// <summary>
            /// レコード記入を行うならtrue
            /// </summary>
            public bool IsEmitRecordBlood;

            /// <summary>
            /// レコード記入を行うならtrue
            /// </summary>
            public bool IsEmitRecordScar;
            #endregion
        }
    }
}
