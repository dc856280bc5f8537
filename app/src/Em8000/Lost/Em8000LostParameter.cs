/*
 * Holds the tuning for one losable body part: the scar part it maps to, the resist parts that feed
 * it stored as a bitmask, starting HP, recovery and invincibility times, regeneration rate and the
 * delay before regeneration, plus a joint name for debug drawing. Values are fixed at construction
 * and exposed read-only, and getPartsList turns the bitmask back into a list of parts.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using static app.Em8000ScarController;
using static app.EnemyResistParameter;

namespace app.Em8000.Lost
{
    public class
        Em8000LostParameter
    {
        /// <summary>
        /// The parameterless form chains to the bitmask constructor with no parts selected; its
        /// values, like those of every constructor, replace the field initializers below.
        /// </summary>
        public
            Em8000LostParameter()
            : this(PartType.LeftLeg, 0U, 1000.0f, 10.0f, 1.0f, 5.0f, 10.0f, "")
        {
        }

        public
            Em8000LostParameter(PartType scarPartsType,
                                EnemyResistParts[] partsArray,
                                float initHP,
                                float recoveryTime,
                                float invincibleTime,
                                float regeneratePerSec,
                                float ignoreRegenerateTime,
                                string debugJointName = "")
        {
            // Each part sets the bit at its enum value, so parts with values 3 and 4 give 0b11000
            // (24); duplicate entries set the same bit only once.
            uint bits = 0;

            for (int i = 0; i < partsArray.Length; i++)
                bits |= (1U << (int)partsArray[i]);

            MyScarPartType
                = scarPartsType;

            MyPartsTypes
                = bits;

            MyInitHP
                = initHP;

            MyRecoveryTime
                = recoveryTime;

            MyInvincibleTime
                = invincibleTime;

            MyRegeneratePerSec
                = regeneratePerSec;

            MyIgnoreRegenerateTime
                = ignoreRegenerateTime;

            MyDebugJointName
                = debugJointName;
        }

        public
            Em8000LostParameter(PartType scarPartsType,
                                uint partsTypes,
                                float initHP,
                                float recoveryTime,
                                float invincibleTime,
                                float regeneratePerSec,
                                float ignoreRegenerateTime,
                                string debugJointName = "")
        {
            MyScarPartType
                = scarPartsType;

            // The mask is stored as given, with no check on which bits are set.
            MyPartsTypes
                = partsTypes;

            MyInitHP
                = initHP;

            MyRecoveryTime
                = recoveryTime;

            MyInvincibleTime
                = invincibleTime;

            MyRegeneratePerSec
                = regeneratePerSec;

            MyIgnoreRegenerateTime
                = ignoreRegenerateTime;

            MyDebugJointName
                = debugJointName;
        }

        #region public properties

        public List<EnemyResistParts>
            getPartsList()
        {
            List<EnemyResistParts>
                result
                    = new List<EnemyResistParts>();

            // Only bits 0 through 29 are examined, so bits 30 and 31 never appear even when set;
            // parts come out in ascending bit order, and mask 24 yields the parts with values 3
            // and 4.
            for (int i = 0; i < 30; i++)
            {
                // Because 1 << i is an int, both operands widen to long before the AND, so any set
                // bit gives a positive result and the 0 < test holds.
                if (0 < (MyPartsTypes & (1 << i)))
                    result.Add((EnemyResistParts)i);
            }

            return result;
        }

        public PartType
            ScarPartType
        {
            get { return MyScarPartType; }
        }

        public uint
            PartsTypes
        {
            get { return MyPartsTypes; }
        }

        public float
            InitHP
        {
            get { return MyInitHP; }
        }

        public float
            RecoveryTime
        {
            get { return MyRecoveryTime; }
        }

        public float
            InvincibleTime
        {
            get { return MyInvincibleTime; }
        }

        public float
            RegeneratePerSec
        {
            get { return MyRegeneratePerSec; }
        }

        public float
            IgnoreRegenerateTime
        {
            get { return MyIgnoreRegenerateTime; }
        }

        public string
            DebugJointName
        {
            get { return MyDebugJointName; }
        }
        #endregion

        #region private parameters

        [DisplayNameAttribute("ScarPartType")]
        [DataMember]
        PartType
            MyScarPartType;

        [DisplayNameAttribute("InitHP")]
        [DataMember]
        float
            MyInitHP
                = 1000.0f;

        [DisplayNameAttribute("RecoveryTime(sec):回復に掛ける時間")]
        [DataMember]
        float
            MyRecoveryTime
                = 20.0f;

        [DisplayNameAttribute("InvincibleTime(sec):回復後の無敵時間")]
        [DataMember]
        float
            MyInvincibleTime
                = 1.0f;

        /// <summary>
        /// The names label each bit position starting at bit 0; getPartsList casts each set
        /// position straight to EnemyResistParts.
        /// </summary>
        [DisplayNameAttribute("PartsTypes")]
        [BitsValueAttribute(new string[] { "Chest", "Stomach", "Head", "LeftUpperArm", "LeftLowerArm", "RightUpperArm", "RightLowerArm", "LeftUpperLeg", "LeftLowerLeg", "RightUpperLeg", "RightLowerLeg", "User00", "User01", "User02", "User03", "User04", "User05", "User06", "User07", "User08", "User09", "User10", "User11", "User12", "User13", "User14", "User15", "User16", "User17", "User18", "User19" })]
        [DataMember]
        uint
            MyPartsTypes;

        [DisplayNameAttribute("RegeneratePerSec:毎秒どれだけHPを回復させるか")]
        [DataMember]
        float
            MyRegeneratePerSec
                = 5.0f;

        [DisplayNameAttribute("IgnoreRegenerateTime(sec):ダメージを受けてからこの時間の間、自然治癒しない")]
        [DataMember]
        float
            MyIgnoreRegenerateTime
                = 10.0f;

        [DisplayNameAttribute("【デバッグ用】デバッグ描画する関節名")]
        [DataMember]
        string
            MyDebugJointName
                = "";

        #endregion
    }
}
