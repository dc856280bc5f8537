/*
 * Picks up a fire axe. Type 0 requests the GetWeaponFireAxe motion. Once Run reaches the
 * get-weapon point of the sequence, it equips the FireAxe, deactivates the pickup object if there
 * is one, and marks GetWeaponStatus as GetWeaponEnd. _IsSeqGetWeaponEnd limits this to once per
 * motion and is reset on Enter.
 */
using app.Collision;
using app.Command;
using System;
using via;

namespace app.Em3000.Action
{
    public class GetWeapon : Base
    {
        /// <summary>
        /// Guards the pickup so it happens once, even if isSeqGetWeapon stays true for several
        /// frames.
        /// </summary>
        private bool _IsSeqGetWeaponEnd;
        public override int ID
        {
            get { return 17; }
		}

		public override uint commandID
		{
			get { return Em3000CommandID.GetWeapon; }
		}
        public override bool isPermitToNext(ActionCode next)
        {
            return base.isPermitToNext(next);
        }
        public override bool request(ActionCode actionCode)
        {
            if (actionCode.Type == 0)
            {
                this.RequestParam.TagHash = new uint?(Em3000ActionTag.GetWeaponFireAxe);
                this.RequestParam.CommandID = new uint?(this.commandID);
                this.RequestParam.RotateSpeed = 200f;
                return this.requestAction();
            }
            // Any Type other than 0 returns false without a request.
            return false;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000ActionTag.GetWeaponFireAxe);
            param.Enter = delegate(MotionDelegate.HandlerArg arg)
            {
                this._IsSeqGetWeaponEnd = false;
            };
            param.Run = delegate(MotionDelegate.HandlerArg arg)
            {
                // The weapon is equipped only for the fire axe tag, but the object is hidden and
                // the status set whenever the sequence point is reached.
                if (!this._IsSeqGetWeaponEnd && this.isSeqGetWeapon(arg.LayerIndex))
                {
                    if (arg.TagHash == Em3000ActionTag.GetWeaponFireAxe)
                    {
                        this.MyAction.equipWeapon(WeaponID.FireAxe);
                    }
                    if (this.MyAction.GetWeaponObj != null)
                    {
                        Util.setActive(this.MyAction.GetWeaponObj, false);
                    }
                    this.MyAction.GetWeaponStatus = Em3000.Goal.Base.GetWeaponStatus.GetWeaponEnd;
                    this._IsSeqGetWeaponEnd = true;
                }
            };
        }
        public override void end()
        {
            base.end();
        }
		public enum Type
		{
			FirAxe
		}
    }
}
