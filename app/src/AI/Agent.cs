/*
 * Base updater for AI components that caches the CommandActionController found on its own game
 * object during awake.
 */
using app.Command;
using via;

namespace app.AI
{
    public abstract class Agent : DoomsUpdater
    {
        private CommandActionController CommandAction;

        public CommandActionController commandAction
        {
            get
            {
                return CommandAction;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            // Stays null when the object has no such component; onThinkOff in ThinkBase checks for
            // this.
            CommandAction = base.GameObject.getComponent<CommandActionController>();
        }
    }
}
