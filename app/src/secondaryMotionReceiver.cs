/*
 * Plays a motion from an external MotionBank on named target objects, each in a dedicated bank and
 * tree layer, and clears it once the body's own motion changes. setMotion finds a TargetData by
 * name and arms a check. The next lateUpdate captures the body's layer 0 bank ID, motion ID and
 * resolved bank. From the lateUpdate after that, any difference empties the secondary motion on
 * every target and disarms the check. doStart must run setup on each target before setMotion can
 * succeed.
 */
namespace app;

using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

/// <summary>
/// コンポーネント:[プレイヤー]セカンダリモーション配信receiver
/// </summary>
[UpdateOrder(10)]//ReceiveFacialMotionとMotionの後に処理したい
public class SecondaryMotionReceiver : DoomsBehavior
{
    /// <summary>
    /// 配信モーションバンクID
    /// </summary>
    public static readonly uint SecondaryMotionBankID = FacialMotionBankContainer.FacialMotionBankID + 100;
    [Description("セカンダリモーションを指定したいGameObjectとの紐付けリスト")]
    public List<TargetData> TargetObjList = new List<TargetData>();

    private Motion BodyMotion;
    private MotionManager BodyMotionManager;
    private uint BodyMotionBankID;
    private uint BodyMotionID;
    private MotionBank BodyMotionBank;
    private enum MotionChangeCheckState
    {
        NoCheck,
        Start,
        Checking,
    }
    /// <summary>
    /// NoCheck means idle, Start means a secondary motion was just set and no baseline exists yet,
    /// and Checking compares against the baseline on each lateUpdate.
    /// </summary>
    private MotionChangeCheckState CheckState;

    public class TargetData
    {
        [Description("識別名")]
        public string Name = "";
        [Description("セカンダリモーションを流す対象")]
        public GameObjectRef Target;
        private Motion TargetMotion;
        private MotionBank TargetBank;
        private int TargetLayerIndex = -1;

        /// <summary>
        /// Reuses the target's bank with SecondaryMotionBankID, or grows the bank array by one and
        /// takes the new slot. Likewise, it reuses the layer whose MotionBankID matches, or appends
        /// a new layer and remembers its index. With no Target set, TargetBank stays null and every
        /// later call on this entry does nothing.
        /// </summary>
        internal void setup()
        {
            if (Target.Target != null)
            {
                TargetMotion = Target.Target.getComponent<Motion>();
                TargetBank = TargetMotion.findMotionBank(SecondaryMotionBankID);
                if (TargetBank == null)
                {
                    uint count = TargetMotion.getMotionBankCount();
                    // count is the old size, so getMotionBank(count) is the slot just added: 3
                    // banks become 4 and index 3 is used.
                    TargetMotion.changeMotionBankSize(count + 1);
                    TargetBank = TargetMotion.getMotionBank(count);
                }
                for (int layerIndex = 0; layerIndex < TargetMotion.Layer.Count; layerIndex++)
                {
                    TreeLayer layer = TargetMotion.Layer[layerIndex];
                    if (layer.MotionBankID == SecondaryMotionBankID)
                    {
                        TargetLayerIndex = layerIndex;
                        break;
                    }
                }
                if (TargetLayerIndex < 0)
                {
                    TargetLayerIndex = TargetMotion.Layer.Count;
                    TargetMotion.Layer.Add(new TreeLayer());
                }
            }
        }
        internal bool setMotion(MotionBank motionBank, uint motionID)
        {
            if (TargetBank == null)
            {
                return false;
            }
            TargetBank.ExternMotionBank = motionBank;
            // The bank ID is assigned here rather than in setup, so a bank newly created by setup
            // gets its ID before the layer plays from it.
            TargetBank.BankID = SecondaryMotionBankID;
            TargetBank.BankType = 0;
            TargetMotion.changeMotionApp(TargetLayerIndex, SecondaryMotionBankID, motionID, 0.0f, 20.0f, 1.0f);
            return true;
        }
        internal void setMotionEmpty()
        {
            if (TargetBank == null)
            {
                return;
            }
            TargetMotion.changeMotionAppToEmpty(TargetLayerIndex, 20.0f);
            TargetMotion.Layer[TargetLayerIndex].MotionBankID = SecondaryMotionBankID; //moveEmptyを呼んでもMotionIDが0クリアされず前回のままなので合わせる
            TargetBank.ExternMotionBank = null;
        }
    }

    protected override void doStart()
    {
        base.doStart();
        BodyMotionManager = GameObject.getComponent<MotionManager>();
        BodyMotion = GameObject.getComponent<Motion>();

        // Every target is set up before the check state is reset.
        TargetObjList.ForEach(data => { data.setup(); });
        CheckState = MotionChangeCheckState.NoCheck;
    }

    /// <summary>
    /// ボディ側のモーション変更されたらセカンダリモーションを空にする処理
    /// </summary>
    public override void lateUpdate()
    {
        base.lateUpdate();
        if (CheckState == MotionChangeCheckState.NoCheck)
        {
            return;
        }
        // Only the body's layer 0 is watched.
        TreeLayer layer = BodyMotion.Layer[0];
        if (CheckState == MotionChangeCheckState.Start)
        {
            CheckState = MotionChangeCheckState.Checking; // 次のフレームから見るようにしたい
            // The baseline is the body's layer 0 state at the first lateUpdate after setMotion.
            BodyMotionBankID = layer.MotionBankID;
            BodyMotionID = layer.MotionID;
            BodyMotionBank = BodyMotionManager.findMotionBank(BodyMotionBankID, BodyMotion.TargetBankType);
        }
        else
        {
            uint bankID = layer.MotionBankID;
            uint motionID = layer.MotionID;
            MotionBank bank = BodyMotionManager.findMotionBank(bankID, BodyMotion.TargetBankType);
            // A difference in bank ID, motion ID or resolved bank instance each counts as a
            // change; the same motion ID from a swapped bank still clears the targets.
            if (BodyMotionBankID != bankID || BodyMotionID != motionID || BodyMotionBank != bank)
            {
                //値が異なるので[BodyMotion]側のモーション再生検知、空にする
                setMotionEmptyAll();
                CheckState = MotionChangeCheckState.NoCheck;
            }
        }
    }

    public void setMotion(MotionBank motionBank, string name, uint motionID)
    {
        // An unknown name, or a target without a bank, returns without arming the check, so any
        // earlier check state is left as it was.
        TargetData data = TargetObjList.Find(data => { return data.Name == name; });
        if (data == null)
        {
            return;
        }
        bool result = data.setMotion(motionBank, motionID);
        if (result == false)
        {
            return;
        }
        // Re-arming takes a fresh baseline even when a check was already running.
        CheckState = MotionChangeCheckState.Start;
    }

    private void setMotionEmptyAll()
    {
        foreach (TargetData data in TargetObjList)
        {
            data.setMotionEmpty();
        }
    }
}
