/*
 * Copies camera component settings from the eye root to both eye cameras on each late update in
 * stereo mode. The replicator list, a tone-mapping and an LDR post-process replicator, is built
 * once the eye set is enabled and valid. It is cleared on leaving stereo mode, so it is rebuilt on
 * the next entry. Each ParameterReplication<T> finds the root, left and right components of type T
 * lazily through Valid and copies only while all three are found.
 */
using System.Collections.Generic;

namespace app.vr
{
	/// <summary>
	/// Camera周りのパラメータ同期関連
	/// OptimizationとUpdaterでは負荷の偏りがでてしまうので分離
	/// </summary>
	[via.attribute.UpdateOrder(120)]
    public class VrCameraComponentReplication : VrBehavior
    {
        /// <summary>
        /// Empty before initialization and after a stereo exit, so the loop below does nothing
        /// then.
        /// </summary>
        List<ParameterReplicationBase> ReplicaterList = new List<ParameterReplicationBase>();
        private bool IsInitialize = false;
        public override void lateUpdate()
        {
            base.lateUpdate();

            if (!VrManager.IsStereoModeWithInstanceCheck)
            {
                return;
            }

            // Initialization is retried each frame until the eyes are enabled and valid.
            if (!IsInitialize)
            {
                if(CameraService.Enabled && CameraService.BinocularEyes.Enabled)
                {
                    if (CameraService.BinocularEyes.Valid)
                    {
                        ReplicaterList.Clear();
                        ReplicaterList.Add(new ToneMapReplication());
                        ReplicaterList.Add(new LDRPostProcessReplication());

                        IsInitialize = true;
                    }
                }
            }

            foreach (var replicater in ReplicaterList)
            {
                replicater.replication();
            }
        }

        protected override void onStereoModeExit()
        {
            base.onStereoModeExit();
            IsInitialize = false;
            ReplicaterList.Clear();
        }
    }

    public abstract class ParameterReplicationBase
    {
        public virtual void replication() { }
    }

    public abstract class ParameterReplication<T> : ParameterReplicationBase where T : via.Component
	{
        protected T source = null;
        protected T left = null;
        protected T right = null;

        /// <summary>
        /// Initializes on first use; if any of the three components is null, Initialized is dropped
        /// so the lookup repeats on the next call.
        /// </summary>
        public virtual bool Valid
        {
            get
            {
                if (!Initialized)
                {
                    initialize();

                    if (!Initialized)
                    {
                        return false;
                    }
                }

                if ((source == null) || (left == null) || (right == null))
                {
                    Initialized = false;
                    return false;
                }

                return true;
            }
        }

        public virtual bool Initialized { get; protected set; } = false;

        /// <summary>
        /// Sealed, so subclasses copy through doReplication only, and only after Valid passes.
        /// </summary>
        public sealed override void replication()
        {
            if (!Valid)
            {
                return;
            }

            doReplication();
        }

        /// <summary>
        /// Sets Initialized even when a lookup finds nothing; Valid catches that case afterwards.
        /// </summary>
        protected void initialize()
        {
            // A missing or disabled eye set leaves the replicator uninitialized.
            if (VrCameraService.Instance.BinocularEyes == null || !VrCameraService.Instance.BinocularEyes.Enabled)
            {
                Initialized = false;
                return;
            }

            var binocularEyes = VrCameraService.Instance.BinocularEyes;
            if (binocularEyes == null)
            {
                Initialized = false;
                return;
            }

            // The source is the component on the root object, and each eye's own component is a
            // target.
            source = binocularEyes.Root.getComponent<T>();
            left = binocularEyes[Eye.Left].GameObject.getComponent<T>();
            right = binocularEyes[Eye.Right].GameObject.getComponent<T>();

            Initialized = true;
        }

        public virtual void doReplication()
		{}
	}

    public class ToneMapReplication : ParameterReplication<via.render.ToneMapping>
	{
		public override void doReplication()
		{
            // With tone mapping off in the VR settings, both eyes are disabled whatever the root
            // has.
            if (!VrSettings.Instance.ToneMappingEnable)
            {
                left.Enabled = right.Enabled = false;
                return;
            }

			// The eyes follow the root's enabled state, and parameters are copied only while the
			// root is enabled.
			left.Enabled = right.Enabled = source.Enabled;

			if (!source.Enabled)
			{
				return;
			}
			

			left.EV = right.EV = source.EV;
			left.MaxWhitePoint = right.MaxWhitePoint = source.MaxWhitePoint;
			left.MinWhitePoint = right.MinWhitePoint = source.MinWhitePoint;
			left.WhiteRange = right.WhiteRange = source.WhiteRange;
			left.TonemapRange = right.TonemapRange = source.TonemapRange;
			left.PreTonemapRange = right.PreTonemapRange = source.PreTonemapRange;

            left.BrightAdaptationRate = right.BrightAdaptationRate = source.BrightAdaptationRate;
            left.DarkAdaptationRate = right.DarkAdaptationRate = source.DarkAdaptationRate;

            left.KerareBeginAngle = right.KerareBeginAngle = source.KerareBeginAngle;
            left.KerareEndAngle = right.KerareEndAngle = source.KerareEndAngle;

            left.EchoEnabled = right.EchoEnabled = source.EchoEnabled;
			left.EchoPrevRate = right.EchoPrevRate = source.EchoPrevRate;
			left.AntiAliasingBlendRate = right.AntiAliasingBlendRate = source.AntiAliasingBlendRate;

			left.AntiAliasingSubPixelSize = right.AntiAliasingSubPixelSize = source.AntiAliasingSubPixelSize;
			left.TemporalJitterScale = right.TemporalJitterScale = source.TemporalJitterScale;
			left.Sharpness = right.Sharpness = source.Sharpness;

            // Vignetting and temporal AA are copied through getter and setter pairs; the
            // auto-exposure mode is not copied from the root, only adjusted on each eye below.
            left.setVignetting(source.getVignetting());
            right.setVignetting(source.getVignetting());

            // Auto-exposure EVLocal becomes Local on both eyes, so the eyes use the same mode.
            if (left.getAutoExposure() == via.render.ToneMapping.AutoExposure.EVLocal)
            {
                left.setAutoExposure(via.render.ToneMapping.AutoExposure.Local);
            }

            if (right.getAutoExposure() == via.render.ToneMapping.AutoExposure.EVLocal)
            {
                right.setAutoExposure(via.render.ToneMapping.AutoExposure.Local);
            }
            left.setTemporalAA(source.getTemporalAA());
            right.setTemporalAA(source.getTemporalAA());
        }
    }
}
