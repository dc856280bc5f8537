/*
 * Holds the game's persisted system options as OptionSaveDataItem fields in audio, control,
 * display, graphics and language groups, along with snapshots of global user variables and key
 * bind save entries. The constructor first attaches apply, valueChange and decide callbacks, then
 * hands the object to OptionManager and resets every item to its default. Each callback turns a
 * stored int into engine state: Wwise audio values, RenderConfig on PC, VrManager and PlayerCamera
 * parameters, and manager flags. Item defaults must be assigned before items copy them, and
 * applyAllItem then pushes every value out. saveSystemData and applySystemData move global
 * variables and the ReNet flag in and out.
 */
using System.Collections.Generic;
using app.wwise;
using via;
using via.wwise;
using via.gui;
using via.hid;
using via.render;
using via.userdata;
using via.attribute;
using app;

namespace app {
/// <summary>
/// The public OptionSaveDataItem fields carry the stored option values as ints. The internal audio
/// fields hold runtime state: the Wwise option object, the user's last audio choices and the cached
/// headphone flag. Those choices are kept apart from what Wwise holds because connected headphones
/// override three of them in the engine.
/// </summary>
[System.Serializable]
public class SystemData
{
    /// <summary>
    /// Audio_Volume feeds the dialog volume through setVolumeDialog. Its siblings feed music, sound
    /// effects and system volume. All four default to 10.
    /// </summary>
    public OptionSaveDataItem Audio_Volume = new OptionSaveDataItem();
    public OptionSaveDataItem Audio_Volume_BGM = new OptionSaveDataItem();
    public OptionSaveDataItem Audio_Volume_SE = new OptionSaveDataItem();
    public OptionSaveDataItem Audio_Volume_System = new OptionSaveDataItem();
    /// <summary>
    /// The three enum-backed audio items go through the switches in setDynamicRangeControl,
    /// setSpeaker and setVirtualSurround. A stored int is meaningful only if it casts to a member
    /// handled there.
    /// </summary>
    public OptionSaveDataItem Audio_Dynamic_Range_Control = new OptionSaveDataItem();
    public OptionSaveDataItem Audio_Speaker_Type = new OptionSaveDataItem();
    public OptionSaveDataItem Audio_Virtual_Surround = new OptionSaveDataItem();
    /// <summary>
    /// Every audio setter writes to this object's properties, and setDefaultAudio calls its reset()
    /// before pushing defaults. Replacing the instance would drop the values already pushed.
    /// </summary>
    internal WwiseOptionMenu Wwise = new WwiseOptionMenu();
    /// <summary>
    /// This is the user's chosen dynamic range, kept even while headphones force Large in the
    /// engine. headphoneEvent copies it back into Wwise on disconnect.
    /// </summary>
    internal WwiseOptionMenu.DynamicRangeControl DynamicRangeControlValue;
    /// <summary>
    /// This is the user's chosen speaker type. The engine may instead hold Surround while
    /// headphones are connected.
    /// </summary>
    internal WwiseOptionMenu.Speaker SpeakerValue;
    /// <summary>
    /// This is the user's virtual surround choice. The engine holds Use instead while headphones
    /// are connected.
    /// </summary>
    internal WwiseOptionMenu.VirtualSurround VirtualSurroundValue;
    /// <summary>
    /// This is the last headphone state this object acted on. It is seeded from WwiseDriver in
    /// setupAudio, and headphoneEvent compares incoming states against it.
    /// </summary>
    internal bool ConnectedHeadphone;
    /// <summary>
    /// saveSystemData stamps this with SaveDataManager.SystemSaveDataVersion on every save, before
    /// its early return.
    /// </summary>
    public uint Version;
    /// <summary>
    /// Copied from GameManager on save and back on apply. Both copies are skipped while
    /// AAASceneTransitionController.EnableBehavior is set.
    /// </summary>
    public bool IsEnableReNet;

    /// <summary>
    /// Unlike the other setDefault* methods, this one also drives the engine directly through the
    /// setters. Audio therefore reflects the defaults before setDefaultAllItem reaches its item
    /// loop and applyAllItem.
    /// </summary>
    private void setDefaultAudio()
    {
        Audio_Volume.ItemDefaultValue = 10;
        Audio_Volume_BGM.ItemDefaultValue = 10;
        Audio_Volume_SE.ItemDefaultValue = 10;
        Audio_Volume_System.ItemDefaultValue = 10;
        // A default of 1 for the three enum-backed items is resolved by the casts in the setters,
        // so it must match a handled enum member there.
        Audio_Dynamic_Range_Control.ItemDefaultValue = 1;
        Audio_Speaker_Type.ItemDefaultValue = 1;
        Audio_Virtual_Surround.ItemDefaultValue = 1;
        // The engine values are reset first, and the setters below then push the defaults again.
        // These literals must stay equal to the ItemDefaultValue assignments above.
        Wwise.reset();
        setVolumeDialog(10);
        setVolumeMusic(10);
        setVolumeSoundEffect(10);
        setVolumeSystem(10);
        setDynamicRangeControl(1);
        setSpeaker(1);
        setVirtualSurround(1);
        // The argument is the driver's live state, compared against the cached ConnectedHeadphone.
        // This call therefore changes the engine only if the two differ. It does not re-force the
        // profile when the state is unchanged.
        headphoneEvent(WwiseDriver.ConnectedHeadphone);
    }

    /// <summary>
    /// Each call hands one audio item to OptionManager.addSaveItemList. setDefaultAllItem and
    /// applyAllItem then work over getSaveItemList rather than over these fields directly.
    /// </summary>
    public void setItemListAudio()
    {
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Audio_Volume);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Audio_Volume_BGM);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Audio_Volume_SE);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Audio_Volume_System);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Audio_Dynamic_Range_Control);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Audio_Speaker_Type);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Audio_Virtual_Surround);
    }

    /// <summary>
    /// For every audio item, the same setter is attached to apply, valueChange and decide.
    /// Whichever callback fires, the engine gets the value at once. Audio_Volume drives the dialog
    /// volume.
    /// </summary>
    public void setupAudio() {
        Audio_Volume.apply((value) => { setVolumeDialog(value); });
        Audio_Volume.valueChange((value) => { setVolumeDialog(value); });
        Audio_Volume.decide((value) => { setVolumeDialog(value); });

        Audio_Volume_BGM.apply((value) => { setVolumeMusic(value); });
        Audio_Volume_BGM.valueChange((value) => { setVolumeMusic(value); });
        Audio_Volume_BGM.decide((value) => { setVolumeMusic(value); });

        Audio_Volume_SE.apply((value) => { setVolumeSoundEffect(value); });
        Audio_Volume_SE.valueChange((value) => { setVolumeSoundEffect(value); });
        Audio_Volume_SE.decide((value) => { setVolumeSoundEffect(value); });

        Audio_Volume_System.apply((value) => { setVolumeSystem(value); });
        Audio_Volume_System.valueChange((value) => { setVolumeSystem(value); });
        Audio_Volume_System.decide((value) => { setVolumeSystem(value); });

        Audio_Dynamic_Range_Control.apply((value) => { setDynamicRangeControl(value); });
        Audio_Dynamic_Range_Control.valueChange((value) => { setDynamicRangeControl(value); });
        Audio_Dynamic_Range_Control.decide((value) => { setDynamicRangeControl(value); });

        Audio_Speaker_Type.apply((value) => { setSpeaker(value); });
        Audio_Speaker_Type.valueChange((value) => { setSpeaker(value); });
        Audio_Speaker_Type.decide((value) => { setSpeaker(value); });

        Audio_Virtual_Surround.apply((value) => { setVirtualSurround(value); });
        Audio_Virtual_Surround.valueChange((value) => { setVirtualSurround(value); });
        Audio_Virtual_Surround.decide((value) => { setVirtualSurround(value); });

        // The current state is cached before subscribing so that the first event only acts on an
        // actual change. The handler list is cleared first so that a second SystemData instance
        // does not stack a second handler.
        ConnectedHeadphone = WwiseDriver.ConnectedHeadphone;
        WwiseDriver.clearHeadphoneEvent();
        WwiseDriver.HeadphoneEvent += new void__bool_(headphoneEvent);
    }

    /// <summary>
    /// The volume setters write straight to Wwise with no headphone check, unlike the three enum
    /// settings below. The int is cast to uint as given.
    /// </summary>
    internal void setVolumeDialog(int value)
    {
        Wwise.VolumeDialogValue = (uint)value;
    }

    /// <summary>
    /// Audio_Volume_BGM reaches the music volume through this setter.
    /// </summary>
    internal void setVolumeMusic(int value)
    {
        Wwise.VolumeMusicValue = (uint)value;
    }

    /// <summary>
    /// Audio_Volume_SE reaches the sound effect volume through this setter.
    /// </summary>
    internal void setVolumeSoundEffect(int value)
    {
        Wwise.VolumeSoundEffectValue = (uint)value;
    }

    /// <summary>
    /// Audio_Volume_System reaches the system volume through this setter.
    /// </summary>
    internal void setVolumeSystem(int value)
    {
        Wwise.VolumeSystemValue = (uint)value;
    }

    /// <summary>
    /// This maps the menu enum to the Wwise enum of the same member name. The override test reads
    /// WwiseDriver.ConnectedHeadphone live, not the cached field. For example, choosing Small with
    /// headphones in stores Small here while Wwise keeps Large. When headphoneEvent(false) arrives,
    /// Small is written to Wwise.
    /// </summary>
    internal void setDynamicRangeControl(int value)
    {
        // An int that matches no case leaves DynamicRangeControlValue at its previous value, and
        // that stale value is what gets pushed below.
        switch((OptionMenu.Dynamicrange)value)
        {
        case OptionMenu.Dynamicrange.Large:
            DynamicRangeControlValue = WwiseOptionMenu.DynamicRangeControl.Large;
            break;
        case OptionMenu.Dynamicrange.Small:
            DynamicRangeControlValue = WwiseOptionMenu.DynamicRangeControl.Small;
            break;
        }
        // While headphones are connected, the engine is given Large rather than the user's choice.
        // The choice is still kept in DynamicRangeControlValue, so headphoneEvent can restore it
        // when they are unplugged.
        if (!WwiseDriver.ConnectedHeadphone)
            Wwise.DynamicRangeControlValue = DynamicRangeControlValue;
        else
            Wwise.DynamicRangeControlValue = WwiseOptionMenu.DynamicRangeControl.Large;
    }
    
    /// <summary>
    /// The speaker types Surround, TV and Headphone map to Wwise members of the same name. The
    /// menu's Headphone choice is separate from physically connected headphones: while headphones
    /// are plugged in, the engine still receives Surround whatever was chosen.
    /// </summary>
    internal void setSpeaker(int value)
    {
        // An unknown value keeps the previous SpeakerValue rather than resetting it.
        switch ((OptionMenu.SpeakerType)value)
        {
        case OptionMenu.SpeakerType.Surround:
            SpeakerValue = WwiseOptionMenu.Speaker.Surround;
            break;
        case OptionMenu.SpeakerType.TV:
            SpeakerValue = WwiseOptionMenu.Speaker.TV;
            break;
        case OptionMenu.SpeakerType.Headphone:
            SpeakerValue = WwiseOptionMenu.Speaker.Headphone;
            break;
        }
        // While headphones are connected, the engine always gets Surround. The user's selection
        // stays in SpeakerValue so it can be restored on disconnect.
        if (!WwiseDriver.ConnectedHeadphone)
            Wwise.SpeakerValue = SpeakerValue;
        else
            Wwise.SpeakerValue = WwiseOptionMenu.Speaker.Surround;
    }

    /// <summary>
    /// Off maps to NoUse and On maps to Use. Default 1 is cast to OptionMenu.OnOff and takes
    /// whichever case matches. If none matches, the previous VirtualSurroundValue is pushed
    /// unchanged.
    /// </summary>
    internal void setVirtualSurround(int value)
    {
        switch ((OptionMenu.OnOff)value)
        {
        case OptionMenu.OnOff.Off:
            VirtualSurroundValue = WwiseOptionMenu.VirtualSurround.NoUse;
            break;
        case OptionMenu.OnOff.On:
            VirtualSurroundValue = WwiseOptionMenu.VirtualSurround.Use;
            break;
        }
        // While headphones are connected, virtual surround is forced to Use. The stored choice is
        // pushed again only after the headphones are removed.
        if (!WwiseDriver.ConnectedHeadphone)
            Wwise.VirtualSurroundValue = VirtualSurroundValue;
        else
            Wwise.VirtualSurroundValue = WwiseOptionMenu.VirtualSurround.Use;
    }

    /// <summary>
    /// This only acts on a real change of state, so repeated events with the same flag leave the
    /// engine untouched. On connect it forces the headphone audio profile. On disconnect it
    /// restores the values last chosen through the setters.
    /// </summary>
    internal void headphoneEvent(bool connected)
    {
        // This is reached from the WwiseDriver.HeadphoneEvent subscription made in setupAudio, and
        // directly from setDefaultAudio with the driver's current state.
        if(ConnectedHeadphone != connected)
        {
            // The cache is updated before the branch, so the next event with the same flag falls
            // through the outer check and does nothing.
            ConnectedHeadphone = connected;
            if (ConnectedHeadphone)
            {
                Wwise.DynamicRangeControlValue = WwiseOptionMenu.DynamicRangeControl.Large;
                Wwise.SpeakerValue = WwiseOptionMenu.Speaker.Surround;
                Wwise.VirtualSurroundValue = WwiseOptionMenu.VirtualSurround.Use;
            }
            else
            {
                // The restore reads the cached user choices. The three setters keep updating these
                // even while the engine is overridden, so a change made during headphone use
                // survives the disconnect.
                Wwise.DynamicRangeControlValue = DynamicRangeControlValue;
                Wwise.SpeakerValue = SpeakerValue;
                Wwise.VirtualSurroundValue = VirtualSurroundValue;
            }
        }
    }

    /// <summary>
    /// Control items store ints. The flag-like ones, such as vibration, aim assist, smooth
    /// crouching and the swaps, are read as on when the value is 0.
    /// </summary>
    public OptionSaveDataItem Ctrl_Gamepad_Vibration = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Others_Aimingassist = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_HeadRot = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Key_Inverted = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Key_Accele = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Key_fixmouse = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Camera_Direction = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Camera_Direction_VR = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Camera_RotType = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Camera_RotSpd = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Camera_RotSpd_VR = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Camera_RotSpd_VR_Ang = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Camera_Sensitive = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Camera_Sensitive_VR = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Smooth_Crouching = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Smooth_Crouching_VR = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Swap_LR12 = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Swap_LR = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Swap_LRStick = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Swap_L3R3 = new OptionSaveDataItem();
    public OptionSaveDataItem Ctrl_Key_Keybind = new OptionSaveDataItem();
    /// <summary>
    /// Holds the built-in key bindings, in the order that KeyBindSaveDataList mirrors one entry per
    /// binding.
    /// </summary>
    [IgnoreDataMember]  public List<OptionKeyBindData> KeyBindDefaultList = new List<OptionKeyBindData>();

    /// <summary>
    /// Twenty of the twenty-one control items are registered. Ctrl_Key_Keybind is the one left out;
    /// its decide handler only switches OptionManager to the key binding step.
    /// </summary>
    public void setItemListControl()
    {
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Gamepad_Vibration);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Others_Aimingassist);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_HeadRot);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Key_Inverted);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Key_Accele);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Key_fixmouse);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Camera_Direction);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Camera_Direction_VR);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Camera_RotType);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Camera_RotSpd);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Camera_RotSpd_VR);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Camera_RotSpd_VR_Ang);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Camera_Sensitive);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Camera_Sensitive_VR);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Smooth_Crouching);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Smooth_Crouching_VR);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Swap_LR12);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Swap_LR);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Swap_LRStick);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Ctrl_Swap_L3R3);
    }

    /// <summary>
    /// Only some control items get callbacks. Both camera direction items rebuild the whole camera
    /// parameter through applyCameraOption, so applying either one re-sends every camera setting.
    /// Ctrl_Swap_LR12's apply likewise rebuilds all four swap flags.
    /// </summary>
    public void setupControl() {
        Ctrl_Camera_Direction.apply((value) => {
            // getPlayerCamera returns null when there is no player. applyCameraOption then returns
            // without effect, so this apply does nothing outside gameplay.
            PlayerCamera pCamera = getPlayerCamera();
            applyCameraOption(pCamera);
        });

        Ctrl_Camera_Direction_VR.apply((value) => {
            PlayerCamera pCamera = getPlayerCamera();
            applyCameraOption(pCamera);
        });
        Ctrl_Swap_LR12.apply((value) => {
            applyControlSwitchOption();
            });

        Ctrl_Gamepad_Vibration.apply((value) => {
            setGamepadVibrationApply(value);
        });

        // valueChange gives immediate feedback through VibrationManager, while apply above only
        // records the off flag.
        Ctrl_Gamepad_Vibration.valueChange((value) => {
            setGamepadVibrationValueChange(value);
        });

        Ctrl_Key_Keybind.decide((value) => {
            // The number passed to changeStep selects an OptionManager step, here the key binding
            // screen. Steps 8 and 9 are used for brightness and adjustment in setupDisplay.
            SingletonBehavior<OptionManager>.Instance.changeStep(10);
        });

        // Outside VR, changing the rotation type does not update OptionManager. Its value still
        // reaches PlayerCamera through applyCameraOption.
        Ctrl_Camera_RotType.valueChange((value) => {
            if (app.vr.VrManager.IsEnableVRWithInstanceCheck) {
                SingletonBehavior<OptionManager>.Instance.updateCameraRotType(value);
            }
        });

        // This combines three items into one VrManager update. The stick mode comes from
        // Ctrl_Camera_RotType, the tracking mode from Ctrl_HeadRot, and smooth crouching from
        // Ctrl_Smooth_Crouching_VR. Ctrl_HeadRot has no handler of its own in this class, so its
        // value reaches VrManager only here.
        Ctrl_Camera_RotType.apply((value) => {
            if (app.vr.VrManager.IsEnableVRWithInstanceCheck)
            {
                // Fields of the param that are not assigned below are passed back as read. This
                // keeps the filter and front guide values set from the Display items.
                app.vr.VrManager.VrOptionParam vrParam = SingletonBehavior<app.vr.VrManager>.Instance.getOptionParam();
                vrParam.StickRotationMode = (app.vr.StickRotationMode)Ctrl_Camera_RotType.getValue();
                vrParam.TrackingRotationMode = (app.vr.TrackingRotationMode)Ctrl_HeadRot.getValue();
                // Stored options use 0 for on, so a value of 0 means smooth crouching is enabled.
                vrParam.SmoothCrouching = Ctrl_Smooth_Crouching_VR.getValue() == 0;
                SingletonBehavior<app.vr.VrManager>.Instance.setOptionParam(vrParam);
            }
        });
    }

    /// <summary>
    /// A fresh param is built and all four flags are set on each call. Within this class, it is
    /// called only from Ctrl_Swap_LR12's apply handler, so the other three swap items take effect
    /// whenever that handler runs.
    /// </summary>
    public void applyControlSwitchOption() {
        OptionManager.ControlSwitchParam param = new OptionManager.ControlSwitchParam();
        // Each swap flag is true when its item is 0. The swap defaults of 1 therefore mean no
        // swapping.
        param.IsSwitchLR12 = Ctrl_Swap_LR12.getValue() == 0;
        param.IsSwitchLR = Ctrl_Swap_LR.getValue() == 0;
        param.IsSwitchLRStick = Ctrl_Swap_LRStick.getValue() == 0;
        param.IsSwitchL3R3 = Ctrl_Swap_L3R3.getValue() == 0;
        SingletonBehavior<OptionManager>.Instance.setControlSwitchParam(param);
    }

    /// <summary>
    /// Returns silently with no player camera. Under VR, the VR speed, direction and inertia items
    /// overwrite the flat-screen ones set just above.
    /// </summary>
    public void applyCameraOption(PlayerCamera target) {
        if(target == null)
        {
            return;
        }
        // The param is new on each call, so every field is recomputed from the items rather than
        // merged with the camera's previous settings.
        PlayerCamera.OptionParam param = new PlayerCamera.OptionParam();
        // Stored ints are cast straight to PlayerCamera enums, so item values must line up with
        // those enum members.
        param.RotationDirectionOption = (PlayerCamera.RotationDirectionType)Ctrl_Camera_Direction.getValue();
        param.RotationTypeOption = (PlayerCamera.RotationType)Ctrl_Camera_RotType.getValue();
        param.RotationSpeedOption = (PlayerCamera.RotationSpeedType)Ctrl_Camera_RotSpd.getValue();
        param.RotationInertiaOption = (PlayerCamera.RotationInertiaType)Ctrl_Camera_Sensitive.getValue();
        // The VR rotation angle is set in both modes. Only speed, direction and inertia are
        // swapped for their VR items below.
        param.VrRotationAngleOption = (PlayerCamera.VrRotationAngleType)Ctrl_Camera_RotSpd_VR_Ang.getValue();
        // This reads a Display item, so the camera shake setting is applied through the control
        // path.
        param.IsEnableCameraShakeOption = (Display_Camera_Vibration.getValue() == 0);
        param.IsEnableAimAssistOption = (Ctrl_Others_Aimingassist.getValue() == 0);
        // For example, with the defaults of Ctrl_Camera_RotSpd 4 and Ctrl_Camera_RotSpd_VR 2, the
        // camera gets speed 4 on a flat screen and speed 2 under VR.
        if (app.vr.VrManager.IsEnableVRWithInstanceCheck) {
            param.RotationSpeedOption = (PlayerCamera.RotationSpeedType)Ctrl_Camera_RotSpd_VR.getValue();
            param.RotationDirectionOption = (PlayerCamera.RotationDirectionType)Ctrl_Camera_Direction_VR.getValue();
            param.RotationInertiaOption = (PlayerCamera.RotationInertiaType)Ctrl_Camera_Sensitive_VR.getValue();
        }
        target.setOptionParam(param);
    }

    /// <summary>
    /// Sets the ItemDefaultValue of every registered control item and, on first use only, fills the
    /// default key bindings. Ctrl_Key_Keybind gets no default here.
    /// </summary>
    private void setDefaultControl()
    {
        Ctrl_Gamepad_Vibration.ItemDefaultValue = 0;
        Ctrl_Others_Aimingassist.ItemDefaultValue = 0;
        Ctrl_HeadRot.ItemDefaultValue = 0;
        Ctrl_Key_Inverted.ItemDefaultValue = 0;
        Ctrl_Key_Accele.ItemDefaultValue = 0;
        Ctrl_Key_fixmouse.ItemDefaultValue = 0;
        Ctrl_Camera_Direction.ItemDefaultValue = 0;
        Ctrl_Camera_Direction_VR.ItemDefaultValue = 0;
        Ctrl_Camera_RotType.ItemDefaultValue = 0;
        Ctrl_Camera_RotSpd.ItemDefaultValue = 4;
        Ctrl_Camera_RotSpd_VR.ItemDefaultValue = 2;
        Ctrl_Camera_RotSpd_VR_Ang.ItemDefaultValue = 1;
        Ctrl_Camera_Sensitive.ItemDefaultValue = 2;
        Ctrl_Camera_Sensitive_VR.ItemDefaultValue = 0;
        Ctrl_Smooth_Crouching.ItemDefaultValue = 0;
        // Because SmoothCrouching is set from value == 0, this default of 1 leaves VR smooth
        // crouching off. The flat-screen item defaults to 0, which is on.
        Ctrl_Smooth_Crouching_VR.ItemDefaultValue= 1;
        Ctrl_Swap_LR12.ItemDefaultValue = 1;
        Ctrl_Swap_LR.ItemDefaultValue = 1;
        Ctrl_Swap_LRStick.ItemDefaultValue = 1;
        Ctrl_Swap_L3R3.ItemDefaultValue = 1;

        // The defaults are built only once, since the list persists and setDefaultAllItem can run
        // many times. The list is marked IgnoreDataMember, so it is rebuilt here rather than
        // loaded.
        if (KeyBindDefaultList.Count < 1)
        {
            // Each entry takes a MsgID, a primary key, a secondary key (KeyNone for none) and a
            // bool flag. MsgID numbering skips List17 to List20 and List27, so list positions and
            // MsgID suffixes differ from the eighteenth entry on.
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List0, KeyboardKey.RClick, KeyboardKey.KeyNone, true));
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List1, KeyboardKey.LClick, KeyboardKey.KeyNone, true));
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List2, KeyboardKey.R, KeyboardKey.KeyNone, true));//R
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List3, KeyboardKey.B, KeyboardKey.KeyNone, true));//B
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List4, KeyboardKey.G, KeyboardKey.MClick, true));//G
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List5, KeyboardKey.D1, KeyboardKey.KeyNone, true));//NO1
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List6, KeyboardKey.D2, KeyboardKey.KeyNone, true));//NO2
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List7, KeyboardKey.D3, KeyboardKey.KeyNone, true));//NO3
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List8, KeyboardKey.D4, KeyboardKey.KeyNone, true));//NO4
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List9, KeyboardKey.W, KeyboardKey.UpArrowKey, true));//W
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List10, KeyboardKey.S, KeyboardKey.DownArrowKey, true));//S
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List11, KeyboardKey.A, KeyboardKey.LeftArrowKey, true));//A
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List12, KeyboardKey.D, KeyboardKey.RightArrowKey, true));//D
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List13, KeyboardKey.LShiftKey, KeyboardKey.RShiftKey, true));//LShift,RShift
            // This entry has KeyNone for both keys, so it has no default binding.
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List14, KeyboardKey.KeyNone, KeyboardKey.KeyNone, true));
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List15, KeyboardKey.C, KeyboardKey.KeyNone, true));//C
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List16, KeyboardKey.F, KeyboardKey.KeyNone, true));//F
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List21, KeyboardKey.LMenuKey, KeyboardKey.RMenuKey, true));
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List22, KeyboardKey.F, KeyboardKey.LClick, false));//F
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List23, KeyboardKey.Escape, KeyboardKey.RClick, false));//escキー
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List24, KeyboardKey.Escape, KeyboardKey.KeyNone, false));//Esc
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List25, KeyboardKey.V, KeyboardKey.KeyNone, false));//V
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List26, KeyboardKey.T, KeyboardKey.KeyNone, false));//T
            // Only this entry passes a fifth argument, a string of ICON tags, alongside two
            // KeyNone keys.
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List28, KeyboardKey.KeyNone, KeyboardKey.KeyNone, false, "<ICON KEY_CURSOR_U><ICON KEY_CURSOR_L><ICON KEY_CURSOR_D><ICON KEY_CURSOR_R><ICON KEY_W><ICON KEY_A><ICON KEY_S><ICON KEY_D>"));//W/sキー
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List29, KeyboardKey.F, KeyboardKey.KeyNone, false));//F
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List30, KeyboardKey.Escape, KeyboardKey.KeyNone, false));//Esc
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List31, KeyboardKey.R, KeyboardKey.KeyNone, false));//R
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List32, KeyboardKey.V, KeyboardKey.KeyNone, false));//V
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List33, KeyboardKey.Q, KeyboardKey.KeyNone, false));//Q
            KeyBindDefaultList.Add(new OptionKeyBindData(MsgID.KeyBindings_List34, KeyboardKey.E, KeyboardKey.KeyNone, false));//E
        }
    }

    /// <summary>
    /// For example, a stored 0 sets isOptionSettingVibrationOff to false, and 1 sets it to true.
    /// </summary>
    private void setGamepadVibrationApply(int value)
    {
        // A value of 0 means vibration is on, as in setGamepadVibrationValueChange.
        SingletonBehavior<VibrationManager>.Instance.isOptionSettingVibrationOff = value != 0;
    }

    /// <summary>
    /// The changed flag is raised on every call, whatever the value, before the feedback below.
    /// </summary>
    private void setGamepadVibrationValueChange(int value)
    {
        SingletonBehavior<VibrationManager>.Instance.isOptionSettingVibrationValueChanged = true;
        // A value of 0 means vibration is on. A short 0.2 vibration is played as feedback, while
        // any other value stops vibration.
        if (value == 0)
        {
            SingletonBehavior<VibrationManager>.Instance.requestVibrationS(0.2f);
        }
        else
        {
            SingletonBehavior<VibrationManager>.Instance.requestStop();
        }
    }

    /// <summary>
    /// Returns null when there is no player or no PlayerCamera component. applyCameraOption treats
    /// null as nothing to do.
    /// </summary>
    private PlayerCamera getPlayerCamera() {
        // Both lookups can fail outside gameplay. Every null result flows back to
        // applyCameraOption's guard.
        GameObject gameObject = GameManager.getPlayer();
        if (gameObject == null)
        {
            return null;
        }
        PlayerCamera target = gameObject.getComponent<PlayerCamera>();
        if (target == null)
        {
            return null;
        }
        return target;
    }

    /// <summary>
    /// Several display items have no handler of their own. Display_Camera_Vibration is read by
    /// applyCameraOption. Display_Aimcolor and Display_Aim_VR are read by applyReticleOption.
    /// Display_VRFilterType is read by the filter mode handler. Display_Tutorial is read by name
    /// through getSaveItemValue.
    /// </summary>
    public OptionSaveDataItem Display_Camera_Vibration = new OptionSaveDataItem();
    public OptionSaveDataItem Display_Tutorial = new OptionSaveDataItem();
    public OptionSaveDataItem Display_Hud = new OptionSaveDataItem();
    public OptionSaveDataItem Display_Aimcolor = new OptionSaveDataItem();
    public OptionSaveDataItem Display_Aim = new OptionSaveDataItem();
    public OptionSaveDataItem Display_Aim_VR = new OptionSaveDataItem();
    public OptionSaveDataItem Display_Brightness = new OptionSaveDataItem();
    public OptionSaveDataItem Display_Adjustment_Setting = new OptionSaveDataItem();
    public OptionSaveDataItem Display_VRMode = new OptionSaveDataItem();
    public OptionSaveDataItem Display_VRFilterMode = new OptionSaveDataItem();
    public OptionSaveDataItem Display_VRFilterType = new OptionSaveDataItem();
    public OptionSaveDataItem Display_VRFrontGuide = new OptionSaveDataItem();

    /// <summary>
    /// All twelve display items are registered, including those with no callbacks in setupDisplay.
    /// </summary>
    public void setItemListDisplay() {
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_Camera_Vibration);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_Tutorial);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_Hud);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_Aimcolor);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_Aim);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_Aim_VR);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_Brightness);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_Adjustment_Setting);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_VRMode);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_VRFilterMode);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_VRFilterType);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Display_VRFrontGuide);
    }

    /// <summary>
    /// Brightness and adjustment open their OptionManager steps (8 and 9) on decide. Brightness
    /// alone also applies a stored value, through setGammaLv. The VR handlers read current item
    /// values through getValue instead of their argument.
    /// </summary>
    public void setupDisplay() {
        Display_Brightness.decide((value) => {
            SingletonBehavior<OptionManager>.Instance.changeStep(8);
            });

        Display_Brightness.apply((value) => {
            SingletonBehavior<OptionManager>.Instance.setGammaLv(value);
            });

        Display_Hud.apply((value) => {
            // A value of 0 shows the HUD. The default 0 therefore shows it.
            SingletonBehavior<MenuManager>.Instance.isOptionDisplayHUD = (value == 0);
        });

        Display_Aim.apply((value) => {
            // The reticle is updated only from Display_Aim's apply. Applying the colour or VR aim
            // item alone changes nothing until this runs.
            applyReticleOption();
        });

        Display_Adjustment_Setting.decide((value) => {
            SingletonBehavior<OptionManager>.Instance.changeStep(9);
        });

        Display_VRMode.apply((value) => {
        });

        Display_VRMode.decide((value) => {
            // Deciding the VR mode delegates entirely to OptionManager.changeVRMode. The stored
            // value is not passed.
            SingletonBehavior<OptionManager>.Instance.changeVRMode();
            });

        // This is guarded only by a VrManager instance existing, not by
        // IsEnableVRWithInstanceCheck as the control handlers are. Filter settings are therefore
        // pushed whenever a VrManager is present.
        Display_VRFilterMode.apply((value) => {
            if (SingletonBehavior<app.vr.VrManager>.Instance != null) {
                app.vr.VrManager.VrOptionParam vrParam = SingletonBehavior<app.vr.VrManager>.Instance.getOptionParam();
                // The filter type is written alongside the mode, since Display_VRFilterType has no
                // apply handler of its own.
                vrParam.VrFilterMode = (app.vr.VrScreenFilter.FilterMode)Display_VRFilterMode.getValue();
                vrParam.VrFilterType = (app.vr.VrScreenFilter.FilterType)Display_VRFilterType.getValue();
                SingletonBehavior<app.vr.VrManager>.Instance.setOptionParam(vrParam);
            }
        });

        Display_VRFilterMode.valueChange((value) => {
            // The filter type is greyed out when the filter mode is 0.
            if(Display_VRFilterMode.getValue() == 0) {
                SingletonBehavior<OptionManager>.Instance.updateVrFilterTypeEnable(false);
            }
            else {
                SingletonBehavior<OptionManager>.Instance.updateVrFilterTypeEnable(true);
            }
        });

        Display_VRFrontGuide.apply((value) => {
            if (SingletonBehavior<app.vr.VrManager>.Instance != null) {
                app.vr.VrManager.VrOptionParam vrParam = SingletonBehavior<app.vr.VrManager>.Instance.getOptionParam();
                // The front guide is on when the value is 0. The default 1 leaves it off.
                vrParam.VrFrontGuide = (Display_VRFrontGuide.getValue() == 0);
                SingletonBehavior<app.vr.VrManager>.Instance.setOptionParam(vrParam);
            }
        });
    }

    /// <summary>
    /// Display_Adjustment_Setting defaults to 1000. It has no callback that applies it; it is read
    /// and written by name through getSaveItemValue and setSaveItemValue.
    /// </summary>
    private void setDefaultDisplay()
    {
        Display_Camera_Vibration.ItemDefaultValue = 0;
        Display_Tutorial.ItemDefaultValue = 0;
        Display_Hud.ItemDefaultValue = 0;
        Display_Aimcolor.ItemDefaultValue = 0;
        Display_Aim.ItemDefaultValue = 1;
        Display_Aim_VR.ItemDefaultValue = 0;
        // On apply, the brightness default of 5 goes to OptionManager.setGammaLv unchanged.
        Display_Brightness.ItemDefaultValue = 5;
        Display_Adjustment_Setting.ItemDefaultValue = 1000;
        Display_VRMode.ItemDefaultValue = 1;
        Display_VRFilterMode.ItemDefaultValue = 3;
        Display_VRFilterType.ItemDefaultValue = 1;
        Display_VRFrontGuide.ItemDefaultValue = 1;
    }

    /// <summary>
    /// Returns early without a MenuManager, so applying Display_Aim before the menu system exists
    /// has no effect.
    /// </summary>
    private void applyReticleOption() {
        if (SingletonBehavior<MenuManager>.Instance == null) {
            return;
        }
        // Under VR the reticle display is taken from Display_Aim_VR. The colour item is shared
        // between modes.
        OptionMenu.ReticleDisplay display = (OptionMenu.ReticleDisplay)((app.vr.VrManager.IsEnableVRWithInstanceCheck) ? Display_Aim_VR.getValue() : Display_Aim.getValue());
        OptionMenu.ReticleColor color = (OptionMenu.ReticleColor)Display_Aimcolor.getValue();
        SingletonBehavior<MenuManager>.Instance.applyReticleOption(display, color);
    }

    /// <summary>
    /// Graphics defaults are stored ints that the setters cast or convert. For example,
    /// Graphic_Mode 0 becomes FullScreenMode true through intToBool, and Graphic_Shadow 3 is cast
    /// to RenderConfig.Quality.
    /// </summary>
    private void setDefaultGraphics()
    {
        // The resolution default 18 is handed to FullScreenDisplayMode as it is, with no mapping.
        Graphic_Dr.ItemDefaultValue = 18;
        Graphic_Mode.ItemDefaultValue = 0;
        Graphic_Refreshrate.ItemDefaultValue = 0;
        Graphic_VSYNC.ItemDefaultValue = 0;
        Graphic_Framerate.ItemDefaultValue = 1;
        Graphic_Antialias.ItemDefaultValue = 0;
        Graphic_Motionblur.ItemDefaultValue = 0;
        Graphic_DepthOfFiled.ItemDefaultValue = 0;
        Graphic_Shadow.ItemDefaultValue = 3;
        Graphic_Shadow_Object.ItemDefaultValue = 3;
        Graphic_Shadow_Cache.ItemDefaultValue = 3;
        Graphic_Texture.ItemDefaultValue = 3;
        Graphic_Texture_Filtering.ItemDefaultValue = 3;
        Graphic_Ambiente_Occlusion.ItemDefaultValue = 3;
        Graphic_Reflection.ItemDefaultValue = 1;
        Graphic_Subsurface_Scattering.ItemDefaultValue = 1;
        Graphic_Vfx.ItemDefaultValue = 3;
    }

    public OptionSaveDataItem Graphic_Dr = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Mode = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Refreshrate = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_VSYNC = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Framerate = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Antialias = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Motionblur = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_DepthOfFiled = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Shadow = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Shadow_Object = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Shadow_Cache = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Texture = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Texture_Filtering = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Ambiente_Occlusion = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Reflection = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Subsurface_Scattering = new OptionSaveDataItem();
    public OptionSaveDataItem Graphic_Vfx = new OptionSaveDataItem();

    /// <summary>
    /// All seventeen graphics items are registered with OptionManager.
    /// </summary>
    public void setItemListGraphics() {
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Dr);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Mode);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Refreshrate);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_VSYNC);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Framerate);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Antialias);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Motionblur);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_DepthOfFiled);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Shadow);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Shadow_Object);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Shadow_Cache);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Texture);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Texture_Filtering);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Ambiente_Occlusion);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Reflection);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Subsurface_Scattering);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Graphic_Vfx);
    }

    /// <summary>
    /// Each graphics item gets the same setter on apply, valueChange and decide. On PC, a
    /// valueChange already writes RenderConfig, before the choice is confirmed.
    /// </summary>
    public void setupGraphics() {
        //解像度
        Graphic_Dr.apply((value) => {
            setScreenResolution(value);
        });

        Graphic_Dr.valueChange((value) => {
            setScreenResolution(value);
        });

        Graphic_Dr.decide((value) => {
            setScreenResolution(value);
        });

        //ディスプレイモード
        Graphic_Mode.apply((value) => {
            setDisplayMode(value);
        });

        Graphic_Mode.valueChange((value) => {
            setDisplayMode(value);
        });

        Graphic_Mode.decide((value) => {
            setDisplayMode(value); 
        });

        //リフレッシュレート
        Graphic_Refreshrate.apply((value) => {
            setRefreshrate(value);
        });

        Graphic_Refreshrate.valueChange((value) => {
            setRefreshrate(value);
        });

        Graphic_Refreshrate.decide((value) => {
            setRefreshrate(value);
        });

        //垂直同期
        Graphic_VSYNC.apply((value) => {
            setIsVSYNC(value);
        });

        Graphic_VSYNC.valueChange((value) => {

            setIsVSYNC(value);
        });

        Graphic_VSYNC.decide((value) => {
            setIsVSYNC(value);
        });

        //フレームレート
        Graphic_Framerate.apply((value) => {
            setFramerate(value);
        });

        Graphic_Framerate.valueChange((value) => {
            setFramerate(value);
        });

        Graphic_Framerate.decide((value) => {
            setFramerate(value);
        });

        //アンチエイリアス
        Graphic_Antialias.apply((value) => {
            setAntialias(value);
        });

        Graphic_Antialias.valueChange((value) => {
            setAntialias(value);
        });

        Graphic_Antialias.decide((value) => {
            setAntialias(value);
        });

        //モーションブラー
        Graphic_Motionblur.apply((value) => {
            setIsMotionblur(value);
        });

        Graphic_Motionblur.valueChange((value) => {
            setIsMotionblur(value);
        });

        Graphic_Motionblur.decide((value) => {
            setIsMotionblur(value);
        });

        //被写界深度
        Graphic_DepthOfFiled.apply((value) => {
            setIsDepthOfFiled(value);
        });

        Graphic_DepthOfFiled.valueChange((value) => {
            setIsDepthOfFiled(value);
        });

        Graphic_DepthOfFiled.decide((value) => {
            setIsDepthOfFiled(value);
        });

        //影
        Graphic_Shadow.apply((value) => {
            setShadowQuality(value);
        });

        Graphic_Shadow.valueChange((value) => {
            setShadowQuality(value);
        });

        Graphic_Shadow.decide((value) => {
            setShadowQuality(value);
        });

        //オブジェクトの影響を受ける
        Graphic_Shadow_Object.apply((value) => {
            setIsShadowObject(value);
        });

        Graphic_Shadow_Object.valueChange((value) => {
            setIsShadowObject(value);
        });

        Graphic_Shadow_Object.decide((value) => {
            setIsShadowObject(value);
        });

        //影キャッシュ
        Graphic_Shadow_Cache.apply((value) => {
            setIsShadowChache(value);
        });

        Graphic_Shadow_Cache.valueChange((value) => {
            setIsShadowChache(value);
        });

        Graphic_Shadow_Cache.decide((value) => {
            setIsShadowChache(value);
        });

        //テクスチャ
        Graphic_Texture.apply((value) => {
            setTextureQuality(value);
        });

        Graphic_Texture.valueChange((value) => {
            setTextureQuality(value);
        });

        Graphic_Texture.decide((value) => {
            setTextureQuality(value);
        });

        //異方性フィルタリング
        Graphic_Texture_Filtering.apply((value) => {
            setTextureFilteringQuality(value);
        });

        Graphic_Texture_Filtering.valueChange((value) => {
            setTextureFilteringQuality(value);
        });

        Graphic_Texture_Filtering.decide((value) => {
            setTextureFilteringQuality(value);
        });

        //アンビエントオクルージョン
        Graphic_Ambiente_Occlusion.apply((value) => {
            setIsAmbienteOcclusion(value);
        });

        Graphic_Ambiente_Occlusion.valueChange((value) => {
            setIsAmbienteOcclusion(value);
        });

        Graphic_Ambiente_Occlusion.decide((value) => {
            setIsAmbienteOcclusion(value);
        });

        //反射
        Graphic_Reflection.apply((value) => {
            setIsScreenSpaceReflection(value);
        });

        Graphic_Reflection.valueChange((value) => {
            setIsScreenSpaceReflection(value);
        });

        Graphic_Reflection.decide((value) => {
            setIsScreenSpaceReflection(value);
        });

        //サブサーフェススキャッタリング
        Graphic_Subsurface_Scattering.apply((value) => {
            setIsSubsurfaceScatterting(value);
        });

        Graphic_Subsurface_Scattering.valueChange((value) => {
            setIsSubsurfaceScatterting(value);
        });

        Graphic_Subsurface_Scattering.decide((value) => {
            setIsSubsurfaceScatterting(value);
        });

        //VFX
        Graphic_Vfx.apply((value) => {
            setVfxEmissions(value);
        });

        Graphic_Vfx.valueChange((value) => {
            setVfxEmissions(value);
        });

        Graphic_Vfx.decide((value) => {
            setVfxEmissions(value);
        });
    }

    private void setScreenResolution(int value) {
        // Every graphics setter is a no-op off PC, so console saves keep these values without
        // applying them.
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.FullScreenDisplayMode = value;
        }
    }

    /// <summary>
    /// The display mode goes through intToBool. The default 0 gives fullscreen true.
    /// </summary>
    private void setDisplayMode(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.FullScreenMode = intToBool(value);
        }
    }

    /// <summary>
    /// The refresh rate is the one graphics setting routed through OptionManager rather than
    /// written to RenderConfig here.
    /// </summary>
    private void setRefreshrate(int value) {
        if (OptionManager.isPlatformPC()) {
            SingletonBehavior<OptionManager>.Instance.updateRefreshrate(value);
        }
    }

    private void setIsVSYNC(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.VSync = intToBool(value);
        }
    }

    /// <summary>
    /// The stored int is cast directly to RenderConfig.FramerateType, so item values must match
    /// that enum's members.
    /// </summary>
    private void setFramerate(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.FramerateSetting = (RenderConfig.FramerateType)value;
        }
    }

    /// <summary>
    /// The stored int is cast to RenderConfig.AntiAliasingType with no range check.
    /// </summary>
    private void setAntialias(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.AnitiAliasingSetting = (RenderConfig.AntiAliasingType)value;
        }
    }

    private void setIsMotionblur(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.MotionBlurEnable = intToBool(value);
        }
    }

    private void setIsDepthOfFiled(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.DepthOfFiledEnable = intToBool(value);
        }
    }

    private void setShadowQuality(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.ShadowQuality = (RenderConfig.Quality)value;
        }
    }

    /// <summary>
    /// Graphic_Shadow_Object drives DynamicShadowEnable, inverted by intToBool: 0 turns it on.
    /// </summary>
    private void setIsShadowObject(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.DynamicShadowEnable = intToBool(value);
        }
    }

    /// <summary>
    /// Graphic_Shadow_Cache drives ShadowCacheEnable. As a stored-inverted toggle, its default of 3
    /// gives false.
    /// </summary>
    private void setIsShadowChache(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.ShadowCacheEnable = intToBool(value);
        }
    }

    /// <summary>
    /// Texture quality is passed as a uint, not an enum.
    /// </summary>
    private void setTextureQuality(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.TextureQuality = (uint)value;
        }
    }

    private void setTextureFilteringQuality(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.SamplerQuality = (SamplerQuality)value;
        }
    }

    /// <summary>
    /// Despite the Is prefix, this casts to RenderConfig.Quality rather than using intToBool.
    /// </summary>
    private void setIsAmbienteOcclusion(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.AOSetting = (RenderConfig.Quality)value;
        }
    }

    /// <summary>
    /// Screen space reflection takes a RenderConfig.OptionSetting cast from the stored int. Its
    /// default is 1.
    /// </summary>
    private void setIsScreenSpaceReflection(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.SSRSetting = (RenderConfig.OptionSetting)value;
        }
    }

    /// <summary>
    /// Subsurface scattering uses the same OptionSetting cast as reflection, also with default 1.
    /// </summary>
    private void setIsSubsurfaceScatterting(int value) {
        if (OptionManager.isPlatformPC()) {
            Renderer.RenderConfig.SSSSSetting = (RenderConfig.OptionSetting)value;
        }
    }

    /// <summary>
    /// The mapping is 1 to 0.3, 2 to 0.7, and 0 or anything else to full 1.0 emission. This matches
    /// the default of 3, which gives 1.0.
    /// </summary>
    private void setVfxEmissions(int value) {
        if (OptionManager.isPlatformPC()) {
            if (value == 1) {
                Renderer.RenderConfig.EffectVolume = 0.3f;
            }
            else if (value == 2) {
                Renderer.RenderConfig.EffectVolume = 0.7f;
            }
            else {
                Renderer.RenderConfig.EffectVolume = 1.0f;
            }
        }
    }

    /// <summary>
    /// Graphics toggles are stored inverted: 0 means enabled and any other value means disabled.
    /// For example, Graphic_VSYNC = 0 sets VSync to true. The defaults of 0 for motion blur, depth
    /// of field and VSync therefore turn those features on.
    /// </summary>
    private bool intToBool(int value) {
        return (value == 0);
    }

    private void errorLog() {
        via.debug.warningLine("まだ設定が未実装です");
    }

    /// <summary>
    /// Lang_Voice and Lang_Caption store Language values as ints. For Lang_Caption_Display, 0 means
    /// captions are shown.
    /// </summary>
    public OptionSaveDataItem Lang_Voice = new OptionSaveDataItem();
    public OptionSaveDataItem Lang_Caption = new OptionSaveDataItem();
    public OptionSaveDataItem Lang_Caption_Display = new OptionSaveDataItem();

    /// <summary>
    /// Voice defaults to English on every branch. Only the caption display default depends on the
    /// AAAOptionSettings branch: it is set to 1 (off) when the system language is English.
    /// </summary>
    private void setDefaultLanguage()
    {
        Lang_Caption_Display.ItemDefaultValue = 0;
        // The system language is read once and used for both the voice and caption-display
        // defaults.
        Language SysLang = SystemService.Language;
        if (AAAOptionSettings.isBehaviorEnabled) {
            Lang_Voice.ItemDefaultValue = (int)Language.English;
            if(SysLang == Language.English) {
                Lang_Caption_Display.ItemDefaultValue = 1;
            }
        }
        else if (isSelectableLangVoice(SysLang)) {
            Lang_Voice.ItemDefaultValue = (int)Language.English;
        }
        else {
            Lang_Voice.ItemDefaultValue = (int)Language.English;
        }
        // The caption default may call isSelectableLangCaption, which needs an OptionManager.
        // setDefaultAllItem has already returned when there is none.
        Lang_Caption.ItemDefaultValue = (int)getDefaultCaptionLanguage();
    }

    /// <summary>
    /// All three language items are registered with OptionManager.
    /// </summary>
    public void setItemListLanguage() {
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Lang_Voice);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Lang_Caption);
        SingletonBehavior<OptionManager>.Instance.addSaveItemList(Lang_Caption_Display);
    }

    public void setupLanguage()
    {
        // Apply always reloads the font for the stored caption language, unlike decide below.
        Lang_Caption.apply((value) => {
            changeLangCaption(value);
        });

        // The font is reloaded only for a real change outside bulk apply. Re-deciding the current
        // language does nothing.
        Lang_Caption.decide((value) => {
            if (!SingletonBehavior<OptionManager>.Instance.isApplying()
                && GUISystem.MessageLanguage != (Language)value) {
                MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
                changeLangCaption(value);
            }
        });

        // The voice language is set on apply and decide only. With no valueChange handler, it
        // changes only when confirmed.
        Lang_Voice.apply((value) => {
            WwiseDriver.Language = (Language)value;
        });

        Lang_Voice.decide((value) => {
            WwiseDriver.Language = (Language)value;
        });

        // Caption visibility is only set on apply, and only if a MessageSystem exists. Otherwise
        // the flag keeps its previous value.
        Lang_Caption_Display.apply((value) => {
            if (SingletonBehavior<MessageSystem>.Instance != null)
            {
                SingletonBehavior<MessageSystem>.Instance.isOptionCaptionEnable = (value == 0);
            }
        });
    }

    /// <summary>
    /// On Xbox One, Portuguese becomes PortugueseBr for Brazil and English for Portugal. Other
    /// countries keep Portuguese without the selectability check. Otherwise any unselectable
    /// language falls back to English.
    /// </summary>
    public Language getDefaultCaptionLanguage() {
        Language lang = via.SystemService.Language;
        if (OptionManager.isPlatformXBOXONE() && lang == Language.Portuguese) {
            if (via.SystemService.Country == Country.Brazil) {
                lang = Language.PortugueseBr;
            }
            else if (via.SystemService.Country == Country.Portugal) {
                lang = Language.English;
            }
        }
        else if (!isSelectableLangCaption(lang)) {
            lang = Language.English;
        }
        return lang;
    }

    /// <summary>
    /// The int is passed to loadFont as a language value with false as the second argument. Without
    /// an OptionManager this returns and nothing loads.
    /// </summary>
    private void changeLangCaption(int lang) {
        if (SingletonBehavior<OptionManager>.Instance == null) {
            return;
        }
        SingletonBehavior<OptionManager>.Instance.loadFont(lang, false);
    }

    /// <summary>
    /// Six languages count as selectable voices. In setDefaultLanguage both outcomes of this check
    /// set English, so it does not change the default there.
    /// </summary>
    private bool isSelectableLangVoice(Language lang) {
        if (lang == Language.Japanese ||
            lang == Language.English ||
            lang == Language.French ||
            lang == Language.Italian ||
            lang == Language.German ||
            lang == Language.Spanish) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// This returns false without an OptionManager, which makes getDefaultCaptionLanguage fall back
    /// to English. The caption list is built lazily on first use.
    /// </summary>
    private bool isSelectableLangCaption(Language lang) {
        if (SingletonBehavior<OptionManager>.Instance == null) {
            return false;
        }

        if (SingletonBehavior<OptionManager>.Instance.selectableCaptionLanguage.Count == 0) {
            SingletonBehavior<OptionManager>.Instance.createCaptionLanguageList();
        }
        foreach (OptionManager.CaptionLanguage captionLang in SingletonBehavior<OptionManager>.Instance.selectableCaptionLanguage) {
            if (captionLang.lang == lang) {
                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// The three global variable lists are rebuilt by saveSystemGlobalUserData and read back by
    /// setSystemGlobalUserData. KeyBindSaveDataList is rebuilt in setDefaultAllItem. This class
    /// does not touch EasterEggSaveDataList.
    /// </summary>
    public List<SaveValiablesBool> GlobalValiablesBoolSaveDataList = new List<SaveValiablesBool>();
    public List<SaveValiablesInt> GlobalValiablesIntSaveDataList = new List<SaveValiablesInt>();
    public List<SaveValiablesFloat> GlobalValiablesFloatSaveDataList = new List<SaveValiablesFloat>();
    public List<OptionKeyBindSaveData> KeyBindSaveDataList = new List<OptionKeyBindSaveData>();
    public List<System.Guid> EasterEggSaveDataList = new List<System.Guid>();

    /// <summary>
    /// The handlers are registered before any default is applied. Otherwise setDefaultAllItem would
    /// call items with no callbacks attached. Without an OptionManager, the item list and defaults
    /// are skipped entirely.
    /// </summary>
    public SystemData()
    {
        setupControl();
        setupAudio();
        setupDisplay();
        setupGraphics();
        setupLanguage();
        if (SingletonBehavior<OptionManager>.Instance == null)
        {
            return;
        }
        //オプションメニューのソースで使用する項目を専用リストに登録
        SingletonBehavior<OptionManager>.Instance.updateSaveItemList(this);
        setDefaultAllItem(OptionMenu.ModeDef.MainMenu);
    }

    /// <summary>
    /// Assumes an OptionManager instance. In this class, it is called only from setDefaultAllItem
    /// after that method has checked one exists.
    /// </summary>
    public void applyAllItem()
    {
        // The apply callbacks run between startApplying and finishApplying. Lang_Caption's decide
        // handler checks isApplying() to avoid a menu sound and a font reload during bulk
        // application.
        SingletonBehavior<OptionManager>.Instance.startApplying();
        foreach (OptionSaveDataItem item in SingletonBehavior<OptionManager>.Instance.getSaveItemList())
        {
            // The argument -9999 is passed to callApply as shown. The apply handlers in this class
            // mostly ignore it and read getValue() or their own argument.
            item.callApply(-9999);
        }
        SingletonBehavior<OptionManager>.Instance.finishApplying();
    }

    /// <summary>
    /// Item defaults must be set before setDefault copies them, so the setDefault* calls come
    /// first. The key bind save list is rebuilt from KeyBindDefaultList, which setDefaultControl
    /// fills on its first call. Everything is then pushed to the engine with applyAllItem.
    /// </summary>
    public void setDefaultAllItem(OptionMenu.ModeDef Mode = OptionMenu.ModeDef.MainMenu, bool onlyEnableItem = false)
    {
        if (SingletonBehavior<OptionManager>.Instance == null)
        {
            return;
        }
        // Language comes first and audio last. setDefaultAudio pushes its defaults into Wwise
        // itself, before the item loop below.
        setDefaultLanguage();
        setDefaultDisplay();
        setDefaultControl();
        setDefaultGraphics();
        setDefaultAudio();

        // With onlyEnableItem, OptionManager.applyDefaultOnEnableItems is used in place of
        // setDefault on every item. Either way, the key bind list is reset below and applyAllItem
        // runs over the whole save list.
        if (onlyEnableItem) {
            SingletonBehavior<OptionManager>.Instance.applyDefaultOnEnableItems();
        }else {
            foreach (OptionSaveDataItem item in SingletonBehavior<OptionManager>.Instance.getSaveItemList())
            {
                item.setDefault();
            }
        }
        
        // One save entry is made per default binding, in the same order. This keeps the two lists
        // index-aligned; on the very first run the order of the calls above is what fills
        // KeyBindDefaultList in time.
        KeyBindSaveDataList.Clear();
        OptionKeyBindSaveData save;
        foreach (OptionKeyBindData bindData in KeyBindDefaultList)
        {
            // Each save entry takes the default primary and secondary key of its binding. The save
            // list therefore starts equal to the defaults.
            save = new OptionKeyBindSaveData(bindData.DefaultPrimary, bindData.DefaultSecondary);
            KeyBindSaveDataList.Add(save);
        }
        // Apply runs for every registered item, including the audio ones already pushed by
        // setDefaultAudio. Their second push sends the same values.
        applyAllItem();
    }

    /// <summary>
    /// Version is stamped even when the early return skips the rest. The global variables and the
    /// ReNet flag are captured only when scene transition behaviour is off.
    /// </summary>
    public void saveSystemData()
    {
        Version = SaveDataManager.SystemSaveDataVersion;
        if (AAASceneTransitionController.EnableBehavior)
        {
            return;
        }
        // Reads GameManager's instance with no null check, so it needs a GameManager whenever
        // scene transition behaviour is off.
        IsEnableReNet = SingletonBehavior<GameManager>.Instance.IsEnableReNet;
        saveSystemGlobalUserData();
    }

    /// <summary>
    /// All three lists are rebuilt from scratch on each save. Variables of any type other than
    /// Bool, S32 or F32 are not saved. Each entry is keyed by the pair of container HashName and
    /// variable NameHash.
    /// </summary>
    public void saveSystemGlobalUserData()
    {
        GlobalValiablesBoolSaveDataList.Clear();
        GlobalValiablesIntSaveDataList.Clear();
        GlobalValiablesFloatSaveDataList.Clear();
        // Every container is walked here. The restore in setSystemGlobalUserData only accepts
        // containers that SaveDataManager reports as system global data.
        for (int i = 0; i < GlobalUserData.VariablesHub.UserVariables.Count; i++)
        {
            UserVariables userVariables = GlobalUserData.VariablesHub.UserVariables[i];
            for (int j = 0; j < userVariables.Variable.Count; j++) {
                Variable variable = userVariables.Variable[j];
                if (variable.TypeKind == TypeKind.Bool)
                {
                    SaveValiablesBool save = new SaveValiablesBool();
                    save.boolFlag = variable.Bool;
                    // The container HashName is stored with each variable's NameHash.
                    // setSystemGlobalUserData matches on both, so the same variable hash in two
                    // containers stays apart.
                    save.HashName = userVariables.HashName;
                    save.NameHash = variable.NameHash;
                    GlobalValiablesBoolSaveDataList.Add(save);
                }
                else if (variable.TypeKind == TypeKind.S32)
                {
                    SaveValiablesInt save = new SaveValiablesInt();
                    save.intFlag = variable.S32;
                    save.HashName = userVariables.HashName;
                    save.NameHash = variable.NameHash;
                    GlobalValiablesIntSaveDataList.Add(save);
                }
                else if(variable.TypeKind == TypeKind.F32)
                {
                    SaveValiablesFloat save = new SaveValiablesFloat();
                    save.floatFlag = variable.F32;
                    save.HashName = userVariables.HashName;
                    save.NameHash = variable.NameHash;
                    GlobalValiablesFloatSaveDataList.Add(save);
                }
            }
        }
    }

    /// <summary>
    /// Only three items are readable by name. A null or unknown name yields 0, which cannot be told
    /// apart from a stored 0.
    /// </summary>
    public int getSaveItemValue(string ItemName)
    {
        if(ItemName == null)
        {
            return 0;
        }
        // Names are matched by exact, case-sensitive string comparison. For example,
        // "Display_Brightness" after defaults returns 5.
        switch (ItemName)
        {
            case "Display_Tutorial": return Display_Tutorial.getValue();//チュートリアルの表示
            case "Display_Brightness": return Display_Brightness.getValue();//明るさ選択
            case "Display_Adjustment_Setting": return Display_Adjustment_Setting.getValue();//傾き補正値
        }
        return 0;
    }

    /// <summary>
    /// Only brightness and the adjustment value can be set by name. Other names are ignored
    /// silently.
    /// </summary>
    public void setSaveItemValue(string ItemName ,int ItemValue)
    {
        if (ItemName == null)
        {
            return;
        }
        switch (ItemName)
        {
            // setValue is used here, so the stored value changes. Whether callbacks run depends on
            // OptionSaveDataItem.setValue.
            case "Display_Brightness": Display_Brightness.setValue(ItemValue);  break;//明るさ選択
            case "Display_Adjustment_Setting": Display_Adjustment_Setting.setValue(ItemValue); break;//傾き補正値
        }
    }

    /// <summary>
    /// This mirrors saveSystemData and is skipped under the same scene transition condition.
    /// </summary>
    public void applySystemData()
    {
        if (AAASceneTransitionController.EnableBehavior)
        {
            return;
        }
        // Like saveSystemData, this needs a GameManager instance when scene transition behaviour
        // is off.
        SingletonBehavior<GameManager>.Instance.IsEnableReNet = IsEnableReNet;
        setSystemGlobalUserData();
    }

    /// <summary>
    /// Only containers that SaveDataManager reports as system global data are restored. A variable
    /// with no matching saved entry keeps its current value. The first match wins, so duplicate
    /// keys in a list are ignored after the first.
    /// </summary>
    public void setSystemGlobalUserData()
    {
        foreach (UserVariables userData in GlobalUserData.VariablesHub.UserVariables)
        {
            // Containers are filtered by Name here, though the save lists are keyed by HashName.
            // Entries saved from other containers are simply never matched.
            if (SingletonBehavior<SaveDataManager>.Instance.isSystemGlobalVariablesData(userData.Name))
            {
                foreach (Variable variables in userData.Variable)
                {
                    // The list searched is chosen by the variable's current TypeKind. A saved
                    // entry is found only in the list for the same type.
                    if (variables.TypeKind == TypeKind.Bool)
                    {
                        foreach (SaveValiablesBool data in GlobalValiablesBoolSaveDataList)
                        {
                            // The lookup is a linear scan per variable, so the cost grows with the
                            // variable count times the list size.
                            if (data.HashName == userData.HashName && data.NameHash == variables.NameHash)
                            {
                                variables.Bool = data.boolFlag;
                                break;
                            }
                        }
                    }
                    else if (variables.TypeKind == TypeKind.S32)
                    {
                        foreach (SaveValiablesInt data in GlobalValiablesIntSaveDataList)
                        {
                            if (data.HashName == userData.HashName && data.NameHash == variables.NameHash)
                            {
                                variables.S32 = data.intFlag;
                                break;
                            }
                        }
                    }
                    else if(variables.TypeKind == TypeKind.F32)
                    {
                        foreach (SaveValiablesFloat data in GlobalValiablesFloatSaveDataList)
                        {
                            if (data.HashName == userData.HashName && data.NameHash == variables.NameHash)
                            {
                                variables.F32 = data.floatFlag;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}

}
