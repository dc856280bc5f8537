/*
 * Displays the interaction guide for a target GameObject on the KeyHelp segment. setup must be
 * called before opening so that onOpen has a target to anchor to. In 3D VR mode the guide is
 * anchored through VrGui, with automatic world attachment off. Otherwise UIWorldPosAttach follows
 * the target. onClosed turns attachment off and forgets the target, so each opening needs a fresh
 * setup. setRestrict switches the "c_interact/interact" panel between the "RESTRICT" and "DEFAULT"
 * states.
 */
using via;
using via.gui;
using System;
using via.attribute;

namespace app
{
	public class InteractPointGuide : MenuBase
	{
		private GameObject				_TargetGameObject;
		private System.Guid				_DispMessageId = System.Guid.Empty;
		/// <summary>
		/// 制限用のPanel
		/// </summary>
		private GUIElementCache<Panel>	_RestrictPanel;

		private UIWorldPosAttach	_AttachPosBehavior;
		private VrGui				_VrGui;


		protected override bool	IsOptionHUDOff { get { return true; } }
		protected override bool	IsDipHUDOff { get { return true; } }

		public void setup(GameObject targetGameObject, Guid messageId)
		{
			_TargetGameObject = targetGameObject;
			_DispMessageId = messageId;
		}

		protected override void onAwake()
		{
			_AttachPosBehavior	= GameObject.getComponent<app.UIWorldPosAttach>();
			_VrGui				= GameObject.getComponent<app.VrGui>();
		}

		protected override void onStart()
		{
			this.setSegment(GUISegmentOrder.KeyHelp);

			// The cache is only created here, so setRestrict relies on onStart having run first.
			_RestrictPanel = new GUIElementCache<Panel>("c_interact/interact", GUIControl);
		}

		public void setRestrict(bool isRestrict)
		{
			// Returns quietly when the panel path does not resolve in this GUI.
			if (null == _RestrictPanel.Element)
			{
				return;
			}
			string state = isRestrict? "RESTRICT": "DEFAULT";
			_RestrictPanel.Element.PlayState = state;
		}

		protected override void onOpen()
		{
			// Without a target set by setup, opening leaves the guide's position untouched.
			if (true == (_TargetGameObject != null))
			{
				// Update Interaction ガイド表示の基準点を更新
				if (true == VrGui.is3DVrMode())
				{
					if (true == _VrGui)
					{
						_VrGui.setTargetGameObject(_TargetGameObject, -1);
					}

					if (true == _AttachPosBehavior)
					{
						// 現状は掴まれるUIへの追従以外では自動追従させないため
						_AttachPosBehavior.setEnableAttach(false, false);
						// posのオフセットのみ反映させる
						var panel = GUIControl.getObject<Panel>("c_interact");
						if (true == panel)
						{
							panel.Position = vec3.Zero;
						}
					}
				}
				else
				{
					// On the non-VR path the attach behavior follows the target's world position.
					if(_TargetGameObject != null && _AttachPosBehavior != null)
					{
						_AttachPosBehavior.setTarget(_TargetGameObject);
					}

				}
			}
		}

		protected override void onClose()
		{
		}

		protected override void onClosed()
		{
			if (null != _AttachPosBehavior)
			{
				// Stops world following after closing, so a later open starts with attachment off
				// until a target is set again.
				_AttachPosBehavior.setEnableAttach(false, false);
			}
			_TargetGameObject = null;
		}

		protected override void onOpenUpdate()
		{
		}
	}
}
