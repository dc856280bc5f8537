/*
 * Stores the serializable settings of one command condition as edited in the engine's inspector.
 * Command selects the checker type. The isUse properties, named in DynamicBrowsable attributes,
 * show only the fields that type reads. Properties marked IgnoreDataMember are computed and not
 * stored. platformCandidates provides the names for the TargetPlatform bit field.
 */
using System;
using System.Collections.Generic;

namespace app.Command
{
	[Serializable]
	[via.attribute.DynamicDisplayNameAttribute("DispName")]
	public class ConditionInfo
	{
		/// <summary>
		/// Command.addCondition switches on this value to create the checker.
		/// </summary>
		public CommandType   Command;

		[via.attribute.DynamicBrowsableAttribute("isUseButton", true)]
		public Pad.Button    Button;

		[via.attribute.DynamicBrowsableAttribute("isUseButton", true)]
		public bool         ApplySwitchOption;
		[via.attribute.DynamicBrowsableAttribute("isUseAnalogButton", true)]
		public AnalogButtonType AnalogButton;

		[via.attribute.DynamicBrowsableAttribute("isUseStick", true)]
		public StickType     Stick;
		[via.attribute.DynamicBrowsableAttribute("isUseStick", true)]
		public StickDirectionType    Direction;

		[via.attribute.DynamicBrowsableAttribute("isUseThreshold", true)]
		public ThresholdType  Threshold;	// スティックの入力があるかどうかの条件

		[via.attribute.DynamicBrowsableAttribute("isUseStick", true)]
		public bool         ApplySwitchStickOption;

		/// <summary>
		/// Threshold for stick and analog conditions; for FlickStick, it is the base stick
		/// threshold.
		/// </summary>
		[via.attribute.DynamicBrowsableAttribute("isUseValue1", true)]
		public float        Value;
		/// <summary>
		/// Value2 to Value4 are read only by the flick checker, as the start force, end force and
		/// time window in seconds.
		/// </summary>
		[via.attribute.DynamicBrowsableAttribute("isUseValue2", true)]
		public float        Value2;
		[via.attribute.DynamicBrowsableAttribute("isUseValue3", true)]
		public float        Value3;
		[via.attribute.DynamicBrowsableAttribute("isUseValue4", true)]
		public float        Value4;

		/// <summary>
		/// Converted to a command id by addCondition; an empty name adds no id.
		/// </summary>
		[via.attribute.DynamicBrowsableAttribute("isUseOtherCommand", true)]
		public string CommandName;

		/// <summary>
		/// Bit mask cast to PlatformType by PlatformChecker; the default of 0 matches no platform.
		/// </summary>
		[via.attribute.BitsValueAttribute("platformCandidates")]
		[via.attribute.DynamicBrowsableAttribute("isUsePlatform", true)]
		public uint TargetPlatform = 0;

		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute(false)]
		public string DispName{
			get{
				// The inspector labels each entry with its condition type name.
				return Command.ToString();
			}
		}

		[via.attribute.BrowsableAttribute(false)]
		[via.attribute.IgnoreDataMemberAttribute]
		public string[] platformCandidates
		{
			get
			{
				List<string> ret = new List<string>();
				foreach( PlatformType i in Enum.GetValues(typeof(PlatformType) )){
					// The zero-valued member sets no bit and is left out of the candidate list.
					if( i != 0 ){
						ret.Add( i.ToString() );
					}
				}
				return ret.ToArray();
			}
		}


		#region Browsable
		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute(false)]
		public bool isUseButton
		{
			get
			{
				return Command == CommandType.ButtonTrigger ||
					 Command == CommandType.ButtonDown ||
					  Command == CommandType.ButtonRelease;
			}
		}


		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute(false)]
		public bool isUseAnalogButton
		{
			get
			{
				return Command == CommandType.AnalogButton;
			}
		}

		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute(false)]
		public bool isUseStick
		{
			get
			{
				return Command == CommandType.Stick ||
					 Command == CommandType.FlickStick;
			}
		}

		[via.attribute.BrowsableAttribute(false)]
		[via.attribute.IgnoreDataMemberAttribute]
		public bool isUseThreshold
		{
			get
			{
				// Stick, FlickStick and AnalogButton conditions all compare against a threshold.
				return isUseStick || isUseAnalogButton;
			}
		}

		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute(false)]
		public bool isUseValue1
		{
			get
			{
				return isUseStick || isUseAnalogButton;
			}
		}
		
		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute(false)]
		public bool isUseValue2
		{
			get
			{
				return Command == CommandType.FlickStick;
			}
		}

		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute(false)]
		public bool isUseValue3
		{
			get
			{
				return Command == CommandType.FlickStick;
			}
		}

		[via.attribute.BrowsableAttribute(false)]
		[via.attribute.IgnoreDataMemberAttribute]
		public bool isUseValue4
		{
			get
			{
				return Command == CommandType.FlickStick;
			}
		}

		[via.attribute.BrowsableAttribute(false)]
		[via.attribute.IgnoreDataMemberAttribute]
		public bool isUseOtherCommand{
			get{
				return Command == CommandType.NecessaryCommand ||
					Command == CommandType.NotSatisfiedCommand;
			}
		}

		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute(false)]
		public bool isUsePlatform
		{
			get
			{
				return Command == CommandType.Platform;
			}
		}
		#endregion
	}
}
