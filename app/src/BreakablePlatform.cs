/*
 * Tracks whether a platform has broken and switches the pieces tied to that state: per-direction
 * extension colliders, a terrain collider set, two AI map effectors, and the object's own drawing
 * and collision. Referenced objects are resolved by setup during doAwake and, if that fails,
 * retried by checkSetup before the work that needs them. setBreak only flips the IsBreak flag; the
 * change methods read it, applying the Break or UnBreak collider arrays and refusing effector and
 * object changes until the platform has broken. The direction enums double as indices, so their
 * order matters.
 */
using System;
using via;
using via.attribute;
using via.navigation;
using via.physics;
using app.AI;

namespace app
{
    public class BreakablePlatform : DoomsBehavior
    {
        #region Enum
        /// <summary>
        /// The numeric value of each direction is the collider index used in ExtendColliders, so
        /// Top is index 0 and Right is index 3.
        /// </summary>
        public enum ExtendCollidersDirection
        {
            Top,
            Bottom,
            Left,
            Right,
        };

        /// <summary>
        /// Each value indexes the child name table in applyDynamicExtraLinkEnable, so the order
        /// must match Top, Bottom, Left, Right there.
        /// </summary>
        public enum DynamicExtraLinkDirection
        {
            Top,
            Bottom,
            Left,
            Right,
        };
        #endregion

        #region Class
        /// <summary>
        /// A serialized pairing of a direction with an enabled flag; the direction is fixed after
        /// construction, while setExtendColliders rewrites IsEnable.
        /// </summary>
        public class ExtendCollidersEnable
        {
            [DataMemberAttribute]
            private ExtendCollidersDirection MyDirection;
            public ExtendCollidersDirection Direction
            {
                get { return MyDirection; }
                private set { MyDirection = value; }
            }
            [DataMemberAttribute]
            private bool MyIsEnable;
            public bool IsEnable
            {
                get { return MyIsEnable; }
                set { MyIsEnable = value; }
            }
            public ExtendCollidersEnable()
            {
                //以下はあくまでF3コンポーネントに追加された時の初期値として使われる
                Direction = ExtendCollidersDirection.Top;
                IsEnable = true;
            }
            public ExtendCollidersEnable(ExtendCollidersDirection direction, bool isEnable)
            {
                Direction = direction;
                IsEnable = isEnable;
            }
        };

        public class DynamicExtraLinkEnable
        {
            [DataMemberAttribute]
            private DynamicExtraLinkDirection MyDirection;
            public DynamicExtraLinkDirection Direction
            {
                get { return MyDirection; }
                private set { MyDirection = value; }
            }
            [DataMemberAttribute]
            private bool MyIsEnable;
            public bool IsEnable
            {
                get { return MyIsEnable; }
                set { MyIsEnable = value; }
            }
            public DynamicExtraLinkEnable()
            {
                //以下はあくまでF3コンポーネントに追加された時の初期値として使われる
                Direction = DynamicExtraLinkDirection.Top;
                IsEnable = true;
            }
            public DynamicExtraLinkEnable(DynamicExtraLinkDirection direction, bool isEnable)
            {
                Direction = direction;
                IsEnable = isEnable;
            }
        };
        #endregion

        #region Private Field
        Colliders Colliders;

        GameObject ObjTerrainColliders;
        Colliders TerrainColliders;

        GameObject ObjExtendColliders;
        Colliders ExtendColliders;

        GameObject ObjAIMapEffectorBreak;
        app.AI.AIMapEffectorController AIMapEffectorBreak;

        GameObject ObjAIMapEffectorUnBreak;
        app.AI.AIMapEffectorController AIMapEffectorUnBreak;

        /// <summary>
        /// False until every reference in setup has resolved; checkSetup reads it to decide whether
        /// to retry.
        /// </summary>
        bool IsSuccessSetup;

        [ReadOnly(true)]
        [DataMember, DisplayName("IsBreak")]
        bool MyIsBreak;

        [DataMemberAttribute]
        private via.GameObjectRef ObjRefTerrainColliders;

        [DataMemberAttribute]
        private via.GameObjectRef ObjRefExtendColliders;

        [DataMemberAttribute]
        private via.GameObjectRef ObjRefAIMapEffectorBreak;

        [DataMemberAttribute]
        private via.GameObjectRef ObjRefAIMapEffectorUnBreak;

        /// <summary>
        /// Entries applied while broken and while intact respectively; changeExtendColliders picks
        /// one array by IsBreak.
        /// </summary>
        [DataMemberAttribute]
        private ExtendCollidersEnable[] ExtendCollidersEnableArrayBreak;
        [DataMemberAttribute]
        private ExtendCollidersEnable[] ExtendCollidersEnableArrayUnBreak;

        [DataMemberAttribute]
        private DynamicExtraLinkEnable[] DynamicExtraLinkEnableArray;
        #endregion

        #region Public Field
        public bool IsBreak
        {
            get { return MyIsBreak; }
            private set { MyIsBreak = value; }
        }
        #endregion

        #region Override Method
        protected override void doAwake()
        {
            base.doAwake();

            // Failure is only logged here; later guarded calls go through checkSetup and try
            // again.
            IsSuccessSetup = setup();
            if( !IsSuccessSetup )
            {
                via.debug.errorLine("[" + ToString() + "]" + "doAwake() : Failed to setup() !!");
            }
        }
        protected override void doStart()
        {
            base.doStart();

            changeExtendColliders();

            // Setup is retried here, so the effectors are only reset once it has succeeded.
            if( checkSetup() )
            {
                AIMapEffectorBreak.reset();
                AIMapEffectorUnBreak.reset();
            }
        }
        #endregion

        #region Internal Method
        /// <summary>
        /// Returns true only for the first successful break. It does not touch colliders, effectors
        /// or drawing; those follow the new flag when the change methods are next called.
        /// </summary>
        internal bool setBreak()
        {
            if( !checkSetup() )
            {
                return false;
            }

            if( IsBreak )
            {
                //崩れた後に再度崩れようとした場合は失敗
                return false;
            }

            IsBreak = true;
            return true;
        }

        /// <summary>
        /// Re-applies every entry of the array for the current state; the same direction can appear
        /// in both arrays with different settings.
        /// </summary>
        internal void changeExtendColliders()
        {
            ExtendCollidersEnable[] extendColliderEnableArray = null;
            if( IsBreak )
            {
                extendColliderEnableArray = ExtendCollidersEnableArrayBreak;
            }
            else
            {
                extendColliderEnableArray = ExtendCollidersEnableArrayUnBreak;
            }

            // Each entry is passed with its own values, so this reasserts the stored IsEnable
            // flags rather than changing them.
            foreach( var elem in extendColliderEnableArray )
            {
                setExtendColliders(elem);
            }
        }

        /// <summary>
        /// Terrain collision stays on exactly while the platform is intact. This uses
        /// TerrainColliders without calling checkSetup, so setup must already have succeeded.
        /// </summary>
        internal void changeTerrainColliders()
        {
            TerrainColliders.Enabled = ! IsBreak;
        }

        /// <summary>
        /// Returns false and changes nothing while the platform is intact; after a break, the
        /// caller chooses each effector's enabled state.
        /// </summary>
        internal bool changeAIMapEffectorState(bool isEnableBreak, bool isEnableUnBreak)
        {
            if( !IsBreak )
            {
                //崩れた後だけ通知する
                return false;
            }

            AIMapEffectorBreak.setEnabled(isEnableBreak);
            AIMapEffectorUnBreak.setEnabled(isEnableUnBreak);

            return true;
        }

        internal bool changeGameObjectState()
        {
            if( !IsBreak )
            {
                //崩れた後だけ通知する
                return false;
            }

            // Updates stay on (the controller on this object still runs the break's Complete
            // stage); only drawing stops.
            Util.setActive(GameObject, true, false);
            Colliders.Enabled = false;

            return true;
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Resolves references in a fixed order and stops at the first missing one, leaving the
        /// fields resolved before it assigned.
        /// </summary>
        private bool setup()
        {
            Colliders = GameObject.getComponent<Colliders>();
            if (Colliders == null)
            {
                return false;
            }

            ObjTerrainColliders = ObjRefTerrainColliders.Target;
            if (ObjTerrainColliders == null)
            {
                return false;
            }

            TerrainColliders = ObjTerrainColliders.getComponent<Colliders>();
            if (TerrainColliders == null)
            {
                return false;
            }

            ObjExtendColliders = ObjRefExtendColliders.Target;
            if (ObjExtendColliders == null)
            {
                return false;
            }

            ExtendColliders = ObjExtendColliders.getComponent<Colliders>();
            if (ExtendColliders == null)
            {
                return false;
            }

            ObjAIMapEffectorBreak = ObjRefAIMapEffectorBreak.Target;
            if (ObjAIMapEffectorBreak == null)
            {
                return false;
            }

            AIMapEffectorBreak = ObjAIMapEffectorBreak.getComponent<AIMapEffectorController>();
            if (AIMapEffectorBreak == null)
            {
                return false;
            }

            ObjAIMapEffectorUnBreak = ObjRefAIMapEffectorUnBreak.Target;
            if (ObjAIMapEffectorUnBreak == null)
            {
                return false;
            }

            AIMapEffectorUnBreak = ObjAIMapEffectorUnBreak.getComponent<AIMapEffectorController>();
            if (AIMapEffectorUnBreak == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Retries setup on demand and logs an error on every failed attempt, so a reference that
        /// stays missing is logged each time a guarded method runs.
        /// </summary>
        private bool checkSetup()
        {
            if (!IsSuccessSetup)
            {
                IsSuccessSetup = setup();
                if (!IsSuccessSetup)
                {
                    via.debug.errorLine("[" + ToString() + "]" + "checkSetup()() : Failed to setup() !!");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the first entry in the current state's array that matches the direction, then
        /// toggles the collider whose index equals that direction value. For a broken platform and
        /// Left, the Left entry of the Break array is updated and collider 2 is toggled. A
        /// direction absent from the array changes nothing.
        /// </summary>
        private void setExtendColliders(ExtendCollidersDirection direction, bool isEnable)
        {
            if( !checkSetup() )
            {
                return;
            }

            ExtendCollidersEnable[] extendColliderEnableArray = null;
            if (IsBreak)
            {
                extendColliderEnableArray = ExtendCollidersEnableArrayBreak;
            }
            else
            {
                extendColliderEnableArray = ExtendCollidersEnableArrayUnBreak;
            }

            for (int i = 0; i < extendColliderEnableArray.Length; i++)
            {
                if (extendColliderEnableArray[i].Direction == direction)
                {
                    extendColliderEnableArray[i].IsEnable = isEnable;
                    // The collider is read, modified and written back with setColliders so that
                    // the change reaches ExtendColliders.
                    Collider collider = ExtendColliders.getCollider((uint)extendColliderEnableArray[i].Direction);
                    collider.Enabled = extendColliderEnableArray[i].IsEnable;
                    ExtendColliders.setColliders((uint)extendColliderEnableArray[i].Direction, collider);
                    return;
                }
            }
        }

        private void setExtendColliders(ExtendCollidersEnable extendCollidersEnable)
        {
            setExtendColliders(extendCollidersEnable.Direction, extendCollidersEnable.IsEnable);
        }
        #endregion

        #region Public Method
        [Action]
        public void applyDynamicExtraLinkEnable()
        {
            // Exactly one entry per direction is expected; any other count aborts with an error
            // and applies nothing.
            if( DynamicExtraLinkEnableArray.Length != 4 )
            { 
                via.debug.errorLine("DynamicExtraLinkEnableArray.Length != 4");
                return;
            }

            string[] targetNameArray = { "AIMapDynamicExtraLinkTop", "AIMapDynamicExtraLinkBottom", "AIMapDynamicExtraLinkLeft", "AIMapDynamicExtraLinkRight" };

            foreach (DynamicExtraLinkEnable elem in DynamicExtraLinkEnableArray)
            {
                // The child is looked up by the name at the direction's index, so Left (index 2)
                // finds AIMapDynamicExtraLinkLeft.
                GameObject obj = Util.findChild(GameObject, targetNameArray[(int)elem.Direction]);
                AIMapDynamicExtraLinkController dynamicExtraLink = obj.getComponent<AIMapDynamicExtraLinkController>();
                // Children without a link controller are skipped, and the remaining directions are
                // still applied.
                if(dynamicExtraLink == null )
                {
                    continue;
                }

                dynamicExtraLink.applyEnable(elem.IsEnable);
            }
        }
        #endregion
    }
}
