/*
 * Works out how far overlapping hit volumes push this object apart each frame and moves it by the
 * result. update stores how far the object wants to move this frame in
 * HitController.MovementLength. calculate reads that value for this object and for each attacker.
 * It sorts every press contact into a high, middle or low bucket by comparing damage and attack
 * priorities. It then adds a weighted middle sum and a smoothed, length-capped high sum to the
 * transform position.
 */
using System;
using via;
using via.attribute;

namespace app.Collision
{
[BrowsableAttribute(false)]
[UpdateOrder(-90)]
public class CalculatePress : DoomsBehavior
{
	private enum PressType
	{
		High = 0,
		Middle = 1,
		Low = 2,
		Max = 3
	}

	/// <summary>
	/// Rows are NEW (0, this frame) and OLD (1, previous frame), and columns follow PressType, so
	/// [0,0] is the current high-press sum. Of the OLD row, only the high column is read back, for
	/// smoothing.
	/// </summary>
	private vec3[,] PressSave = new vec3[2, 3];

	private const int NEW = 0;

	private const int OLD = 1;

	private HitController HitController;

	private MovementController MovementController;

	protected override void doAwake()
	{
		base.doAwake();
		this.HitController = GameObject.getComponent<HitController>();
		this.MovementController = GameObject.getComponent<MovementController>();
		for (int i = 0; i < 3; i++)
		{
			this.PressSave[1, i] = vec3.Zero;
			this.PressSave[0, i] = vec3.Zero;
		}
	}

	public override void update()
	{
		if (this.HitController == null)
		{
			return;
		}
		if (this.MovementController != null)
		{
			// Stored so that calculate, on this object and on the objects it presses, can weight
			// equal-priority pushes by how much each side is moving.
			this.HitController.MovementLength = MathEx.length(this.MovementController.DesireDeltaPosition);
		}
	}

	public void calculate()
	{
		if (this.HitController == null)
		{
			return;
		}
		for (int i = 0; i < 3; i++)
		{
			// Current sums shift to OLD and NEW is cleared before accumulating. When there are no
			// contacts, the early return below leaves NEW at zero for the next frame's smoothing.
			this.PressSave[1, i] = this.PressSave[0, i];
			this.PressSave[0, i] = vec3.Zero;
		}
		int[] pressCounts = new int[3];
		// Holds the largest squared length of any single high-priority push this frame; it later
		// caps the smoothed high sum.
		float[] maxLengthSq = new float[3];
		vec3 offset = vec3.Zero;
		float movementLength = this.HitController.MovementLength;
		int count = 0;
		ContactBaseUserData.PriorityLevel priorityLevel;
		ContactBaseUserData.PriorityLevel priorityLevel2;
		foreach (HitController.ContactPool<PressInfo> pressPool in this.HitController.PressPools)
		{
			if (pressPool == null)
			{
				continue;
			}
			for (int j = 0; j < pressPool.Count; j++)
			{
				PressInfo pressInfo = pressPool.ContactInfos[j];
				if (pressInfo == null)
				{
					continue;
				}
				priorityLevel = pressInfo.DamageUserData.Priority;
				priorityLevel2 = pressInfo.AttackUserData.Priority;
				if (pressInfo.ExtraDamagePriority != 0)
				{
					priorityLevel = pressInfo.ExtraDamagePriority;
				}
				if (pressInfo.ExtraAttackPriority != 0)
				{
					priorityLevel2 = pressInfo.ExtraAttackPriority;
				}
				// Every non-null contact is listed, including Press7_Fix and SystemQuery ones,
				// which are then left out of movement and out of count.
				this.HitController.PressList.Add(pressInfo);
				if (priorityLevel == ContactBaseUserData.PriorityLevel.Press7_Fix || priorityLevel == ContactBaseUserData.PriorityLevel.SystemQuery || priorityLevel2 == ContactBaseUserData.PriorityLevel.SystemQuery)
				{
					continue;
				}
				// The push is the contact normal scaled by the absolute penetration distance, so a
				// negative distance still pushes along the normal.
				vec3 normal = pressInfo.Normal * via.math.abs(pressInfo.Distance);
				PressUserData damageUserData = pressInfo.DamageUserData;
				bool skipX = false;
				bool skipY = false;
				bool skipZ = false;
				if (damageUserData.isAttribute(PressUserData.Attribute.SkipPressX) || this.HitController.isExtraPressSkipAxis(HitController.PressSkipAxis.X))
				{
					skipX = true;
				}
				if (damageUserData.isAttribute(PressUserData.Attribute.SkipPressY) || this.HitController.isExtraPressSkipAxis(HitController.PressSkipAxis.Y))
				{
					skipY = true;
				}
				if (damageUserData.isAttribute(PressUserData.Attribute.SkipPressZ) || this.HitController.isExtraPressSkipAxis(HitController.PressSkipAxis.Z))
				{
					skipZ = true;
				}
				// To drop an axis, the push is moved into the object's local space, the flagged
				// components are zeroed, and the result is mapped back to world space. Skips are
				// therefore relative to the object's orientation, not to world axes.
				if (skipX || skipY || skipZ)
				{
					vec3 localNormal = MathEx.multiplyNormal(MathEx.inverse(GameObject.Transform.WorldMatrix), normal);
					if (skipX)
					{
						localNormal.x = 0f;
					}
					if (skipY)
					{
						localNormal.y = 0f;
					}
					if (skipZ)
					{
						localNormal.z = 0f;
					}
					normal = MathEx.multiplyNormal(GameObject.Transform.WorldMatrix, localNormal);
				}
				HitController attackHit = pressInfo.AttackHit;
				float attackMovementLength = attackHit.MovementLength;
				// If the damage priority is lower than the attacker's, the push goes to the high
				// bucket at full strength. If it is higher, the push goes to the low bucket, which
				// is counted but never added to offset.
				if (priorityLevel < priorityLevel2)
				{
					float lengthSq = via.vector.lengthSq(normal);
					if (lengthSq > maxLengthSq[0])
					{
						maxLengthSq[0] = lengthSq;
					}
					this.PressSave[0, 0] += normal;
					pressCounts[0]++;
				}
				else if (priorityLevel > priorityLevel2)
				{
					this.PressSave[0, 2] += normal;
					pressCounts[2]++;
				}
				else
				{
					// Equal priorities split the push by movement: factor = (self + 0.1T) /
					// (1.2T), where T is the combined movement. Self 3 and attacker 1 give
					// (3+0.4)/4.8 ≈ 0.71; a still object takes about 0.08; equal movers take 0.5.
					// If both are zero, the push stays whole.
					if (movementLength + attackMovementLength > 0f)
					{
						float totalMovement = movementLength + attackMovementLength;
						float selfMovement = movementLength;
						normal *= (selfMovement + totalMovement * 0.1f) / (totalMovement + totalMovement * 0.1f * 2f);
					}
					this.PressSave[0, 1] += normal;
					pressCounts[1]++;
				}
				count++;
			}
		}
		if (count <= 0)
		{
			return;
		}
		vec3 middlePress = this.PressSave[0, 1];
		// The middle sum is weighted 2/(n+2) for n contacts from 1 to 5 (1 gives 2/3, 3 gives
		// 0.4), then 0.25 for six or more. With no middle contacts the sum is zero anyway.
		switch (pressCounts[1])
		{
		case 1:
			offset += middlePress * 0.6666667f;
			break;
		case 2:
			offset += middlePress * 0.5f;
			break;
		case 3:
			offset += middlePress * 0.4f;
			break;
		case 4:
			offset += middlePress * 0.33333334f;
			break;
		case 5:
			offset += middlePress * 0.2857143f;
			break;
		default:
			offset += middlePress * 0.25f;
			break;
		}
		// Blends 90% of this frame's high sum with 10% of last frame's, then caps its length at
		// the longest single high push. Two unit pushes in the same direction sum to length 2 and
		// are cut to 1.
		this.PressSave[0, 0] = this.PressSave[0, 0] * 0.9f + this.PressSave[1, 0] * 0.1f;
		vec3 highPress = this.PressSave[0, 0];
		float value = via.vector.lengthSq(highPress);
		if (value > maxLengthSq[0])
		{
			highPress = via.vector.setLength(highPress, via.math.sqrtf(maxLengthSq[0]));
		}
		offset += highPress;
		GameObject.Transform.Position += offset;
	}
}
}
