/*
 * Reports whether the truck's drive action is done by checking both its queued techniques and the
 * one in progress.
 */
using System;

namespace app
{
    // Doomsの07_garage_down_lで使用されている、ガレージ内をウロウロしているトラックの挙動
    public partial class CarInGarage : DoomsBehavior
    {
        /// <summary>
        /// 技のリストと実行中の技を保持する。
        /// </summary>
        private partial class DriveAction
        {
            private Technique CurrentTechnique;

            public bool isFinished
            {
                get
                {
                    // A technique still running after the queue empties keeps this false.
                    return this.TechniqueList.Count <= 0 && this.CurrentTechnique == null;
                }
            }
        }
    }
}
