/*
 * Debug overlay for tracking state. start finds a GUI on this object and disables it in packaged
 * builds; otherwise it wraps the GUI in a GUIController. The private helpers show one of two Text
 * elements for Morpheus or DualShock4 tracking, or move this object to _Offset. Each helper quits
 * when the build is packaged, when the GUI or controller is missing, or when the GUI is disabled.
 */
using app;
using via;
using via.gui;
using via.hid;

namespace AppE3 {
	public class E3DebugTragkingUI : Behavior {
		private readonly string _NameClass = "E3DebugTragkingUI";

		private readonly string _NameMorpheusTrue = "tMorpheusEnableTrue";
		private readonly string _NameMorpheusFalse = "tMorpheusEnableFalse";
		private readonly string _NameDualShock4True = "tDualShock4EnableTrue";
		private readonly string _NameDualShock4False = "tDualShock4EnableFalse";

		[via.attribute.VolatileDataMember]
		[via.attribute.DataMember] [via.attribute.DisplayName("エラー情報出力を行うかどうか")]private bool _IsDebugErrorOutput = true;
		[via.attribute.DataMember] [via.attribute.VolatileDataMember] [via.attribute.DisplayName("デバッグ情報出力を行うかどうか")]private bool _IsDebugInfoOutput = false;

		[via.attribute.DataMember] [via.attribute.DisplayName("【デバッグ】デバッグGUIのオフセット")]private vec3 _Offset = vec3.Zero;
		[via.attribute.DataMember] [via.attribute.DisplayName("【デバッグ】表示切替ボタン1")]private GamePadButton _Trigger1 = (GamePadButton)1024u;
		[via.attribute.DataMember] [via.attribute.DisplayName("【デバッグ】表示切替ボタン2")]private GamePadButton _Trigger2 = (GamePadButton)2048u;
		private GUI _DebugGUI;
		private GUIController _DebugGUICtrl;

		public override void start() {
			base.start();

			_DebugGUI = GameObject.getComponent<GUI> ();
			if (null == _DebugGUI) {
				return;
			}
			if (E3MorpheusManager.IsPackaged) {
				_DebugGUI.Enabled = false;
			} else {
				// The controller exists only when a GUI was found in a non-packaged build, which
				// is what the helpers check before touching any elements.
				_DebugGUICtrl = new GUIController (GameObject);
			}
		}

		public override void update () {
			base.update ();
		}

		/// <summary>
		/// Shows exactly one of the true and false Text elements by name; if a name is missing from
		/// the GUI it is skipped, while the other element is still set.
		/// </summary>
		private void debugGUIMorpheusTracking(bool isTracking) {
			if(E3MorpheusManager.IsPackaged){
				return;
			}
			if (null == _DebugGUI) {
				return;
			}
			if (null == _DebugGUICtrl) {
				return;
			}
			if(false == _DebugGUI.Enabled) {
				return;
			}
			var tTrue = _DebugGUICtrl.getObject<Text>(_NameMorpheusTrue);
			var tFalse = _DebugGUICtrl.getObject<Text>(_NameMorpheusFalse);
			if(null != tTrue) {
				tTrue.Visible = isTracking;
			}
			if(null != tFalse) {
				tFalse.Visible = !isTracking;
			}
		}

		private void debugGUIDualShock4Tracking(bool isTracking) {
			if(E3MorpheusManager.IsPackaged){
				return;
			}
			if(null == _DebugGUI) {
				return;
			}
			if(null == _DebugGUICtrl) {
				return;
			}
			if(false == _DebugGUI.Enabled) {
				return;
			}
			var tTrue = _DebugGUICtrl.getObject<Text>(_NameDualShock4True);
			var tFalse = _DebugGUICtrl.getObject<Text>(_NameDualShock4False);
			if(null != tTrue) {
				tTrue.Visible = isTracking;
			}
			if(null != tFalse) {
				tFalse.Visible = !isTracking;
			}
		}

		/// <summary>
		/// Sets this object's local position to _Offset, placing the overlay relative to its
		/// parent.
		/// </summary>
		private void debugGUIUpdatePos() {
			if(E3MorpheusManager.IsPackaged){
				return;
			}
			if(null == _DebugGUI) {
				return;
			}
			if(null == _DebugGUICtrl) {
				return;
			}
			if(false == _DebugGUI.Enabled) {
				return;
			}
			
			GameObject.Transform.LocalPosition = _Offset;
		}
	}
}
