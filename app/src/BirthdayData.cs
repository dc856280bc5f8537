/*
 * Copies the bonus game's save state between this serializable object and
 * BirthdayGameMaster.DataService: clear times, skill flags, weapon-box flags, stage unlocks and
 * food flags. saveBirthdayData pulls each value from the service into these arrays, and
 * loadBirthdayData pushes them back the other way. Both methods return without changing anything
 * when DataService is null. Loop bounds are fixed numbers equal to the field array sizes, so the
 * service arrays must be at least that long or indexing throws.
 */
using via;
using System;

namespace app
{
    /// <summary>
    /// おまけゲームのセーブデータ
    /// </summary>
    [Serializable]
    public class BirthdayData
    {
        /// <summary>
        /// ステージクリア時間
        /// </summary>
        public float[] ClearTime = new float[8];

        /// <summary>
        /// スキル所持状態
        /// </summary>
        public bool[] SkillGet = new bool[30];

        /// <summary>
        /// 武器箱所持状態
        /// </summary>
        public bool[] WepGet = new bool[3];

        /// <summary>
        /// ステージアンロック状態
        /// </summary>
        public bool[] StageOpne = new bool[7];

        /// <summary>
        /// 料理収集状態
        /// </summary>
        public bool[] FoodGet = new bool[256];

        /// <summary>
        /// データをセーブデータに保存する
        /// </summary>
        public void saveBirthdayData()
        {
            // DataServiceをもっていなければ、抜ける
            if(BirthdayGameMaster.DataService == null)
            {
                return;
            }

            // Each loop count (8, 30, 3, 7, 256) equals the length of the matching field array, so
            // resizing a field means changing its loop in both methods.
            for(var i = 0; i < 8; ++i)
            {
                ClearTime[i] = BirthdayGameMaster.DataService.ClearTime[i];
            }

            for (var i = 0; i < 30; ++i)
            {
                SkillGet[i] = BirthdayGameMaster.DataService.SkillGet[i];
            }

            for (var i = 0; i < 3; ++i)
            {
                WepGet[i] = BirthdayGameMaster.DataService.WepGet[i];
            }

            for (var i = 0; i < 7; ++i)
            {
                // The stage flags are named StageOpne here but StageGet on the service.
                StageOpne[i] = BirthdayGameMaster.DataService.StageGet[i];
            }

            for (var i = 0; i < 256; ++i)
            {
                FoodGet[i] = BirthdayGameMaster.DataService.FoodGet[i];
            }
        }

        /// <summary>
        /// データをDataServiceにロードする
        /// </summary>
        public void loadBirthdayData()
        {
            // DataServiceをもっていなければ、抜ける
            if (BirthdayGameMaster.DataService == null)
            {
                return;
            }

            // Loading overwrites every covered slot in the service, replacing whatever it held
            // before.
            for (var i = 0; i < 8; ++i)
            {
                BirthdayGameMaster.DataService.ClearTime[i] = ClearTime[i];
            }

            for (var i = 0; i < 30; ++i)
            {
                BirthdayGameMaster.DataService.SkillGet[i] = SkillGet[i];
            }

            for (var i = 0; i < 3; ++i)
            {
                BirthdayGameMaster.DataService.WepGet[i] = WepGet[i];
            }

            for (var i = 0; i < 7; ++i)
            {
                BirthdayGameMaster.DataService.StageGet[i] = StageOpne[i];
            }

            for (var i = 0; i < 256; ++i)
            {
                BirthdayGameMaster.DataService.FoodGet[i] = FoodGet[i];
            }
        }
    }
}
