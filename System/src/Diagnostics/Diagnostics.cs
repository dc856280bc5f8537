/*
 * Supplies debugging-related attributes that store their constructor or setter arguments in
 * private fields and return them through properties. The only checks are in the
 * DebuggerBrowsableAttribute constructor and the DebuggerDisplayAttribute Target setter.
 * DebuggableAttribute has only private constructors, so code outside the class cannot construct it
 * with either argument list.
 */
using System;
using System.Runtime.CompilerServices;

namespace System.Diagnostics
{
	[Serializable]
	public sealed class ConditionalAttribute : Attribute
	{
		private string mCondition;

		public string ConditionString
		{
			get
			{
				return mCondition;
			}
		}

		public ConditionalAttribute(string conditionString)
		{
			mCondition = conditionString;
		}
	}

	internal class DebuggableAttribute : Attribute
	{
		private DebuggableAttribute(DebuggableAttribute.DebuggingModes mode)
		{
		}

		private DebuggableAttribute(bool isJITTrackingEnabled, bool isJITOptimizerDisabled)
		{
		}

		private enum DebuggingModes
		{
			None = 0,
			Default = 1,
			DisableOptimizations = 2,
			IgnoreSymbolStoreSequencePoints = 3,
			EnableEditAndContinue = 4
		}
	}

	public sealed class DebuggerBrowsableAttribute : Attribute
	{
		private DebuggerBrowsableState mState;

		public DebuggerBrowsableState State
		{
			get
			{
				return mState;
			}
		}

		public DebuggerBrowsableAttribute(DebuggerBrowsableState state)
		{
			if ((int)mState < 0 || (int)mState > 3)
			{
				throw new ArgumentOutOfRangeException();
			}
			mState = state;
		}
	}

	/// <summary>
	/// AllowMultiple is true, so one target can carry several display attributes, each with its own
	/// value, name and type strings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Delegate, AllowMultiple = true)]
	public sealed class DebuggerDisplayAttribute : Attribute
	{
		private string mName;

		private string mValue;

		private string mType;

		private string mTargetName;

		private Type mTarget;

		public string Value
		{
			get
			{
				return mValue;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}

		public string Type
		{
			get
			{
				return mType;
			}
			set
			{
				mType = value;
			}
		}

		public Type Target
		{
			get
			{
				return mTarget;
			}
			// Rejects null with ArgumentNullException; mTargetName is a separate string and is not
			// filled in from the Type assigned here.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				mTarget = value;
			}
		}

		public string TargetTypeName
		{
			get
			{
				return mTargetName;
			}
			set
			{
				mTargetName = value;
			}
		}

		/// <summary>
		/// Only the display value is set here; Name, Type, Target and TargetTypeName stay null
		/// until assigned through their setters.
		/// </summary>
		public DebuggerDisplayAttribute(string value)
		{
			mValue = value;
		}
	}

	[Serializable]
	public sealed class DebuggerHiddenAttribute : Attribute
	{
		public DebuggerHiddenAttribute()
		{
		}
	}
}
