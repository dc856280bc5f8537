// Engine stand-in for the platform's user service and account picker (via.UserService,
// via.AccountPicker). The users are the platform's accounts, named by the setting STANDIN_USERS
// (names separated by commas; unset, the host's user), User0 the first; the first is the initial
// user, signed in from the start and always signed in. The account picker shows those accounts
// over the game, which meanwhile sees no pad buttons: the pad moves between them (Up, Down) and takes one (Decide) or leaves (Cancel),
// a frame later the result goes to ResultListenerEvent with the pad, which then belongs to the
// account taken; an account taken that was not signed in signs in (UserLoginEvent). Traced:
// "user: sign in NAME (UserN)", "account picker: open (NAME, NAME …)", "account picker: RESULT
// NAME (UserN)".
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.hid;

namespace StandIn
{
	static class Users
	{
		static readonly Dictionary<UserIndex, UserInfo> infos = new Dictionary<UserIndex, UserInfo>();
		static readonly HashSet<UserIndex> signedIn = new HashSet<UserIndex> { UserIndex.User0 };
		internal static bool Showing => showing;
		static bool showing;
		static int highlighted;
		static GamePadButton seen;

		static string[] Names()
		{
			string names = Environment.GetEnvironmentVariable("STANDIN_USERS");
			var list = (names ?? "").Split(',').Select(n => n.Trim()).Where(n => n != "").ToArray();
			return list.Length > 0 ? list : new[] { Environment.UserName };
		}

		internal static string Name(UserIndex index) { return Names()[(int)index]; }

		internal static bool Known(UserIndex index) { return index >= UserIndex.User0 && (int)index < Names().Length; }

		static UserInfo Info(UserIndex index)
		{
			if (!Known(index))
				return null;
			if (!infos.TryGetValue(index, out var info))
			{
				infos[index] = info = new UserInfo();
				Dispatcher.Keep(info, "via.UserInfo::Index", index);
				Dispatcher.Keep(info, "via.UserInfo::NameStr", Name(index));
			}
			Dispatcher.Keep(info, "via.UserInfo::Valid", signedIn.Contains(index));
			Dispatcher.Keep(info, "via.UserInfo::State", signedIn.Contains(index) ? UserState.Login : UserState.Logout);
			return info;
		}

		static UserIndex[] Valid() { return signedIn.OrderBy(i => i).ToArray(); }

		static object Show()
		{
			if (showing)
				return AccountPickerShowRequestResult.ErrorAlreadyShown;
			showing = true;
			var user = GamePad.LastInputDevice.UserIndex;
			highlighted = Known(user) ? (int)user : 0;
			seen = Input.Buttons;
			Trace.Write("account picker", $"open ({string.Join(", ", Names())})");
			Loop.Later(Pick);
			return AccountPickerShowRequestResult.Success;
		}

		/// <summary>The picker's turn (each time the frame loop finishes what it was asked a frame before): the
		/// buttons pressed since its last turn move between the accounts and take one or leave.</summary>
		static void Pick()
		{
			var pad = GamePad.LastInputDevice;
			var pressed = Input.Buttons & ~seen;
			seen = Input.Buttons;
			int count = Names().Length;
			AccountPickerResult result = AccountPickerResult.InProgress;
			if ((pressed & GamePadButton.Down) != 0)
				highlighted = (highlighted + 1) % count;
			if ((pressed & GamePadButton.Up) != 0)
				highlighted = (highlighted + count - 1) % count;
			if ((pressed & GamePadButton.Decide) != 0)
				result = AccountPickerResult.Succeeded;
			else if ((pressed & GamePadButton.Cancel) != 0)
				result = AccountPickerResult.Cancelled;
			if (result == AccountPickerResult.InProgress)
			{
				Loop.Later(Pick);
				return;
			}
			showing = false;
			var user = (UserIndex)highlighted;
			Dispatcher.Keep(null, "via.AccountPicker::Result", result);
			Trace.Write("account picker", $"{result} {Name(user)} ({user})");
			if (result == AccountPickerResult.Succeeded)
			{
				Hand(pad, user);
				if (signedIn.Add(user))
				{
					Trace.Write("user", $"sign in {Name(user)} ({user})");
					Dispatcher.Get<void__via_UserIndex_>(null, "via.UserService::UserLoginEvent", null)?.Invoke(user);
				}
			}
			Dispatcher.Get<void__via_hid_GamePadDevice____via_AccountPickerResult_>(null, "via.AccountPicker::ResultListenerEvent", null)?.Invoke(pad, result);
		}

		/// <summary>Gives a device to a user: its UserIndex, and OnUserIndexChanged when that changes.</summary>
		internal static void Hand(NativeDeviceBase device, UserIndex user)
		{
			var was = device.UserIndex;
			Dispatcher.Keep(device, "via.hid.NativeDeviceBase::UserIndex", user);
			if (was != user)
				device.OnUserIndexChanged?.Invoke(was, user);
		}

		internal static void Register()
		{
			const string us = "via.UserService::";
			Dispatcher.On(us + "hasInstance", (self, a) => true);
			Dispatcher.On(us + "get_InitialUserAlwaysLoggedIn", (self, a) => true);
			Dispatcher.On(us + "get_AcquirableInitialUserIndex", (self, a) => true);
			Dispatcher.On(us + "get_InitialUserIndex", (self, a) => UserIndex.User0);
			Dispatcher.On(us + "get_NoValidUsers", (self, a) => signedIn.Count == 0);
			Dispatcher.On(us + "get_MaxLoginUserNum", (self, a) => (ulong)Names().Length);
			Dispatcher.On(us + "getUserInfo", (self, a) => Info((UserIndex)a[0]));
			Dispatcher.On(us + "getUserName", (self, a) => Known((UserIndex)a[0]) ? Name((UserIndex)a[0]) : null);
			Dispatcher.On(us + "getNativeUserId", (self, a) => Known((UserIndex)a[0]) ? (int)a[0] : -1);
			Dispatcher.On(us + "getUserIndex", (self, a) => Known((UserIndex)(int)a[0]) ? (UserIndex)(int)a[0] : UserIndex.Invalid);
			Dispatcher.On(us + "getUserInfoListCount", (self, a) => (ulong)Names().Length);
			Dispatcher.On(us + "getUserInfoList", (self, a) => Info((UserIndex)(ulong)a[0]));
			Dispatcher.On(us + "getValidUserInfoListCount", (self, a) => (ulong)signedIn.Count);
			Dispatcher.On(us + "getValidUserInfoList", (self, a) => Info(Valid()[(int)(ulong)a[0]]));
			const string ap = "via.AccountPicker::";
			Dispatcher.On(ap + "hasInstance", (self, a) => true);
			Dispatcher.On(ap + "get_Supported", (self, a) => true);
			Dispatcher.On(ap + "get_State", (self, a) => showing ? via.AccountPickerState.Running : via.AccountPickerState.Idle);
			Dispatcher.On(ap + "show", (self, a) => Show());
		}
	}
}
