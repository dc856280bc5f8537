/*
 * Moves a cursor panel smoothly toward a target position. setup must run first to store the panel;
 * until then setPos and update do nothing. setPos stores the target and either snaps to it or
 * leaves update to close the gap.
 */
using via;
using via.gui;

namespace app
{
	public class InventoryCursor
	{
		private vec2 _TargetPos = new vec2();
		private Panel _CursorRoot = null;
		private GUIController _GUICtrl = null;
		
		public vec2 TargetPos
		{
			get {
				return _TargetPos;
			}
		}
		
		public bool Visible
		{
			get {
				return _CursorRoot != null ? _CursorRoot.Visible : false;
			}
			set {
				if ( _CursorRoot != null ) _CursorRoot.Visible = value;
			}
		}
		
		public void setup( GUIController guiCtrl, Panel cursorRoot )
		{
			_GUICtrl		= guiCtrl;
			_CursorRoot 	= cursorRoot;

			_CursorRoot.Priority = 20;
			
			var icon = guiCtrl.getObject<Texture>(_CursorRoot, "icn_cursol");
			if (icon) {
				icon.Visible = true;
			}
			
			// Starting the target at the current position keeps update from moving the cursor
			// before the first setPos.
			_TargetPos.x = _CursorRoot.Position.x;
			_TargetPos.y = _CursorRoot.Position.y;
		}
		
		// 表示フラグ設定：互換用
		public void setVisible( bool isVisible )
		{
		}
		
		// 座標設定
		public void setPos( vec2 targetPos, bool isInterp )
		{
			if ( _CursorRoot == null ) return;
			
			_TargetPos = targetPos;
			if ( !isInterp )
			{
				_CursorRoot.Position	= new vec3( targetPos, 0.0f );
			}
		}
		
		// 更新
		public void update()
		{
			if ( _CursorRoot == null ) return;
			
			updatePos();
		}
		
		// 座標処理
		private void updatePos()
		{
			vec2 pos = new vec2( _CursorRoot.Position.x, _CursorRoot.Position.y );

			vec2 diff = _TargetPos - pos;
			// Each update covers 60% of the remaining distance: moving from x 0 toward 100, the
			// cursor goes to 60, then 84, then 93.6, approaching the target without a final snap.
			diff *= 0.6f;
			pos += diff;
			
			vec3 pos3 = new vec3( pos, _CursorRoot.Position.z );
			_CursorRoot.Position = pos3;
		}
	}
}
