/*
 * Groups commands under one name and reports a single result: IsRequested is true when any member
 * command is requested. Stick and analog values come from the member with the largest values.
 * update clears and re-evaluates every member. The dependency passes run only when some member
 * depends on other commands and rebuild IsRequested from the members. request lets outside code
 * raise the group directly with given values.
 */
using System;

namespace app.Command
{
	public class CommandGroup
	{
		public string Name{ get; private set; }

		System.Collections.Generic.List<Command> _Commands = new System.Collections.Generic.List<Command>();

		public bool	IsRequested;
		public bool IsDependOnOtherCommand;		// コマンドを発行することで成立する条件が存在する
		public float	StickForce;
		public float	StickValue;
		public float	StickDirection;
		public float	AnalogButtonValue;

		public bool IsForceCheckPermitter;		// 他のコマンドへの成立条件で必要とされて、コマンドの条件が必ず全て入力判定されることを意味する

		public CommandGroup( string name )
		{
			Name = name;
			reset();
		}

		/// <summary>
		/// The dependency and force-check flags only grow here; removeRelatedCommand recomputes
		/// just the dependency flag.
		/// </summary>
		public void add( Command command )
		{
			_Commands.Add( command );
			IsDependOnOtherCommand = IsDependOnOtherCommand || command.IsDependOnOtherCommand;
			IsForceCheckPermitter = IsForceCheckPermitter || command.IsForceCheckPermitter;
		}

		public void update( Pad pad )
		{
			// Clearing the members first resets their once-per-frame guard, so each call
			// re-evaluates them. With a null pad, the group stays cleared.
			clearResult();

			if( pad != null )
			{
				_Commands.ForEach( (Command command )=>{
					command.update( pad );

					IsRequested	= IsRequested || command.IsRequested;

					// Values are taken from every member, requested or not, with ties going to the
					// later member.
					if( StickForce <= command.StickForce ){
						StickForce	= command.StickForce;
						StickValue	= command.StickValue;
						StickDirection	= command.StickDirection;
					}
					if( AnalogButtonValue <= command.AnalogButtonValue){
						AnalogButtonValue = command.AnalogButtonValue;
					}
				} );
			}
		}


		public void updateDependOnOtherCommand( bool isSomeoneSatisfied, Func<uint/*command id*/,bool/*true is satisfied*/> checker )
		{
			if( !IsDependOnOtherCommand )
			{
				return;
			}

			// Rebuilt from the members because the pass can turn requested commands off.
			IsRequested = false;

			_Commands.ForEach( (Command command) => {
				command.updateDependOnOtherCommand( isSomeoneSatisfied, checker );
				IsRequested	= IsRequested || command.IsRequested;
			} );
		}

		public void updateAnyCommandNotSatisfied( bool isSomeoneSatisfied )
		{
			if( !IsDependOnOtherCommand )
			{
				return;
			}

			IsRequested = false;

			_Commands.ForEach( (Command command) => {
				command.updateAnyCommandNotSatisfied( isSomeoneSatisfied );
				IsRequested	= IsRequested || command.IsRequested;
			} );
		}

		/// <summary>
		/// 指定したコマンド番号の条件を削除する
		/// </summary>
		public void removeRelatedCommand( int number )
		{
			// Removes every command with this number; decrementing i re-checks the element that
			// shifted into the removed slot. For example, in [5,5,7] both 5s are removed.
			for( int i = 0; i < _Commands.Count; ++i )
			{
				if( _Commands[i].Number == number )
				{
					_Commands.RemoveAt( i );
					--i; // 1つ減るため
				}
			}

			// 依存関係の更新
			updateCommandDependency();
		}

		public void reset()
		{
			clearThisResult();

			_Commands.ForEach( (Command command)=> { command.reset(); } );
		}
		public void clearResult()
		{
			clearThisResult();

			_Commands.ForEach( (Command command)=> { command.clearResult(); } );
		}

		/// <summary>
		/// StickForce is the magnitude, so a stickValue of -0.6 gives force 0.6 while StickValue
		/// keeps -0.6. Member commands are not touched.
		/// </summary>
		public void request( float stickValue, float stickDir, float analogButtonValue )
		{
			IsRequested			= true;
			StickForce			= via.math.abs( stickValue );
			StickValue			= stickValue;
			StickDirection		= stickDir;
			AnalogButtonValue	= analogButtonValue;
		}

		private void updateCommandDependency()
		{
			foreach( Command c in _Commands )
			{
				if( c.IsDependOnOtherCommand )
				{
					IsDependOnOtherCommand = true;
					return;
				}
			}

			IsDependOnOtherCommand = false;
		}

		private void clearThisResult()
		{
			IsRequested			= false;
			StickForce			= 0;
			StickValue			= 0;
			StickDirection		= 0;
			AnalogButtonValue	= 0;
		}
	}
}
