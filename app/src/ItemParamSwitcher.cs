/*
 * Editor-filled list of elements, each an item data ID with a comment, plus the index of the
 * currently selected one; code changes the selection with setSwitch, and Item.getItemDataId reads
 * it through getSwitchElement. Indices outside the list are logged as errors: setSwitch then keeps
 * the previous index and getSwitchElement returns null. The index starts at 0, so an empty list
 * yields null.
 */
using via;
using via.attribute;
using System;
using System.Collections.Generic;

namespace app
{
   /// <summary>
   ///   アイテムパラメータスイッチ用コンポーネント
   /// </summary>
   public class ItemParamSwitcher : Behavior
   {
      [Serializable]
      [DynamicDisplayName("Comment")]
      public class Element
      {
         [DescriptionAttribute("アイテムデータID")]
         public string ItemDataID;

         [DescriptionAttribute("コメント")]
         public string Comment = "";
      }

      [DataMember]
      [DescriptionAttribute("スイッチするアイテムデータIDのリスト")]
      private List<Element> _Datas = new List<Element>();

      /// <summary>
      ///   指定インデックスにスイッチ
      /// </summary>
      ///   コード上ではこれでスイッチする。
      /// <param name="index">リスト中の参照インデックス</param>
      public void setSwitch(int index)
      {
         if (index < 0 || _Datas.Count <= index)
         {
            debug.errorLine(GameObject, "ItemParamSwitcher:指定したインデックス(" + index + ")が範囲外です。アイテムパラメータの切り替えが行われません。");
         }
         else
         {
            _SwitchIndex = index;
         }
      }

      /// <summary>
      ///   現在のスイッチされている状態の取得
      /// </summary>
      public Element getSwitchElement()
      {
         if (_SwitchIndex < 0 || _Datas.Count <= _SwitchIndex)
         {
            debug.errorLine(GameObject, "ItemParamSwitcher:指定したインデックス(" + _SwitchIndex + ")が範囲外です。アイテムパラメータの取得が正常に行われません。");
            return null;
         }
         else
         {
            return _Datas[_SwitchIndex];
         }
      }

      /// <summary>
      /// Starts at 0 and changes only through setSwitch with a valid index.
      /// </summary>
      private int _SwitchIndex;
   }
}
