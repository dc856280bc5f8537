/*
 * Holds health clamped to the range from 0 to MaxHealth, with both fields serialized. Example:
 * with a maximum of 1000, setting health to 1200 stores 1000 and setting it to -5 stores 0.
 */
using System;

namespace app {

	public class HealthInfo : ICloneable {
		// 最大体力
		[via.attribute.DataMemberAttribute]
		private float MaxHealth = 1000.0f;
		// 現在体力
		[via.attribute.DataMemberAttribute]
		private float Health = 1000.0f;

		public float maxHealth {
			get {
				return MaxHealth;
			}
			// Lowering the maximum drags health down with it (1000 becomes 600 when the maximum is
			// set to 600), while raising the maximum leaves health as it is.
			set {
				MaxHealth = value;
				if(Health > MaxHealth) {
					Health = MaxHealth;
				}
			}
		}

		public float health {
			get {
				return Health;
			}
			set {
				Health = value;
				if(Health > MaxHealth) {
					Health = MaxHealth;
				} else if(Health < 0.0f) {
					Health = 0.0f;
				}
			}
		}

		public float normalizedHealth {
			get {
				// With a maximum of 0 the clamping forces health to 0, so this float division
				// yields NaN instead of throwing.
				return Health / maxHealth;
			}
		}

		/// <summary>
		/// A member-wise copy is fully independent here because the class holds only float fields.
		/// </summary>
		public HealthInfo Clone() {
			return (HealthInfo)this.MemberwiseClone();
		}

		Object ICloneable.Clone() {
			return Clone();
		}

	}

}
