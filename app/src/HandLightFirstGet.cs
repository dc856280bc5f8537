/*
 * Watches a sequence track and, once it reports valid, hides this object's parent and that
 * parent's direct children and switches the player's hand light on. start collects the motion and
 * sequence components from this object and the equip manager and light power controller from the
 * player, then registers two motion tag handlers. Each update polls the track through updateTrack
 * until the flag is set. onGet then runs once and polling stops, because nothing after start
 * clears _IsGot.
 */
using via;

namespace app
{
    public class HandLightFirstGet : via.Behavior
    {
        private MotionManager _MotionManager;
        private SequenceController _SequenceController;
        private EquipManager _PlayerEquipManager;
        private HandLightPowerController _PowerController;

        /// <summary>
        /// Latched from the track's IsValid. Once it is true, updateTrack neither polls again nor
        /// calls onGet again.
        /// </summary>
        private bool _IsGot = false;

        public override void start()
        {
            base.start();

            _MotionManager      = base.GameObject.getComponent<MotionManager>();
            _SequenceController = base.GameObject.getComponent<SequenceController>();

            // プレイヤー取得して関連するものサーチ
            GameObject playerObj = ObjectManager.Instance.getPlayer();
            // Without a player, both the equip manager and the power controller stay null. onGet
            // checks each of them before use, so only the hiding of the parent still happens.
            if (playerObj != null)
            {
                _PlayerEquipManager = playerObj.getComponent<EquipManager>();

                // LIGHTスイッチ動作させるため
                app.PlayerCamera playerCamera = playerObj.getComponent<app.PlayerCamera>();
                if (playerCamera != null)
                {
                    via.Camera camera = playerCamera.camera;
                    if (camera != null)
                    {
                        // The power controller is searched under the player camera's object. The
                        // search only runs when the player has a PlayerCamera with a
                        // camera.
                        _PowerController = Util.getComponentInChildren<app.HandLightPowerController>(camera.GameObject);
                    }
                }
            }

            // モーションコールバック
            if (_MotionManager != null)
            {
                // Registers processSet and processEnd, which add the Set and End tag hashes.
                _MotionManager.addOwnerDelegates(
                    processSet
                , processEnd
                );
            }

            // Cleared here so that every start re-arms the one-time poll.
            _IsGot = false;
        }

        public override void update()
        {
            base.update();

            updateTrack();
        }

        /// <summary>
        /// A single track instance is reused on every poll and passed to foreachTrackObj, so
        /// updateTrack does not allocate a new track each frame.
        /// </summary>
        private app.SequenceTrackObject.HandLightFirstGetTrack _TmpTrack = new SequenceTrackObject.HandLightFirstGetTrack();

        private void onGet()
        {
            via.Transform parent = base.GameObject.Transform.Parent;
            if (parent != null)
            {
                parent.GameObject.DrawSelf = false;

                // Only the parent's immediate children are hidden here, not deeper descendants.
                foreach (via.Transform child in parent.GameObject.Transform.Children)
                {
                    child.GameObject.DrawSelf = false;
                }
            }

            // フラッシュのライトON blackboardで設定しているけど、炎は見えない・・・
            if (_PlayerEquipManager != null)
            {
                _PlayerEquipManager.IsLightOn = true;
            }

            // LIGHTスイッチON
            if (_PowerController != null)
            {
                _PowerController.Power = true;
            }
        }

        private void updateTrack()
        {
            if (_IsGot == false && _SequenceController != null)
            {
                // Each callback invocation overwrites _IsGot, so if more than one track is
                // visited, the flag ends with the value the callback saw last.
                _SequenceController.foreachTrackObj(
                    0
                , _TmpTrack
                , (app.SequenceTrackObject.HandLightFirstGetTrack track) =>
                {
                    _IsGot = track.IsValid;
                }
                );

                // フラグが立ったら処理
                if (_IsGot)
                {
                    onGet();
                }
            }
        }

        /// <summary>
        /// Tag hashes are built once from their names and shared by all instances.
        /// </summary>
        private class Hash
        {
            public static readonly uint Set = MotionDelegate.makeHash("Set");
            public static readonly uint End = MotionDelegate.makeHash("End");
        }

        private void processSet(app.MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Set);
            param.Enter = (app.MotionDelegate.HandlerArg arg) =>
            {
            };
            param.Run = (app.MotionDelegate.HandlerArg arg) =>
            {
            };
            param.Exit = (app.MotionDelegate.HandlerArg arg) =>
            {
            };
        }

        private void processEnd(app.MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.End);
            param.Enter = (app.MotionDelegate.HandlerArg arg) =>
            {
            };
            param.Run = (app.MotionDelegate.HandlerArg arg) =>
            {
            };
            param.Exit = (app.MotionDelegate.HandlerArg arg) =>
            {
            };
        }
    }
}
