/*
 * Wraps a duplicated item icon panel with no movement or rotation easing: the constructor builds
 * the stack and icon controllers, fixes the rotation at zero and frame 0, and starts enabled. The
 * enable and select flags together pick one of four ItemIconController states.
 */
using via;
using via.gui;
using app.ItemIconUtil;

namespace app
{
	public class SimpleItemIcon
	{
		public SimpleItemIcon( GUIController guiController, string name, Panel srcIconRootControl, Control root )
		{
			_GUIContoller = guiController;

			_RootControl = IconPanelHelper.duplicatePanel( name, srcIconRootControl, root );

			_StackController = new StackController( _GUIContoller, _RootControl );
			_ItemIconController = new ItemIconController( _GUIContoller, _RootControl.getObject("item_panel_rotation") as Control );

			_ItemIconController.setRotation( vec3.Zero );

			setEnable( true );

			// Pausing at frame 0 keeps the rotation animation in its unrotated pose.
			var parent = _RootControl.getObject("item_panel_rotation") as Control;
			parent.Play = false;
			parent.PlayFrame = 0;
		}

		public void setItemIcon( int frame )
		{
			_ItemIconController.setItemIcon( frame );
		}
		public void setEnable( bool isEnable )
		{
			_IsEnable = isEnable;
			updateState();
		}
		public void setSelect( bool isSelect )
		{
			_IsSelect = isSelect;
			updateState();
		}
		public void setStack( int stackNum, int maxStackNum )
		{
			_StackController.setStack( stackNum, maxStackNum );
		}
		public void setVisible( bool isVisible )
		{
			_RootControl.Visible = isVisible;
		}
		public void setPosition( vec3 position )
		{
			_RootControl.Position = position;
		}

		public void hideStack()
		{
			_StackController.hide();
		}

		/// <summary>
		/// Removes the panel and drops the reference to it.
		/// </summary>
		public void clear()
		{
			if( _RootControl )
			{
				_RootControl.remove();
				_RootControl = null;
			}
		}

		/// <summary>
		/// Enabled gives Focus or Default, disabled gives DisableFocus or Disable, with select
		/// choosing the first of each pair.
		/// </summary>
		private void updateState()
		{
			if( _IsEnable )
			{
				if( _IsSelect )
				{
					_ItemIconController.setState(ItemIconController.State.Focus);
				}else
				{
					_ItemIconController.setState(ItemIconController.State.Default);
				}
			}else
			{
				if( _IsSelect )
				{
					_ItemIconController.setState(ItemIconController.State.DisableFocus);
				}else
				{
					_ItemIconController.setState(ItemIconController.State.Disable);
				}
			}
		}

		private GUIController	_GUIContoller;
		private Panel			_RootControl;
		private bool			_IsEnable;
		private bool			_IsSelect;

		private StackController	_StackController;
		private ItemIconController _ItemIconController;
	}
}
