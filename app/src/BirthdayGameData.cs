/*
 * Holds the birthday mode's progress and per-stage settings: best clear times, flags for earned
 * stages, weapons, skills and foods, and the list of stage records. setupCurrentStageID turns a
 * stage name and set type into CurrentStage. setupData then picks that stage's record and pushes
 * its time limit, satiety target and rank points into the shared services. After a run, getRank
 * maps the clear time to a rank number, and requestUnlock applies that rank's rewards through
 * executeUnlock; setupUserWep and setupUserSkill later turn the resulting flags into inventory
 * items.
 */
namespace app
{
using System;
    using System.Collections.Generic;

    public class BirthdayGameData : via.Behavior
    {
        #region 定数
        
        /// <summary>
        /// SkilGetMax fixes how many skill ids, skl001 to skl030, are generated and how long
        /// SkillGet is. WepGetMax must match the length of WepIdTable and WepGet.
        /// </summary>
        [via.attribute.HideAttribute()]
        public const Int32 SkilGetMax = 30; 
        
        [via.attribute.HideAttribute()]
        public const Int32 WepGetMax = 3;
        
        [via.attribute.HideAttribute()]
        public const Int32 FoodGetMax = 256; 
        
        #endregion
        
        #region 定義
        
        /// <summary>
        /// Each stage owns two consecutive values, A at 2n and B at 2n+1, and setupCurrentStageID
        /// relies on this layout. MAX is 8, which equals the length of ClearTime.
        /// </summary>
        public enum StageIDEnum
        {
            Stage1_A = 0,
            Stage1_B,
            Stage2_A,
            Stage2_B,
            Stage3_A,
            Stage3_B,
            Stage4_A,
            Stage4_B,
            MAX,
        }
        
        #endregion
        
        #region プロパティ
        
        public StageIDEnum CurrentStage
        {
            get;
            set;
        }
        
        #endregion
        
        #region 本体パラメータ

        [via.attribute.DescriptionAttribute("各ステージ設定データ")] 
        public List<BirthdayStagedata> StageData;

        public BirthdayStagedata CurrentStageData
        {
            get;
            private set;
        }

        /// <summary>
        /// Best clear time for each StageIDEnum value, in milliseconds; 0 means no time has been
        /// recorded yet.
        /// </summary>
        [via.attribute.IgnoreDataMemberAttribute()]
        [via.attribute.HideAttribute()]
        public Single[] ClearTime;
        
        public String[] WepIdTable;
        
        [via.attribute.IgnoreDataMemberAttribute()]
        [via.attribute.HideAttribute()]
        public Boolean[] WepGet;

        /// <summary>
        /// Indexed by stage id minus one, so it has one slot fewer than there are stage ids.
        /// </summary>
        [via.attribute.IgnoreDataMemberAttribute()]
        [via.attribute.HideAttribute()]
        public Boolean[] StageGet;

        [via.attribute.HideAttribute()]
        [via.attribute.IgnoreDataMemberAttribute()]
        public Boolean[] SkillGet;

        [via.attribute.HideAttribute()]
        [via.attribute.IgnoreDataMemberAttribute()]
        public Boolean[] FoodGet;
        
        /// <summary>
        /// Maps skill ids such as skl001 to their SkillGet index. makeSkillDataID fills it during
        /// awake.
        /// </summary>
        [via.attribute.HideAttribute()]
        [via.attribute.IgnoreDataMemberAttribute()]
        public Dictionary<String, Int32> SkillDataID;

        #endregion
        
        public override void awake()
        {
        makeSkillDataID();
        }
        
        public Boolean requestUpdateClearTime()
        {
            // The timer's elapsed time is read in milliseconds, the same unit getRank compares
            // against.
            Single time = (Single)BirthdayGameMaster.TimerService.TimerPorp.Elapsed.TotalMilliseconds;
            Boolean isUpdate = false;
            // A stored 0 is treated as an empty slot, so the first clear always records. After
            // that, only a strictly smaller time replaces it: with 95000 stored, a new 90000
            // updates and returns true, while another 95000 does not.
            if (ClearTime[(Int32)CurrentStage] == 0)
            {
                isUpdate = true;
            }
            else if (ClearTime[(Int32)CurrentStage] > time)
            {
                isUpdate = true;
            }
            if (isUpdate)
            {
                ClearTime[(Int32)CurrentStage] = time;
            }
            return isUpdate;
        }
        
        public void requestStageGet(StageIDEnum stage_id)
        {
            StageGet[(Int32)(stage_id-1)] = true;
        }
        
        public void requestGetWep(Int32 index)
        {
            // Only the upper bound is tested. executeUnlock filters out the -1 that
            // convertWepIndex returns for unknown names before calling here.
            if (index < WepGetMax)
            {
                WepGet[index] = true;
            }
        }
        
        public void requestGetSkill(System.String skl_id)
        {
            // An unknown id only logs a warning. A known id also has to pass a length check
            // against SkillGet before its flag is set.
            if (SkillDataID.ContainsKey(skl_id))
            {
                Int32 index = SkillDataID[skl_id];
                if (index < SkillGet.Length)
                {
                    SkillGet[index] = true;
                }
            }
            else 
            {
                via.debug.warningLine("[BirthdayGameData]登録されていないスキルIDが解放されようとしました register_id = " + skl_id);
            }
        }
        
        public void requestGetFood(Int32 index)
        {
            if (index < FoodGet.Length)
            {
                FoodGet[index] = true;
            }
        }
        
        public void setupUnlockStage()
        {
        }
        
        public void setupCurrentStageID(System.String stage, BirthdayFolderSelector.StageSetEnum set)
        {
            Int32 index = 0;
            // An unknown stage name leaves index at 0, the Stage1 slot.
            switch (stage)
            {
                case "Stage1":
                    index = 0;
                    break;
                case "Stage2":
                    index = 2;
                    break;
                case "Stage3":
                    index = 4;
                    break;
                case "Stage4":
                    index = 6;
                    break;
            }
            // Only TypeB moves to the odd slot; TypeA and Common both select the A entry. For
            // example, Stage3 with TypeB gives 4 + 1 = 5, which is Stage3_B.
            if (set == BirthdayFolderSelector.StageSetEnum.TypeB)
            {
                ++index;   
            }
            CurrentStage = (StageIDEnum)index;
        }
        
        public void setupData()
        {
            // The first record whose StageID matches wins. With no match, CurrentStageData keeps
            // whatever it held before, and the lines below read that value.
            foreach( var data in StageData)
            {
                if (data.StageID == CurrentStage)
                {
                    CurrentStageData = data;
                    break;
                }
            }

            // setupCurrentStageID must run first so that the limit, satiety target and rank points
            // come from the right stage.
            BirthdayGameMaster.TimerService.LimitMin = CurrentStageData.LimitMin;
            BirthdayGameMaster.SatietyLevelService.TargetSatietyLevel = CurrentStageData.TargetSatietyLevel;
            if (SingletonBehavior<GameManager>.Instance != null)
            {
                SingletonBehavior<GameManager>.Instance.RankPoint = CurrentStageData.RankPoint;
            }
        }
        
        public void setupUserWep()
        {
            // Collects one item per earned weapon, using WepIdTable for the item id, and adds them
            // all to the active player's inventory in a single call.
            AddItemListData data = new AddItemListData();
            for (Int32 index = 0; index < WepGetMax; ++index)
            {
                if (ckGetWep(index))
                {
                    AddItemListData.Data addData = new AddItemListData.Data();
                    addData.ItemDataID = WepIdTable[index];
                    addData.Num = 1;
                    data.AddItems.Add(addData);
                }
            }
            data.addItem2ItemBox(Inventory.getActivePlayerInventory());
        }
        
        public void setupUserSkill()
        {
            AddItemListData data = new AddItemListData();
            for (Int32 index = 0; index < SkilGetMax; ++index)
            {
                if (ckGetSkill(index))
                {
                    AddItemListData.Data addData = new AddItemListData.Data();
                    // Rebuilds the same id format as makeSkillDataID, so SkillGet index 0 becomes
                    // skl001 and index 29 becomes skl030.
                    addData.ItemDataID = "skl" + (index+1).ToString("D3");
                    addData.Num = 1;
                    data.AddItems.Add(addData);
                }
            }
            data.addItem2ItemBox(Inventory.getActivePlayerInventory());
        }
        
        public UInt32 getRank(Single totaltime)
        {
        Single time = totaltime;
        via.debug.infoLine("ClearTime = " + time);
        // Each threshold is built as minutes plus seconds and compared in milliseconds, and a time
        // must be strictly below a threshold to earn it. With an S target of 2 min 30 s the limit
        // is 150000 ms, so 149000 returns 0, while 150000 falls through to the A check.
        TimeSpan srank = TimeSpan.FromMinutes(CurrentStageData.Rank_S.TargetMin) + TimeSpan.FromSeconds(CurrentStageData.Rank_S.TargetSec);
        via.debug.infoLine("SRankTime = " + srank.TotalMilliseconds);
        if (srank.TotalMilliseconds > time)
        {
        return 0; 
        }
        TimeSpan arank = TimeSpan.FromMinutes(CurrentStageData.Rank_A.TargetMin) + TimeSpan.FromSeconds(CurrentStageData.Rank_A.TargetSec);
        via.debug.infoLine("ARankTime = " + arank.TotalMilliseconds);
        if (arank.TotalMilliseconds > time)
        {
        return 1; 
        }
        TimeSpan brank = TimeSpan.FromMinutes(CurrentStageData.Rank_B.TargetMin) + TimeSpan.FromSeconds(CurrentStageData.Rank_B.TargetSec);
        via.debug.infoLine("BRankTime = " + brank.TotalMilliseconds);
        if (brank.TotalMilliseconds > time)
        {
        return 2; 
        }
        TimeSpan crank = TimeSpan.FromMinutes(CurrentStageData.Rank_C.TargetMin) + TimeSpan.FromSeconds(CurrentStageData.Rank_C.TargetSec);
        via.debug.infoLine("CRankTime = " + crank.TotalMilliseconds);
        if (crank.TotalMilliseconds > time)
        {
        return 3;
        }
        TimeSpan drank = TimeSpan.FromMinutes(CurrentStageData.Rank_D.TargetMin) + TimeSpan.FromSeconds(CurrentStageData.Rank_D.TargetSec);
        via.debug.infoLine("DRankTime = " + drank.TotalMilliseconds);
        // Rank 4 is returned whether or not the time beats the D threshold.
        if (drank.TotalMilliseconds > time)
        {
        return 4;
        }
        return 4;
        }
        
        public void requestUnlock(UInt32 rank) 
        {
            // Rewards are cumulative: each better rank also applies every lower rank's unlocks,
            // starting from C. Rank 4, or any other value, unlocks nothing.
            if (rank == 3)
            {
                executeUnlock(CurrentStageData.Rank_C);
            }
            else if (rank == 2)
            {
                executeUnlock(CurrentStageData.Rank_C);
                executeUnlock(CurrentStageData.Rank_B);
            }
            else if (rank == 1)
            {
                executeUnlock(CurrentStageData.Rank_C);
                executeUnlock(CurrentStageData.Rank_B);
                executeUnlock(CurrentStageData.Rank_A);
            }
            else if (rank == 0)
            {
                executeUnlock(CurrentStageData.Rank_C);
                executeUnlock(CurrentStageData.Rank_B);
                executeUnlock(CurrentStageData.Rank_A);
                executeUnlock(CurrentStageData.Rank_S);
            }
        }
        
        public Boolean isALLStageSRank()
        {
            return false;
        }

        private void makeSkillDataID()
        {
            String card_name = "skl";
            for (Int32 i = 0; i < SkilGetMax; ++i)
            {
            String id = card_name + (i+1).ToString("D3");
            // Dictionary.Add throws on a duplicate key, so this may run only once per instance.
            SkillDataID.Add(id, i);
            }
            // SkillGet is sized from the dictionary, giving 30 entries, and replaces any array
            // that was set earlier.
            SkillGet = new Boolean[SkillDataID.Count];
        }
        
        private Int32 convertWepIndex(String wep)
        {
            // Returns -1 when the name is not in WepIdTable; the comparison is an exact string
            // match.
            Int32 index = -1;
            for (Int32 i = 0; i < WepGetMax; ++i)
            {
                if (WepIdTable[i] == wep)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private Boolean ckGetWep(Int32 index)
        {
        return WepGet[index];
        }
        
        private Boolean ckGetSkill(Int32 index)
        {
        return SkillGet[index];
        }
        
        private Boolean ckGetStage(Int32 index)
        {
        return StageGet[index];
        }
        
        private void executeUnlock(BirthdayStagedata.RankDataClass rankData)
        {
            // ckGetStage reads the same slot that requestStageGet writes, one below the stage
            // id.
            if (rankData.OpenStage && !ckGetStage((Int32)rankData.StageID - 1))
            {
                requestStageGet(rankData.StageID);   
            }
            Int32 wep_index;
            // Each weapon name is translated to its slot, and names missing from WepIdTable are
            // skipped.
            foreach(var wep in rankData.OpenWepID)
            {
                wep_index = convertWepIndex(wep);
                if (wep_index >= 0)
                {
                    requestGetWep(wep_index);
                }
            }
            
            Int32 scl_index;
            foreach(var skl in rankData.OpenSkillID)
            {
                if (SkillDataID.ContainsKey(skl))
                {
                    scl_index = SkillDataID[skl];   
                    // Skills already earned are not requested again. Ids missing from SkillDataID
                    // are skipped here without the warning that requestGetSkill would log.
                    if (!ckGetSkill(scl_index))
                    {
                        requestGetSkill(skl);
                    }
                }
            }
        }

        public BirthdayGameData()
        {
            this.StageData=new System.Collections.Generic.List<BirthdayStagedata>();
            // Array sizes tie to the enums and constants: 8 clear times for StageIDEnum.MAX, 3
            // weapon entries for WepGetMax, 7 stage flags for the minus-one indexing, and
            // FoodGetMax food flags.
            this.ClearTime=new float[8];
            this.WepIdTable=new System.String[]{"GoldenBar","HyperBlaster","CircularSaw"};
            this.WepGet=new bool[]{false,false,false};
            this.StageGet=new bool[7];
            this.FoodGet= new System.Boolean[BirthdayGameData.FoodGetMax];
            this.SkillDataID=new System.Collections.Generic.Dictionary<String, Int32>();
        }
    };
}
