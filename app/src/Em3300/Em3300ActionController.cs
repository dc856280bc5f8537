/*
 * Adds the Idle command action to the container after the base controller wakes, so Em3300 has an
 * Idle action to run.
 */
using System;
using via;
using via.attribute;

namespace app.Em3300 {
    public class Em3300ActionController : EnemyActionController {
        protected override void doAwake() {
            base.doAwake();
            this.MyCommandActionContainer.add<app.Em3300.Action.Idle>();
        }
    }
}
