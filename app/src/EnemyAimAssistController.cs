/*
 * Builds one Unit for each marker whose joint the owner has, and tracks which units are permitted.
 * initialize must run first: it fills AllUnits, and refresh then rebuilds PermittedUnits from the
 * isPermit flags. setPermit and reset also call refresh after changing flags. update moves only
 * permitted units, so a unit that was turned off keeps its old position until it is permitted
 * again and the next update runs.
 */
using System.Collections.Generic;
using via;

namespace app
{
    /// <summary>
    /// Keeps the world positions of an enemy's aim assist markers. units holds only the markers that
    /// are permitted (a lost part is taken out with setPermit; reset permits all again).
    /// </summary>
    public class EnemyAimAssistController
    {
        public class Unit
        {
            public string jointName { get; private set; }
            public vec3 position { get; private set; }
            public bool isPermit { get; set; }

            private Joint MyJoint;
            private vec3 Offset;

            public Unit(Joint joint, string jointName, vec3 offset)
            {
                this.MyJoint = joint;
                this.jointName = jointName;
                this.Offset = offset;
                this.isPermit = true;
                this.update();
            }

            public void update()
            {
                if (this.MyJoint != null) {
                    // Offset is in the joint's local frame: it is turned by the joint rotation and
                    // added to the joint position. For an unrotated joint at (0,1,0) with offset
                    // (0,0.5,0), the marker sits at (0,1.5,0).
                    this.position = this.MyJoint.Position + this.MyJoint.Rotation * this.Offset;
                }
            }
        }

        private List<Unit> AllUnits = new List<Unit>();
        private List<Unit> PermittedUnits = new List<Unit>();

        public List<Unit> units
        {
            // Returns the same list object that refresh clears and refills, so a held reference
            // follows later permit changes.
            get { return this.PermittedUnits; }
        }

        public void initialize(GameObject owner, EnemyAimAssistMarker marker)
        {
            this.AllUnits.Clear();
            foreach (EnemyAimAssistMarker.Marker m in marker.Markers) {
                Joint joint = owner.Transform.getJointByName(m.JointName);
                if (joint == null) {
                    continue;
                }
                this.AllUnits.Add(new Unit(joint, m.JointName, m.Offset));
            }
            this.refresh();
        }

        public void update()
        {
            foreach (Unit unit in this.PermittedUnits) {
                unit.update();
            }
        }

        public void setPermit(string jointName, bool flag)
        {
            foreach (Unit unit in this.AllUnits) {
                // Every unit with that joint name is changed, not just the first.
                if (unit.jointName == jointName) {
                    unit.isPermit = flag;
                }
            }
            this.refresh();
        }

        public void reset()
        {
            foreach (Unit unit in this.AllUnits) {
                unit.isPermit = true;
            }
            this.refresh();
        }

        private void refresh()
        {
            this.PermittedUnits.Clear();
            this.PermittedUnits.AddRange(this.AllUnits.FindAll((Unit u) => u.isPermit));
        }
    }
}
