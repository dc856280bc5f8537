/*
 * Watches the painting puzzle's rotating-art interactions and ends the action once every tracked
 * one has returned successfully with its KeyWait at or below -1. Two interaction objects are
 * required and a third is optional. When all three components are found, all three must pass;
 * otherwise the first two alone decide. setInit resolves the objects in order and stops at the
 * first missing required one, and update calls it again while either required object is
 * unresolved.
 */
namespace app.fsm
{
    [via.attribute.DescriptionAttribute("絵画パズルをチェックする")]
    public class RotateArtCheck : via.fsm.Action
    {

        //=======================================================
        [via.attribute.DescriptionAttribute("絵画パズルのインタラクト1を指定")]
        public via.GameObjectRef InteractRotateArtObj1;
        protected via.GameObject InteractRotateArtObj1Obj;

        [via.attribute.DescriptionAttribute("絵画パズルのインタラクト2を指定")]
        public via.GameObjectRef InteractRotateArtObj2;
        protected via.GameObject InteractRotateArtObj2Obj;

        [via.attribute.DescriptionAttribute("絵画パズルのインタラクト3を指定")]
        public via.GameObjectRef InteractRotateArtObj3;
        protected via.GameObject InteractRotateArtObj3Obj;
        //=======================================================

        private InteractRotateArt _InteractRotateArt1;
        private InteractRotateArt _InteractRotateArt2;
        private InteractRotateArt _InteractRotateArt3;

        public override void start(via.fsm.ActionArg arg)
        {
            setInit(arg);
        }
        public override void update(via.fsm.ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }
            // The optional third object is looked up only in passes that run setInit, and those
            // stop once the first two resolve, so a third object that appears later is never
            // tracked.
            if(InteractRotateArtObj1Obj == null || InteractRotateArtObj2Obj == null)
            {
                setInit(arg);
            }

            // 絵画パズルを正常にクリアしているか
            if (this._InteractRotateArt1 != null && this._InteractRotateArt2 != null && this._InteractRotateArt3 != null)
            {
                // For example, if art 3 has IsReturn and ReturnSuccess but a KeyWait of 0, the
                // action keeps running even though arts 1 and 2 are done.
                if (this._InteractRotateArt1.IsReturn && this._InteractRotateArt2.IsReturn && this._InteractRotateArt3.IsReturn &&
                    this._InteractRotateArt1.ReturnSuccess && this._InteractRotateArt2.ReturnSuccess && this._InteractRotateArt3.ReturnSuccess && 
                    this._InteractRotateArt1.KeyWait <= -1.0f && this._InteractRotateArt2.KeyWait <= -1.0f && this._InteractRotateArt3.KeyWait <= -1.0f)
                {
                    arg.notifyActionEnd();
                }
            }
            else
            {
                // This is the two-piece fallback, used whenever the third component is null.
                if (this._InteractRotateArt1 != null && this._InteractRotateArt2 != null)
                {
                    if (this._InteractRotateArt1.IsReturn && this._InteractRotateArt2.IsReturn &&
                        this._InteractRotateArt1.ReturnSuccess && this._InteractRotateArt2.ReturnSuccess && 
                        this._InteractRotateArt1.KeyWait <= -1.0f && this._InteractRotateArt2.KeyWait <= -1.0f)
                    {
                        arg.notifyActionEnd();
                    }
                }
            }
        }

        private void setInit(via.fsm.ActionArg arg)
        {
            GameManager.getGameObject(InteractRotateArtObj1, ref InteractRotateArtObj1Obj);
            if (InteractRotateArtObj1Obj == null)
            {
                return;
            }
            GameManager.getGameObject(InteractRotateArtObj2, ref InteractRotateArtObj2Obj);
            if (InteractRotateArtObj2Obj == null)
            {
                return;
            }
            GameManager.getGameObject(InteractRotateArtObj3, ref InteractRotateArtObj3Obj);
            // A missing third object is not treated as an error; its component field is simply not
            // assigned.
            if (InteractRotateArtObj3Obj != null)
            {
                this._InteractRotateArt3 = InteractRotateArtObj3Obj.getComponent<InteractRotateArt>();
            }

            // The first two components are assigned only once both objects exist, so the two-piece
            // check never sees one of them without the other.
            this._InteractRotateArt1 = InteractRotateArtObj1Obj.getComponent<InteractRotateArt>();
            this._InteractRotateArt2 = InteractRotateArtObj2Obj.getComponent<InteractRotateArt>();
        }
    }
}
