/*
 * Opens the pharmacy dictionary release menu for the recipe flag. It ends the FSM action either
 * immediately or once the returned menu handle is null or closed.
 */
namespace app.fsm
{
    using System;
    using via;
    using via.fsm;
    using via.attribute;

    [DisplayName("appFsm.DispReleaseCombineRecipe")]
    public class DispReleaseCombineRecipe : via.fsm.Action
    {
        [Description("レシピの解放フラグ")]
        [GlobalUserDataIdAttribute]
        public Guid ReleaseRecipeFlag = Guid.Empty;

        [Description("表示の終了を待たずにActionEndする？")]
        public bool NoWaitActionEnd = false;

        MenuHandle _MenuHandle;

        public override void start(via.fsm.ActionArg arg)
        {
            _MenuHandle = SingletonBehavior<MenuManager>.Instance.openPharmacyDictionaryRelease(ReleaseRecipeFlag);

            if (NoWaitActionEnd)
            {
                arg.notifyActionEnd();
            }
        }

        public override void update(ActionArg arg)
        {
            if (!NoWaitActionEnd)
            {
                // A null handle ends the action on the first update, just as a closed menu does.
                if (_MenuHandle == null || (_MenuHandle != null && _MenuHandle.isClosed()))
                {
                    arg.notifyActionEnd();
                }
            }
        }
    }
}
