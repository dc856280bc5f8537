/*
 * Component beacon for grapple points, with a one-way status: InActive, then Active, then
 * Terminate. Status is set only in doAwake, setActive and checkTerminate, so once a beacon
 * terminates it never becomes active again. Callers activate a beacon, poll checkTerminate with a
 * position, and can chain to another beacon found by name through getNextCandidate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace app.AI
{
    [via.attribute.MenuCategory("Behavior/AI/")]
    public class AIGrappleBeacon : AIBeacon
    {
        public enum StatusType
        {
            InActive,
            Active,
            Terminate,
        }

        public enum GrappleTypeEnum
        {
            None,
            Chapter1Battle1,
        }

        public float ActiveDistance = 10.0f;
        public float TerminateDistance = 1.0f;

        public bool onlyFront = true;

        public GrappleTypeEnum GrappleType;

        public StatusType Status
        {
            get;
            private set;
        }

        public string NextCandidateName;

        protected override void doAwake()
        {
            base.doAwake();

            Status = StatusType.InActive;
        }

        /// <summary>
        /// Returns the first beacon in list order whose object name contains NextCandidateName, or
        /// null when none does.
        /// </summary>
        public AIGrappleBeacon getNextCandidate(List<AIGrappleBeacon> list)
        {
            foreach (var grapple in list)
            {
                if(grapple.GameObject.Name.Contains(NextCandidateName))
                {
                    return grapple;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true only on the call that makes the switch to Terminate. Distance is measured
        /// on the XZ plane, so height is ignored. Example: with TerminateDistance 1, a point 0.8
        /// away horizontally terminates.
        /// </summary>
        public bool checkTerminate(via.vec3 checkPos)
        {
            bool isInRange = false;

            if (Status == StatusType.Active)
            {
                isInRange = (MathEx.distanceXZ(checkPos, GameObject.Transform.Position) <= TerminateDistance);
                // A point far away still terminates the beacon if checkFront reports it.
                if (isInRange || checkFront(checkPos))
                {
                    Status = StatusType.Terminate;
                    via.debug.infoLine("AIGrappleBeacon: " + GameObject.Name + " Terminate");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only on the first activation; Active and Terminate beacons refuse.
        /// </summary>
        public bool setActive()
        {
            if(Status == StatusType.InActive)
            {
                Status = StatusType.Active;
                via.debug.infoLine("AIGrappleBeacon: " + GameObject.Name + " Active");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when onlyFront is set and MathEx.isBackDeg, given a 180-degree range,
        /// reports checkPos as behind this object. With onlyFront off it always returns false.
        /// </summary>
        public bool checkFront(via.vec3 checkPos)
        {
            if( onlyFront && MathEx.isBackDeg(GameObject.Transform, checkPos, 180.0f))
            {
                return true;
            }

            return false;
        }
    }
}
