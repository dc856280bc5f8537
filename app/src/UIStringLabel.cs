/*
 * A menu label that drives one panel's play state and sets one text element's message. onAwake
 * resolves both elements once from their configured paths into caches, hooks the panel's
 * state-finished callback, optionally writes the initial string, and then starts a fade out.
 * setActive and notifyDecide switch the panel's PlayState. When the DECIDE state finishes,
 * stateFinished reads the flag that notifyDecide stored and either fades the label out or snaps it
 * to focus. setActive and setLabel return silently when their cache or element is missing, so
 * calls before onAwake or with blank paths do nothing.
 */
using System;
using via.gui;
using System.Runtime.CompilerServices;
using via.attribute;

namespace app
{
	/// <summary>
	/// 文字列とパネルステートを設定できるラベルクラス。
	/// </summary>
	public class UIStringLabel : MenuBase
	{

		/// <summary>
		/// ラベルに文字列を初期設定する？
		/// </summary>
		[DataMember]
		[DescriptionAttribute("ラベルに文字列を初期設定する？")]
		private bool _IsSetInitString = false;

		/// <summary>
		/// メインのステートを設定するパネルのGUIエレメントのパス
		/// </summary>
		[DataMember]
		[DescriptionAttribute("メインのステートを設定するパネルののGUIエレメントのパス")]
		private string _ChangeStateElemPath = "";

		/// <summary>
		/// 文字列を設定するテキストのGUIエレメントのパス
		/// </summary>
		[DataMember]
		[DescriptionAttribute("文字列を設定するテキストのGUIエレメントのパス")]
		private string _TextElemPath = "";

		/// <summary>
		/// ラベルに設定する初期メッセージ
		/// </summary>
		[DataMember]
		[DynamicBrowsable("_IsSetInitString", true)]
		[DescriptionAttribute("ラベルに設定する初期メッセージ")]
		private string _SetInitString = "";

		/// <summary>
		/// ChangeStateElemPathのキャッシュ
		/// </summary>
		private GUIElementCache<Panel> _ChangeStateElement = null;

		/// <summary>
		/// TextElemPathのキャッシュ
		/// </summary>
		private GUIElementCache<Text> _TextElement = null;

		/// <summary>
		/// 決定アニメーション終了時に非アクティブにするかどうか（Falseの時は強制的にアクティブになる）
		/// </summary>
		private bool _IsDeactivateAfterDecideAnim = false;


		/// <summary>
		/// ラベルをアクティブにする
		/// </summary>
		/// <param name="isActive">アクティブ状態(false=非アクティブ）</param>
		/// <param name="isImmidiate">即時反映する</param>
		public void setActive(bool isActive, bool isImmidiate = false)
		{
			// The cache is null when the path was blank or onAwake has not run yet, and Element is
			// null when the path did not resolve; in either case no state is set.
			if (_ChangeStateElement == null || _ChangeStateElement.Element == null)
			{
				return;
			}

			// An immediate switch jumps straight to the resting states FOCUS or DEFAULT; otherwise
			// the FADE_IN or FADE_OUT state plays.
			if (isImmidiate == true)
			{
				_ChangeStateElement.Element.PlayState = isActive ? "FOCUS" : "DEFAULT";
			}
			else
			{
				_ChangeStateElement.Element.PlayState = isActive ? "FADE_IN" : "FADE_OUT";
			}
		}

		/// <summary>
		/// ラベルを決定状態にする
		/// </summary>
		/// <param name="isDeactivateAfterAnmEnd">アニメーション終了時に非アクティブにする？</param>
		public void notifyDecide(bool isDeactivateAfterAnmEnd = false)
		{
			if (_ChangeStateElement != null && _ChangeStateElement.Element != null)
			{
				_ChangeStateElement.Element.PlayState = "DECIDE";
				// Resetting the frame restarts DECIDE from its first frame, including when DECIDE
				// was already playing.
				_ChangeStateElement.Element.PlayFrame = 0;
			}

			// The flag is stored even when the panel is missing. stateFinished reads it when
			// DECIDE ends, and a later notifyDecide call overwrites it.
			_IsDeactivateAfterDecideAnim = isDeactivateAfterAnmEnd;
		}

		/// <summary>
		/// ラベルに文字列を設定する
		/// </summary>
		/// <param name="text">文字列</param>
		public void setLabel(string text)
		{
			if (_TextElement == null || _TextElement.Element == null)
			{
				return;
			}

			_TextElement.Element.Message = text;
		}


		/// <summary>
		/// 起動時に動作する関数
		/// </summary>
		protected override void onAwake()
		{
			// データの初期化
			if (String.IsNullOrWhiteSpace(_TextElemPath) == false)
			{
				// A cache is built only for a non-blank path and the field stays null otherwise,
				// which the null checks in the public methods rely on.
				_TextElement = new GUIElementCache<Text>(_TextElemPath, GUIControl);
			}
			if (String.IsNullOrWhiteSpace(_ChangeStateElemPath) == false)
			{
				_ChangeStateElement = new GUIElementCache<Panel>(_ChangeStateElemPath, GUIControl);
			}
			if (_ChangeStateElement != null && _ChangeStateElement.Element != null)
			{
				// The callback is registered only when the panel resolved; without it, nothing
				// moves the label out of DECIDE after the animation ends.
				_ChangeStateElement.Element.StateFinished = new void__via_gui_Control___(stateFinished);
			}


			// 文字列の初期設定
			if (_IsSetInitString == true)
			{
				// setLabel's own checks mean an unresolved text element silently skips the initial
				// string.
				setLabel(_SetInitString);
			}

			// 非アクティブ化
			setActive(false, false);

		}

		/// <summary>
		/// Runs when the panel finishes a state. Only DECIDE on this label's own panel is handled;
		/// other states and other controls are ignored.
		/// </summary>
		private void stateFinished(via.gui.Control control)
		{
			if (String.IsNullOrWhiteSpace(control.PlayState) == true)
			{
				return;
			}

			// 決定アニメーションが終了した時は非決定状態に遷移させる
			if (_ChangeStateElement != null && _ChangeStateElement.Element == control && control.PlayState == "DECIDE")
			{
				// true fades the label out; false sets FOCUS immediately, which leaves the label
				// active after the decide animation.
				if (_IsDeactivateAfterDecideAnim == true)
				{
					setActive(false, false);
				}
				else
				{
					setActive(true, true);
				}
			}
		}
	}
}
