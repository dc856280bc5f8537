/*
 * Maps trigger ids to lists of Wwise state settings. awake hashes each element's trigger names
 * into TriggerIdHashList. trigger applies every state of each element whose hash list holds the
 * given id. awake must run before trigger; until then the hash lists are empty and nothing
 * matches.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;
using via.wwise;

#pragma warning disable 1591

namespace app
{
    public class WwiseSetStateListTriggerElement
    {
        [WwiseEventListTriggerEditor]
        public List<string> TriggerIdList = new List<string>();
        public List<WwiseSetStateListParam> SetStateList = new List<via.wwise.WwiseSetStateListParam>();
        /// <summary>
        /// Filled in awake in the same order as TriggerIdList, one hash per name.
        /// </summary>
        internal List<UInt32> TriggerIdHashList = new List<UInt32>();
    }

    [MenuCategory("Behavior/Wwise/")]
    public class WwiseSetStateListTriggerList : Wwise
    {
        public List<WwiseSetStateListTriggerElement> List = new List<WwiseSetStateListTriggerElement>();

        public override void awake()
        {
            foreach (WwiseSetStateListTriggerElement trigger in this.List)
            {
                for (int i = 0; i < trigger.TriggerIdList.Count; ++i)
                {
                    string triggerId = trigger.TriggerIdList[i];
                    // Empty names get uint.MaxValue instead of a hash, so they match only a
                    // trigger called with uint.MaxValue.
                    UInt32 triggerIdHash = uint.MaxValue;
                    if (str.length(triggerId) > 0)
                    {
                        triggerIdHash = str.makeHash(triggerId);
                    }
                    trigger.TriggerIdHashList.Add(triggerIdHash);
                }
            }
        }

        /// <summary>
        /// WWiseのイベントエディタ上にTriggerするイベントを登録しない場合に使用
        /// 未登録のイベントが発生していると、プログラムがエラーを出すことがあるので
        /// 特別な用途が無い限りはこの処理を使わずに登録したイベントのTriggerを呼んでください
        /// </summary>
        /// <param name="triggerId"></param>
        public void trigger(string triggerId)
        {
            // Uses the same str.makeHash as awake, so the name must match a listed name exactly.
            this.trigger(str.makeHash(triggerId));
        }

        /// <summary>
        /// WWiseのイベントエディタ上にTriggerするイベントを登録しない場合に使用
        /// 未登録のイベントが発生していると、プログラムがエラーを出すことがあるので
        /// 特別な用途が無い限りはこの処理を使わずに登録したイベントのTriggerを呼んでください
        /// </summary>
        /// <param name="triggerId"></param>
        public void trigger(UInt32 triggerId)
        {
            foreach (WwiseSetStateListTriggerElement trigger in this.List)
            {
                for (int i = 0; i < trigger.TriggerIdHashList.Count; ++i)
                {
                    // The break applies an element's states once even if it lists the same id
                    // twice; later elements are still checked.
                    if (trigger.TriggerIdHashList[i] == triggerId)
                    {
                        foreach (WwiseSetStateListParam setState in trigger.SetStateList)
                        {
                            setState.set();
                        }
                        break;
                    }
                }
            }
        }
    }
}
#pragma warning restore 1591
