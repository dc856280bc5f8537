/*
 * Lists inventory, item-handling, highlight and pointer sound trigger IDs as uint constants with
 * no behaviour of their own. The upper block uses the SND_DF_ID_ prefix. The lower block holds
 * eighteen deprecated fields, and seventeen of them are the same names without that prefix. The
 * old names are not aliases: every old/new pair holds different numbers, so moving a caller from
 * an old name to its prefixed twin changes which trigger it sends. Deprecated fields still
 * compile, with a warning.
 */
using System;
namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_SYSTEM_INVENTORY : TRIGGER_BASE
	{
        /// <summary>InventoryOpen</summary>
        public const uint SND_DF_ID_INVENTORY_OPEN = 3475147819u;

        /// <summary>InventoryClose</summary>
        public const uint SND_DF_ID_INVENTORY_CLOSE = 3954660454u;

        /// <summary>カーソル移動</summary>
        public const uint SND_DF_ID_INVENTORY_CURSOL_SLIDE = 4184228549u;

        /// <summary>File スクロール</summary>
        public const uint SND_DF_ID_INVENTORY_FILE_SCROLL = 1208409582u;

        /// <summary>カーソルロール</summary>
        public const uint SND_DF_ID_INVENTORY_CURSOL_ROLL = 2419289175u;

        /// <summary>カテゴリーカーソル移動</summary>
        public const uint SND_DF_ID_INVENTORY_CATEGORY_CURSOL = 3973178268u;

        /// <summary>決定音</summary>
        public const uint SND_DF_ID_INVENTORY_DECIDE = 1512199521u;

        /// <summary>UseMix</summary>
        public const uint SND_DF_ID_INVENTORY_USE_MIX_DECIDE = 2244169680u;

        /// <summary>装備</summary>
        public const uint SND_DF_ID_INVENTORY_EQUIP = 1177002160u;

        /// <summary>装備外し</summary>
        public const uint SND_DF_ID_INVENTORY_UNEQUIP = 2944168561u;

        /// <summary>File並び替え</summary>
        public const uint SND_DF_ID_INVENTORY_FILE_SORT = 2579014023u;

        /// <summary>アイテムを捨てる</summary>
        public const uint SND_DF_ID_INVENTORY_WASTE_ITEM = 3357928427u;

        /// <summary>Cancel</summary>
        public const uint SND_DF_ID_INVENTORY_CANCEL = 976567223u;

        /// <summary>未選択音</summary>
        public const uint SND_DF_ID_INVENTORY_NO_SELECT = 1886129940u;

        /// <summary>警告カーソル</summary>
        public const uint SND_DF_ID_INVENTORY_ATTENTION_CURSOL = 1196881301u;

        /// <summary>決定SE</summary>
        public const uint SND_DF_ID_TITLE_GAME_START = 1117855244u;

        /// <summary>ハイライト SE</summary>
        public const uint SND_DF_ID_INVENTORY_HIGHLIGHTING = 347375538u;

        /// <summary>ハイライトSE 対象会話</summary>
        public const uint SND_DF_ID_INTERACT_TEXT_HIGHLIGHTING = 1587831332u;

        /// <summary>ハイライトSE 対象絆ポイント</summary>
        public const uint SND_DF_ID_INTERACT_POINT_HIGHLIGHTING = 364582548u;

        /// <summary>収集ファイルSE　Add</summary>
        public const uint SND_DF_ID_INVENTORY_LOOK_ITEM_ADD = 2970738875u;

        /// <summary>Mix項目選択音</summary>
        public const uint SND_DF_ID_INVENTORY_MIX_SELECT = 2053381357u;

        /// <summary>選択中ポインタ</summary>
        public const uint SND_DF_ID_INVENTORY_SELECTED_POINTER = 4276991215u;

        /// <summary>選択ポインタハイライト</summary>
        public const uint SND_DF_ID_INVENTORY_SELECTED_POINTER_HILIGHT = 2927290665u;

        /// <summary>ピックアップ時</summary>
        public const uint SND_DF_ID_INVENTORY_PICK_ICON = 3598180584u;

        /// <summary>リリース時</summary>
        public const uint SND_DF_ID_INVENTORY_RELEASE_ICON = 1069104137u;

        /// <summary>スライド中</summary>
        public const uint SND_DF_ID_INVENTORY_SLIDE_ICON = 970333319u;

        /// <summary>ハイライト調整系赤</summary>
        public const uint SND_DF_ID_INVENTORY_HILIGHT_RED = 2394667834u;

        /// <summary>ハイライト調整系白</summary>
        public const uint SND_DF_ID_INVENTORY_HILIGHT_WHITE = 896488243u;

        /// <summary>ハイライト調整系黄</summary>
        public const uint SND_DF_ID_INVENTORY_HILIGHT_YELLOW = 3209860515u;

        /// <summary>スロット格納SE</summary>
        public const uint SND_DF_ID_INVENTORY_SLOT = 1897449264u;

        /// <summary>アイテムボックス受け渡し</summary>
        public const uint SND_DF_ID_INVENTORY_ITEMBOX_TRANSFER = 3125388270u;

        /// <summary>アイテム合成時</summary>
        public const uint SND_DF_ID_INVENTORY_ITEM_COMBINE = 3056384916u;

        /// <summary>
        /// Deprecated. 1248726829 differs from SND_DF_ID_INVENTORY_SLOT (1897449264), so these two
        /// similar names reach different triggers.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SYSTEM_ID_INVENTORY_SLOT = 1248726829u;
        
        /// <summary>
        /// First of the unprefixed deprecated names. The prefixed twin SND_DF_ID_INVENTORY_OPEN is
        /// 3475147819 and this one is 616071697, so switch only if the newer trigger is the one
        /// wanted.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_OPEN = 616071697u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_CLOSE holds 3954660454, not 2884271765.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_CLOSE = 2884271765u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_CURSOL_SLIDE holds 4184228549, not 2150715150.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_CURSOL_SLIDE = 2150715150u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_FILE_SCROLL holds 1208409582, not 863567401.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_FILE_SCROLL = 863567401u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_CURSOL_ROLL holds 2419289175, not 2230902011.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_CURSOL_ROLL = 2230902011u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_CATEGORY_CURSOL holds 3973178268, not 835756273.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_CATEGORY_CURSOL = 835756273u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_DECIDE holds 1512199521, not 1275371668.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_DECIDE = 1275371668u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_USE_MIX_DECIDE holds 2244169680, not 257514054.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_USE_MIX_DECIDE = 257514054u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_EQUIP holds 1177002160, not 3989447317.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_EQUIP = 3989447317u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_UNEQUIP holds 2944168561, not 379581292.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_UNEQUIP = 379581292u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_MIX_SELECT holds 2053381357, not 3343172013.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_MIX_SELECT = 3343172013u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_FILE_SORT holds 2579014023, not 1862149256.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_FILE_SORT = 1862149256u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_WASTE_ITEM holds 3357928427, not 627256473.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_WASTE_ITEM = 627256473u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_CANCEL holds 976567223, not 3275833735.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_CANCEL = 3275833735u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_NO_SELECT holds 1886129940, not 2026898045.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_NO_SELECT = 2026898045u;
        
        /// <summary>
        /// Twin SND_DF_ID_INVENTORY_ATTENTION_CURSOL holds 1196881301, not 1445577688.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_INVENTORY_ATTENTION_CURSOL = 1445577688u;
        
        /// <summary>
        /// Twin SND_DF_ID_TITLE_GAME_START holds 1117855244, not 1571566875.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint ID_TITLE_GAME_START = 1571566875u;
    }

}
