/*
 * Shows a string one character per Text element, with the elements looked up from configured paths
 * in onAwake. On each open update, when updating is enabled and UITimer use is on, it copies the
 * sibling UITimer's string; when updating is disabled it blanks every label.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using via;
using via.attribute;
using via.gui;


namespace app
{
	/// <summary>
	/// メニュー用の基底クラスを軽量にしたUI
	/// </summary>
	public class UIEachDigitLabel: MenuBase
	{
		/// <summary>
		/// テキスト表示を行うPanel
		/// </summary>
		[DataMember, Description("ラベルのパス。[0]に1文字目が入る。")]
		private List<string> _LabelPaths = new List<string>();
		/// <summary>
		/// Filled in onAwake in path order, so index 0 holds the first character; a path that does
		/// not resolve leaves a null entry.
		/// </summary>
		private List<Text> _Labels = new List<Text>();

		/// <summary>
		/// ラベルを更新する？
		/// </summary>
		[DataMember, Description("ラベルの更新を行う？")]
		private bool _IsEnabelLabelUpdate = true;
		public bool IsEnabelLabelUpdate
		{
			get
			{
				return _IsEnabelLabelUpdate;
			}
			set
			{
				_IsEnabelLabelUpdate = value;
			}
		}

	    // ラベル表示がUITimerだった場合ラベルの情報を引っ張ってくる。
	    [DataMember, Description("UITimerがあればその値を引っ張ってくる")]
	    private bool _IsUseUITimer;
	    private UITimer _UITimer;
		/// <summary>
		/// 初期化処理
		/// </summary>
		protected override void onAwake()
		{
			_Labels.Clear();
			_LabelPaths.ForEach(e => {
				_Labels.Add(GUIControl.getObject<Text>(e));
			});

		    _UITimer = GameObject.getComponent<UITimer>();
		}
		
		/// <summary>
		/// ラベルを指定された状態に設定する
		/// </summary>
		public void setLabel(int num){
			setLabel(num.ToString());
		}

		/// <summary>
		/// ラベルを指定された状態に設定する
		/// </summary>
		public void setLabel(string str)
		{
			int index = 0;
			int strLength = str.Length;

			// 文字列情報の更新
			index = math.min(strLength, _Labels.Count);
			// Extra characters are dropped and extra labels are blanked; for example, "123" on
			// five labels gives 1, 2, 3, "", "", and on two labels gives 1, 2.
			for(int i = 0; i < _Labels.Count; ++i){
				// ※ラベル情報が切り替わる瞬間などにnull参照
				if(_Labels[i] != null){
					if(i < strLength){
						_Labels[i].Message = str[i].ToString();
					}else{
						_Labels[i].Message = "";
					}
				}
			}
		}

		/// <summary>
		/// 更新処理
		/// </summary>
		protected override void onOpenUpdate()
		{
			if(_IsEnabelLabelUpdate){
			    // When enabled but the timer is off or missing, the labels keep whatever was last
			    // set.
			    if(_IsUseUITimer && _UITimer)
                    setLabel(_UITimer.getString());
			}else{
				// While disabled, every label is blanked on each open update.
				setLabel("");
			}
		}
	}
}
