/*
 * Applies the active screen-filter setting to GUI elements each frame. At start it binds each
 * configured Setting to a blur filter or a rect by path, records its starting size, and finds the
 * VrScreenFilter in its parent chain. Each update adds the vertical or horizontal margin to the
 * element's height depending on placement, scales gradation rects by Gradation, and sets the
 * element's y position to that margin.
 */
using System.Collections.Generic;
using via;

namespace app.vr {
	public class VrScreenFilterGUI : VrBehavior {
		public enum FilterType {
			Frame,
			Gradation,
			Blur
		}
		public enum Placement {
			Top, Bottom, Left, Right
		}
		/// <summary>
		/// One GUI element driven by the filter. Its type decides whether Rect or BlurFilter is
		/// bound, and DefaultSize is the base that the margins are added to each frame.
		/// </summary>
		public class Setting {
			public FilterType type;
			public Placement placement;
			[via.attribute.Browsable(false)]
			public via.gui.Rect Rect;
			[via.attribute.Browsable(false)]
			public via.gui.BlurFilter BlurFilter;
			[via.attribute.Browsable(false)]
			public Size DefaultSize = new Size();
			public string path = "";
		}
		[via.attribute.DataMember]
		via.gui.GUIController Gui;
		[via.attribute.DataMember]
		List<Setting> Settings = new List<Setting>();
		VrScreenFilter ScreenFilter;
		public override void start() {
			base.start();
			Gui = new via.gui.GUIController(GameObject);
			if (Gui == null) return;
			ScreenFilter = Util.getComponentInParent<VrScreenFilter>(GameObject);
			// Sizes are captured once here so later updates add margins to the original size
			// instead of accumulating.
			foreach (var setting in Settings) {
				if (setting.type == FilterType.Blur) {
					setting.BlurFilter = Gui.getObject<via.gui.BlurFilter>(setting.path);
					setting.DefaultSize = setting.BlurFilter.Size;
				}else {
					setting.Rect = Gui.getObject<via.gui.Rect>(setting.path);
					setting.DefaultSize = setting.Rect.Size;
				}
			}
		}
		public override void update() {
			base.update();
			if (Gui == null) return;
			foreach (var setting in Settings) {
				if (setting.type == FilterType.Blur) {
					var blur = setting.BlurFilter;
					blur.BlurScale = ScreenFilter.CurrentSetting.BlurScale;
					//幅の変更
					if (setting.placement == Placement.Top || setting.placement == Placement.Bottom) {
						// Top and Bottom use VerticalMargin, while Left and Right use
						// HorizonMargin; only the height grows and the width stays at its default.
						// For example, a default height of 100 with VerticalMargin 300 yields 400.
						blur.Size = new Size(setting.DefaultSize.w, setting.DefaultSize.h + ScreenFilter.CurrentSetting.VerticalMargin);
					} else {
						if (setting.placement == Placement.Left || setting.placement == Placement.Right) {
							blur.Size = new Size(setting.DefaultSize.w, setting.DefaultSize.h + ScreenFilter.CurrentSetting.HorizonMargin);
						}
					}
					//位置の変更
					if (setting.placement == Placement.Top || setting.placement == Placement.Bottom) {
						vec3 pos = blur.Position;
						// The y position is set to the margin outright, not offset from the
						// element's starting position.
						pos.y = ScreenFilter.CurrentSetting.VerticalMargin;
						blur.Position = pos;
					} else {
						if (setting.placement == Placement.Left || setting.placement == Placement.Right) {
							vec3 pos = blur.Position;
							pos.y = ScreenFilter.CurrentSetting.HorizonMargin;
							blur.Position = pos;
						}
					}
				} else {
					var rect = setting.Rect;
					if (setting.type == FilterType.Gradation) {
						// Gradation rects are scaled rather than extended, so a height of 100 with
						// Gradation 1.5 becomes 150. They still get the position update below.
						rect.Size = new Size(setting.DefaultSize.w, setting.DefaultSize.h * ScreenFilter.CurrentSetting.Gradation);
					}else if(setting.type == FilterType.Frame) {
						//幅の変更
						if (setting.placement == Placement.Top || setting.placement == Placement.Bottom) {
							rect.Size = new Size(setting.DefaultSize.w,setting.DefaultSize.h+ ScreenFilter.CurrentSetting.VerticalMargin);
						} else {
							if (setting.placement == Placement.Left || setting.placement == Placement.Right) {
								rect.Size = new Size(setting.DefaultSize.w, setting.DefaultSize.h + ScreenFilter.CurrentSetting.HorizonMargin);
							}
						}
					}
					//位置の変更
					if (setting.placement == Placement.Top || setting.placement == Placement.Bottom) {
						vec3 pos = rect.Position;
						pos.y = ScreenFilter.CurrentSetting.VerticalMargin;
						rect.Position = pos;
					} else {
						if (setting.placement == Placement.Left || setting.placement == Placement.Right) {
							vec3 pos = rect.Position;
							pos.y = ScreenFilter.CurrentSetting.HorizonMargin;
							rect.Position = pos;
						}
					}
				}
			}
		}
	}
}
