/*
 * Toggles a switch on interaction: each use flips NowSwitchOn, runs the FSM linked to the new
 * state and swaps the key-help prompt to the opposite action. The interaction is held for 0.5 s
 * via KeyWait, then lateUpdate releases InteractManager, after calling waitFsmExecuteCheck each
 * frame.
 */
using System;

namespace app
{
	public class InteractSwitch : InteractObjectBase
	{
		/// <summary>
		/// At awake it picks which key-help prompt shows first: the one for switching to the other
		/// state.
		/// </summary>
		public bool	NowSwitchOn;

		[via.attribute.DescriptionAttribute("ON時キーヘルプ設定")]
		public KeyHelpPlayable.SettingData	KeyHelpSettingOn	= new KeyHelpPlayable.SettingData();	//	キーヘルプ設定
		[via.attribute.DescriptionAttribute("OFF時キーヘルプ設定")]
		public KeyHelpPlayable.SettingData	KeyHelpSettingOff	= new KeyHelpPlayable.SettingData();	//	キーヘルプ設定

		[via.attribute.DescriptionAttribute("スイッチON時に起動するFSM")]
		public via.GameObjectRef	SwitchOnFsmObj;
		[via.attribute.HideAttribute]
		public via.fsm.Fsm			SwitchOnFsmTarget;

		[via.attribute.DescriptionAttribute("スイッチOFF時に起動するFSM")]
		public via.GameObjectRef	SwitchOffFsmObj;
		[via.attribute.HideAttribute]
		public via.fsm.Fsm			SwitchOffFsmTarget;

		protected override void doAwake()
		{
			this._InteractCategory = Category.ManualInteract;
			this._InteractType = Type.ManualSendFsmEvent;

			if( NowSwitchOn )
			{
				TargetKeyHelpSetting = KeyHelpSettingOff;
			}else{
				TargetKeyHelpSetting = KeyHelpSettingOn;
			}

			base.doAwake();
		}

		public override void setInteract( via.GameObject userObject )
		{
			if( IsDetailSearch == false )
			{
				this._UserObject = userObject;
				this._SearchObject = GameObject;

				if( GameObject.Transform.Parent != null )
				{
					this._SearchObject = GameObject.Transform.Parent.GameObject;
				}

				IsDetailSearch = true;
				InteractManager.IsNowInteract = true;
				InteractManager.NowInteractObject = this;

				KeyWait = 0.5f;

				successInteract();

				// Flips the current state.
				bool OnOff = (NowSwitchOn)? false : true;

				SetSwitch( OnOff );

				FsmExecute();
			}
		}

		/// <summary>
		/// Presets NowSwitchOn to the opposite so the toggle lands on _SwitchOn. Example: true
		/// gives NowSwitchOn false, then setInteract switches on. While an interaction is open,
		/// only NowSwitchOn changes.
		/// </summary>
		public void setInteract( via.GameObject userObject, bool _SwitchOn )
		{
			NowSwitchOn = ! _SwitchOn;
			setInteract ( userObject );
		}

		/// <summary>
		/// Switches off without opening an interaction or touching InteractManager.
		/// </summary>
		public void SetSwitchOff()
		{
			SetSwitch( false );
		}

		/// <summary>
		/// Runs the matching FSM, records it in WaitFsmObj and shows key help for the reverse
		/// action.
		/// </summary>
		public void SetSwitch( bool _SwitchOn )
		{
			if( _SwitchOn )
			{
				if( SwitchOnFsmObj.IsEmpty == false && SwitchOnFsmObj.Target != null )
				{
					WaitFsmObj = SwitchOnFsmObj.Target;
					FsmExecute( SwitchOnFsmObj.Target );
				}
				
				TargetKeyHelpSetting = KeyHelpSettingOff;
			}

			if( _SwitchOn == false )
			{
				if( SwitchOffFsmObj.IsEmpty == false && SwitchOffFsmObj.Target != null )
				{
					WaitFsmObj = SwitchOffFsmObj.Target;
					FsmExecute( SwitchOffFsmObj.Target );
				}

				TargetKeyHelpSetting = KeyHelpSettingOn;
			}

			NowSwitchOn = _SwitchOn;
		}

		public override void lateUpdate()
		{
			this.waitFsmExecuteCheck();

			// Once the 0.5 s wait ends, releases the interaction and sets InteractManager.KeyWait
			// to 1.
			if( ( IsDetailSearch ) && ( KeyWait <= 0.0f ) )
			{
				IsDetailSearch = false;
				InteractManager.IsNowInteract = false;
				InteractManager.NowInteractObject = null;

				InteractManager.KeyWait = 1;

			}

			if( KeyWait > 0.0f)
			{
				KeyWait -= via.Application.ElapsedSecond;
			}

			base.lateUpdate();
		}
	}
}
