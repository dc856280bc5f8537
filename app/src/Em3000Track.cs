/*
 * Carries fourteen boolean flags for Em3000 sequences, covering combo, rush, display, sound,
 * damage, death, message and camera steps, each set by keys on the track.
 */
using app;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em3000汎用制御シーケンストラック
	/// </summary>
	public class Em3000Track : SequenceController.TrackObject
	{
		public bool IsSeqCombo;
		public bool IsSeqRush;
		public bool IsSeqDisp;
		public bool IsSeqOpen;
		public bool IsSeqPush;
		public bool IsSeqSound;
		public bool IsSeqGetWeapon;
		public bool IsSeqDestroy;
		public bool IsSeqBlur;
		public bool IsSeqDamageRun;
		public bool IsSeqDamageDown;
		public bool IsSeqDeath;
		public bool IsSeqMessage;
		public bool IsSeqCamera;

		/// <summary>
		/// Sets IsSeqCombo through IsSeqMessage, in declaration order, back to false.
		/// </summary>
		protected override void onInitialize()
		{
			IsSeqCombo = false;
			IsSeqRush = false;
			IsSeqDisp = false;
			IsSeqOpen = false;
			IsSeqPush = false;
			IsSeqSound = false;
			IsSeqGetWeapon = false;
			IsSeqDestroy = false;
			IsSeqBlur = false;
			IsSeqDamageRun = false;
			IsSeqDamageDown = false;
			IsSeqDeath = false;
			IsSeqMessage = false;
		}
	}
}
}
