/*
 * Plays Wwise material sounds from Havok physics events on this object's rigid bodies. Each Havok
 * callback records at most one pending sample per kind and per frame: contacts and overlaps keep
 * the fastest body, and contact-solve events keep the lowest friction factor. update() then
 * consumes each pending sample. It triggers the matching body materials, passes the sample to the
 * base velocity or friction update and clears the flag. Separation events queue body ids whose
 * physics values are reset on the next update. start() must run first, because the contact, solve
 * and overlap handlers return early until the RigidBody component is fetched.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.havok;
using via.wwise;

#pragma warning disable 1591

namespace app {
    [MenuCategory("Behavior/Wwise/")]
    public class WwiseRigidBodyListApp : WwiseRigidBodyList, IHavokCollider {
        /// <summary>
        /// Body index taken from slot 0 of the kept contact event; update() uses it to select which
        /// BodyMaterial entries to trigger.
        /// </summary>
        private uint ContactBodyId = 0;
        private bool ContactSolve = false;
        private uint ContactSolveBodyId = 0;
        /// <summary>
        /// Friction factor of the kept solve sample; a later event replaces it only if its factor
        /// is not larger, so 0.4 stored and 0.6 arriving is rejected while 0.3 replaces it.
        /// </summary>
        private float ContactSolveFrictionFactor = 0;

        // 接触
        private bool Contact = false;
        /// <summary>
        /// Set by onHavokOverlapping and cleared by update(), so each kept overlap sample is played
        /// at most once.
        /// </summary>
        private bool Overlapping = false;
        private float OverlappingAngleVelocity = 0;
        private uint OverlappingBodyId = 0;

        // 衝突停止
        private bool Separate = false;

        /// <summary>
        /// Stays null until start() runs, and the contact, solve and overlap handlers ignore events
        /// while it is null.
        /// </summary>
        private RigidBody RigidBodyComponent;

        public override void start() {
            // コンポーネント取得。
            this.RigidBodyComponent = this.GameObject.getComponent<RigidBody>();

            base.start();
        }

        public override void update() {
            // True only if onHavokContact stored a sample since the last update.
            if( this.Contact == true ) {
                foreach( WwiseBodyMaterialParam mat in this.BodyMaterial ) {
                    // Only entries with Update set and a BodyId equal to the recorded body are
                    // triggered; several entries may match the same body.
                    if( mat.BodyId == this.ContactBodyId && mat.Update == true ) {
                        mat.trigger( this.ContactCenterOfMass, this.ContactPosition );
                    }
                }

                this.updateVelocity(
                    this.ContactPosition,
                    this.ContactBodyId,
                    this.ContactMass,
                    this.ContactLinearVelocity,
                    this.ContactAngleVelocity
                );
                // Clearing the flag lets the next contact be accepted at any speed, instead of
                // being compared against this frame's already played sample.
                this.Contact = false;
            }

            // Material triggers here use the friction sample's body and its centre of mass.
            if( this.ContactSolve == true ) {
                foreach( WwiseBodyMaterialParam mat in this.BodyMaterial ) {
                    if( mat.BodyId == this.ContactSolveBodyId && mat.Update == true ) {
                        // Unlike the contact and overlap samples, this centre of mass is looked up
                        // now rather than stored when the event arrived.
                        mat.trigger( this.RigidBodyComponent.getCenterOfMass( this.ContactSolveBodyId ), this.ContactSolvePosition );
                    }
                }

                this.updateFriction(
                    this.ContactSolvePosition,
                    this.ContactSolveBodyId,
                    this.ContactSolveMass,
                    this.ContactSolveFrictionFactor
                );
                // Clearing the flag also lets the next solve event be accepted regardless of its
                // friction factor.
                this.ContactSolve = false;
            }

            if( this.Overlapping == true ) {
                foreach( WwiseBodyMaterialParam mat in this.BodyMaterial ) {
                    if( mat.BodyId == this.OverlappingBodyId && mat.Update == true ) {
                        mat.trigger( this.OverlappingCenterOfMass, this.OverlappingPosition );
                    }
                }

                this.updateVelocity(
                    this.OverlappingPosition,
                    this.OverlappingBodyId,
                    this.OverlappingMass,
                    this.OverlappingLinearVelocity,
                    this.OverlappingAngleVelocity
                );
                this.Overlapping = false;
            }

            // Every PhysicsValues entry whose BodyId matches a separated body is reset; a body id
            // queued twice is simply reset twice.
            if( this.Separate == true ) {
                foreach( uint restore in this.SeparateBody ) {
                    foreach( WwisePhysicsValues data in this.PhysicsValues ) {
                        if( data.BodyId == restore ) {
                            data.reset();
                        }
                    }
                }
                this.Separate = false;
                // Emptying the queue here stops ids from piling up across frames and being reset
                // again later.
                this.SeparateBody.Clear();
            }

            // The base update runs after the pending samples have been handed to updateVelocity
            // and updateFriction.
            base.update();
        }

        private vec3 ContactPosition = vec3.Zero;
        private vec3 ContactCenterOfMass = vec3.Zero;
        private float ContactMass = 0.0f;
        private float ContactLinearVelocity = 0.0f;
        private float ContactAngleVelocity = 0.0f;
        private vec3 ContactSolvePosition = vec3.Zero;
        private float ContactSolveMass = 0.0f;
        private vec3 OverlappingPosition = vec3.Zero;
        private vec3 OverlappingCenterOfMass = vec3.Zero;
        private float OverlappingMass = 0.0f;
        private float OverlappingLinearVelocity = 0.0f;
        /// <summary>
        /// Body ids collected from separation events between updates; duplicates are possible.
        /// </summary>
        private List<uint> SeparateBody = new List<uint>();

        public void onUpdateBeforeHavok() {
        }

        public void onHavokContact( HavokContactEvent contactEvent ) {

            if( this.RigidBodyComponent == null ) {
                return;
            }

            bool valid = true;

            uint contactBodyId = contactEvent.getBodyID( 0 );
            // Ranking key for contacts: the magnitude of the body's linear velocity.
            float contactLinearVelocity = vector.length( this.RigidBodyComponent.getBodyLinearVelocity( contactBodyId ) );

            // Keeps the fastest contact of the frame: with 2.0 stored, 1.5 is rejected, while 2.0
            // or more replaces it, so on a tie the later event wins.
            if( this.Contact == true && this.ContactLinearVelocity > contactLinearVelocity ) {
                valid = false;
            }

            if( valid == false ) {
                return;
            }

            this.ContactPosition = contactEvent.getposition( 0 );
            this.ContactBodyId = contactBodyId;
            // The centre of mass, mass and angular speed are captured at event time, so update()
            // plays what the body was doing when it touched.
            this.ContactCenterOfMass = this.RigidBodyComponent.getCenterOfMass( contactBodyId );
            this.ContactMass = this.RigidBodyComponent.getMass( contactBodyId );
            this.ContactLinearVelocity = contactLinearVelocity;
            this.ContactAngleVelocity = vector.length( this.RigidBodyComponent.getBodyAngularVelocity( contactBodyId ) );

            this.Contact = true;
        }

        public void onHavokContactSolve( HavokContactSolveEvent constactSolveEvent ) {
            // Slot 1 is the other body in the solve event; only that side is checked for being
            // static.
            PhysicsBase solveComponent = constactSolveEvent.getComponent( 1 );

            // 接触相手が固定物はコール送信なし。
            if( solveComponent.isStatic( constactSolveEvent.getBodyID( 1 ) ) == true ) {
                return;
            }

            if( this.RigidBodyComponent == null ) {
                return;
            }

            bool valid = true;

            // Keeps the lowest friction factor of the frame, because any larger factor is rejected
            // while a sample is pending.
            if( this.ContactSolve == true && constactSolveEvent.FrictionFactor > this.ContactSolveFrictionFactor ) {
                valid = false;
            }

            if( valid == false ) {
                return;
            }

            // The body recorded is slot 0, although the static test above looked at slot 1.
            this.ContactSolveBodyId = constactSolveEvent.getBodyID( 0 );
            // The position is taken from index 0, as in the contact and overlap handlers.
            this.ContactSolvePosition = constactSolveEvent.getposition( 0 );
            this.ContactSolveMass = this.RigidBodyComponent.getMass( this.ContactSolveBodyId );
            this.ContactSolveFrictionFactor = constactSolveEvent.FrictionFactor;

            this.ContactSolve = true;
        }

        public void onHavokOverlapping( HavokOverlappingEvent overlappingEvent ) {
            if( this.RigidBodyComponent == null ) {
                return;
            }

            bool valid = true;

            // The overlap uses the same fastest-wins rule as contacts: it is rejected only when
            // the stored speed is strictly greater.
            uint overlappingBodyId = overlappingEvent.getBodyID( 0 );
            float overlappingLinearVelocity = vector.length( this.RigidBodyComponent.getBodyLinearVelocity( overlappingBodyId ) );

            if( this.Overlapping == true && this.OverlappingLinearVelocity > overlappingLinearVelocity ) {
                valid = false;
            }

            if( valid == false ) {
                return;
            }

            this.OverlappingPosition = overlappingEvent.getposition( 0 );
            this.OverlappingBodyId = overlappingBodyId;
            this.OverlappingCenterOfMass = this.RigidBodyComponent.getCenterOfMass( overlappingBodyId );
            this.OverlappingMass = this.RigidBodyComponent.getMass( overlappingBodyId );
            this.OverlappingLinearVelocity = overlappingLinearVelocity;
            this.OverlappingAngleVelocity = vector.length( this.RigidBodyComponent.getBodyAngularVelocity( overlappingBodyId ) );

            this.Overlapping = true;
        }

        public void onHavokSeparate( HavokSeparateEvent separateEvent ) {
            // No RigidBody check is made here, so separation ids are queued even before start()
            // has run.
            this.SeparateBody.Add( separateEvent.getBodyID( 0 ) );
            this.Separate = true;
        }
    }
}
