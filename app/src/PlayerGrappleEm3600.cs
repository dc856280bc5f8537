/*
 * Drives the player's side of a grapple with the Em3600 enemy by registering one motion-tag
 * handler per grapple phase (cell, choke, drop, floor, mount, raise, window, throw), plus knife
 * and aim attack handlers. Each handler adds its phase's tag hash to the parameter and may attach
 * Enter, Run or Exit callbacks. These callbacks toggle gravity and adjustment on the movement
 * controller, request a supine reserve from the player order, or set boolean FSM variables.
 * doAwake registers the handlers and caches the order and equipment, while preProcess caches the
 * enemy grapple, status and sequence controller that the callbacks later read. updateProcess turns
 * adjustment back on whenever Em3600Grapple.isAutoConst is false.
 */
namespace app
{
	using via;

	public class PlayerGrappleEm3600 : PlayerGrappleBase
	{
		public new class Hash : PlayerGrappleBase.Hash
		{
			public new class Tag : PlayerGrappleBase.Hash.Tag
			{
				/// <summary>
				/// Tag hash computed once by makeHash and matched by processKnifeAttack.
				/// </summary>
				public static readonly uint KnifeAttack = MotionDelegate.makeHash("KnifeAttack");
			}

			public new class Fsm : PlayerGrappleBase.Hash.Fsm
			{
				/// <summary>
				/// FSM flag set true by processAimAttack, then cleared when the KnifeAttack tag is
				/// entered and when clearVariables runs.
				/// </summary>
				public static readonly uint bKnifeAttack = MotionDelegate.makeHash("bKnifeAttack");
			}
		}

		/// <summary>
		/// Assigned in doAwake; the End handlers call setReserveSupine on it.
		/// </summary>
		private IPlayerOrder PLOrder;
		private app.EquipManager EquipManager;
		/// <summary>
		/// Assigned in preProcess by an as-cast from EnemyGrapple, so it is null when the enemy
		/// grapple is some other type.
		/// </summary>
		private app.Em3600Grapple Em3600Grapple;

		private PlayerStatus MyStatus;

		private app.SequenceController MySequenceController;

		/// <summary>
		/// A single instance, reused on every Run of processDropStart as the track object passed to
		/// the sequence controller.
		/// </summary>
		private app.SequenceTrackObject.Em3600Track Em3600SequenceTrack = new app.SequenceTrackObject.Em3600Track();

		/// <summary>
		/// Turns off both gravity and adjustment on entry. The Loop and Up tags have no callbacks,
		/// so both stay off until an End handler restores them.
		/// </summary>
		public void processCellStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.CellStart);

			param.Enter = (arg) =>
			{
				MovementController.IsUseGravity = false;
				MovementController.IsAdjust = false;
			};
		}

		public void processCellLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.CellLoop);
		}

		public void processCellUp(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.CellUp);
		}

		/// <summary>
		/// Adjustment comes back on at entry but gravity only at exit, so the end motion plays
		/// without gravity.
		/// </summary>
		public void processCellEatEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.CellEatEnd);

			param.Enter = (arg) =>
			{
				MovementController.IsAdjust = true;
			};
			param.Exit = (arg) =>
			{
				MovementController.IsUseGravity = true;
			};
		}

		public void processCellDeadEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.CellDeadEnd);

			param.Enter = (arg) =>
			{
				MovementController.IsAdjust = true;

				// The dead body is created on entry, before gravity is restored on exit.
				Em3600Grapple.createCellGrappleDeadBody(this.GameObject, this.MotionManager);
			};
			param.Exit = (arg) =>
			{
				MovementController.IsUseGravity = true;
			};
		}

		public void processCellEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.CellEnd);

			param.Enter = (arg) =>
			{
				MovementController.IsAdjust = true;
			};
			param.Exit = (arg) =>
			{
				MovementController.IsUseGravity = true;
			};
		}

		/// <summary>
		/// Unlike the cell and floor starts, only gravity is disabled here; adjustment keeps
		/// whatever value it had.
		/// </summary>
		public void processChokeStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.ChokeStart);
			param.Enter = (arg) =>
			{
				MovementController.IsUseGravity = false;
			};
		}

		public void processChokeLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.ChokeLoop);
		}

		public void processChokeUp(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.ChokeUp);
		}

		public void processChokeDownEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.ChokeDownEnd);
			param.Exit = (arg) =>
			{
				MovementController.IsUseGravity = true;
			};
		}

		public void processChokeEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.ChokeEnd);
			param.Exit = (arg) =>
			{
				MovementController.IsUseGravity = true;
			};
		}

		public void processDropStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.DropStart);

			// Captured by both lambdas, so Enter and Run share it for this registration. Resetting
			// it on each Enter lets at most one shell be created per entry into DropStart.
			bool isCreateShell = false;

			param.Enter = (arg) =>
			{
				isCreateShell = false;
			};

			param.Run = (arg) =>
			{
				// Polls the highest-weight Em3600 track on every layer each Run until a
				// create-shell request is seen, then stops polling.
				if (!isCreateShell)
				{
					MySequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<app.SequenceTrackObject.Em3600Track>(Em3600SequenceTrack,
					 (obj) =>
					{
						if (obj.IsCreateShellRequest)
						{
							// The flag is set before the null check, so a request is consumed even
							// when Em3600Grapple is unset and no shell is made.
							isCreateShell = true;
							if ((bool)Em3600Grapple)
							{
								Em3600Grapple.createShell(this.GameObject.Transform.Position);
							}
						}
					});
				}

				// Checked on every Run frame, so bDead is set again each frame while the player
				// stays dead.
				if (MyStatus.IsDead)
				{
					this.setBoolToJackFsmVariable(Em3600Hash.Variables.bDead, true);
				}
			};
		}

		public void processDropEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.DropEnd);

			// Each drop and mount end reserves the supine state on exit, after the end motion
			// finishes.
			param.Exit = (arg) =>
			{
				PLOrder.setReserveSupine();
			};
		}

		public void processDropDeadEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.DropDeadEnd);

			param.Exit = (arg) =>
			{
				PLOrder.setReserveSupine();
			};
		}

		public void processFloorStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.FloorStart);

			param.Enter = (arg) =>
			{
				MovementController.IsUseGravity = false;
				MovementController.IsAdjust = false;
			};
		}

		public void processFloorLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.FloorLoop);
		}

		public void processFloorUp(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.FloorUp);
		}

		public void processFloorEatEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.FloorEatEnd);

			// Unlike the cell ends, the floor ends restore gravity and adjustment together on
			// exit.
			param.Exit = (arg) =>
			{
				MovementController.IsUseGravity = true;
				MovementController.IsAdjust = true;
			};
		}

		public void processFloorDeadEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.FloorDeadEnd);

			param.Exit = (arg) =>
			{
				MovementController.IsUseGravity = true;
				MovementController.IsAdjust = true;
			};
		}

		public void processFloorEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.FloorEnd);

			param.Exit = (arg) =>
			{
				MovementController.IsUseGravity = true;
				MovementController.IsAdjust = true;
			};
		}

		public void processMountStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.MountStart);

			// The mount start only watches for death, the same way the drop start does, and
			// changes no movement flags.
			param.Run = (arg) =>
			{
				if (MyStatus.IsDead)
				{
					this.setBoolToJackFsmVariable(Em3600Hash.Variables.bDead, true);
				}
			};
		}

		public void processMountEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.MountEnd);

			param.Exit = (arg) =>
			{
				PLOrder.setReserveSupine();
			};
		}

		public void processMountDeadEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.MountDeadEnd);

			param.Exit = (arg) =>
			{
				PLOrder.setReserveSupine();
			};
		}

		public void processRaiseStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.RaiseStart);
		}

		public void processRaiseLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.RaiseLoop);
		}

		public void processRaiseEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.RaiseEnd);
		}

		public void processRaiseThrowEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.RaiseThrowEnd);

			// The supine reserve is requested on entry here, rather than on exit as in the other
			// end handlers.
			param.Enter = (arg) =>
			{
				PLOrder.setReserveSupine();
			};
		}

		public void processThrow(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.Throw);
		}

		public void processWindowStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.WindowStart);
		}

		public void processWindowLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.WindowLoop);
		}

		public void processWindowUp(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.WindowUp);
		}

		public void processWindowEatEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.WindowEatEnd);
		}

		public void processWindowEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em3600Grapple.Hash.Tag.WindowEnd);
		}

		protected override void doAwake()
		{
			base.doAwake();

			// Each addProcess hands a handler its parameter for tag registration, including the
			// three attack handlers defined at the end of the class.
			addProcess(processThrow);
			addProcess(processMountStart);
			addProcess(processMountEnd);
			addProcess(processMountDeadEnd);
			addProcess(processCellStart);
			addProcess(processCellLoop);
			addProcess(processCellUp);
			addProcess(processCellEnd);
			addProcess(processCellEatEnd);
			addProcess(processCellDeadEnd);
			addProcess(processDropStart);
			addProcess(processDropEnd);
			addProcess(processDropDeadEnd);
			addProcess(processChokeStart);
			addProcess(processChokeLoop);
			addProcess(processChokeUp);
			addProcess(processChokeEnd);
			addProcess(processChokeDownEnd);
			addProcess(processFloorStart);
			addProcess(processFloorLoop);
			addProcess(processFloorUp);
			addProcess(processFloorEnd);
			addProcess(processFloorEatEnd);
			addProcess(processWindowStart);
			addProcess(processWindowLoop);
			addProcess(processWindowUp);
			addProcess(processWindowEnd);
			addProcess(processWindowEatEnd);
			addProcess(processRaiseStart);
			addProcess(processRaiseLoop);
			addProcess(processRaiseEnd);
			addProcess(processRaiseThrowEnd);
			addProcess(processAimResistance);
			addProcess(processKnifeAttack);
			addProcess(processAimAttack);

			// Resolved as PlayerOrder but kept through the IPlayerOrder interface.
			PLOrder = GameObject.getCharacterOrder<PlayerOrder>();
			EquipManager = this.GameObject.getComponent<app.EquipManager>();
		}

		protected override void setupMotionTaskCore(MotionManager.TaskSetting task)
		{
			base.setupMotionTaskCore(task);
		}

		protected override void preProcess()
		{
			base.preProcess();

			// Re-read on each process start, so these caches track the current grapple partner
			// rather than the state at awake time.
			this.Em3600Grapple = EnemyGrapple as app.Em3600Grapple;

			MyStatus = CharaStatus as PlayerStatus;

			MySequenceController = this.GameObject.getComponent<app.SequenceController>();
		}

		protected override void updateProcess()
		{
			base.updateProcess();

			// Whenever isAutoConst is false, this overrides the IsAdjust = false set by the cell
			// and floor Start handlers on the next update.
			if (!this.Em3600Grapple.isAutoConst && !this.MovementController.IsAdjust)
			{
				MovementController.IsAdjust = true;
			}
		}

		protected override void endProcess()
		{
			base.endProcess();
		}

		public override void clearVariables(MotionManager motionMgr)
		{
			// The enemy grapple clears its own variables first, then the player-side knife flag is
			// reset on the same motion manager.
			app.Em3600Grapple em3600Grapple = EnemyGrapple as app.Em3600Grapple;
			em3600Grapple.clearVariables(motionMgr);

			motionMgr.resetMotionFsmVariable(Hash.Fsm.bKnifeAttack);
		}

		public void processKnifeAttack(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Hash.Tag.KnifeAttack);
			param.Enter = (arg) =>
			{
				// Clearing the flag on entry means one aim-attack trigger causes only one
				// KnifeAttack transition.
				setBoolToJackFsmVariable(Hash.Fsm.bKnifeAttack, false);
			};
		}

		public void processAimAttack(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(PlayerGrappleBase.Hash.Tag.GrappleAim);
			// Uses += so this handler is appended to any Run already attached to the parameter,
			// instead of replacing it.
			param.Run += (arg) =>
			{
				// The flag is raised only when checkResistAttack(0) passes and a knife is equipped
				// in the right hand; other weapons do nothing.
				if (checkResistAttack(0))
				{
					if (EquipManager.equipWeaponIdRight == WeaponID.Knife)
					{
						setBoolToJackFsmVariable(Hash.Fsm.bKnifeAttack, true);
					}
				}
			};
		}
	}
}
