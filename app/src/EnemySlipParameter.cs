/*
 * Holds the fire and acid tuning for an enemy's damage over time, one BaseUnit per type with
 * build-up, decay, damage and duration values, and lets callers look a unit up by Type or ask
 * whether that type is active.
 */
using app;
using System;
using via;
using via.attribute;

namespace app
{
    [Serializable]
    public class EnemySlipParameter : UserData
    {
        [Serializable]
        public class BaseUnit
        {
            [Description("属性やられに必要なトータルダメージ量")]
            public float TotalDamage = 0.0f;

            [Description("１秒間のトータルダメージ減衰量")]
            public float DeclineTotalDamagePerSec = 0.0f;

            [Description("減衰開始するまでのインターバル時間")]
            public float DeclineIntervalTime = 0.0f;

            [Description("１秒間のトータルダメージ量")]
            public float DamagePerSec = 0.0f;

            [Description("属性やられの有効時間")]
            public float ValidTime = 0.0f;

            [Description("リアクションするまでのインターバル時間")]
            public float ReactionIntervalTime = 0.0f;
        };

        [Serializable]
        public class FireUnit : BaseUnit {
        };

        [Serializable]
        public class AcidUnit : BaseUnit {
        };

        [Description("火属性パラメータ")]
        [DataMember]
        public FireUnit Fire = new FireUnit();

        [DataMember, Description("酸属性パラメータ")]
        public AcidUnit Acid = new AcidUnit();

        /// <summary>
        /// Invalid matches neither switch case, so isEnable returns false and findUnit returns null
        /// for it.
        /// </summary>
        public enum Type
        {
            Fire,
            Acid,
            Invalid = -1,
        };

        /// <summary>
        /// A type counts as enabled only when its ValidTime is positive, so the default of 0 leaves
        /// both disabled.
        /// </summary>
        public bool isEnable(Type type)
        {
            switch (type)
            {
                case Type.Fire:
                    return Fire.ValidTime > 0;
                case Type.Acid:
                    return Acid.ValidTime > 0;
            }

            return false;
        }

        public BaseUnit findUnit(Type type)
        {
            switch (type)
            {
                case Type.Fire:
                    return Fire;
                case Type.Acid:
                    return Acid;
            }

            return null;
        }
    };
}
