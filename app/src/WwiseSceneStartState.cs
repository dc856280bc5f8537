/*
 * Posts up to two Wwise events on this object when it comes up: an initial event in awake and a
 * start event in start. Renderer.VrVideoMode chooses between the normal pair and the VR pair.
 * Names are hashed in awake and reused in start, so a name left empty keeps hash 0 and its event
 * is never posted. The mode is read again in start, so if it changed after awake, that branch's
 * start hash is still 0 and nothing is posted.
 */
using via;
using via.attribute;
using via.render;
using via.wwise;

#pragma warning disable 1591

namespace app
{
    [MenuCategory("Behavior/Wwise/")]
    public class WwiseSceneStartState : Wwise
    {
		public string Initial;
		public string Start;

		public string VRInitial;
		public string VRStart;

        /// <summary>
        /// A hash of 0 means no event is configured; the hashes are filled in awake.
        /// </summary>
        private uint InitialHash = 0;
        private uint StartHash = 0;

        private uint VRInitialHash = 0;
        private uint VRStartHash = 0;

		public override void awake()
		{
			// 通常とVRのビデオ再生はどっちかしか再生しない
			if (!Renderer.VrVideoMode)
			{
				// Initial must not be null, because its Length is read; the same holds for the
				// other three names.
				if (this.Initial.Length > 0)
				{
					this.InitialHash = WwiseDriver.getIdFromString(this.Initial);
				}

				if (this.Start.Length > 0)
				{
					this.StartHash = WwiseDriver.getIdFromString(this.Start);
				}

				if (this.InitialHash != 0)
				{
					RequestInfo reqInfo = new RequestInfo();
					reqInfo.EventId = this.InitialHash;
					// Joint hash 0 posts without a joint, as postEvent does for a missing joint
					// name.
					WwiseManager.postEvent(this.GameObject, reqInfo, 0);

					// The trace is written only while the driver's TriggerLog switch is on.
					if (WwiseDriver.TriggerLog)
					{
						var msg = "Triggered(" + this.Initial + ")";
						debug.traceLine(msg);
					}
				}
			}
			else
			{
				if (this.VRInitial.Length > 0)
				{
					this.VRInitialHash = WwiseDriver.getIdFromString(this.VRInitial);
				}

				if (this.VRStart.Length > 0)
				{
					this.VRStartHash = WwiseDriver.getIdFromString(this.VRStart);
				}

				if (this.VRInitialHash != 0)
				{
					RequestInfo reqInfo = new RequestInfo();
					reqInfo.EventId = this.VRInitialHash;
					WwiseManager.postEvent(this.GameObject, reqInfo, 0);

					if (WwiseDriver.TriggerLog)
					{
						var msg = "Triggered(" + this.VRInitial + ")";
						debug.traceLine(msg);
					}
				}
			}
        }

		public override void start()
		{
            // 通常とVRのビデオ再生はどっちかしか再生しない
            if (!Renderer.VrVideoMode)
            {
			    // StartHash is only set by awake, so start posts nothing if awake did not hash a
			    // name.
			    if(this.StartHash != 0)
			    {
				    RequestInfo reqInfo = new RequestInfo();
				    reqInfo.EventId = this.StartHash;
				    WwiseManager.postEvent(this.GameObject, reqInfo, 0);

				    if (WwiseDriver.TriggerLog)
				    {
					    var msg = "Triggered(" + this.Start + ")";
					    debug.traceLine(msg);
				    }
			    }
            }
            else
            {
                if (this.VRStartHash != 0)
                {
                    RequestInfo reqInfo = new RequestInfo();
                    reqInfo.EventId = this.VRStartHash;
                    WwiseManager.postEvent(this.GameObject, reqInfo, 0);

                    if (WwiseDriver.TriggerLog)
                    {
                        var msg = "Triggered(" + this.VRStart + ")";
                        debug.traceLine(msg);
                    }
                }
            }
        }

        public override void onEnable() {}

        public override void onDisable() {}
    }
}
#pragma warning restore 1591
