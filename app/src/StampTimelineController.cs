/*
 * Uses a Timeline on this GameObject as a table of settings: the timeline is bound to TargetObj
 * without being played, and a setting is selected by jumping to the frame that equals its index.
 * changeSetting may run before doStart has found the timeline, in which case the index is kept in
 * ReservedSetting and applied when doStart assigns Timeline. Both paths hold LockObject, so a
 * concurrent call either reserves its index or sets the frame directly.
 */
using via;
using System.Threading;
using via.timeline;
using via.attribute;

namespace app {
// タイムラインを制御するUI用のスタンプ
public class StampTimelineController : DoomsBehavior
{
    //ビヘイビアのハンドリング (今回のバインドでは変更の可能性は低いものの念のため外からアタッチしてもらう)
    [DataMember, Description("タイムラインのバインド対象")]
    via.GameObjectRef TargetObj;

    //タイムライン
    Timeline Timeline;
    /// <summary>
    /// The frame to apply once the timeline is ready, defaulting to 0; repeated calls before then
    /// overwrite it, so only the last index is kept.
    /// </summary>
    uint ReservedSetting = 0;

    object LockObject = new object();

    //設定の切り替え
    public void changeSetting(uint index)
    {
        bool lockTaken = false;

        try
        {
            Monitor.Enter(LockObject, ref lockTaken);

            if (Timeline != null)
            {
                Timeline.Frame = index;
            }
            else
            {
                //予約
                ReservedSetting = index;
            }
        }
        finally
        {
            if (lockTaken)
                Monitor.Exit(LockObject);
        }
    }

    protected override void doStart()
    {
        base.doStart();

        var go = TargetObj.Target;

        if (go != null)
        {
            // The Timeline comes from this object; TargetObj is only what it binds to.
            var timeline = GameObject.getComponent<Timeline>();
            if (timeline != null)
            {
                //再生はせずにバインドだけを行う
                timeline.bind(go);
                // Stopping the timeline with zero speed keeps the frame fixed wherever
                // changeSetting puts it.
                timeline.PlayState = PlayState.Stop;
                timeline.PlaySpeed = 0f;

                //マルチスレッドによる不安定な挙動を防ぐ
                bool lockTaken = false;

                try
                {
                    Monitor.Enter(LockObject, ref lockTaken);

                    // Assigning Timeline and applying the reserved frame under one lock stops a
                    // changeSetting call from landing between the two steps and being overwritten.
                    Timeline = timeline;
                    Timeline.Frame = ReservedSetting;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(LockObject);
                }


            }
        }
        else
        {
            via.debug.errorLine("[StampTimelineController] TargetObj が見つかりません。正しく設定されているか確認してください");
        }
    }
}
}
