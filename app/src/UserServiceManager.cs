/*
 * Tracks which user index counts as the main logged-in user and passes platform user-service and
 * account-picker callbacks on to the game through its own events. The static setup fills the main
 * index from the user service's initial user. When no initial index can be acquired, it falls back
 * to DefaultUser, or First on XBOXONE. doAwake subscribes the handlers that doOnDestroy removes. A
 * successful picker result replaces the main index with the choosing pad's user.
 */
using System;
using via;
using via.hid;

namespace app
{
  public class UserServiceManager : SingletonBehavior<UserServiceManager>
  {
    /// <summary>
    /// Static, so the main user index is shared process-wide and readable without the singleton
    /// instance; only this class changes it, in setup and on a successful account-picker result.
    /// </summary>
    public static UserIndex mainLoginUserIndex
    {
      get
      {
        return MainLoginUserIndex;
      }
      private set
      {
        MainLoginUserIndex = value;
      }
    }

    public bool isAccountPickerShowing { get; private set; }

    public bool accountPickerShowOnNoValidUsers
    {
      get
      {
        return AccountPickerShowOnNoValidUsers;
      }
      set
      {
        AccountPickerShowOnNoValidUsers = value;
      }
    }

    /// <summary>
    /// Each event starts with an empty delegate, so the handlers below can invoke it when nobody
    /// has subscribed, without a null check.
    /// </summary>
    public event Action<UserIndex> OnUserLoginEvent = delegate { };
    public event Action<UserIndex> OnUserLogoutEvent = delegate { };
    public event Action OnAccountPickerShowEvent = delegate { };
    public event Action<AccountPickerResult> OnAccountPickerResultEvent = delegate { };

    private static UserIndex MainLoginUserIndex = UserIndex.DefaultUser;
    private bool AccountPickerShowOnNoValidUsers = false;

    /// <summary>
    /// 初期設定の処理をまとめています。リセット毎に呼び出される
    /// </summary>
    public static void setup()
    {
      // DefaultUserは常にログインしている前提で運用しているので、DefaultUserが常にログインしているか確認する
      if (!UserService.InitialUserAlwaysLoggedIn)
      {
        debug.warningLine("適切なユーザーサービスの運用ができない可能性があります。");
      }

      // 初期ユーザインデックスの取得が可能かどうか
      if (UserService.AcquirableInitialUserIndex)
      {
        // 初期ユーザーの設定
        MainLoginUserIndex = UserService.InitialUserIndex;
        UserInfo initialUser = UserService.getUserInfo(MainLoginUserIndex);
        if (initialUser != null)
        {
          debug.infoLine("InitialUser is " + initialUser.NameStr);
        }
      }
      else
      {
        MainLoginUserIndex = UserIndex.DefaultUser;
        if (OptionManager.isPlatformXBOXONE())
        {
          // XBOXONEではデフォルトユーザインデックスでは認証ログインしていないと動作しない為。
          MainLoginUserIndex = UserIndex.First;
        }
      }
    }

    /// <summary>
    /// Returns true only when the platform supports the picker and the show request succeeds; only
    /// then is the showing flag raised and OnAccountPickerShowEvent fired.
    /// </summary>
    public bool showAccountPicker()
    {
      if (AccountPicker.Supported)
      {
        if (AccountPickerShowRequestResult.Succeeded == AccountPicker.show())
        {
          isAccountPickerShowing = true;
          OnAccountPickerShowEvent();
          return true;
        }
      }
      return false;
    }

    protected override void doAwake()
    {
      base.doAwake();
      UserService.UserLoginEvent += onUserLoginEvent;
      UserService.UserLogoutEvent += onUserLogoutEvent;
      AccountPicker.ResultListenerEvent += onAccountPickerResultListenerEvent;
    }

    protected override void doOnDestroy()
    {
      base.doOnDestroy();
      if (UserService.UserLoginEvent != null)
      {
        UserService.UserLoginEvent -= onUserLoginEvent;
      }
      if (UserService.UserLogoutEvent != null)
      {
        UserService.UserLogoutEvent -= onUserLogoutEvent;
      }
      if (AccountPicker.ResultListenerEvent != null)
      {
        AccountPicker.ResultListenerEvent -= onAccountPickerResultListenerEvent;
      }
    }

    protected override void doUpdate()
    {
      base.doUpdate();
      // This runs every update, so while the flag is on and the user service reports no valid
      // users, a show request is issued each frame; the showing flag is not consulted here.
      if (AccountPickerShowOnNoValidUsers)
      {
        if (UserService.NoValidUsers)
        {
          showAccountPicker();
        }
      }
    }

    private void onUserLoginEvent(UserIndex userIndex)
    {
      OnUserLoginEvent(userIndex);
      debug.infoLine("onUserLoginEvent UserIndex->" + userIndex);
    }

    private void onUserLogoutEvent(UserIndex userIndex)
    {
      OnUserLogoutEvent(userIndex);
      debug.infoLine("onUserLogoutEvent UserIndex->" + userIndex);
    }

    private void onAccountPickerResultListenerEvent(GamePadDevice device, AccountPickerResult result)
    {
      // Any result, including failure or cancellation, ends the showing state; only Succeeded
      // changes the main user index, and subscribers receive the result last.
      isAccountPickerShowing = false;
      switch (result)
      {
        case AccountPickerResult.Succeeded:
          debug.infoLine("changeUserIndex:" + mainLoginUserIndex + "->" + device.UserIndex);
          mainLoginUserIndex = device.UserIndex;
          break;

        case AccountPickerResult.Failed:
          break;

        case AccountPickerResult.Cancelled:
          break;

        case AccountPickerResult.InProgress:
          break;

        case AccountPickerResult.Closed:
          break;

        default:
          break;
      }

      if (device != null)
      {
        debug.infoLine("onAccountPickerResultListenerEvent:" + result + " DeviceIndex->" + device.DeviceIndex + " UserIndex->" + device.UserIndex);
      }
      else
      {
        debug.infoLine("onAccountPickerResultListenerEvent:" + result + " device is Unkown");
      }

      OnAccountPickerResultEvent(result);
    }
  }
}
