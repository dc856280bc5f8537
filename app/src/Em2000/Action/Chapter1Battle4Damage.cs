/*
 * Picks and plays a damage reaction for the body part that was hit. setup builds one shuffled
 * motion list each for the head, body, left arm and right arm. On each request, getDamageAnimation
 * reads the part from MyAction and draws the next motion from that part's list, or uses a fixed
 * motion for a leg. registerProcess binds every one of these motions, leg motions included, to one
 * shared Damage hash, so the same Enter and Exit handlers run whichever motion was drawn; end
 * resets evading after the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using app.Command;

namespace app.Em2000.Action
{
    public class Chapter1Battle4Damage : Base
    {
        public class Tag
        {
            /// <summary>
            /// One hash shared by all ten damage motions bound in registerProcess, so a single
            /// handler set covers every one of them.
            /// </summary>
            public static readonly uint Damage = MotionDelegate.makeHash( "Battle4Damage" );
        }

        public override int ID { get { return (int)ActionNo.Chapter1Battle4Damage; } }
        public override uint commandID { get { return Em2000CommandID.Chapter1Battle4Damage; } }
        public override int Category { get { return (int)Category_t.Damage; } }

        /// <summary>
        /// Each list keeps its own shuffle position, so a draw for one part never advances another
        /// part's sequence.
        /// </summary>
        private RandomOrderList DamageHeadOrderList;
        private RandomOrderList DamageBodyOrderList;
        private RandomOrderList DamageLeftArmOrderList;
        private RandomOrderList DamageRightArmOrderList;

        public override void setup( via.GameObject owner, CommandActionController actionController )
        {
            base.setup( owner, actionController );

            DamageHeadOrderList = new RandomOrderList(
                MotionGroupIDList.em2000.Chapter1Battle4DamageMHeadL,
                MotionGroupIDList.em2000.Chapter1Battle4DamageMHeadFL,
                MotionGroupIDList.em2000.Chapter1Battle4DamageMHeadR,
                MotionGroupIDList.em2000.Chapter1Battle4DamageMHeadFR );

            DamageBodyOrderList = new RandomOrderList(
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyL,
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyL2,
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyR,
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyR2 );

            // Arm hits reuse the left-side body motions, but through a shuffle kept apart from
            // DamageBodyOrderList.
            DamageLeftArmOrderList = new RandomOrderList( 
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyL,
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyL2 );

            DamageRightArmOrderList = new RandomOrderList(
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyR,
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyR2 );
        }

        /// <summary>
        /// Returns motions in a shuffled order, playing each once per cycle before reshuffling;
        /// OrderList holds indices into MotionList and CurrentIndex is the next slot to play.
        /// </summary>
        public class RandomOrderList
        {
            /** @ja モーション群 */
            private List<MotionGroupID> MotionList = new List<MotionGroupID>();
            /** @ja 並び順のリスト */
            private List<int> OrderList = new List<int>();
            /** @ja 現在の再生番目のインデックス */
            private int CurrentIndex;

            public RandomOrderList( params MotionGroupID[] list )
            {
                this.MotionList.AddRange( list );
                // The first order is built here, so getNextMotion can index OrderList from its
                // first call.
                this.generateRandomNumOrder();
            }

            public MotionGroupID getNextMotion()
            {
                int value = this.OrderList[this.CurrentIndex];
                MotionGroupID id = this.MotionList[value];
                via.debug.infoLine( "next "+ this.OrderList[this.CurrentIndex] );

                this.CurrentIndex++;
                // After the last slot of a cycle a new order is drawn, and it is redrawn until its
                // first index differs from the one just returned, so one motion is not played
                // twice in a row across the cycle boundary; if a cycle ended on index 2, any new
                // order starting with 2 is thrown away.
                if ( this.CurrentIndex >= this.OrderList.Count )
                {
                    this.generateRandomNumOrder();
                    while ( value == this.OrderList[0] )
                    {
                        this.generateRandomNumOrder();
                    }
                    this.CurrentIndex = 0;
                }
                return id;
            }

            /// <summary>
            /// Builds a random permutation of the MotionList indices by giving each index a random
            /// key and insertion-sorting the pairs by key; keys 50, 10, 30 for indices 0, 1, 2 sort
            /// as (10,1), (30,2), (50,0), so OrderList becomes [1,2,0].
            /// </summary>
            private void generateRandomNumOrder()
            {
                var keyValues = new List<KeyValuePair<int, int>>();
                for ( int i = 0; i < this.MotionList.Count; ++i )
                {
                    // The unsigned value is cast to int, so keys can be negative; only their
                    // relative order matters.
                    int value = (int)via.random.genU32();
                    var node = new KeyValuePair<int, int>( value, i );
                    int j = 0;
                    // keyValues holds i pairs here; the new pair goes before the first strictly
                    // larger key, so equal keys keep the order they were added in.
                    for ( ; j < i; ++j )
                    {
                        if ( value < keyValues[j].Key )
                        {
                            keyValues.Insert( j, node );
                            break;
                        }
                    }
                    // j reaching i means no larger key was found, so the pair belongs at the end.
                    if ( j == i )
                    {
                        keyValues.Add( node );
                    }
                    this.debugPrint( keyValues );
                }

                // Cleared rather than replaced, so the same list instance is reused by every
                // reshuffle.
                this.OrderList.Clear();
                string line = "[";
                foreach ( var item in keyValues )
                {
                    this.OrderList.Add( item.Value );
                    line += item.Value +",";
                }
                line += "]";
                via.debug.infoLine( "generated " + line );
            }

            private void debugPrint(List<KeyValuePair<int, int>> list)
            {
                string line = "[";
                foreach ( var item in list )
                {
                    line += "("+ item.Value + ", " + item.Key + ") ";
                }
                line += "]";
            }
        }

        public override bool request( ActionCode actionCode )
        {
            // The chosen motion is passed where other actions pass a tag.
            return requestAction( this.getDamageAnimation(), commandID, getRotateSpeed(0) );
        }

        public override void end()
        {
            base.end();
            // Clears the evading state once the damage reaction has finished.
            MyAction.resetEvading();
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            // Each damage motion, including the two leg motions that are not drawn from a shuffle
            // list, is bound to the same Damage tag one call at a time.
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMHeadL } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMHeadFL } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMHeadR } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMHeadFR } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyL } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyL2 } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyR } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyR2 } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMLegL } );
            SmoothAnim.setTag( Tag.Damage, new MotionGroupID[] {
                MotionGroupIDList.em2000.Chapter1Battle4DamageMLegR } );

            param.Hashes.Add( Tag.Damage );

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                MyAction.onDamageEnter( arg );
            };

            // No per-frame work; the reaction only needs its enter and exit hooks.
            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                MyAction.onDamageExit( arg );
            };
        }

        /// <summary>
        /// Head and body draw from four-motion shuffles, arms from two-motion ones, and each leg
        /// always plays its one fixed motion; any other part value falls back to the first left
        /// body motion.
        /// </summary>
        private MotionGroupID getDamageAnimation()
        {
            MotionGroupID id = MotionGroupIDList.em2000.Chapter1Battle4DamageMBodyL;
            switch ( MyAction.damageParts )
            {
            case EnemyActionController.DamageParts.Head:
                return this.DamageHeadOrderList.getNextMotion();
            case EnemyActionController.DamageParts.Body:
                return this.DamageBodyOrderList.getNextMotion();
            case EnemyActionController.DamageParts.LeftArm:
                return this.DamageLeftArmOrderList.getNextMotion();
            case EnemyActionController.DamageParts.LeftLeg:
                return MotionGroupIDList.em2000.Chapter1Battle4DamageMLegL;
            case EnemyActionController.DamageParts.RightArm:
                return this.DamageRightArmOrderList.getNextMotion();
            case EnemyActionController.DamageParts.RightLeg:
                return MotionGroupIDList.em2000.Chapter1Battle4DamageMLegR;
            }
            return id;
        }
    }
}
