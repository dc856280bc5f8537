/*
 * Builds command IDs once, when each class is first used, by hashing command names with
 * CommandUpdater.commandNameToId, so input code compares uint values instead of strings. CommonID
 * holds the readonly IDs for movement, attack and direction commands. UICommandID inherits them
 * and adds the UI IDs, so UI code can reach both through one class name. An ID only matches a
 * command whose info set registers a name with the same hash.
 */
using System;

using via;
using via.attribute;
using via.gui;
using via.render;


namespace app.Command
{
	/// <summary>
	/// 共通するコマンド名をIDで参照するために引き出したもの
	/// </summary>
	public class CommonID
	{
		/// <summary>
		/// IDs are hashes of these names, so they must match the names in the command info sets
		/// exactly.
		/// </summary>
		public static readonly UInt32 LStick	= CommandUpdater.commandNameToId("LStick");
		public static readonly UInt32 LStickHorizontal	= CommandUpdater.commandNameToId("LStickHorizontal");
		public static readonly UInt32 RStick		= CommandUpdater.commandNameToId("RStick");
		public static readonly UInt32 Attack		= CommandUpdater.commandNameToId("Attack");
		public static readonly UInt32 Walk			= CommandUpdater.commandNameToId("Walk");
		public static readonly UInt32 Jog			= CommandUpdater.commandNameToId("Jog");
		public static readonly UInt32 Run			= CommandUpdater.commandNameToId("Run");

		/// <summary>
		/// When no set registers one of these direction names, getStickDirectionLocal returns 0.
		/// getStickDirection then returns only the body yaw: a body yaw of 90 gives 90.
		/// </summary>
		public static readonly UInt32 MoveDirection		= CommandUpdater.commandNameToId("MoveDirection");
		public static readonly UInt32 BodyDirection		= CommandUpdater.commandNameToId("BodyDirection");
		public static readonly UInt32 CameraDirection		= CommandUpdater.commandNameToId("CameraDirection");
		public static readonly UInt32 CameraDirectionUpDown		= CommandUpdater.commandNameToId("CameraDirectionUpDown");
		public static readonly UInt32 CameraDirectionLeftRight	= CommandUpdater.commandNameToId("CameraDirectionLeftRight");
	}

	/// <summary>
	/// UI用IDクラス
	/// VR対応画面時にはCommonIDを引き継ぐ
	/// </summary>
	public class UICommandID : CommonID
	{
		/// <summary>
		/// These fields are not readonly, unlike CommonID's, so any code can reassign them and
		/// change what UICommand compares against.
		/// </summary>
		public static UInt32 Decide				= CommandUpdater.commandNameToId("Decide");
		/// <summary>
		/// An ID that no set registers can still be requested by an external updater. It then takes
		/// a temporary group from CommandUpdater's pool, and that group lasts only until the next
		/// update.
		/// </summary>
		public static UInt32 Cancel				= CommandUpdater.commandNameToId("Cancel");
		/// <summary>
		/// UICommand.setup and getDircType map these four IDs onto DircType, so renaming them also
		/// breaks the direction repeats.
		/// </summary>
		public static UInt32 Up					= CommandUpdater.commandNameToId("Up");
		public static UInt32 Down				= CommandUpdater.commandNameToId("Down");
		public static UInt32 Left				= CommandUpdater.commandNameToId("Left");
		public static UInt32 Right				= CommandUpdater.commandNameToId("Right");
		/// <summary>
		/// Each ID is a hash of its own exact string, so renaming one here without renaming it in
		/// the command info sets makes isRequested return false for it.
		/// </summary>
		public static UInt32 LogoSkip			= CommandUpdater.commandNameToId("LogoSkip");
		public static UInt32 Pause				= CommandUpdater.commandNameToId("Pause");
		public static UInt32 Inventory			= CommandUpdater.commandNameToId("Inventory");
		public static UInt32 OpenMap				= CommandUpdater.commandNameToId("OpenMap");
		public static UInt32 MapResetPosition		= CommandUpdater.commandNameToId("MapResetPosition");
		public static UInt32 QuickSlotUp			= CommandUpdater.commandNameToId("QuickSlotUp");
		public static UInt32 QuickSlotDown		= CommandUpdater.commandNameToId("QuickSlotDown");
		public static UInt32 QuickSlotLeft		= CommandUpdater.commandNameToId("QuickSlotLeft");
		public static UInt32 QuickSlotRight		= CommandUpdater.commandNameToId("QuickSlotRight");
		public static UInt32 QuickUseItem		= CommandUpdater.commandNameToId("QuickUseItem");
		public static UInt32 TogetherStack       = CommandUpdater.commandNameToId("TogetherStack");
		public static UInt32 InventoryItemMove   = CommandUpdater.commandNameToId("InventoryItemMove");
		public static UInt32 ItemBoxSort         = CommandUpdater.commandNameToId("ItemBoxSort");
		public static UInt32 RegisterItemSet     = CommandUpdater.commandNameToId("RegisterItemSet");
		public static UInt32 ApplyItemSet        = CommandUpdater.commandNameToId("ApplyItemSet");
		public static UInt32 InventoryItemSet    = CommandUpdater.commandNameToId("InventoryItemSet");

		/// <summary>
		/// Each Prev/Next pair is two separate IDs, so each direction is requested and checked on
		/// its own.
		/// </summary>
		public static UInt32 FilePagePrev        = CommandUpdater.commandNameToId("FilePagePrev");
		public static UInt32 FilePageNext        = CommandUpdater.commandNameToId("FilePageNext");
		public static UInt32 TabPrev             = CommandUpdater.commandNameToId("TabPrev");
		public static UInt32 TabNext             = CommandUpdater.commandNameToId("TabNext");

		// スクロールもVRで使用
		public static UInt32 OpenGuideVr       = CommandUpdater.commandNameToId("OpenGuideVr");
		/// <summary>
		/// These axis IDs are hashed from their own names, apart from CommonID's RStick and LStick,
		/// so a set must register "RStickX" under that name. getStickValue returns 0 when none
		/// does.
		/// </summary>
		public static UInt32 RStickX           = CommandUpdater.commandNameToId("RStickX");
		public static UInt32 RStickY           = CommandUpdater.commandNameToId("RStickY");
		public static UInt32 LStickX           = CommandUpdater.commandNameToId("LStickX");
		public static UInt32 LStickY           = CommandUpdater.commandNameToId("LStickY");

	}
}
