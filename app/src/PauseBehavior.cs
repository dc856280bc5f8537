/*
 * Pauses a target game object by clearing its UpdateSelf flag, and restores the earlier value on
 * resume. The saved value is held in _IsUpdate, and the _IsPause guard stops repeated onPause or
 * offPause calls from overwriting it.
 */
using via;

namespace app
{
    public class PauseBehavior : Behavior
    {
        public GameObject target
        {
            get;
            set;
        }

        private bool _IsUpdate = true;

        private bool _IsPause;
        public  bool IsPause
        {
            get
            {
                return _IsPause;
            }
        }

        public void onPause()
        {
            if (_IsPause) { return; }

            _IsPause = true;
            // Saving the value before clearing it lets offPause restore whatever the target had,
            // whether true or false.
            _IsUpdate = target.UpdateSelf;
            target.UpdateSelf = false;
        }

        public void offPause()
        {
            if (false == _IsPause) { return; }

            _IsPause = false;
            target.UpdateSelf = _IsUpdate;
        }

        /// <summary>
        /// This changes the value that offPause will restore, without touching the target now.
        /// </summary>
        public void setUpdateSelf(bool flag)
        {
            _IsUpdate = flag;
        }

        public bool getUpdateSelf()
        {
            return _IsUpdate;
        }

        /// <summary>
        /// This only sets the flag. Nothing is saved and the target is unchanged, so a later
        /// offPause restores whatever _IsUpdate holds, which is true unless it was set otherwise.
        /// </summary>
        public void forcePauseFlagOn()
        {
            _IsPause = true;
        }
#region override
        public override void onDestroy()
        {
            GameManager.removeManagedGameObject(this);
        }
#endregion override
    }
}
