/*
 * Holds a bank and a list of event settings for one sound object. In the editor, editUpdate copies
 * the bank name into each event while the object is selected. At runtime, startPlay posts every
 * event through the WwiseSavableEventManager singleton, and stopPlay stops each one by id with its
 * fade-out time. On destroy, the component and its bank are passed to
 * WwiseManager.addResidualResources.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;
using via.wwise;

namespace app
{
    /// <summary>
    /// サウンドオブジェクト
    /// </summary>
    [MenuCategory("Behavior/Wwise/")]
    public class WwiseSoundObjectApp: Wwise
    {
        /// <summary>
        /// イベント発生時に読み込みを行うバンク
        /// </summary>
        public WwiseBankParam Bank;

        /// <summary>
        /// イベントの個数を見て、変更があればバンク名を更新する
        /// </summary>
        private int Count = 0;
        /// <summary>
        /// イベントのリスト
        /// ここに登録したイベントは、トリガーした時に発生する
        /// </summary>
        public List<WwiseEventParamApp> EventParamList = new List<WwiseEventParamApp>();
        /// <summary>
        /// The last bank name copied into the events; editUpdate compares against it to detect a
        /// rename.
        /// </summary>
        private string BankNameTmp = "";

        /// <summary>
        /// 開始処理
        /// </summary>
		public override void start()
		{
		}

		public override void onDestroy()
		{
			WwiseManager.addResidualResources(this, this.Bank);
		}

        /// <summary>
        /// 編集時の更新処理
        /// </summary>
        public override void editUpdate()
        {
            // 選択状態でなければ更新しない
            if (this.GameObject.Select == false)
            {
                base.editUpdate();
                return;
            }

            if (this.EventParamList != null)
            {
                string bankName = string.Empty;
                // An empty bank writes an empty name into every event.
                if (this.Bank.Empty == false)
                {
                    bankName = this.Bank.BankName;
                }

                // イベント数に変更があった場合、または
                // バンク名に変更があった場合にバンク名を設定し直す
                if (this.Count != this.EventParamList.Count)
                {
                    // A change in count rewrites every entry, so newly added events pick up the
                    // current bank name.
                    this.EventParamList.ForEach((ep) => { ep.BankIdName = bankName; });
                    this.Count = this.EventParamList.Count;
                }

                if (this.BankNameTmp != bankName)
                {
                    this.EventParamList.ForEach((ep) => { ep.BankIdName = bankName; });
                    this.BankNameTmp = bankName;
                }
            }
            base.editUpdate();
        }

        /// <summary>
        /// サウンド再生処理で使います。
        /// トリガーなどで設定を動作
        /// </summary>
        public void startPlay(Action<RequestInfo> endOfEventCallback)
        {
            // Without the manager nothing is posted and the callback runs once with null, so
            // callers must accept a null request.
            if (SingletonBehavior<WwiseSavableEventManager>.Instance == null)
            {
                if (endOfEventCallback != null)
                {
                    endOfEventCallback(null);
                }
                return;
            }

            foreach (WwiseEventParamApp eventParam in EventParamList)
            {
                // The same callback is attached to every event, so it can run once per event; aux
                // sends and the sound-object callback are passed as null.
                SingletonBehavior<WwiseSavableEventManager>.Instance.postEventFsm(
                    this.GameObject, this,
                    eventParam.EventIdName, eventParam.Volume,
                    eventParam.AttenuationControl, eventParam.AttenuationRadius, eventParam.FadeInTime,
                    eventParam.DisableObsOcl, eventParam.UpdateObsOcl, eventParam.DisableMaxObsOclDistance,
                    null,
                    endOfEventCallback, eventParam.Save, eventParam.DetectionParam, null);
            }
        }

        /// <summary>
        /// サウンド停止処理で使います。
        /// トリガーなどで設定を動作
        /// </summary>
        public void stopPlay()
        {
            // With no manager instance, nothing is stopped.
            if (WwiseManager.hasInstance() == false)
            {
                return;
            }

            foreach (WwiseEventParamApp eventParam in EventParamList)
            {
                // Stopping uses each entry's EventId, whereas startPlay posts by EventIdName.
                WwiseManager.stopEvent(this.GameObject, eventParam.EventId, eventParam.FadeOutTime);
            }
        }

        public override void awake()
        {
        }
    }
}
