/*
 * Drives a character used for motion preview. On awake it caches sibling components, disables
 * movement and forces mesh LOD level 0. On start it registers with MotionPreviewManager and
 * disables AI, actions and upper-body rotation. Each update draws the selected preview, and also
 * draws any unselected one holding a grapple partner clip, switching it to Grapple mode. For that
 * clip it loads the partner into layer 0 at the selected preview's frame. It then equips the
 * weapon tied to the current motion. The manager reads mode to parent and frame-sync the grapple
 * pair.
 */
using System;
using System.Linq;
using via;
using via.attribute;
using via.motion;
using via.render;
using app.AI;

namespace app
{
	[MenuCategory("Behavior/Animation"), UpdateOrder(-110)]
	public class MotionPreview : DoomsBehavior
	{
		public enum PreviewModeType
		{
			Normal,
			Grapple
		}

		const string MotionPreviewSceneName = "MotionPreview";

		/// <summary>
		/// Fallback weapon, used whenever the current motion name maps to weapon ID 0.
		/// </summary>
		[DescriptionAttribute("基本装備とする武器ID")]
		public WeaponID EquipWeaponID;

		bool IsSelected = false;
		PreviewModeType PreviewMode = PreviewModeType.Normal;

		Motion Motion = null;
		Mesh Mesh = null;
		ThinkBase Think = null;
		CommandActionController ActionController = null;
		MovementController MovementController = null;
		PlayerUpperVerticalRotate PlayerUpperVerticalRotate = null;
		EquipManager EquipManager = null;

		public bool selected
		{
			get { return IsSelected; }
			set
			{
				// Repeated assignments of the same value return early, so the select hooks fire
				// only on a real transition.
				if (IsSelected == value) return;

				IsSelected = value;
				if (IsSelected) doSelected();
				else doUnSelected();
			}
		}

		public PreviewModeType mode
		{
			get { return PreviewMode; }
		}

		protected override void doAwake()
		{
			base.doAwake();

			EquipManager = GameObject.getComponent<EquipManager>();

			Think = GameObject.getComponent<ThinkBase>();
			ActionController = GameObject.getComponent<CommandActionController>();

			MovementController = GameObject.getComponent<MovementController>();
			if (MovementController != null)
			{
				// Movement is disabled here in awake, while the other controllers are disabled in
				// doStart.
				MovementController.Enabled = false;
			}
			PlayerUpperVerticalRotate = GameObject.getComponent<PlayerUpperVerticalRotate>();

			Motion = GameObject.getComponent<Motion>();
			Mesh = GameObject.getComponent<Mesh>();

			if (Mesh != null)
			{
				// Forced mode pins the mesh to LOD level 0 regardless of the automatic LOD choice.
				Mesh.LodMode = LodMode.Forced;
				Mesh.LodLevel = 0;
			}
		}


		protected override void doStart()
		{
			base.doStart();
			// Registration lets the manager find this preview when its GameObject gets selected.
			// Each controller below is disabled only if the component exists.
			SingletonBehavior<MotionPreviewManager>.Instance.addMotionPreview(this);

			if (Think != null) Think.Enabled = false;
			if (ActionController != null) ActionController.Enabled = false;
			if (PlayerUpperVerticalRotate != null) PlayerUpperVerticalRotate.Enabled = false;
		}

		public override void update()
		{
			// Without a Motion component nothing runs, not even the weapon equip. The public
			// getters below dereference Motion directly, so callers need it to exist.
			if (Motion == null) return;

			if (selected)
			{
				GameObject.DrawSelf = true;
				PreviewMode = PreviewModeType.Normal;
			}
			else
			{
				// By default an unselected preview is hidden in Normal mode, unless the grapple
				// match below makes it visible.
				PreviewMode = PreviewModeType.Normal;
				GameObject.DrawSelf = false;

				MotionPreview selectedMP = SingletonBehavior<MotionPreviewManager>.Instance.selectedMotionPreview;
				if (selectedMP != null)
				{
					string motionName = selectedMP.getMotionName();

					// Grapple partners match after removing "_PL" and "_EM". For example, the
					// selected "Grab_PL01" and this object's "Grab_EM01" both become "Grab01".
					if (!String.IsNullOrEmpty(motionName) && isMotionForGrapple(motionName))
					{
						string gMotionName = convMotionNameForGrapple(motionName);

						MotionInfo gInfo = findMotionInfo((info) =>
						{
							if (isMotionForGrapple(info.MotionName) && gMotionName == convMotionNameForGrapple(info.MotionName)) return true;
							return false;
						});

						if (gInfo != null && Motion.Layer[0] != null)
						{
							GameObject.DrawSelf = true;
							PreviewMode = PreviewModeType.Grapple;

							var motionBankID = Motion.Layer[0].MotionBankID;
							var motionID = Motion.Layer[0].MotionID;
							// The clip is swapped only when it differs. The frame is seeded from
							// the selected preview, and the early return skips the equip step for
							// that frame. Later frames keep Grapple mode, and the manager copies
							// frames from then on.
							if (motionBankID != gInfo.BankID || motionID != gInfo.MotionID)
							{
								Motion.Layer[0].MotionBankID = gInfo.BankID;
								Motion.Layer[0].MotionID = gInfo.MotionID;

								Motion.Layer[0].setSolverFrame(0, selectedMP.getMotionFrame());
								return;
							}

						}
					}
				}
			}

			if (EquipManager != null)
			{
				WeaponID id = EquipManager.getWeaponIDForMotionName(getMotionName());
				// ID 0 is treated as no mapping for this motion name, so EquipWeaponID is equipped
				// instead. Either way equipWeapon is called on every update.
				if (id != 0)
				{
					EquipManager.equipWeapon(id, CharacterDefine.Hand.Right);
				}
				else
				{
					EquipManager.equipWeapon(EquipWeaponID, CharacterDefine.Hand.Right);
				}
			}
		}

		public string getMotionName()
		{
			// Reads the name of the first motion node on layer 0, and gives an empty string when
			// the layer or a node is missing.
			if (Motion.Layer[0] != null && Motion.Layer[0].getMotionNodeCount() > 0)
			{
				MotionNodeCtrl node = Motion.Layer[0].MotionNode[0];
				if (node != null) return node.MotionName;
			}
			return "";
		}

		public float getMotionFrame()
		{
			if (Motion.Layer[0] != null)
			{
				// Frame of solver 0 on layer 0, or 0 when the layer is absent (getMotionEndFrame
				// likewise).
				return Motion.Layer[0].getSolverFrame(0);
			}
			return 0.0f;
		}

		public float getMotionEndFrame()
		{
			if (Motion.Layer[0] != null)
			{
				return Motion.Layer[0].getSolverEndFrame(0);
			}
			return 0.0f;
		}

		public PlayState getPlayState()
		{
			return Motion.PlayState;
		}

		public void setPlayState(PlayState playState)
		{
			Motion.PlayState = playState;
		}

		public bool isMotionLoop()
		{
			// Counts as looping if either the wrap mode is Loop or the layer's Loop flag is set.
			if (Motion.Layer[0] != null) return Motion.Layer[0].WrapMode == WrapMode.Loop || Motion.Layer[0].Loop;
			else return false;
		}

		public bool isMotionEnd()
		{
			return Motion.Layer[0] != null ? Motion.Layer[0].StateEndOfMotion : false;
		}

		public void setMotionFrame(float frame)
		{
			if (Motion.Layer[0] != null)
				Motion.Layer[0].setSolverFrame(0, frame);
		}

		public MotionInfo findMotionInfo(Func<MotionInfo, bool> match)
		{
			// One MotionInfo instance is refilled for every candidate, so the returned object is
			// that same instance.
			MotionInfo info = new MotionInfo();

			uint bankCount = Motion.getMotionBankCount();
			// Banks are scanned in ActiveMotionBank order and motions by index. The first match
			// wins, and null means nothing matched.
			for (int i = 0; i < bankCount; ++i)
			{
				MotionBank activeMotionBank = Motion.ActiveMotionBank[i];
				if (activeMotionBank != null)
				{
					for (uint j = 0; j < Motion.getMotionCount(activeMotionBank.BankID); ++j)
					{
						if (Motion.getMotionInfoByIndex(activeMotionBank.BankID, j, info))
						{
							if (match(info)) return info;
						}
					}
				}
			}

			return null;
		}

		public MotionBank findMotionBankByMotionListPath(Func<string, bool> match)
		{
			for (int i = 0; i < Motion.getMotionBankCount(); ++i)
			{
				MotionBank activeMotionBank = Motion.ActiveMotionBank[i];
				if (activeMotionBank != null)
				{
					// Matches on each active bank's tool motion-list path and returns the first
					// bank that passes.
					var path = Motion.getMotionListPathForTool(activeMotionBank.BankID);

					if (match(path)) return activeMotionBank;
				}
			}

			return null;
		}

		public static bool isMotionForGrapple(string motionName)
		{
			// Case-sensitive substring test, so "Atk_EM" is true and "Atk_em" is false.
			return (motionName.Contains("_PL") || motionName.Contains("_EM"));
		}

		public static string convMotionNameForGrapple(string motionName)
		{
			// Removes every occurrence of both tags, for example "A_PL_EM" becomes "A".
			return motionName.Replace("_PL", "").Replace("_EM", "");
		}

		private void doSelected()
		{

		}

		private void doUnSelected()
		{

		}

		private bool isMotionPreview()
		{
			// True only when the current scene's name equals "MotionPreview".
			return SceneManager.CurrentScene.Name == MotionPreviewSceneName;
		}

		private void traceMotionInfo()
		{
			// Traces each active bank's motion-list path, followed by the names of all its
			// motions.
			for (int i = 0; i < Motion.ActiveMotionBank.Count; ++i)
			{
				MotionBank bankRef = Motion.ActiveMotionBank[i];
				if (bankRef != null)
				{
					debug.traceLine(Motion.getMotionListPathForTool(bankRef.BankID));

					for (uint j = 0; j < Motion.getMotionCount(bankRef.BankID); ++j)
					{
						MotionInfo info = new MotionInfo();
						if (Motion.getMotionInfoByIndex(bankRef.BankID, j, info))
						{
							debug.traceLine(info.MotionName);
						}
					}
				}
			}
		}
	}
}
