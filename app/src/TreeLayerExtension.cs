/*
 * Extension methods for TreeLayer that switch motions with the application's usual settings and
 * then restart the owner's MotionFsm for that layer. Both changeMotionApp overloads and
 * changeMotionAppToEmpty call changeMotion first, then set speed and next-start values. After that
 * they call stopMotionFsm, which skips private or jacked layers and owners without a MotionFsm.
 * getNormalizedEaseOutFrame turns a duration before the motion's end into a normalized position.
 */
using via;
using via.attribute;
using via.motion;
using via.fsm;

namespace app
{
    public static class TreeLayerExtension
    {
        //アプリケーションの動画で汎用的に使うモーション変更処理
        public static void changeMotionApp(this TreeLayer layer, GameObject layerOwner, uint bankId, uint motionId, float startFrame = 0.0f, float interpFrame = 20.0f, float speed = 1.0f)
        {
            // A null owner returns before the layer is touched, so no motion change happens
            // either.
            if(layerOwner == null)
                return;
            
            //フルスペック
            layer.changeMotion(bankId, motionId, startFrame, interpFrame, InterpolationMode.BothBlend, InterpolationCurve.Linear);
            //その他便利機能
            layer.Speed = speed;
            layer.NextStartFrame = startFrame;

            stopMotionFsm(layerOwner, layer);
        }

        //アプリケーションの動画で汎用的に使うモーション変更処理
        public static void changeMotionApp(this TreeLayer layer, GameObject layerOwner, ChangeMotionParam param)
        {        
            //フルスペック
            layer.changeMotion(param.BankID, param.MotionID, param.StartFrame, param.InterpFrame, param.InterpMode, param.InterpCurve);
                        
            layer.Speed = param.Speed;
            layer.NextStartFrame = param.StartFrame;
            // Each nullable setting is applied only when given, leaving the layer's current value
            // otherwise.
            if(param.StartNormalizeTime != null)
            {
                layer.NextStartNormalizeTime = param.StartNormalizeTime.Value;
            }
            // StartToNormalizeTime takes precedence; StartToFrame is used only when it is null.
            if(param.StartToNormalizeTime != null)
            {
                layer.NextStartToNormalizeTime = param.StartToNormalizeTime.Value;
            }
            else if(param.StartToFrame != null)
            {
                layer.NextStartToFrame = param.StartToFrame.Value;
            }
            if(param.SequenceSkipStartTo != null)
            {
                layer.NextSequenceSkipStartTo = param.SequenceSkipStartTo.Value;
            }
            if(param.BlendMode != null)
            {
                layer.BlendMode = param.BlendMode.Value;
            }
            if(param.JointMaskID != null)
            {
                layer.JointMaskID = param.JointMaskID.Value;
            }
            if(param.OffsetFrame != null)
            {
                layer.setContinueElapsedFrame(param.OffsetFrame.Value);
            }
            // Restarting the MotionFsm is optional here, while the other overload always does it.
            if(param.IsStopMotionFsm)
            {
                stopMotionFsm(layerOwner, layer);
            }
        }

        public static void changeMotionAppToEmpty(this TreeLayer layer, GameObject layerOwner, float interpFrame = 20.0f)
        {
            layer.changeMotion(0, Motion.EmptyMotionID, 0.0f, interpFrame, InterpolationMode.BothBlend, InterpolationCurve.Linear);
            
            stopMotionFsm(layerOwner, layer);
        }

        public static float getNormalizedEaseOutFrame(this TreeLayer layer, float second)
        {
            // Seconds become frames at a fixed 60 per second. Example: EndFrame 120 and 0.5
            // seconds give 90/120 = 0.75; a duration longer than the motion returns 0.
            float outFrame = layer.EndFrame - (second * 60.0f);
            if(outFrame < 0.0f)
                return 0.0f;
            
            //正規化して返す
            return outFrame / layer.EndFrame;
        }

        //以下繰り返し確認が必要なもの
        private static void stopMotionFsm(GameObject layerOwner, TreeLayer layer)
        {
            if(layer.Private)
                return;
            if(layer.Jacked)
                return;
            var motionFsm = layerOwner.getComponent<MotionFsm>();
            if(motionFsm != null)
            {
                motionFsm.restartImmediate(layer.LayerNo, RestartType.Auto);
            }
        }
    }
}
