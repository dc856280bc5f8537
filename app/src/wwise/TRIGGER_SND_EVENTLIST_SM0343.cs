/*
 * Lists the shared door trigger IDs for a locked rattle, knocks, creaks, the knob, the key, the
 * lock, and several close and auto-close sounds, all of them active. Only TEST_TRIG below the
 * callback-removal marker is obsolete. The SM0343_UNIQUE list repeats each of these door names and
 * values but marks them obsolete there.
 */
using System;

namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0343 : TRIGGER_BASE {
		// common
		public const uint SND_DF_SM_DOOR_LOCKED											= 0x73E0ED06;	// 開かないドアをガチャガチャする時	★
		public const uint SND_DF_SM_DOOR_CLOSE_QUICK									= 0xCFCDBE37;	// ドアを素早く閉める時　★
		public const uint SND_DF_SM_DOOR_CLOSE_SLOW										= 0x0EB75AB7;	// ドアをゆっくりと閉める時	★
		public const uint SND_DF_SM_DOOR_CREAK_FAST										= 0x44AAFB23;	// ドアを素早く開ける感じで（ギィーッ）★
		public const uint SND_DF_SM_DOOR_CREAK_SLOW										= 0x14F54D6D;	// ドアをゆっくり開ける時（ギィーー）　★
		public const uint SND_DF_SM_DOOR_CREAK_STOP										= 0x577F5A01;	// ドアを止めて、次にドアを開ける時(ギーィ)　★
		public const uint SND_DF_SM_DOOR_INSERT_KEY										= 0xA21F9F21;	// 鍵を鍵穴に差し込むSE　★
		/// <summary>
		/// KNOCK_L, KNOCK_M and KNOCK_S carry the same note but are three separate IDs, told apart
		/// only by the size suffix.
		/// </summary>
		public const uint SND_DF_SM_DOOR_KNOCK_L										= 0x5DF8B3A5;	// ドアを大きめに叩く時　★
		public const uint SND_DF_SM_DOOR_KNOCK_M										= 0x2FEB0DCB;	// ドアを大きめに叩く時　★
		public const uint SND_DF_SM_DOOR_KNOCK_S										= 0x3116B494;	// ドアを大きめに叩く時　★
		public const uint SND_DF_SM_DOOR_OPEN_KNOB										= 0xEA33D48D;	// ドアノブを回してドアを開けはじめる時（ギィ）　★
		public const uint SND_DF_SM_DOOR_OPEN_LOCK										= 0xCA77C612;	// ドアを開ける時にロックを解くSE　★
		/// <summary>
		/// OPEN_QUICK has an ID different from CLOSE_QUICK even though their notes read the same.
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_QUICK										= 0x8347A307;	// ドアを素早く閉める時　★
		public const uint SND_DF_SM_DOOR_OPEN_SLOW										= 0xBCA0C918;	// ドアをゆっくり開ける時（ギィーー）　★
		public const uint SND_DF_SM_DOOR_PULL_OUT_KEY									= 0x5C265742;	// 鍵穴から鍵を抜く時　★
		public const uint SND_DF_SM_DOOR_RELEASE_KNOB									= 0xB5EFDF8C;	// ドアノブを離す時（カチャっとした感じ）★
		/// <summary>
		/// The close-lock entry and the three auto-close entries that follow are four separate IDs.
		/// </summary>
		public const uint SND_DF_SM_DOOR_CLOSE_LOCK										= 0x36DE42FD;	// Auto-generated for Event:SND_DF_SM_DOOR_CLOSE_LOCK	★共有化　NGランクBから援用　★2023.04.24　確認!!!SNDH-624(0516/1434)イベントIDがSND_DF_SM_DOOR_CLOSE_LOCK
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT							= 0x05876B30;	// 鍵を使わずドアを開ける時　★共有化　NGランクBから援用　★2023.04.24　確認!!!SNDH-624(0516/1434)
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG							= 0xB992956A;	// Auto-generated for Event:SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE										= 0xBEE1EAF5;	// Auto-generated for Event:SND_DF_SM_DOOR_AUTO_CLOSE	★共有化　NGランクBから援用　★2023.04.24　確認!!!SNDH-624(0516/1434)

		//ここから下にコールバックのIDから削除します
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG														= 0xA0FEB11B;	// 使用停止予定 Play_dev_se	// ★本番検収完了
	}
}
