/*
 * Holds one inspector-set value marking which moment, knife display or head harvest, this
 * component stands for; no logic runs here.
 */
using app;


namespace AppE3
{
    public class E3ShowSwitchTGS : DoomsBehavior
    {
        public enum ShowSwitch
        {
            Show_Knife,     //!< ナイフを表示する瞬間
            Show_ChopHead,  //!< 頭を収穫する瞬間
        }

        /// <summary>
        /// ナイフを表示するかしないか
        /// </summary>
        public ShowSwitch E3ShowSwitch;
    }
}
