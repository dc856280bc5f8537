/*
 * Maps connected gamepad devices onto a list of Pad objects, one per player slot, and answers
 * whether any of a fixed set of buttons is held or newly pressed. On awake it subscribes to
 * connect and disconnect events and fills the list: Pad1 gets the main logged-in user's device if
 * there is one and otherwise any free device, Pad2 gets the next free device, and each remaining
 * device gets an extra pad. Connect events fill the first pad without a valid device, and
 * disconnect events clear the matching pads. Every device change goes through assignDevice, which
 * raises ChangeDeviceHandler when Pad.changeDevice reports a change. The start-pad check swaps
 * devices so the pad where a button was pressed becomes Pad1; it runs between startCheckStartPad
 * and endCheckStartPad and is polled by updateCheckStartPad.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.hid;

namespace app
{
/// <summary>
/// 入力パッドの抽象化クラス
/// </summary>
[MenuCategory("Behavior/System/")]
public class PadManager : SingletonBehavior<PadManager>
{
	/// <summary>
	/// パッド（プレイヤー）各種列挙定数
	/// </summary>
	public enum PadNo
	{
		Pad1 = 0,
		Pad2,
		/// <summary>
		/// PadMax is also given as the padNo of every extra pad after the second, so several pads
		/// can share it.
		/// </summary>
		PadMax
	}

	// ------ private フィールド群 ------
	private bool IsErrorShowAlready;
	// ---- end private フィールド群 ----


	// ------ 中間フィールド群 ------
	private List<Pad> _PadList = new List<Pad>();
	/// <summary>
	/// Devices known to be connected; findUnassignedDevice searches this list for one that no pad
	/// holds.
	/// </summary>
	private List<GamePadDevice> _ManagedDeviceList = new List<GamePadDevice>();

	/// <summary>
	/// Set by startCheckStartPad and cleared by endCheckStartPad, or by updateCheckStartPad once a
	/// pad has been moved to Pad1.
	/// </summary>
	private bool IsCheckingStartPad;
	// ---- end 中間フィールド群 ----


	// ----------- private イベントハンドラ群 -----------
	/// <summary>
	/// ゲームパッドのデバイスを変更したときに呼ばれるハンドラのデリゲート
	/// </summary>
	private Action<Pad> ChangeDeviceHandlerC = (Pad param0) => { return; }; // Cの形式でallocするとエラー発生を回避

	// ------ public 変数群 ------
	public event Action<Pad> ChangeDeviceHandler
	{
		add { ChangeDeviceHandlerC += value; }
		remove { ChangeDeviceHandlerC -= value; }
	}
	// ---- end public 変数群 ----

	// ------ public メソッド群 -----

	/// <summary>
	/// 指定パッド（プレイヤー）用の入力デバイスを取得する
	/// </summary>
	/// <param name="no">パッド（プレイヤー）番号</param>
	/// <returns>パッド（プレイヤー）の入力デバイス</returns>
	public Pad getPad(PadNo no)
	{
		// The enum value is used directly as a list index; this works because Pad1 and Pad2 are
		// created first, at indices 0 and 1.
		return getPad((int)no);
	}
		
	/// <summary>
	/// 指定パッド（プレイヤー）用の入力デバイスを取得する
	/// </summary>
	/// <param name="idx">パッド（プレイヤー）index</param>
	/// <returns>パッド（プレイヤー）の入力デバイス</returns>
	public Pad getPad(int idx)
	{
		// An index at or past the count returns null; the error is logged only the first time, and
		// later misses return null silently.
		if (_PadList.Count <= idx)
		{
			if (IsErrorShowAlready == false)
			{
				via.debug.errorLine("指定番号のパッドが見つかりませんでした");
				IsErrorShowAlready = true;
			}
			return null;
		}
		return _PadList[idx];
	}

	/// <summary>
	/// スタートパッド割当用にいずれかのボタンが押されているかを判定する
	/// </summary>
	/// <paramref name="checkStartPad">true:スタートパッド割当パッドでチェックする、false:パッド１のみでチェックする</paramref>
	/// <returns>押されていれば真</returns>
	public bool checkPressAnyButton(bool checkStartPad)
	{
		// On PS4 the checkStartPad argument is ignored and only Pad1 is checked.
		if (OptionManager.isPlatformPS4())
		{
			return checkPressAnyButton(getPad(PadManager.PadNo.Pad1));
		}

		if (checkStartPad)
		{
			// This call can swap devices: the first pad in list order with a held button becomes
			// Pad1, and the result tells whether any pad matched.
			return checkAssignPad1(checkPressAnyButton);
		}
		return checkPressAnyButton(getPad(PadNo.Pad1));
	}

	/// <summary>
	/// スキップボタン判定のボタンが押されているかを判定する
	/// </summary>
	/// <paramref name="checkStartPad">true:スタートパッド割当パッドでチェックする、false:パッド１のみでチェックする</paramref>
	/// <returns>押されていれば真</returns>
	public bool checkSkipButton(bool checkStartPad)
	{
		if (OptionManager.isPlatformPS4())
		{
			// Unlike checkPressAnyButton, the PS4 branch checks Pad1's raw device against the flag
			// mask from getPressAnyButton instead of checking the Pad itself.
			return checkPressAnyButton(getPad(PadManager.PadNo.Pad1).getDevice());
		}

		if (checkStartPad)
		{
			return checkAssignPad1(checkPressAnyButton);
		}
		return checkPressAnyButton(getPad(PadNo.Pad1));
	}

	/// <summary>
	/// スタートパッド割当用にいずれかのボタンが押された瞬間かを判定する
	/// </summary>
	/// <paramref name="checkStartPad">true:スタートパッド割当パッドでチェックする、false:パッド１のみでチェックする</paramref>
	/// <returns>押されていれば真</returns>
	public bool checkPressAnyButtonDown(bool checkStartPad)
	{
		if (OptionManager.isPlatformPS4())
		{
			// Same as the skip check: on PS4, the device of Pad1 is tested for a new press.
			return checkPressAnyButtonDown(getPad(PadManager.PadNo.Pad1).getDevice());
		}

		if (checkStartPad)
		{
			return checkAssignPad1(checkPressAnyButtonDown);
		}
		return checkPressAnyButtonDown(getPad(PadNo.Pad1));
	}

	/// <summary>
	/// スキップボタン判定のボタンが押されたかを判定する
	/// </summary>
	/// <paramref name="checkStartPad">true:スタートパッド割当パッドでチェックする、false:パッド１のみでチェックする</paramref>
	/// <returns>押されていれば真</returns>
	public bool checkSkipButtonDown(bool checkStartPad)
	{
		if (OptionManager.isPlatformPS4())
		{
			return checkPressAnyButtonDown(getPad(PadManager.PadNo.Pad1).getDevice());
		}

		if (checkStartPad)
		{
			return checkAssignPad1(checkPressAnyButtonDown);
		}
		return checkPressAnyButtonDown(getPad(PadNo.Pad1));
	}

	/// <summary>
	/// スタートパッド割当の判定を開始する
	/// </summary>
	public void startCheckStartPad()
	{
		IsCheckingStartPad = true;
	}

	/// <summary>
	/// スタートパッド割当の判定を更新する
	/// </summary>
	public void updateCheckStartPad()
	{
		// Does nothing unless startCheckStartPad has run and no pad has been moved yet.
		if (IsCheckingStartPad == false)
		{
			return;
		}

		// Only PC reassigns pads; on other platforms the flag stays set until endCheckStartPad.
		if (OptionManager.isPlatformPC())
		{
			// The first pad with a newly pressed button becomes Pad1, and checking stops on its
			// own.
			if (checkAssignPad1(checkPressAnyButtonDown))
			{
				IsCheckingStartPad = false;
			}
		}
	}

	/// <summary>
	/// スタートパッド割当の判定を終了する
	/// </summary>
	public void endCheckStartPad()
	{
		IsCheckingStartPad = false;
	}

	// ---- end public メソッド群 -----

	// ------ override メソッド群 ------
	protected override void doAwake()
	{
		// コールバック登録
		GamePad.GamePadConnectedEvent += onGamePadConnectedEvent;
		GamePad.GamePadDisconnectedEvent += onGamePadDisconnectedEvent;

		// 接続のチェック
		setupManagedDevice();
	}

	protected override void doUpdate()
	{
		// デバイス情報が破壊されていないかチェック
		if (getPad(PadNo.Pad1).getDevice() != null &&
			getPad(PadNo.Pad1).getDevice().Connecting == true &&
			getPad(PadNo.Pad1).getDevice().UserIndex != UserService.InitialUserIndex)
		{
			// Reached when Pad1's connected device reports a user index other than
			// UserService.InitialUserIndex.
			via.debug.warningLine("[KITCHEN]Pad情報を再生成しました。");
			// Reuses the swap routine with a user-index test instead of a button test; if no pad
			// has the initial user index, no pads are swapped.
			checkAssignPad1(pad => pad.userIndex == UserService.InitialUserIndex);
		}

		// それぞれのパッドで更新
		foreach (Pad pad in _PadList)
		{
			// Each pad refreshes its own input state, which isDown and isTrigger read later.
			pad.update();
		}
	}

	protected override void doOnDestroy()
	{
		// デバイスの解放
		foreach (Pad pad in _PadList)
		{
			// Each pad is cleared through assignDevice, so listeners can receive one
			// ChangeDeviceHandler call per pad whose device changes.
			unassignDevice(pad);
		}

		// コールバック登録解除
		if (GamePad.GamePadConnectedEvent != null)
		{
			GamePad.GamePadConnectedEvent -= onGamePadConnectedEvent;
		}
		if (GamePad.GamePadDisconnectedEvent != null)
		{
			GamePad.GamePadDisconnectedEvent -= onGamePadDisconnectedEvent;
		}

		// イベントを空にしておく
		ChangeDeviceHandlerC = null;
	}
	// ---- end override メソッド群 -----

	// ------ private メソッド群 ------
	/// <summary>
	/// 管轄となるデバイスの更新処理と接続処理を行います
	/// </summary>
	private void setupManagedDevice()
	{
		// リストアップ
		_ManagedDeviceList.AddRange(GamePad.ConnectingDevices);

		// プレイヤー1を創る=>入力してきたデバイスに割当
		Pad pad1 = createPadInstance(PadNo.Pad1);
		UserIndex mainUserIndex = UserServiceManager.mainLoginUserIndex;
		GamePadDevice[] devices = GamePad.getConnectingUserDevices(mainUserIndex);
		// When the main user has devices, only the first one is assigned to Pad1, because the loop
		// breaks after one pass.
		if (devices != null && devices.Length > 0)
		{
			// ログインしていれば初期プレイヤー
			foreach (GamePadDevice device in devices)
			{
				assignDevice(pad1, mainUserIndex, device.DeviceIndex);
				break;
			}
		}
		else
		{
			// ログインしていなければ適当に割当
			GamePadDevice device = findUnassignedDevice();
			// Without a logged-in device, Pad1 takes the first free managed device, or stays
			// without a device if none is free.
			if (device != null)
			{
				assignDevice(pad1, device.UserIndex, device.DeviceIndex);
			}
		}

		// プレイヤー2を創る
		Pad pad2 = createPadInstance(PadNo.Pad2);
		// Pad2 is always created, even when no device is left for it.
		GamePadDevice pad2Device = findUnassignedDevice();
		if (pad2Device != null)
		{
			assignDevice(pad2, pad2Device.UserIndex, pad2Device.DeviceIndex);
		}

		// 他接続があれば接続を行う
		GamePadDevice other = null;
		while ((other = findUnassignedDevice()) != null)
		{
			// Each further unassigned device gets a new pad appended after index 1, with padNo
			// PadMax.
			Pad pad = createPadInstance(PadNo.PadMax);
			assignDevice(pad, other.UserIndex, other.DeviceIndex);
		}
	}


	/// <summary>
	/// パッドの作成と登録
	/// </summary>
	/// <param name="padNo">パッド区別</param>
	/// <returns>作成したパッド</returns>
	private Pad createPadInstance(PadNo padNo)
	{
		// List order defines each pad's index for getPad, so pads must be appended in player
		// order.
		Pad pad = new Pad(padNo);
		pad.OnUserIndexChanged += onPadUserIndexChanged;
		_PadList.Add(pad);
		return pad;
	}

	/// <summary>
	/// 指定のゲームパッドデバイスをもつパッドを探す
	/// </summary>
	/// <param name="device">ゲームパッドデバイス</param>
	/// <returns>見つかれば入力パッド要素。なければnull</returns>
	private Pad findPad(GamePadDevice device)
	{
		// A pad matches only when both its user index and its device index equal the device's.
		return _PadList.Find(pad => pad.userIndex == device.UserIndex && pad.deviceIndex == device.DeviceIndex);
	}
	/// <summary>
	/// どのパッドにも割り当てられていないゲームパッドデバイスを探す
	/// </summary>
	/// <returns>見つかれば入力デバイス。なければnull</returns>
	private GamePadDevice findUnassignedDevice()
	{
		// Returns the first managed device, in list order, whose user and device index pair no pad
		// holds; returns null if every one is taken.
		GamePadDevice device = _ManagedDeviceList.Find(d =>
		{
			if (_PadList.Exists(pad => pad.userIndex == d.UserIndex && pad.deviceIndex == d.DeviceIndex))
			{
				return false;
			}
			return true;
		});
		return device;
	}

	/// <summary>
	/// ゲームパッドが接続されたときに呼ばれるハンドラ
	/// </summary>
	/// <param name="device">デバイス</param>
	/// <returns>void</returns>
	private void onGamePadConnectedEvent(GamePadDevice device)
	{
		// 管理リストに登録
		_ManagedDeviceList.Add(device);

		// 空いているパッドに登録する
		foreach (Pad pad in _PadList)
		{
			// The device goes to the first pad whose isValid is false; if every pad is valid, the
			// device is only added to the managed list and no new pad is created.
			if (pad.isValid == false)
			{
				assignDevice(pad, device.UserIndex, device.DeviceIndex);
				break;
			}
		}
	}

	/// <summary>
	/// ゲームパッドが切断されたときに呼ばれるハンドラ
	/// </summary>
	/// <param name="device">デバイス</param>
	/// <returns>void</returns>
	private void onGamePadDisconnectedEvent(GamePadDevice device)
	{
		// 管理リストから登録解除
		_ManagedDeviceList.Remove(device);

		// パッド側の登録解除を行う
		_PadList.ForEach(pad =>
		{
			// Every pad holding this user and device pair is cleared, but the pad itself stays in
			// the list.
			if (pad.userIndex == device.UserIndex && pad.deviceIndex == device.DeviceIndex)
			{
				unassignDevice(pad);
			}
		});
	}


	/// <summary>
	/// デバイスを割り当てる
	/// </summary>
	/// <param name="pad">パッド情報</param>
	/// <param name="userIndex">ユーザーインデックス</param>
	/// <param name="deviceIndex">デバイスインデックス</param>
	/// <returns>void</returns>
	private void assignDevice(Pad pad, UserIndex userIndex, DeviceIndex deviceIndex)
	{
		// Listeners are notified only when changeDevice returns true.
		if (pad.changeDevice(userIndex, deviceIndex))
		{
			ChangeDeviceHandlerC(pad);
		}
	}

	/// <summary>
	/// デバイスを外す
	/// </summary>
	/// <param name="pad">パッド情報</param>
	/// <returns>void</returns>
	private void unassignDevice(Pad pad)
	{
		// Clearing uses the invalid indices through the same path, so it can also raise
		// ChangeDeviceHandler.
		assignDevice(pad, UserIndex.Invalid, DeviceIndex.Invalid);
	}

	/// <summary>
	/// 指定のパッドの状態情報を入れ替える
	/// </summary>
	/// <param name="A">パッド区別</param>
	/// <param name="B">パッド区別</param>
	/// <returns>void</returns>
	private void exchangePad(PadNo A, PadNo B)
	{
		// Example: Pad1 holds (u1,d1) and the pad at index 2 holds (u3,d3). Pad1 first takes
		// (u3,d3), then the other pad takes the saved (u1,d1). A's indices must be saved before
		// its first reassignment, or they would be lost. The Pad objects keep their list
		// positions; only the devices move.
		Pad padRight = getPad(A);
		UserIndex userIndex = padRight.userIndex;
		DeviceIndex deviceIndex = padRight.deviceIndex;

		Pad padLeft = getPad(B);
		assignDevice(padRight, padLeft.userIndex, padLeft.deviceIndex);
		assignDevice(padLeft, userIndex, deviceIndex);
	}

	/// <summary>
	/// スタートパッド割当のチェック
	/// </summary>
	/// <returns>割当の変更が成功すれば真</returns>
	private bool checkAssignPad1( Func<Pad, bool> match)
	{
		foreach (Pad pad in _PadList)
		{
			if (match(pad))
			{
				// A match that is already Pad1 returns true without swapping.
				if (pad.padNo != PadNo.Pad1)
				{
					// The list position is cast to PadNo; for a third pad this is 2, the same
					// value as PadMax, and getPad treats it as an index, so it still finds that
					// pad.
					exchangePad(PadNo.Pad1, (PadNo)_PadList.IndexOf(pad));
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// どれかのボタンが押されているかでの判定
	/// </summary>
	/// <returns>ボタンが押されていれば真</returns>
	private bool checkPressAnyButton(Pad pad)
	{
		// The held check uses isDown, and the press check below uses isTrigger on the same button
		// list.
		foreach (Pad.Button btn in getPressAnyButtons())
		{
			if (pad.isDown(btn))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// どれかのボタンが押されたかでの判定
	/// </summary>
	/// <returns>ボタンが押されていれば真</returns>
	private bool checkPressAnyButtonDown(Pad pad)
	{
		foreach (Pad.Button btn in getPressAnyButtons())
		{
			if (pad.isTrigger(btn))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// どれかのボタンが押されているかでの判定
	/// </summary>
	/// <returns>ボタンが押されていれば真</returns>
	private bool checkPressAnyButton(GamePadDevice device)
	{
		// The device overloads test a flag mask from getPressAnyButton instead of the Pad.Button
		// list.
		GamePadButton btns = getPressAnyButton();
		return Pad.getButtonAnyKeyIsPressed(device, btns);
	}

	/// <summary>
	/// どれかのボタンが押されたかでの判定
	/// </summary>
	/// <returns>ボタンが押されていれば真</returns>
	private bool checkPressAnyButtonDown(GamePadDevice device)
	{
		GamePadButton btns = getPressAnyButton();
		return Pad.getButtonDownAnyKeyIsPressed(device, btns);
	}

	/// <summary>
	/// スタートパッド割当で使用するボタン
	/// </summary>
	/// <returns>スタートパッド割当で使用するボタン</returns>
	private GamePadButton getPressAnyButton()
	{
		// 方向はキー設定に含まれないので抑止している
		GamePadButton btns = GamePadButton.RUp | GamePadButton.RDown | GamePadButton.RLeft | GamePadButton.RRight
						   | GamePadButton.CLeft | GamePadButton.CRight;

		if( OptionManager.isPlatformPS4() )
		{	// PS4はSELECTボタン抜き
			// ANDing with the complement clears only the CLeft bit and keeps the other five.
			btns &= ~GamePadButton.CLeft;
		}

		return btns;
	}

	/// <summary>
	/// スタートパッド割当で使用するボタンリスト
	/// </summary>
	/// <returns>スタートパッド割当で使用するボタンリスト</returns>
	private List<Pad.Button> getPressAnyButtons()
	{
		// A new list is built on every call, so removing an entry below does not affect later
		// calls.
		List<Pad.Button> btns = new List<Pad.Button>()
			{
			Pad.Button.CenterLeft,
			Pad.Button.CenterRight,
			Pad.Button.RightLeft,
			Pad.Button.RightRight,
			Pad.Button.RightUp,
			Pad.Button.RightDown,
			};

		if( OptionManager.isPlatformPS4() )
		{	// PS4はSELECTボタン抜き
			btns.Remove( Pad.Button.CenterLeft );
		}

		return btns;
	}

		
	/// <summary>
	/// Padのユーザーインデックスが変化した際の通知
	/// </summary>
	/// <returns>void</returns>
	private void onPadUserIndexChanged(PadNo padNo, UserIndex oldIndex, UserIndex newIndex)
	{

	}
	// ---- end private メソッド群 ------
}
}
