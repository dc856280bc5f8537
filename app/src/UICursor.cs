using System;

using via;
using via.attribute;
using via.gui;
using via.render;


namespace app
{
	public class UICursor : MenuBase {
			///*** 初期化処理 ***///

		protected override void onAwake()
		{
			// カーソルの表示画像のタイプパス指定があった場合は
			// GUIElementCacheに格納する
			if(!String.IsNullOrWhiteSpace(_TypePanelElementPath)){
				// An empty or whitespace path leaves _TypeElement null, and setType then does
				// nothing.
				_TypeElement = new GUIElementCache<Panel>(_TypePanelElementPath, GUIControl);
			}

			setType(TypeDef.Type1);
		}
		
			///*** データメンバ ***///
		/// <summary>
		/// カーソルアニメーションに用いるパネルのパス。
		/// </summary>
		[DataMember, Description("タイプのステート設定を行うパネルのパス")]
		private string _TypePanelElementPath = "";
		
		public enum TypeDef
		{
			Type1,
			Type2,
			// The interact-operation cursor (MenuManager) names its two images by direction.
			Down = Type1,
			Right = Type2,
		}
		
		private GUIElementCache<Panel> _TypeElement;
		
		/// <summary>
		/// 画像タイプをセットする
		/// </summary>
		public void setType(TypeDef newType)
		{
			if(_TypeElement != null && _TypeElement.Element != null)
			{
				// The strings given as state names must match the state names defined on the
				// panel.
				_TypeElement.Element.PlayState = getTypeStateName(newType);
			}
		}

		/// <summary>
		/// 画像タイプの名前
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private string getTypeStateName(TypeDef type)
		{
			switch(type)
			{
			case TypeDef.Type1:
				return "Type1";
			case TypeDef.Type2:
				return "Type2";
			default:
				// Values outside the enum fall back to the Type1 state.
				return "Type1";
			}
		}
	}
}
