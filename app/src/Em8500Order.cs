/*
 * Ties Em8500's save data to Em8500Think's boss state. makeSaveInstance supplies the
 * Em8500-specific save subclass. saveData copies Em8500Think.currentState into it, and loadData
 * writes it back. Save objects of any other type pass through the base methods only. The think is
 * looked up in doAwake, so saving or loading relies on that having run.
 */
using System;
using app.AI;
using via;
using via.attribute;
using via.render;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8500/")]
    public class Em8500Order : EnemyOrder, IEm8500Order
    {
        [Serializable]
        public class Appear
        {
            public enum Type
            {
                None
            }
        }

        Em8500Think MyThink;

        protected override void doAwake()
        {
            base.doAwake();

            MyThink = GameObject.getComponent<Em8500Think>();
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
        }

        public override void saveData(EnemyStatus.EnemySaveDataClass savedata)
        {
            base.saveData(savedata);

            // The cast fails for save objects not made by makeSaveInstance; those keep only base
            // data, and the boss state is left untouched.
            Em8500SaveDataClass data = savedata as Em8500SaveDataClass;

            if (data == null)
            {
                return;
            }

            data.lastBossState = MyThink.currentState;
        }

        public override void loadData(EnemyStatus.EnemySaveDataClass savedata)
        {
            base.loadData(savedata);

            Em8500SaveDataClass data = savedata as Em8500SaveDataClass;

            if(data == null)
            {
                return;
            }

            MyThink.currentState = data.lastBossState;
        }

        public override EnemyStatus.EnemySaveDataClass makeSaveInstance()
        {
            return new Em8500SaveDataClass();
        }

        /// <summary>
        /// Extends the base save record with the one extra field this order copies: the boss battle
        /// phase.
        /// </summary>
        public class Em8500SaveDataClass : EnemyStatus.EnemySaveDataClass
        {
            public Em8500Think.LastBossState lastBossState;
            public Em8500SaveDataClass() : base() { }
        }
    }
}
