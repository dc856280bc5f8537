/*
 * A behavior whose methods have empty bodies, except openDoor, which returns true, and the prop
 * property, which reads and writes the serialized Prop field.
 */
using via;

namespace app
{
    public class Template : via.Behavior
    {
        enum State {
            Wait,
            Open,
            End
        }
        public int Member;
        [via.attribute.DataMember]
        private int Prop;
        private int PrivateMember;
        public int prop {
            get {
                return this.Prop;
            }
            set {
                this.Prop = value;
            }
        }
        public override void start()
        {

        }
        public override void update()
        {

        }
        public void setEnemy() {

        }
        public bool openDoor() {
            return true;
        }
        void doSomething() {

        }
    }
}
