/*
 * Runs successInteract and FsmExecute once the user has kept this auto-interaction active for
 * LookTimerMax seconds in a row. setAutoInteract flags the current frame. lateUpdate adds time on
 * flagged frames, fires and can deactivate the object, then clears the flag.
 */
namespace app
{
    /// <summary>
    /// Fsmに自動でイベントを送信するインタラクト
    /// </summary>
    public class InteractAutoSendFsm : InteractObjectBase
    {
        public float LookTimerMax = 0f;

        /// <summary>
        /// Reset whenever a frame passes without setAutoInteract, so the wait must be unbroken.
        /// </summary>
        public float _LookTimer = 0f;

        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("インタラクト終了後、このインタラクトを無効化する")]
        private bool _IsDeactivateAtInteractEnd = false;

        protected override void doAwake()
        {
            _InteractCategory = InteractObjectBase.Category.AutoInteract;
            _InteractType = InteractObjectBase.Type.AutoSendFsmEvent;
            base.doAwake();
        }

        public override void setAutoInteract(via.GameObject userObject)
        {
            if (!IsDetailSearch)
            {
                IsDetailSearch = true;
                _UserObject = userObject;
            }
        }

        public override void lateUpdate()
        {
            if (IsDetailSearch)
            {
                _LookTimer += via.Application.ElapsedSecond;
                // With LookTimerMax 0 it fires on the first flagged frame. With 1.5 at 60 fps it
                // fires after about 90 flagged frames in a row, then counts again from zero.
                if (_LookTimer >= LookTimerMax)
                {
                    _LookTimer = 0;
                    successInteract();
                    FsmExecute();
                    if (_IsDeactivateAtInteractEnd)
                    {
                        app.Util.setActive(GameObject, false);
                    }
                }
            }
            else 
            {
                _LookTimer = 0f;
            }
            // Because the flag is cleared here every frame, setAutoInteract must be called again
            // each frame to keep counting.
            IsDetailSearch = false;
            base.lateUpdate();
        }

        public override bool isMoveInteractPause() {
            return true;
        }
    }
}/////////////// end of file
