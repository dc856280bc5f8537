/*
 * Moves this object's local position along a sine wave around the position captured in awake,
 * offsetting each axis by the wave times the gain. When Rondom is set, each update draws a new
 * gain per axis from Gain, a random factor and a random sign, and shows it in RandomedGain.
 */
using System;
using System.Security.Cryptography;
using via;
using via.attribute;
using via.wwise;

namespace app
{
	[MenuCategory("Behavior/Wwise/")]
	public class GameObjectShaker : Wwise
	{
		/// <summary>
		/// 周波数[{回数/sec}]
		/// </summary>
		public Single Frequency = 10F;
		
		/// <summary>
		/// ゲインの最大値
		/// </summary>
		public vec3 Gain = new vec3(1F, 0, 0);
		
		public Boolean Rondom;
		
		[ReadOnly(true)]
		public vec3 RandomedGain = new vec3(1F, 0, 0);
		
		private vec3 localPostion;
		
		public override void awake()
		{
			this.localPostion = this.GameObject.Transform.LocalPosition;
		}
		
		public override void update()
		{
			if (!this.Enabled)
			{
				return;
			}
			vec3 gain = this.Gain;
			if (this.Rondom)
			{
				Single signX = (random.genF32() > 0.5F) ? 1F : -1F;
				this.RandomedGain.x = this.Gain.x * random.genF32() * signX;
				Single signY = (random.genF32() > 0.5F) ? 1F : -1F;
				this.RandomedGain.y = this.Gain.y * random.genF32() * signY;
				Single signZ = (random.genF32() > 0.5F) ? 1F : -1F;
				this.RandomedGain.z = this.Gain.z * random.genF32() * signZ;
				gain = this.RandomedGain;
			}
			vec3 localPosition = this.GameObject.Transform.LocalPosition;
			// The sine argument grows by Frequency times π each second, so Frequency 10 gives five
			// full cycles a second. Each frame rebuilds the position from the stored rest
			// position, so offsets never build up.
			Single wave = math.sinf(Application.UpTimeSecond * this.Frequency * math.PI);
			localPosition.x = this.localPostion.x + wave * gain.x;
			localPosition.y = this.localPostion.y + wave * gain.y;
			localPosition.z = this.localPostion.z + wave * gain.z;
			this.GameObject.Transform.LocalPosition = localPosition;
		}
	}
}
