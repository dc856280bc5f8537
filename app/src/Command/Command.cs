/*
 * Decides each frame whether one command is requested by ANDing the results of its input
 * conditions, which addCondition builds from ConditionInfo settings. The expected order each frame
 * is clearResult, then update with the pad, then the two dependency passes. update evaluates the
 * pad conditions and, when the command also depends on other commands, holds IsRequested at false.
 * The pass that matches the waiting flag then settles the result from the other commands' state.
 * Stick and analog values are copied from whichever satisfied condition reports the largest force
 * or value.
 */
using System;
using System.Collections.Generic;

namespace app.Command
{
	public class Command
	{
		/// <summary>
		/// Ids of commands that must be satisfied for this one to be requested, filled from
		/// NecessaryCommand conditions.
		/// </summary>
		List<uint>	_NecessaryCommands = new List<uint>();
		/// <summary>
		/// Ids of commands that must not be satisfied, filled from NotSatisfiedCommand conditions.
		/// </summary>
		List<uint>	_NotSatisfiedCommands = new List<uint>();

		List<ConditionBase> _Conditions = new List<ConditionBase>();
		/// <summary>
		/// Only clearResult or reset sets this back to false, so update evaluates the conditions at
		/// most once between clears.
		/// </summary>
		bool _IsUpdated = false;			// 今フレーム入力判定等を行ったかどうか

		// 内部フラグ
		bool _HasConditionOfNoSatisfiedCommand; // 他のコマンドを発行していない条件を持っているかどうか
		/// <summary>
		/// Set by update when the pad conditions pass, an AnyCommandNotSatisfied condition exists
		/// and no necessary command is listed; only updateAnyCommandNotSatisfied reads it.
		/// </summary>
		bool _IsWaitForAnyCommandNotSatisfied;		// 他のコマンド発行状態を参照して始めて正しく判定できる状態かどうか
		/// <summary>
		/// Set by update when the pad conditions pass but the result depends on the necessary or
		/// forbidden command lists; only updateDependOnOtherCommand reads it.
		/// </summary>
		bool _IsWaitForOtherCommandResult;			// 他のコマンドに依存しているか
		/// <summary>
		/// Latches once the command has been requested in any pass this frame, so a later pass
		/// cannot raise IsRequested again after another pass dropped it.
		/// </summary>
		bool _IsSatisfiedOnce;						// このフレームでの判定結果

		public int Number;

		public bool IsRequested;			// コマンドが入力されているか（成立条件を満たしているか）
		public bool IsDependOnOtherCommand;		// コマンドを発行することで成立する条件が存在する

		public float	StickForce;
		public float	StickValue;
		public float	StickDirection;
		public float	AnalogButtonValue;

		// 他のコマンドへの成立条件で必要とされて、コマンドの条件が必ず全て入力判定されることを意味する
		public bool IsForceCheckPermitter;			


		public Command( int number )
		{
			Number = number;
			reset();
		}

		/// <summary>
		/// Dependency types get an AlwaysTrueChecker so they never fail the AND in update; their
		/// real test runs in the later passes. An empty CommandName still marks the dependency but
		/// adds no id, and an unknown type logs an error and adds nothing.
		/// </summary>
		public void addCondition( ConditionInfo info ){

			ConditionBase condition = null;

			switch(info.Command){
			case CommandType.ButtonTrigger:
				condition	= new ButtonTriggerChecker();
				break;
			case CommandType.ButtonDown:
				condition	= new ButtonDownChecker();
				break;
			case CommandType.ButtonRelease:
				condition	= new ButtonReleaseChecker();
				break;
			case CommandType.Stick:
				condition	= new StickChecker();
				break;
			case CommandType.AnalogButton:
				condition	= new AnalogButtonChecker();
				break;
			case CommandType.AnyCommandNotSatisfied:
				_HasConditionOfNoSatisfiedCommand = true;
				IsDependOnOtherCommand = true;
				condition	= new AlwaysTrueChecker();
				break;
			case CommandType.NecessaryCommand:
				if( !string.IsNullOrEmpty( info.CommandName ) )
				{
					_NecessaryCommands.Add(CommandUpdater.commandNameToId( info.CommandName ) );
				}
				IsDependOnOtherCommand = true;
				condition	= new AlwaysTrueChecker();
				break;
			case CommandType.NotSatisfiedCommand:
				if( !string.IsNullOrEmpty( info.CommandName ) )
				{
					_NotSatisfiedCommands.Add( CommandUpdater.commandNameToId( info.CommandName ) );
				}
				IsDependOnOtherCommand = true;
				condition	= new AlwaysTrueChecker();
				break;
			case CommandType.FlickStick:
				condition = new FlickStickChecker();
				IsForceCheckPermitter = true;
				break;
			case CommandType.Platform:
				condition = new PlatformChecker();
				break;
			default:
				via.debug.errorLine("指定されたコマンド成立条件に対応されていません");
				break;

			}
			if( condition  != null)
			{
				condition.setParam( info );
				_Conditions.Add( condition );
			}
		}

		/// <summary>
		/// Unlike clearResult, this also resets per-condition state such as the flick timer.
		/// </summary>
		public void reset()
		{
			clearResult();
			_Conditions.ForEach( (ConditionBase condition) => {
				condition.reset(); 
			});
		}

		public void clearResult()
		{
			_IsUpdated = false;
			_IsWaitForAnyCommandNotSatisfied = false;
			_IsWaitForOtherCommandResult = false;
			_IsSatisfiedOnce = false;

			IsRequested		= false;
			StickForce		= 0;
			StickValue		= 0;
			StickDirection	= 0;
			AnalogButtonValue = 0;
		}


		public void update( Pad pad )
		{
			if( _IsUpdated )
			{
				return;
			}

			_IsUpdated = true;

			// A command with no conditions stays not requested.
			if( _Conditions.Count == 0 )
			{
				return;
			}

			IsRequested = true;

			// Every condition is evaluated, with no early exit, so stateful checkers such as the
			// flick checker advance every frame.
			_Conditions.ForEach( (ConditionBase condition)=>{
				bool isConditionSatisfy = condition.isSatisfy( pad );

				IsRequested = IsRequested && isConditionSatisfy;

				// Only satisfied conditions contribute, and ties go to the later one; for example,
				// satisfied forces of 0.4 and 0.8 leave 0.8 and that condition's value and
				// direction. Values are taken even if another condition fails.
				if( isConditionSatisfy && StickForce <= condition.StickForce){
					StickForce		= condition.StickForce;
					StickValue		= condition.StickValue;
					StickDirection	= condition.StickDirection;
				}
				if( isConditionSatisfy && AnalogButtonValue <= condition.AnalogButtonValue){
					AnalogButtonValue = condition.AnalogButtonValue;
				}
			}
			);

			if( IsRequested )
			{
				if( _HasConditionOfNoSatisfiedCommand )
				{
					IsRequested = false;
					_IsWaitForAnyCommandNotSatisfied = true;

					// 必要なコマンドがある場合は、他のコマンドの成立を待たずに判定する
					if( _NecessaryCommands.Count > 0 )
					{
						_IsWaitForAnyCommandNotSatisfied = false;
						_IsWaitForOtherCommandResult = true;
					}
				}
				else if( _NecessaryCommands.Count > 0 || _NotSatisfiedCommands.Count > 0 )
				{
					// With only necessary or forbidden command lists, the decision is deferred to
					// updateDependOnOtherCommand.
					IsRequested 				= false;
					_IsWaitForOtherCommandResult = true;
				}
			}

			// 1度目の判定の結果を保持し、外部からの判定に依存しないようにする
			_IsSatisfiedOnce = IsRequested;
		}

		/// <summary>
		/// Requested only when every necessary id is satisfied and no forbidden id is according to
		/// checker; empty lists pass. The &amp;&amp; stops calling checker after the first failure.
		/// </summary>
		public void updateDependOnOtherCommand( bool isSomeoneSatisfied, Func<uint/*command id*/,bool/*true is satisfied*/> checker )
		{
			if( !_IsWaitForOtherCommandResult )
			{
				return;
			}

			bool isSatisfy = true;
			foreach( uint id in _NecessaryCommands )
			{
				isSatisfy = isSatisfy && checker( id );
			}

			foreach( uint id in _NotSatisfiedCommands )
			{
				isSatisfy = isSatisfy && !checker( id );
			}

			if( !isSatisfy )
			{
				IsRequested = false;
			}
			else if( !_IsSatisfiedOnce )
			{
				IsRequested = true;
			}
			_IsSatisfiedOnce = _IsSatisfiedOnce || IsRequested;
		}

		/// <summary>
		/// Requests this command only if no other command was satisfied; isSomeoneSatisfied true
		/// drops the request.
		/// </summary>
		public void updateAnyCommandNotSatisfied( bool isSomeoneSatisfied )
		{
			if( !_IsWaitForAnyCommandNotSatisfied )
			{
				return;
			}

			if( isSomeoneSatisfied )
			{
				IsRequested = false;
			}
			else if( !_IsSatisfiedOnce)
			{
				IsRequested = true;
			}

			_IsSatisfiedOnce = _IsSatisfiedOnce || IsRequested;
		}



	}


}
