/*
 * Lets the player scale a grid panel between 80% and 100% of its size with the up and down
 * commands, then saves the chosen value. The scale is kept as an integer out of 1000, loaded from
 * the system save item on start and on every open, changed each frame by getNewScale and pushed to
 * the panel by applyScale. Mode decides how the menu exits. In boot flow, Decide saves and moves
 * to the next boot step, and Cancel saves and opens brightness adjustment. In normal mode, Cancel
 * saves and closes.
 */
using via.attribute;

namespace app {
	public class ScreenAreaAdjustGUI : MenuBase {
		[DataMember, DescriptionAttribute("最小スケール")]
		const int _ScaleValMin = 800;

		[DataMember, DescriptionAttribute("最大スケール")]
		const int _ScaleValMax = 1000;

		[DataMember, DescriptionAttribute("変化スケール量（1秒間）")]
		const int _ScaleChangeVal = 150;

		[DataMember, DescriptionAttribute("初期スケール")]
		public const int DefaultScale = 1000;

		public enum ModeDef {
			BootFlow,
			Normal
		}

		public ModeDef Mode { get; set; }

		private GUIElementCache<via.gui.Panel> _SizeAdjustPanel;

		/// <summary>
		/// Integer scale where DefaultScale (1000) means 1.0; for example, 900 is applied to the
		/// panel as 0.9.
		/// </summary>
		private int _ScaleNow = DefaultScale;

		/// <summary>
		/// Fractional scale units not yet applied, carried from one frame to the next.
		/// </summary>
		private float _ScaleRemainder = 0f;

		protected override void onStart() {
			_SizeAdjustPanel = new GUIElementCache<via.gui.Panel>("c_area/area/c_grid", GUIControl);
			_ScaleNow = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.getSaveItemValue("Display_Adjustment_Setting");
		}

		protected override void onOpen() {
			setSegment(GUISegmentOrder.FirstBootMenu);

			GuideIcon.SettingData guideSetting = new GuideIcon.SettingData();
			if (Mode == ModeDef.BootFlow) {
				guideSetting.GuideID = "guide1";
			} else {
				guideSetting.GuideID = "guide3";
			}
			guideSetting.Desc_MessageID = via.gui.MsgID.ScreenArea_Desc2;
			startGuideIcon(guideSetting, "");
			_ScaleNow = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.getSaveItemValue("Display_Adjustment_Setting");
			// Reloaded here so the panel always matches the saved value each time the menu opens,
			// not only on first start.
			applyScale(_ScaleNow / (float)DefaultScale);
		}

		protected override void onClose() {
		}

		protected override void onClosed() {
		}

		protected override void onOpenUpdate() {
			int newScale = getNewScale();
			if (_ScaleNow != newScale) {
				_ScaleNow = newScale;
				applyScale(_ScaleNow / (float)DefaultScale);
			}

			// Decide confirms in boot flow and Cancel confirms in normal mode; both paths store
			// _ScaleNow before closing.
			if ((SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true) && Mode == ModeDef.BootFlow) ||
				(SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true) && Mode == ModeDef.Normal)) {

				//設定保存
				SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.setSaveItemValue("Display_Adjustment_Setting", _ScaleNow);

				RequestClose = true;
				endGuideIcon("");

				if (Mode == ModeDef.BootFlow) {
					// When EnableBehavior is set, system data is written to file only if
					// OptionManager reports a changed value, and then the game jumps to the Title
					// chapter; otherwise the menu manager opens the next menu directly.
					if (AAASceneTransitionController.EnableBehavior == true) {
						if (SingletonBehavior<OptionManager>.Instance.isChangeValue() == true) {
							SingletonBehavior<SaveDataManager>.Instance.saveFileSystemDataRequest();
						}
						SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Title", false);
					} else {
						SingletonBehavior<MenuManager>.Instance.openFirstReNetMenu();
					}
				}
			} else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true) && Mode == ModeDef.BootFlow) {
				//設定保存
				SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.setSaveItemValue("Display_Adjustment_Setting", _ScaleNow);

				// Cancel during boot flow also keeps the value, but it steps to the brightness
				// menu instead of moving on.
				RequestClose = true;
				SingletonBehavior<MenuManager>.Instance.openAdjustBrightnessGUI(AdjustBrightnessGUI.ModeDef.BootFlow);
			}
		}

		private int getNewScale() {
			// The step is the per-second rate times the frame time; fractional parts are carried
			// over between frames so short frames still add up to whole steps.
			int step = 0;
			if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Up, true)) {
				// Example: at 150 units per second and a 1/60 s frame, each held frame adds 2.5.
				// The first frame yields step 2 and keeps 0.5; the next reaches 3.0 and yields
				// step 3.
				_ScaleRemainder += _ScaleChangeVal * via.Application.ElapsedSecond;
			} else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Down, true)) {
				_ScaleRemainder += _ScaleChangeVal * -via.Application.ElapsedSecond;
			} else {
				// Releasing both keys discards any partial step, so the next press starts counting
				// from zero.
				_ScaleRemainder = 0f;
			}
			// The cast truncates toward zero, so a remainder of -2.5 gives step -2 and keeps -0.5
			// for the next frame.
			step = (int)_ScaleRemainder;
			_ScaleRemainder -= step;
			if (step == 0) {
				return _ScaleNow;
			}
			// Clamped to 800..1000, and the sound plays only when the clamped value actually
			// changes, so holding at a limit is silent.
			var result = via.math.clamp(_ScaleNow + step, _ScaleValMin, _ScaleValMax);
			if (result != _ScaleNow) {
				MenuSound.triggerSystem(2219099867);
			}
			return result;
		}

		private void applyScale(float scale) {
			// Without the cached panel the scale is not shown, but _ScaleNow still changes and is
			// saved.
			if (_SizeAdjustPanel.Element == null) {
				return;
			}

			_SizeAdjustPanel.Element.Scale = new via.vec3(scale, scale, 1f);
		}
	}
}
