/*
 * Shows or hides this object based on global FSM bool flags.
 */
using System;

using via;
using via.render;


namespace app
{
	public class LightDrawControl : Behavior
	{
		public class SetData
		{
			[via.attribute.GlobalUserDataId]
			public System.Guid Flag;
			public bool Status = true;
		}

		public bool Default;
		public SetData Draw;
		public SetData Hide;

		[via.attribute.Hide]
		public bool ExecuteOn;

		[via.attribute.Hide]
		public bool ExecuteOff;


		public override void start()
		{
			// start applies the Default visibility.
			GameObject.DrawSelf = Default;
		}

		public override void update()
		{
			// When the Draw flag's value equals Status, the object is shown and ExecuteOn latches,
			// so the check stops; an unset Flag (Guid.Empty) is never checked.
			if( ExecuteOn == false && !Draw.Flag.Equals( Guid.Empty ) )
			{
				var check = GameManager.getFsmGlobalBoolValueId( Draw.Flag );

				if( Draw.Status == check )
				{
					GameObject.DrawSelf = true;
					ExecuteOn = true;
				}

			}

			// Runs after the Draw check, so if both match in the same frame the object ends that
			// frame hidden.
			if( ExecuteOff == false && !Hide.Flag.Equals( Guid.Empty ) )
			{
				var check = GameManager.getFsmGlobalBoolValueId( Hide.Flag );

				if( Hide.Status == check )
				{
					GameObject.DrawSelf = false;
					ExecuteOff = true;
				}
			}

		}

	}
}
