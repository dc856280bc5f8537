/*
 * Singleton that tracks registered MotionPreview components and the one whose GameObject is
 * selected in the scene. Each frame it drops null entries and updates the selected flags. For
 * every preview in Grapple mode, it parents the Player/Enemy pair at "Null_Offset" and copies the
 * selected preview's frame.
 */
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Animation"), UpdateOrder(-120)]
	public class MotionPreviewManager : SingletonBehavior<MotionPreviewManager>
	{
		MotionPreview SelectedMotionPreview = null;
		List<MotionPreview> MotionPreviewList = new List<MotionPreview>();

		public GameObject selectedObj
		{
			get { return (SelectedMotionPreview == null) ? null : SelectedMotionPreview.GameObject; }
		}
		public MotionPreview selectedMotionPreview
		{
			get { return SelectedMotionPreview; }
		}


		public void addMotionPreview(MotionPreview comp)
		{
			lock (MotionPreviewList)
			{
				MotionPreviewList.Add(comp);
			}
		}

		protected override void doUpdate()
		{
			base.doUpdate();

			MotionPreviewList.RemoveAll(mp => mp == null);

			// Find returns the first selected entry, so with several objects selected only the
			// earliest registered one counts.
			MotionPreview selected = MotionPreviewList.Find(mp => mp.GameObject.Select);
			if (SelectedMotionPreview != selected)
			{
				// The old preview is deselected before the new one is selected, so at most one has
				// selected set.
				if (SelectedMotionPreview != null)
				{
					SelectedMotionPreview.selected = false;
				}

				SelectedMotionPreview = selected;

				if (SelectedMotionPreview != null)
				{
					SelectedMotionPreview.selected = true;
				}
			}

			MotionPreviewList.ForEach(mp =>
			{
				if (mp.mode == MotionPreview.PreviewModeType.Grapple)
				{
					GameObject gameObject = mp.GameObject;

					// Grapple handling needs a current selection. With none, grapple-mode previews
					// are neither parented nor synced.
					if (selectedObj != null)
					{
						if (gameObject.Tag == "Player")
						{
							if (selectedObj.Tag == "Enemy")
							{
								// Both branches pass the Player first and the Enemy second, and
								// set the Enemy's ParentJoint, whichever of the two is selected.
								Util.connectParent(gameObject, selectedObj, true);
								selectedObj.Transform.ParentJoint = "Null_Offset";
							}
						}
						else if (gameObject.Tag == "Enemy")
						{
							if (selectedObj.Tag == "Player")
							{
								Util.connectParent(selectedObj, gameObject, true);
								gameObject.Transform.ParentJoint = "Null_Offset";
							}
						}

						// The frame is copied unless the selected preview is stopped past this
						// clip's end without looping. For example, a paused selected preview at
						// frame 120 against an end frame of 100 leaves it untouched.
						if (selectedMotionPreview.getMotionFrame() < mp.getMotionEndFrame() ||
							selectedMotionPreview.isMotionLoop() ||
							selectedMotionPreview.getPlayState() == via.motion.PlayState.Play)
						{
							mp.setMotionFrame(selectedMotionPreview.getMotionFrame());
						}
					}
				}
			});
		}

		protected override void doLateUpdate()
		{
			base.doLateUpdate();
		}
	}
}
