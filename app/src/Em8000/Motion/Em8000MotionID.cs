/*
 * Maps motion requests to pairs of animation bank and motion numbers, with extra data for
 * override, walk and corpse-bag motions. Tag enums key dictionaries that getMotioIDInfoByTag
 * reads, returning null for a tag with no entry. The override and corpse-bag lookups instead scan
 * fixed arrays by an enum field and return the first match or null. Every record is a static
 * readonly instance built once in Container, and the dictionaries and arrays hold references to
 * those same instances. The record classes expose only getters, so a record's values stay as its
 * constructor set them.
 */
using System.Collections.Generic;
using app.Em3000;
using via.motion;

namespace app.Em8000.Motion
{
    public static partial class Em8000MotionID
    {
        #region Public Static Methods
        /// <summary>
        /// Looks up the Tag.Jack overload's dictionary; a tag without an entry yields null instead
        /// of the KeyNotFoundException the indexer alone would throw.
        /// </summary>
        public static MotionIDInfo getMotioIDInfoByTag(Tag.Jack tag)
        {
            // The ContainsKey guard comes first because the indexer throws on a missing key;
            // callers must therefore handle a null result.
            if (!TagMotionIDInfoDictionaries.Jack.ContainsKey(tag)) { return null; }
            return TagMotionIDInfoDictionaries.Jack[tag];
        }

        /// <summary>
        /// Same pattern for weapon tags; every Tag.Weapon member declared below has an entry, so
        /// any defined value of that enum returns a record, e.g. Grapple_LegCut gives bank 100,
        /// motion 1010.
        /// </summary>
        public static MotionIDInfo getMotioIDInfoByTag(Tag.Weapon tag)
        {
            if (!TagMotionIDInfoDictionaries.Weapon.ContainsKey(tag)) { return null; }
            return TagMotionIDInfoDictionaries.Weapon[tag];
        }

        /// <summary>
        /// Same pattern for corpse-bag tags; each of the six Tag.Corpsebag members maps to a bank 0
        /// record, e.g. CuttingLoop gives bank 0, motion 37.
        /// </summary>
        public static MotionIDInfo getMotioIDInfoByTag(Tag.Corpsebag tag)
        {
            if (!TagMotionIDInfoDictionaries.Corpsebag.ContainsKey(tag)) { return null; }
            return TagMotionIDInfoDictionaries.Corpsebag[tag];
        }

        /// <summary>
        /// Linear scan of the upper-override array comparing OverrideType; with six entries the
        /// cost is trivial. Type.UpperOverride.None has no entry, so it returns null.
        /// </summary>
        public static UpperOverrideMotionIDInfo getUpperOverrideMotionIDInfo(Type.UpperOverride overrideType)
        {
            // Order in the array matters: if two entries shared an OverrideType, the first one
            // listed would always win.
            foreach (var info in InfoArrayJack.UpperOverrideMotionIDInfoArary)
            {
                if (info.OverrideType == overrideType) { return info; }
            }
            return null;
        }

        /// <summary>
        /// Works like getUpperOverrideMotionIDInfo but over the damage-walk array, keyed by the
        /// same Type.UpperOverride enum; a value with no entry returns null.
        /// </summary>
        public static DamageWalkOverrideMotionIDInfo getDamageWalkOverrideMotionIDInfo(Type.UpperOverride overrideType)
        {
            foreach (var info in InfoArrayJack.DamageWalkOverrideMotionIDInfoArray)
            {
                if (info.OverrideType == overrideType) { return info; }
            }
            return null;
        }

        /// <summary>
        /// Scans the corpse-bag array by MotionType and returns the first match or null; each
        /// MotionArg used in the array appears once, e.g. CuttingStart returns the record for bank
        /// 0, motion 36.
        /// </summary>
        public static CorpsebagMotionIDInfo getCorpsebagMotionIDInfo(Em8000Corpsebag.MotionArg motionType)
        {
            foreach (var info in InfoArrayCorpsebag.CorpsebagMotionIDInfoArray)
            {
                if (info.MotionType == motionType) { return info; }
            }
            return null;
        }
        #endregion

        #region MotionIDInfo
        /// <summary>
        /// Base record holding one bank number and one motion number; subclasses read the protected
        /// fields directly to expose them under their own property names.
        /// </summary>
        public class MotionIDInfo
        {
            #region Constructor
            /// <summary>
            /// Values are stored as given; no range check is made, so bank 0 and motion 0 are
            /// accepted, as Corpsebag_Loop relies on.
            /// </summary>
            public MotionIDInfo(uint bankID, uint motionID)
            {
                MyBankID = bankID;
                MyMotionID = motionID;
            }
            #endregion

            #region Protected Variables
            /// <summary>
            /// Protected rather than private so that derived records can return them as OwnerBankID
            /// and OwnerMotionID.
            /// </summary>
            protected uint MyBankID;
            protected uint MyMotionID;
            #endregion

            #region Public Properties
            /// <summary>
            /// Internal, so only code in the same assembly can read the pair through these names;
            /// derived records add public getters over the same fields.
            /// </summary>
            internal uint BankID
            {
                get
                {
                    return MyBankID;
                }
            }
            internal uint MotionID
            {
                get
                {
                    return MyMotionID;
                }
            }
            #endregion
        }
        #endregion

        #region OverrideMotionIDInfo
        /// <summary>
        /// Adds an override type and a joint mask number to the base pair but exposes neither
        /// publicly; the two subclasses choose which of them to surface.
        /// </summary>
        public class OverrideMotionIDInfo : MotionIDInfo
        {
            #region Constructor
            /// <summary>
            /// The base constructor runs first and fills the bank and motion fields before the
            /// override-specific fields are set.
            /// </summary>
            public OverrideMotionIDInfo(Type.UpperOverride overrideType, uint bankID, uint motionID, uint jointMaskID) : base(bankID, motionID)
            {
                MyOverrideType = overrideType;
                MyJointMaskID = jointMaskID;
            }
            #endregion

            #region Protected Variables
            /// <summary>
            /// Read by both subclasses' OverrideType getters, which is what the array scans in the
            /// lookup methods compare against.
            /// </summary>
            protected Type.UpperOverride MyOverrideType;
            protected uint MyJointMaskID;
            #endregion
        }
        #endregion

        /// <summary>
        /// Immutable description of a motion state: state name, layer, start frame, interpolation
        /// length, and interpolation mode and curve from via.motion; private setters mean only the
        /// constructor assigns values.
        /// </summary>
        public class MotionFsmStateInfo
        {
            #region Public Properties
            public string StateName
            {
                get { return MyStateName; }
                private set { MyStateName = value; }
            }
            public uint LayerNo
            {
                get { return MyLayerNo; }
                private set { MyLayerNo = value; }
            }
            public float StartFrame
            {
                get { return MyStartFrame; }
                private set { MyStartFrame = value; }
            }
            public float InterpolationFrame
            {
                get { return MyInterpolationFrame; }
                private set { MyInterpolationFrame = value; }
            }
            public InterpolationMode InterpolationMode
            {
                get { return MyInterpolationMode; }
                private set { MyInterpolationMode = value; }
            }
            public InterpolationCurve InterpolationCurve
            {
                get { return MyInterpolationCurve; }
                private set { MyInterpolationCurve = value; }
            }
            #endregion

            #region Private Variables
            /// <summary>
            /// The empty-string initializer is replaced by the constructor's argument, so StateName
            /// holds whatever string was passed, null included.
            /// </summary>
            private string MyStateName = "";
            private uint MyLayerNo;
            private float MyStartFrame;
            private float MyInterpolationFrame;
            private InterpolationMode MyInterpolationMode;
            private InterpolationCurve MyInterpolationCurve;
            #endregion
            /// <summary>
            /// Assigns through the private setters in declaration order; all six values are taken
            /// verbatim with no validation of frames or layer.
            /// </summary>
            public MotionFsmStateInfo(string stateName, uint layeNo, float startFrame, float interpolationFrame, InterpolationMode interpolationMode, InterpolationCurve interpolationCurve)
            {
                StateName = stateName;
                LayerNo = layeNo;
                StartFrame = startFrame;
                InterpolationFrame = interpolationFrame;
                InterpolationMode = interpolationMode;
                InterpolationCurve = interpolationCurve;
            }
        }

        #region UpperOverrideMotionIDInfo
        /// <summary>
        /// Couples the owner's own motion (bank, motion, joint mask) with a separate weapon motion
        /// record, so both can be played together for one override type.
        /// </summary>
        public class UpperOverrideMotionIDInfo : OverrideMotionIDInfo
        {
            #region Constructor
            public UpperOverrideMotionIDInfo(Type.UpperOverride overrideType, uint bankID, uint motionID, uint jointMaskID, MotionIDInfo weaponMotionIDInfo) : base(overrideType, bankID, motionID, jointMaskID)
            {
                MyWeaponMotionIDInfo = weaponMotionIDInfo;
            }
            #endregion
            #region Private Variables
            /// <summary>
            /// Holds a reference to the record passed in, not a copy; in the container it points at
            /// a shared MotionIDInfoContainer instance, and a null here would make the Weapon
            /// getters throw NullReferenceException.
            /// </summary>
            private MotionIDInfo MyWeaponMotionIDInfo;
            #endregion

            #region Public Properties
            /// <summary>
            /// This is the field the getUpperOverrideMotionIDInfo scan matches on.
            /// </summary>
            public Type.UpperOverride OverrideType
            {
                get { return MyOverrideType; }
            }
            public uint OwnerBankID
            {
                get { return MyBankID; }
            }
            public uint OwnerMotionID
            {
                get { return MyMotionID; }
            }
            public uint OwnerJointMaskID
            {
                get { return MyJointMaskID; }
            }
            /// <summary>
            /// Reads through the stored weapon record. For Jack_PushL the owner pair is bank 5,
            /// motion 21, while WeaponBankID and WeaponMotionID come from Weapon_Default as 5 and
            /// 10.
            /// </summary>
            public uint WeaponBankID
            {
                get { return MyWeaponMotionIDInfo.BankID; }
            }
            public uint WeaponMotionID
            {
                get { return MyWeaponMotionIDInfo.MotionID; }
            }
            #endregion
        }
        #endregion

        #region DamageWalkOverrideMotionIDInfo
        /// <summary>
        /// Couples the owner's motion with a walk motion for one override type; unlike the
        /// upper-override record it does not surface the joint mask.
        /// </summary>
        public class DamageWalkOverrideMotionIDInfo : OverrideMotionIDInfo
        {
            #region Constructor
            /// <summary>
            /// Keeps the given walk record by reference, so it can share an existing MotionIDInfo
            /// instance.
            /// </summary>
            public DamageWalkOverrideMotionIDInfo(Type.UpperOverride overrideType, uint bankID, uint motionID, uint jointMaskID, MotionIDInfo walkMotionIDInfo) : base(overrideType, bankID, motionID, jointMaskID)
            {
                MyWalkMotionIDInfo = walkMotionIDInfo;
            }

            /// <summary>
            /// Builds a private MotionIDInfo from raw numbers, so this form never shares the walk
            /// record with other entries and cannot receive a null one.
            /// </summary>
            public DamageWalkOverrideMotionIDInfo(Type.UpperOverride overrideType, uint bankID, uint motionID, uint jointMaskID, uint walkBankID, uint walkMotionID) : base(overrideType, bankID, motionID, jointMaskID)
            {
                MyWalkMotionIDInfo = new MotionIDInfo(walkBankID, walkMotionID);
            }
            #endregion
            #region Private Variables
            private MotionIDInfo MyWalkMotionIDInfo;
            #endregion

            #region Public Properties
            public Type.UpperOverride OverrideType
            {
                get { return MyOverrideType; }
            }
            /// <summary>
            /// Both Owner getters return the base fields set by the constructor chain, the same
            /// values BankID and MotionID give inside the assembly.
            /// </summary>
            public uint OwnerBankID
            {
                get { return MyBankID; }
            }
            public uint OwnerMotionID
            {
                get { return MyMotionID; }
            }

            /// <summary>
            /// Delegates to the walk record; with the first constructor this reads whatever
            /// instance was passed in.
            /// </summary>
            public uint WalkBankID
            {
                get { return MyWalkMotionIDInfo.BankID; }
            }
            public uint WalkMotionID
            {
                get { return MyWalkMotionIDInfo.MotionID; }
            }
            #endregion
        }
        #endregion

        #region CorpsebagMotionIDInfo
        /// <summary>
        /// Corpse-bag motion record: the bank and motion pair plus the Em8000Corpsebag.MotionArg it
        /// answers to and a layer number.
        /// </summary>
        public class CorpsebagMotionIDInfo : MotionIDInfo
        {
            #region Constructor
            /// <summary>
            /// layerNo defaults to 0; every container entry below relies on that default, so all of
            /// them report LayerNo 0.
            /// </summary>
            public CorpsebagMotionIDInfo(uint bankID, uint motionID, Em8000Corpsebag.MotionArg motionType, int layerNo = 0) : base(bankID, motionID)
            {
                MyMotionType = motionType;
                MyLayerNo = layerNo;
            }
            /// <summary>
            /// Copies the two numbers out of an existing record at construction, so later reads do
            /// not go through motionidInfo; passing null throws NullReferenceException here. Signs,
            /// for example, ends up as bank 0, motion 1, MotionType Sign.
            /// </summary>
            public CorpsebagMotionIDInfo(MotionIDInfo motionidInfo, Em8000Corpsebag.MotionArg motionType, int layerNo = 0) : base(motionidInfo.BankID, motionidInfo.MotionID)
            {
                MyMotionType = motionType;
                MyLayerNo = layerNo;
            }
            #endregion

            #region Protected Variables
            protected Em8000Corpsebag.MotionArg MyMotionType;
            /// <summary>
            /// An int, unlike the uint layer number in MotionFsmStateInfo.
            /// </summary>
            protected int MyLayerNo;
            #endregion

            #region Public Properties
            public Em8000Corpsebag.MotionArg MotionType
            {
                get { return MyMotionType; }
            }
            public int LayerNo
            {
                get { return MyLayerNo; }
            }
            #endregion
        }
        #endregion

        #region MotionIDInfo Container
        /// <summary>
        /// Single place where every record instance is created; the dictionaries and arrays below
        /// only reference these fields.
        /// </summary>
        public static class Container
        {
            public class MotionIDInfoContainer
            {
                /// <summary>
                /// Within this class static readonly fields initialize in text order, and the other
                /// container classes trigger this class's initialization when they first read one
                /// of its fields.
                /// </summary>
                public static readonly MotionIDInfo Weapon_Default = new MotionIDInfo(5, 10);
                public static readonly MotionIDInfo Weapon_Under = new MotionIDInfo(5, 110);

                public static readonly MotionIDInfo Weapon_Gesture = new MotionIDInfo(5, 20);
                public static readonly MotionIDInfo Weapon_Appear = new MotionIDInfo(10, 3);
                public static readonly MotionIDInfo Weapon_Rest_WarCry = new MotionIDInfo(10, 20);
                public static readonly MotionIDInfo Weapon_CutCorpsebag_Start = new MotionIDInfo(10, 36);
                public static readonly MotionIDInfo Weapon_CutCorpsebag_Loop = new MotionIDInfo(10, 37);

                public static readonly MotionIDInfo Weapon_CutCorpsebag_End = new MotionIDInfo(10, 38);
                public static readonly MotionIDInfo Weapon_UnderGuard = new MotionIDInfo(5, 111);

                /// <summary>
                /// Bank 100 groups the grapple motions; the Mild variants use motion numbers 1000
                /// and 1001 next to 0 and 1 for the plain cuts.
                /// </summary>
                public static readonly MotionIDInfo Weapon_Grapple_Cut_Front = new MotionIDInfo(100, 0);
                public static readonly MotionIDInfo Weapon_Grapple_Cut_Back = new MotionIDInfo(100, 1);
                public static readonly MotionIDInfo Weapon_Grapple_Cut_Front_Mild = new MotionIDInfo(100, 1000);
                public static readonly MotionIDInfo Weapon_Grapple_Cut_Back_Mild = new MotionIDInfo(100, 1001);
                public static readonly MotionIDInfo Weapon_Grapple_ShotGunGuard = new MotionIDInfo(100, 10);
                public static readonly MotionIDInfo Weapon_Grapple_BattleOfSaw_Start = new MotionIDInfo(100, 11);
                public static readonly MotionIDInfo Weapon_Grapple_BattleOfSaw_Loop = new MotionIDInfo(100, 12);
                public static readonly MotionIDInfo Weapon_Grapple_BattleOfSaw_End = new MotionIDInfo(100, 13);
                public static readonly MotionIDInfo Weapon_Grapple_LegCut = new MotionIDInfo(100, 1010);
                public static readonly MotionIDInfo Weapon_Grapple_CuttingHead = new MotionIDInfo(100, 1100);
                public static readonly MotionIDInfo Weapon_Grapple_CuttingFinal = new MotionIDInfo(100, 1111);

                /// <summary>
                /// Corpse-bag motions live in bank 0, and the cutting trio reuses motion numbers 36
                /// to 38, the same numbers the weapon CutCorpsebag records use in bank 10.
                /// </summary>
                public static readonly MotionIDInfo Corpsebag_Loop = new MotionIDInfo(0, 0);
                public static readonly MotionIDInfo Corpsebag_GenerateSigns = new MotionIDInfo(0, 1);
                public static readonly MotionIDInfo Corpsebag_GenerateAppear = new MotionIDInfo(0, 2);
                public static readonly MotionIDInfo Corpsebag_CuttingStart = new MotionIDInfo(0, 36);
                public static readonly MotionIDInfo Corpsebag_CuttingLoop = new MotionIDInfo(0, 37);
                public static readonly MotionIDInfo Corpsebag_CuttingEnd = new MotionIDInfo(0, 38);
            }
            /// <summary>
            /// Arguments after the override type are owner bank, owner motion, joint mask, then the
            /// weapon record; every entry here uses bank 5 and joint mask 10.
            /// </summary>
            public class UpperOverrideMotionIDInfoContainer
            {

                /// <summary>
                /// Owner pair 5, 10 and weapon record Weapon_Default are the same numbers, so both
                /// lookups resolve to bank 5, motion 10.
                /// </summary>
                public static readonly UpperOverrideMotionIDInfo Jack_Hold = new UpperOverrideMotionIDInfo(
                    Type.UpperOverride.Hold,
                    5,
                    10,
                    10,
                    MotionIDInfoContainer.Weapon_Default);

                public static readonly UpperOverrideMotionIDInfo Jack_HoldUnder = new UpperOverrideMotionIDInfo(
                    Type.UpperOverride.HoldUnder,
                    5,
                    110,
                    10,
                    MotionIDInfoContainer.Weapon_Under);

                public static readonly UpperOverrideMotionIDInfo Jack_Gesture = new UpperOverrideMotionIDInfo(
                    Type.UpperOverride.Gesture,
                    5,
                    20,
                    10,
                    MotionIDInfoContainer.Weapon_Gesture);
                /// <summary>
                /// PushL and PushR have distinct owner motions 21 and 22 but share Weapon_Default
                /// as their weapon motion.
                /// </summary>
                public static readonly UpperOverrideMotionIDInfo Jack_PushL = new UpperOverrideMotionIDInfo(
                    Type.UpperOverride.PushL,
                    5,
                    21,
                    10,
                    MotionIDInfoContainer.Weapon_Default);
                public static readonly UpperOverrideMotionIDInfo Jack_PushR = new UpperOverrideMotionIDInfo(
                    Type.UpperOverride.PushR,
                    5,
                    22,
                    10,
                    MotionIDInfoContainer.Weapon_Default);
                public static readonly UpperOverrideMotionIDInfo Jack_UnderGuard = new UpperOverrideMotionIDInfo(
                    Type.UpperOverride.HoldUnderGuard,
                    5,
                    111,
                    10,
                    MotionIDInfoContainer.Weapon_UnderGuard);

            }

            public class DamageWalkOverrideMotionIDInfoContainer
            {
            }
            /// <summary>
            /// Wraps the bank 0 records with their MotionArg; the wrapped numbers are copied by the
            /// second CorpsebagMotionIDInfo constructor.
            /// </summary>
            public class CorpsebagMotionIDInfoContainer
            {
                /// <summary>
                /// MotionIDInfoContainer must initialize before this line runs, which the field
                /// access itself ensures; a null there would throw during type initialization.
                /// </summary>
                public static readonly CorpsebagMotionIDInfo Loop = new CorpsebagMotionIDInfo(MotionIDInfoContainer.Corpsebag_Loop, Em8000Corpsebag.MotionArg.Loop);
                public static readonly CorpsebagMotionIDInfo Signs = new CorpsebagMotionIDInfo(MotionIDInfoContainer.Corpsebag_GenerateSigns, Em8000Corpsebag.MotionArg.Sign);
                public static readonly CorpsebagMotionIDInfo Appear = new CorpsebagMotionIDInfo(MotionIDInfoContainer.Corpsebag_GenerateAppear, Em8000Corpsebag.MotionArg.Appear);
                public static readonly CorpsebagMotionIDInfo CuttingStart = new CorpsebagMotionIDInfo(MotionIDInfoContainer.Corpsebag_CuttingStart, Em8000Corpsebag.MotionArg.CuttingStart);
                public static readonly CorpsebagMotionIDInfo CuttingLoop = new CorpsebagMotionIDInfo(MotionIDInfoContainer.Corpsebag_CuttingLoop, Em8000Corpsebag.MotionArg.CuttingLoop);
                public static readonly CorpsebagMotionIDInfo CuttingEnd = new CorpsebagMotionIDInfo(MotionIDInfoContainer.Corpsebag_CuttingEnd, Em8000Corpsebag.MotionArg.CuttingEnd);
            }
            /// <summary>
            /// Both entries are marked System.Obsolete, so any use of them is flagged when
            /// building.
            /// </summary>
            public class MotionFsmStateInfoContainer
            {
                /// <summary>
                /// Describes state "Start" on layer 1 with start frame 0, zero interpolation
                /// frames, motion interpolation mode and a linear curve.
                /// </summary>
                [System.Obsolete]
                public static readonly MotionFsmStateInfo Weapon_Start = new MotionFsmStateInfo("Start", 1, 0.0f, 0.0f, InterpolationMode.motion, InterpolationCurve.Linear);
                [System.Obsolete]
                public static readonly MotionFsmStateInfo Weapon_End = new MotionFsmStateInfo("End", 1, 0.0f, 0.0f, InterpolationMode.motion, InterpolationCurve.Linear);
            }
        }
        #endregion

        #region Dictionaries
        /// <summary>
        /// Tag-keyed lookup tables read by the three getMotioIDInfoByTag overloads; values are the
        /// shared container instances.
        /// </summary>
        internal static class TagMotionIDInfoDictionaries
        {
            #region Jack Dictionary
            /// <summary>
            /// Backs the Tag.Jack overload of getMotioIDInfoByTag.
            /// </summary>
            internal static readonly Dictionary<Tag.Jack, MotionIDInfo> Jack = new Dictionary<Tag.Jack, MotionIDInfo>();
            #endregion

            #region Weapon Dictionary
            /// <summary>
            /// Collection initializers call Add, so a repeated key would throw ArgumentException
            /// and the type initializer would fail, making every later access throw
            /// TypeInitializationException.
            /// </summary>
            internal static readonly Dictionary<Tag.Weapon, MotionIDInfo> Weapon = new Dictionary<Tag.Weapon, MotionIDInfo>
            {
                { Tag.Weapon.Override_Default, Container.MotionIDInfoContainer.Weapon_Default                },
                { Tag.Weapon.Override_Gesture, Container.MotionIDInfoContainer.Weapon_Gesture                },
                { Tag.Weapon.Appear,                   Container.MotionIDInfoContainer.Weapon_Appear                 },
                { Tag.Weapon.Rest_WarCry,              Container.MotionIDInfoContainer.Weapon_Rest_WarCry            },
                { Tag.Weapon.CutCorpsebag_Start,       Container.MotionIDInfoContainer.Weapon_CutCorpsebag_Start     },
                { Tag.Weapon.CutCorpsebag_Loop,        Container.MotionIDInfoContainer.Weapon_CutCorpsebag_Loop      },
                { Tag.Weapon.CutCorpsebag_End,         Container.MotionIDInfoContainer.Weapon_CutCorpsebag_End       },
                { Tag.Weapon.Override_UnderGuard,      Container.MotionIDInfoContainer.Weapon_UnderGuard            },
                { Tag.Weapon.Grapple_Cut_Front         , Container.MotionIDInfoContainer.Weapon_Grapple_Cut_Front          },
                { Tag.Weapon.Grapple_Cut_Back          , Container.MotionIDInfoContainer.Weapon_Grapple_Cut_Back           },
                { Tag.Weapon.Grapple_Cut_Front_Mild    , Container.MotionIDInfoContainer.Weapon_Grapple_Cut_Front_Mild     },
                { Tag.Weapon.Grapple_Cut_Back_Mild     , Container.MotionIDInfoContainer.Weapon_Grapple_Cut_Back_Mild      },
                { Tag.Weapon.Grapple_ShotGunGuard      , Container.MotionIDInfoContainer.Weapon_Grapple_ShotGunGuard       },
                { Tag.Weapon.Grapple_BattleOfSaw_Start , Container.MotionIDInfoContainer.Weapon_Grapple_BattleOfSaw_Start  },
                { Tag.Weapon.Grapple_BattleOfSaw_Loop  , Container.MotionIDInfoContainer.Weapon_Grapple_BattleOfSaw_Loop   },
                { Tag.Weapon.Grapple_BattleOfSaw_End   , Container.MotionIDInfoContainer.Weapon_Grapple_BattleOfSaw_End    },
                { Tag.Weapon.Grapple_LegCut            , Container.MotionIDInfoContainer.Weapon_Grapple_LegCut             },
                { Tag.Weapon.Grapple_CuttingHead       , Container.MotionIDInfoContainer.Weapon_Grapple_CuttingHead        },
                { Tag.Weapon.Grapple_CuttingFinal      , Container.MotionIDInfoContainer.Weapon_Grapple_CuttingFinal       },
            };
            #endregion

            #region Corpsebag Dictionary
            /// <summary>
            /// Maps each of the six Tag.Corpsebag values to its bank 0 record; the same
            /// duplicate-key rule as the weapon table applies.
            /// </summary>
            internal static readonly Dictionary<Tag.Corpsebag, MotionIDInfo> Corpsebag = new Dictionary<Tag.Corpsebag, MotionIDInfo>
            {
                { Tag.Corpsebag.Loop,           Container.MotionIDInfoContainer.Corpsebag_Loop          },
                { Tag.Corpsebag.GenerateSign,   Container.MotionIDInfoContainer.Corpsebag_GenerateSigns },
                { Tag.Corpsebag.GenerateAppear, Container.MotionIDInfoContainer.Corpsebag_GenerateAppear},
                { Tag.Corpsebag.CuttingStart,   Container.MotionIDInfoContainer.Corpsebag_CuttingStart  },
                { Tag.Corpsebag.CuttingLoop,    Container.MotionIDInfoContainer.Corpsebag_CuttingLoop   },
                { Tag.Corpsebag.CuttingEnd,     Container.MotionIDInfoContainer.Corpsebag_CuttingEnd    },
            }; 
            #endregion
        }
        #endregion

        #region MotionIDInfo Arrays
        /// <summary>
        /// Arrays scanned by getUpperOverrideMotionIDInfo and getDamageWalkOverrideMotionIDInfo;
        /// the fields are readonly but the array elements are not.
        /// </summary>
        internal static class InfoArrayJack
        {
            /// <summary>
            /// Order decides which entry wins if override types repeat; currently each of Hold,
            /// HoldUnder, Gesture, PushL, PushR and HoldUnderGuard appears once.
            /// </summary>
            internal static readonly UpperOverrideMotionIDInfo[] UpperOverrideMotionIDInfoArary =
            {
                Container.UpperOverrideMotionIDInfoContainer.Jack_Hold,
                Container.UpperOverrideMotionIDInfoContainer.Jack_HoldUnder,
                Container.UpperOverrideMotionIDInfoContainer.Jack_Gesture,
                Container.UpperOverrideMotionIDInfoContainer.Jack_PushL,
                Container.UpperOverrideMotionIDInfoContainer.Jack_PushR,
                Container.UpperOverrideMotionIDInfoContainer.Jack_UnderGuard,
            };

            internal static readonly DamageWalkOverrideMotionIDInfo[] DamageWalkOverrideMotionIDInfoArray =
            {

            };
        }
        /// <summary>
        /// Array scanned by getCorpsebagMotionIDInfo.
        /// </summary>
        internal static class InfoArrayCorpsebag
        {
            /// <summary>
            /// Lists the six CorpsebagMotionIDInfoContainer records, each with a different
            /// MotionType, so every scan hit is unique.
            /// </summary>
            internal static readonly CorpsebagMotionIDInfo[] CorpsebagMotionIDInfoArray =
            {
                Container.CorpsebagMotionIDInfoContainer.Loop,
                Container.CorpsebagMotionIDInfoContainer.Signs,
                Container.CorpsebagMotionIDInfoContainer.Appear,
                Container.CorpsebagMotionIDInfoContainer.CuttingStart,
                Container.CorpsebagMotionIDInfoContainer.CuttingLoop,
                Container.CorpsebagMotionIDInfoContainer.CuttingEnd,
            };
        }
        #endregion


        #region Types
        /// <summary>
        /// Holds enums that select records by kind rather than by tag.
        /// </summary>
        public static class Type
        {
            /// <summary>
            /// Values count up from None = 0: Hold is 1, HoldUnder 2, HoldUnderGuard 3, Gesture 4,
            /// PushL 5, PushR 6; inserting a member shifts every later number.
            /// </summary>
            public enum UpperOverride
            {
                /// <summary>
                /// No override record uses None, so both override lookups return null for it.
                /// </summary>
                None = 0,

                Hold,
                HoldUnder,
                HoldUnderGuard,

                Gesture,
                PushL,
                PushR,
            };
        }
        #endregion
        #region Tags
        public static partial class Tag
        {
            /// <summary>
            /// Sequential from 0, so Grapple_Cut_Front is 8 and Grapple_CuttingFinal is 18; these
            /// tag values are dictionary keys, not motion numbers, e.g. tag 10 maps to bank 100,
            /// motion 1000.
            /// </summary>
            public enum Weapon : uint
            {
                /// <summary>
                /// Only the first member is pinned to a value; reordering or inserting members
                /// renumbers everything after it.
                /// </summary>
                Override_Default = 0,
                Override_Gesture,
                Override_UnderGuard,

                Appear,
                Rest_WarCry,

                CutCorpsebag_Start,
                CutCorpsebag_Loop,
                CutCorpsebag_End,
                /// <summary>
                /// The grapple tags map to the bank 100 records in the same order they are listed
                /// in MotionIDInfoContainer.
                /// </summary>
                Grapple_Cut_Front ,
                Grapple_Cut_Back  ,
                Grapple_Cut_Front_Mild,
                Grapple_Cut_Back_Mild ,
                Grapple_ShotGunGuard,
                Grapple_BattleOfSaw_Start ,
                Grapple_BattleOfSaw_Loop  ,
                Grapple_BattleOfSaw_End   ,
                Grapple_LegCut            ,
                Grapple_CuttingHead       ,
                Grapple_CuttingFinal      ,
            }
            /// <summary>
            /// Six members from 0 to 5, each with an entry in the Corpsebag dictionary; the tag
            /// values differ from the motion numbers, since CuttingStart is 3 but maps to motion
            /// 36.
            /// </summary>
            public enum Corpsebag : uint
            {
                Loop = 0,

                GenerateSign,
                GenerateAppear,

                CuttingStart,
                CuttingLoop,
                CuttingEnd,
            }
        }
        #endregion
    }
}
