namespace app.fsm
{
    /// <summary> 顔に流すアニメーションのデフォルト設定 </summary>
    [via.attribute.DisplayName("appFsm.ReserveDefaultFace")]
    [via.attribute.DescriptionAttribute("使用禁止：（顔に流すアニメーションのデフォルト設定）")]
    public class ReserveDefaultFace : via.fsm.Action
    {
    }
}
