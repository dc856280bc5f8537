/*
 * Holds the satiety score for birthday mode, with a displayed value that eases toward the real one
 * each frame. addSatietyLevel changes the real value, clamps it to 0 through TargetSatietyLevel
 * and sets a per-second speed from the gap. update moves the displayed value at that speed; when
 * it reaches a full target, it asks the registered Em3090 for its overdose action and reports a
 * game clear. Eat requests go through the registered Em3090 when there is one, which adds the
 * value itself after its animations and then calls notifyActionEnd.
 */
using via;
using via.render;
using via.timeline;
using via.hid;

namespace app
{
    /// <summary>
    /// 満腹度制御クラス
    /// </summary>
    public class SatietyLevelControl : Behavior
    {
        /// <summary>
        /// Multiplier on the gap, so the displayed value closes any gap in about 1/1.2 ≈ 0.83
        /// seconds; a gap of 100 moves at 120 per second.
        /// </summary>
        private float GageSpeed = 1.2f; // 満腹度ゲージ増減制御変数

        // 実数値変数
        public float TargetSatietyLevel = 0;
        /// <summary>
        /// Displayed value as a percentage of the target: 150 of 300 gives 50.
        /// </summary>
        public float CurrentSatietyLevelRate { get { return (this.CalcSatietyLevelValue / this.TargetSatietyLevel) * 100; } } 
        /// <summary>
        /// Real value; CalcSatietyLevelValue is the displayed value trailing it, and
        /// SubSatietyLevelValue is the per-second step between the two.
        /// </summary>
        float SatietyLevelValue;
        float CalcSatietyLevelValue;
        float SubSatietyLevelValue;

        //エネミー
        Em3090 Em3090_Ref;

        bool Em3090ActionEnd;
        /// <summary>
        /// Set when the target is reached; after that, additions are ignored until
        /// resetSatietyLevel.
        /// </summary>
        bool goodJob = false;

        public override void update()
        {
            //レート計算メソッド
            this.calcSatietyLevel();
        }

        public void registerCharacter(Em3090 jk)
        {
            this.Em3090_Ref = jk;
        }

        public void removeCharacter()
        {
            this.Em3090_Ref = null;
        }

        /// <summary>
        /// 食事要求
        /// </summary>
        /// <param name="val">食事レベル</param>
        public void requestEatAction(float val)
        {
            // Em3090がいるなら
            if (this.Em3090_Ref != null)
            {
                this.Em3090ActionEnd = false;
                this.Em3090_Ref.requestAction("Gourmet_Eat", val);
            }
            // いないなら、足して終わり
            else
            {
                // Without a character the value lands at once, and the action-end flag keeps its
                // old value.
                this.addSatietyLevel(val);
            }
        }

        /// <summary>
        /// 動作終了通知
        /// </summary>
        public void notifyActionEnd()
        {
            this.Em3090ActionEnd = true;
        }

        /// <summary>
        /// 動作終了確認
        /// </summary>
        public bool isActionEnd()
        {
            return this.Em3090ActionEnd;
        }

        /// <summary>
        /// 満腹度加算
        /// </summary>
        public void addSatietyLevel(float val)
        {
            lock (this)
            {
                if (this.goodJob)
                {
                    return;
                }
                // 満腹度-加算
                this.SatietyLevelValue += val;

                // 範囲外補正
                if (this.SatietyLevelValue >= this.TargetSatietyLevel)
                {
                    this.SatietyLevelValue = this.TargetSatietyLevel;
                    this.goodJob = true;
                }
                else
                {
                    if (this.SatietyLevelValue <= 0)
                    {
                        this.SatietyLevelValue = 0;
                    }
                }

                // The speed is recomputed from the current gap on each addition, so a later
                // addition restarts the timing.
                this.SubSatietyLevelValue = (math.abs(this.SatietyLevelValue - this.CalcSatietyLevelValue)) * this.GageSpeed;
            }
        }

        /// <summary>
        /// 満腹度リセット
        /// </summary>
        public void resetSatietyLevel()
        {
            this.SatietyLevelValue = 0;
            this.CalcSatietyLevelValue = 0;
            this.goodJob = false;
        }

        /// <summary>
        /// 満腹度計算
        /// </summary>
        private void calcSatietyLevel()
        {
            // 変化を増加観察
            float changeVal = this.SatietyLevelValue - this.CalcSatietyLevelValue;
            if(math.abs(changeVal) > 0)
            {
                // 増やしたいなら
                if (changeVal > 0)
                {
                    this.CalcSatietyLevelValue += (this.SubSatietyLevelValue * Application.ElapsedSecond);
                    // ゲームクリアを満たしたら
                    if (this.CalcSatietyLevelValue >= this.SatietyLevelValue)
                    {
                        this.CalcSatietyLevelValue = this.SatietyLevelValue;
                        // Reaching the real value while goodJob is set triggers the clear once;
                        // after that the gap is zero and this block is skipped.
                        if (this.goodJob)
                        {
                            if (this.Em3090_Ref != null)
                            {
                                this.Em3090_Ref.requestAction("Gourmet_Overdose", 0);
                            }
                            if (BirthdayGameMaster.Instance != null)
                            {
                                BirthdayGameMaster.Instance.notifyGameClear();
                            }
                        }
                    }
                }
                else
                {
                    // 減少
                    this.CalcSatietyLevelValue -= (this.SubSatietyLevelValue * Application.ElapsedSecond);
                    if (this.CalcSatietyLevelValue <= this.SatietyLevelValue)
                    {
                        this.CalcSatietyLevelValue = this.SatietyLevelValue;
                    }
                }

            }

        }

        /// <summary>
        /// ゲーム終了-満腹度の補正
        /// </summary>
        public void finishGame()
        {
            // Adding the full target always reaches it, which sets goodJob and leads to a clear
            // once the gauge catches up; after a clear it does nothing.
            this.addSatietyLevel(this.TargetSatietyLevel);
        }
    }
}
