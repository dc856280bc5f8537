/*
 * Turns an enemy attack request's Type code (0–14) into a motion tag, follows the strike recorded
 * while that motion plays, and reports the result when the action ends. request picks the tag and
 * calls requestAction. start raises the anger rate. The Enter and Run handlers set up in
 * registerProcess reset per-motion state and then decide, frame by frame, when the action ends.
 * end passes the captured strike to the delay timer and posts a guard, hit or miss message.
 * _StrikeInfo links Run and end: end sees the last strike that Run copied.
 */
using System;
using app.Collision;
using app.Command;
using via;
using HitController = app.Collision.HitController;

namespace app.Em3000.Action
{
	public class Attack : Base
	{
		/// <summary>
		/// Latest strike copied from MyStrike during Run. It is cleared on Enter, so null at end
		/// means no strike was recorded for this motion and end reports UnHit, unless the attack
		/// was guarded.
		/// </summary>
		private HitController.StrikeInfo    _StrikeInfo = null;
		/// <summary>
		/// Result of setAttackMessage in end; when true, end also clears IsMessageDelayTimerSetEnd.
		/// </summary>
		private bool                        _IsMessageEnd = false;
		/// <summary>
		/// Set at the SwingComboStart marker when the target is far enough away or the player is
		/// getting into a car; cleared on Enter.
		/// </summary>
		private bool _IsSupport;

		public override int ID
		{
			get { return 11; }
		}

		public override uint commandID
		{
			get { return CommonID.Attack; }
		}

		/// <summary>
		/// Action numbers 22, 24, 21, 20, 5, 32, 31 and 36 may always follow this attack; any other
		/// number falls back to the base rule.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
        {
			if (next.No == 22)
            {
				return true;
			}
            if (next.No == 24)
            {
				return true;
			}
			if (next.No == 21)
            {
				return true;
			}
			if (next.No == 20)
            {
				return true;
			}
			if (next.No == 5)
            {
				return true;
			}
			if (next.No == 32)
            {
				return true;
			}
			if (next.No == 31)
            {
				return true;
			}
			if (next.No == 36)
            {
				return true;
			}
			return base.isPermitToNext(next);
        }
		/// <summary>
		/// Each branch sets the same command ID and rotate speed 200 and differs only in the motion
		/// tag. For example, Type 9 selects TSwingR. A Type outside 0–14 returns false without
		/// requesting anything.
		/// </summary>
		public override bool request(ActionCode actionCode)
        {
			// Set before branching so it holds for every type except the two combo types (6 and
			// 14), which clear it below.
			this.IsAutoActionEnd = true;
			if (actionCode.Type == 0)
			{
				this.RequestParam.TagHash = new uint?(Em3000ActionTag.SwingR);
				this.RequestParam.CommandID = new uint?(this.commandID);
				this.RequestParam.RotateSpeed = 200f;
				return this.requestAction();
			}
			else
			{
				if (actionCode.Type == 1)
				{
					this.RequestParam.TagHash = new uint?(Em3000ActionTag.SwingL);
					this.RequestParam.CommandID = new uint?(this.commandID);
					this.RequestParam.RotateSpeed = 200f;
					return this.requestAction();
				}
				else
				{
					if (actionCode.Type == 2)
					{
						this.RequestParam.TagHash = new uint?(Em3000ActionTag.SwingDown);
						this.RequestParam.CommandID = new uint?(this.commandID);
						this.RequestParam.RotateSpeed = 200f;
						return this.requestAction();
					}
					else
					{
						if (actionCode.Type == 3)
						{
							this.RequestParam.TagHash = new uint?(Em3000ActionTag.LSwingR);
							this.RequestParam.CommandID = new uint?(this.commandID);
							this.RequestParam.RotateSpeed = 200f;
							return this.requestAction();
						}
						else
						{
							if (actionCode.Type == 4)
							{
								this.RequestParam.TagHash = new uint?(Em3000ActionTag.LSwingL);
								this.RequestParam.CommandID = new uint?(this.commandID);
								this.RequestParam.RotateSpeed = 200f;
								return this.requestAction();
							}
							else
							{
								if (actionCode.Type == 5)
								{
									this.RequestParam.TagHash = new uint?(Em3000ActionTag.LSwingDown);
									this.RequestParam.CommandID = new uint?(this.commandID);
									this.RequestParam.RotateSpeed = 200f;
									return this.requestAction();
								}
								else
								{
									if (actionCode.Type == 6)
									{
										// SwingCombo is one of the two types that run with
										// IsAutoActionEnd cleared; its Run path watches the
										// SwingComboStart and SwingComboEnd markers.
										this.IsAutoActionEnd = false;
										this.RequestParam.TagHash = new uint?(Em3000ActionTag.SwingCombo);
										this.RequestParam.CommandID = new uint?(this.commandID);
										this.RequestParam.RotateSpeed = 200f;
										return this.requestAction();
									}
									else
									{
										if (actionCode.Type == 7)
										{
											this.RequestParam.TagHash = new uint?(Em3000ActionTag.PunchL);
											this.RequestParam.CommandID = new uint?(this.commandID);
											this.RequestParam.RotateSpeed = 200f;
											return this.requestAction();
										}
										else
										{
											if (actionCode.Type == 8)
											{
												this.RequestParam.TagHash = new uint?(Em3000ActionTag.StepBack);
												this.RequestParam.CommandID = new uint?(this.commandID);
												this.RequestParam.RotateSpeed = 200f;
												return this.requestAction();
											}
											else
											{
												if (actionCode.Type == 9)
												{
													this.RequestParam.TagHash = new uint?(Em3000ActionTag.TSwingR);
													this.RequestParam.CommandID = new uint?(this.commandID);
													this.RequestParam.RotateSpeed = 200f;
													return this.requestAction();
												}
												else
												{
													if (actionCode.Type == 10)
													{
														this.RequestParam.TagHash = new uint?(Em3000ActionTag.TSwingL);
														this.RequestParam.CommandID = new uint?(this.commandID);
														this.RequestParam.RotateSpeed = 200f;
														return this.requestAction();
													}
													else
													{
														if (actionCode.Type == 11)
														{
															this.RequestParam.TagHash = new uint?(Em3000ActionTag.TSwingDown);
															this.RequestParam.CommandID = new uint?(this.commandID);
															this.RequestParam.RotateSpeed = 200f;
															return this.requestAction();
														}
														else
														{
															if (actionCode.Type == 12)
															{
																this.RequestParam.TagHash = new uint?(Em3000ActionTag.TLSwingR);
																this.RequestParam.CommandID = new uint?(this.commandID);
																this.RequestParam.RotateSpeed = 200f;
																return this.requestAction();
															}
															else
															{
																if (actionCode.Type == 13)
																{
																	this.RequestParam.TagHash = new uint?(Em3000ActionTag.TLSwingDown);
																	this.RequestParam.CommandID = new uint?(this.commandID);
																	this.RequestParam.RotateSpeed = 200f;
																	return this.requestAction();
																}
																else
																{
																	if (actionCode.Type == 14)
																	{
																		this.IsAutoActionEnd = false;
																		this.RequestParam.TagHash = new uint?(Em3000ActionTag.TSwingCombo);
																		this.RequestParam.CommandID = new uint?(this.commandID);
																		this.RequestParam.RotateSpeed = 200f;
																		return this.requestAction();
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Clears IsStepInEnd, then adds a miss amount to the anger rate as soon as the attack
		/// starts, whether or not it later lands. The amount is AngerParam.MissAttack, or
		/// getEm8000AngerScoreMiss in Em8000Scissors mode. For example, a rate of 10 with
		/// MissAttack 5 becomes 15. Nothing is added when AngerParam is null.
		/// </summary>
		public override void start(ActionCode actionCode)
        {
			base.start(actionCode);
			this.MyAction.IsStepInEnd = false;
			if (this.MyThink.AngerParam != null)
			{
				var angerRate = this.MyStatus.AngerRate;
				var missAttack = this.MyThink.BattleMode != Em3000Think.Mode.Em8000Scissors ? this.MyThink.AngerParam.MissAttack : this.MyAction.getEm8000AngerScoreMiss();
				this.MyStatus.AngerRate = angerRate + missAttack;
			}
		}

		/// <summary>
		/// The Enter and Run handlers fire only for motions whose tag hashes are added here,
		/// including SupportSwingCombo, which Run itself may request, and the two combo marker
		/// tags.
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3000ActionTag.SwingR);
			param.Hashes.Add(Em3000ActionTag.SwingL);
			param.Hashes.Add(Em3000ActionTag.SwingDown);
			param.Hashes.Add(Em3000ActionTag.LSwingR);
			param.Hashes.Add(Em3000ActionTag.LSwingL);
			param.Hashes.Add(Em3000ActionTag.LSwingDown);
			param.Hashes.Add(Em3000ActionTag.PunchL);
			param.Hashes.Add(Em3000ActionTag.StepBack);
			param.Hashes.Add(Em3000ActionTag.TSwingR);
			param.Hashes.Add(Em3000ActionTag.TSwingDown);
			param.Hashes.Add(Em3000ActionTag.TLSwingR);
			param.Hashes.Add(Em3000ActionTag.TLSwingDown);
			param.Hashes.Add(Em3000ActionTag.SupportSwingCombo);
			param.Hashes.Add(Em3000.Action.Attack.Tag.SwingComboStart);
			param.Hashes.Add(Em3000.Action.Attack.Tag.SwingComboEnd);
			
			// Resets per-motion state so a strike or support flag from an earlier motion does not
			// carry into this one.
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				this._StrikeInfo = null;
				this._IsMessageEnd = false;
				this._IsSupport = false;
				this.MyAction.IsWalkEnd = false;
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// Refreshed on each frame a strike is available, so end still knows about a hit
				// after the strike data is gone.
				if (this.MyStrike.hasStrikeInfo())
				{
					this._StrikeInfo = this.MyStrike.getStrikeInfo();
				}
				// At the combo start marker, if cancel-to-move is allowed, the attack switches to
				// SupportSwingCombo when the horizontal distance to the target is at least
				// DistanceCancelAttack or the player is getting into a car. For example, a
				// distance of 8 with a threshold of 6 triggers the switch. The result of
				// requestAction is not checked here.
				if (arg.TagHash == Em3000.Action.Attack.Tag.SwingComboStart)
				{
					if (this.MyStatus.IsCancelToMove)
					{
						float length = MathEx.distanceXZ(this.Owner, this.MyThink.Target);
						if (length >= this.MyThink.BattleDirective.common.DistanceCancelAttack)
						{
							this._IsSupport = true;
						}
						if (this.MyAction.IsPlayerGetInCar)
						{
							this._IsSupport = true;
						}
						if (this._IsSupport)
						{
							this.RequestParam.TagHash = new uint?(Em3000ActionTag.SupportSwingCombo);
							this.RequestParam.CommandID = new uint?(this.commandID);
							this.RequestParam.RotateSpeed = 200f;
							this.requestAction();
						}
					}
				}
				else
				{
					// At the combo end marker, the action ends only once the motion on that layer
					// has finished.
					if (arg.TagHash == Em3000.Action.Attack.Tag.SwingComboEnd)
					{
						if (this.MyMotionManager.isMotionEnd(arg.LayerIndex))
						{
							this.isActionEnd = true;
						}
					}
					else
					{
						// For every other tag, any one of these ends the action: finish move, a
						// combo window while IsPreCombo is set, the sequence end, or the smooth
						// animator nearly finishing.
						if (this.MyAction.IsFinishMove)
						{
							this.isActionEnd = true;
						}
						else
						{
							if (this.isSeqCombo(arg.LayerIndex) && this.MyAction.IsPreCombo)
							{
								this.isActionEnd = true;
							}
							else
							{
								if (this.isSeqEnd(arg.LayerIndex))
								{
									this.isActionEnd = true;
								}
								else
								{
									if (this.MySmoothAnimator.isNearlyEndExecuting)
									{
										this.isActionEnd = true;
									}
								}
							}
						}
					}
				}
				// Runs every frame whatever the tag: the damage-run flag follows the sequence,
				// homing turns at 200, and the forward step is applied.
				this.MyAction.IsCanDamageRun = this.isSeqDamageRun(arg.LayerIndex);
				this.updateHoming(200f);
				this.updateForwardStep();
			};
		}

		/// <summary>
		/// Hashes of the two combo marker names, computed once through makeHash and compared with
		/// arg.TagHash in Run.
		/// </summary>
		public class Tag
		{
			public static readonly uint SwingComboStart = MotionDelegate.makeHash("SwingComboStart");
			public static readonly uint SwingComboEnd = MotionDelegate.makeHash("SwingComboEnd");
		}

		/// <summary>
		/// base.end runs first, then the delay timer gets the strike (null on a miss). Guard takes
		/// precedence, so a guarded attack reports Guard even when a strike was recorded. Otherwise
		/// a non-null _StrikeInfo reports Hit and null reports UnHit.
		/// </summary>
		public override void end()
		{
			base.end();
			this.MyAction.setActionDelayTimer(this._StrikeInfo);
			this.MyAction.IsCommonTurnEnd = false;
			if (this.MyAction.IsAttackGuard)
			{
				this._IsMessageEnd = this.MyAction.setAttackMessage(Em3000.Goal.AttackMessageStatus.Guard);
			}
			else
			{
				if (this._StrikeInfo != null)
				{
					this._IsMessageEnd = this.MyAction.setAttackMessage(Em3000.Goal.AttackMessageStatus.Hit);
				}
				else
				{
					this._IsMessageEnd = this.MyAction.setAttackMessage(Em3000.Goal.AttackMessageStatus.UnHit);
				}
			}
			if (this._IsMessageEnd) this.MyAction.IsMessageDelayTimerSetEnd = false;
		}

		/// <summary>
		/// Member order mirrors the numbers request checks (SwingR is 0, TSwingR is 9, TSwingCombo
		/// is 14), so reordering members would break that correspondence.
		/// </summary>
		public enum Type
		{
			SwingR,
			SwingL,
			SwingDown,
			LSwingR,
			LSwingL,
			LSwingDown,
			SwingCombo,
			PunchL,
			StepBack,
			TSwingR,
			TSwingL,
			TSwingDown,
			TLSwingR,
			TLSwingDown,
			TSwingCombo
		}

	}
}
