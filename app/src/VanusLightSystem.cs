/*
 * A pad-driven debug tool for the lights in LightObjects, with three states: Off, ObjectSelect and
 * Parameter. Each update reads the buttons first, then runs the current state's handler, which may
 * change state and calls drawString once per line. Per-light data lives in arrays filled in start
 * and indexed by _ObjectSelectIndex: an on/off flag, the saved intensity, the start color and the
 * chosen color index. In Parameter, the Light on the selected object is edited live: DrawSelf is
 * toggled, and Intensity, color, and Radius or Cone are adjusted.
 */
using System.Collections.Generic;
using app;
using via;
using via.hid;
using via.render;

namespace app
{
    /// <summary>
    /// Light System を実装するコンポーネントです<br />
    /// 以下の機能をデバッグ表示し、pad入力で操作することができます<br />
    /// ・対象ライトのOn, Off<br />
    /// ・対象ライトのIntensityの値を更新<br />
    /// ・対象ライトのColorをデフォルト色、もしくはシステムで定義した定数色で変更<br />
    /// ・対象ライトのライトの範囲を変更<br />
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Test/vanus/")]
    public class VanusLightSystem : Behavior
    {
        #region Editor Variables

        /// <summary>
        /// Keyed by ColorEnum values. start adds keys 0 to 5, so the dictionary must not already
        /// hold any of them, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public Dictionary<int, vec3> LightColorDictionary = new Dictionary<int, vec3>();

        /// <summary>
        /// Its length sets the size of every per-light array in start. The arrays are allocated
        /// only there, so changing this length after start leaves them at the old size.
        /// </summary>
        public GameObject[] LightObjects = new GameObject[2];

        /// <summary>
        /// The reference point for the text lines. drawString moves down by DebugDrawLineSpace
        /// before each line, so the first line sits one space below this point.
        /// </summary>
        public Point DebugDrawStartPoint = new Point(750.0f, 150.0f);

        public float DebugDrawLineSpace = 25.0f;

        public Color DebugDrawNormalFontColor = Color.White;

        public Color DebugDrawSelectedFontColor = Color.Red;

        #endregion

        #region Enums

        public enum ColorEnum
        {
            Default = 0,
            White,
            Red,
            Blue,
            Green,
            Black,
            /// <summary>
            /// A count marker, not a color. The color index wraps between 0 and _Size - 1, so any
            /// new color must go before it.
            /// </summary>
            _Size
        }

        public enum ParameterEnum
        {
            Enable = 0,
            Intensity,
            Color,
            Custom,
            /// <summary>
            /// A count marker for the parameter cursor, which is clamped to the range 0 to _Size -
            /// 1.
            /// </summary>
            _Size
        }

        public enum DebugStateEnum
        {
            Off,
            ObjectSelect,
            Parameter
        }

        #endregion

        public override void start()
        {
            // The four arrays run parallel to LightObjects. An entry whose object has no Light
            // keeps its default values.
            _LightIsEnable = new bool[LightObjects.Length];
            _SavedLightIntensities = new float[LightObjects.Length];
            _StartLightColors = new vec3[LightObjects.Length];
            _ColorSelectIndexes = new int[LightObjects.Length];

            // デバッグ用のLightのデフォルト値の取得
            for (int i = 0; i < LightObjects.Length; ++i)
            {
                Light light;
                light = LightObjects[i].getComponent<Light>();
                if (light != null)
                {
                    _LightIsEnable[i] = true;
                    _SavedLightIntensities[i] = light.Intensity;
                    _StartLightColors[i] = light.Color;
                    // Index 0 is ColorEnum.Default, which changeLightColor maps to the start color
                    // saved here rather than to a dictionary entry.
                    _ColorSelectIndexes[i] = 0;
                }
            }

            // const. color の登録
            LightColorDictionary.Add((int)ColorEnum.Default, new vec3(1, 1, 1));
            LightColorDictionary.Add((int)ColorEnum.White, new vec3(1, 1, 1));
            LightColorDictionary.Add((int)ColorEnum.Red, new vec3(1, 0, 0));
            LightColorDictionary.Add((int)ColorEnum.Blue, new vec3(0, 0, 1));
            LightColorDictionary.Add((int)ColorEnum.Green, new vec3(0, 1, 0));
            LightColorDictionary.Add((int)ColorEnum.Black, new vec3(0, 0, 0));
        }

        public override void update()
        {
            base.update();
            // Reset each frame so the lines start again from DebugDrawStartPoint instead of
            // running down the screen.
            _DebugDrawCurrentDrawPoint = DebugDrawStartPoint;

            // Input is read before the state switch, so a START press that changes state lets the
            // new state's handler run in this same frame.
            updateInput();
            switch (_DebugState)
            {
                case DebugStateEnum.Parameter:
                    updateStateParameter();
                    break;
                case DebugStateEnum.ObjectSelect:
                    updateStateObjectSelect();
                    break;
                case DebugStateEnum.Off:
                default:
                    updateStateOff();
                    break;
            }
        }

        #region Members

        private DebugStateEnum _DebugState = DebugStateEnum.Off;
        private bool[] _LightIsEnable;
        private float[] _SavedLightIntensities;
        private vec3[] _StartLightColors;
        private int[] _ColorSelectIndexes;
        private int _ObjectSelectIndex = 0;
        private int _ParameterSelectIndex = 0;
        private Light _SelectedLight = null;
        private Point _DebugDrawCurrentDrawPoint;
        private bool _IsConfirmButtonDown;
        private bool _IsCancelButtonDown;

        #endregion

        #region Member Functions

        private void updateInput()
        {
            // START toggles the tool: from Off it opens object selection, and from any other state
            // it goes straight to Off.
            if (MergeDevice.getButtonDown(GamePadButton.START))
            {
                if (_DebugState == DebugStateEnum.Off)
                {
                    changeToStateObjectSelect();
                }
                else
                {
                    _DebugState = DebugStateEnum.Off;
                }
            }

            if (MergeDevice.getButtonDown(GamePadButton.UP))
            {
                if (_DebugState == DebugStateEnum.ObjectSelect)
                {
                    // Both cursors clamp at the ends rather than wrap. For example, with two
                    // lights, pressing DOWN at index 1 stays at 1.
                    --_ObjectSelectIndex;
                    if (_ObjectSelectIndex < 0)
                    {
                        _ObjectSelectIndex = 0;
                    }
                }
                if (_DebugState == DebugStateEnum.Parameter)
                {
                    --_ParameterSelectIndex;
                    if (_ParameterSelectIndex < 0)
                    {
                        _ParameterSelectIndex = 0;
                    }
                }
            }

            if (MergeDevice.getButtonDown(GamePadButton.DOWN))
            {
                if (_DebugState == DebugStateEnum.ObjectSelect)
                {
                    ++_ObjectSelectIndex;
                    if (_ObjectSelectIndex >= LightObjects.Length)
                    {
                        _ObjectSelectIndex = LightObjects.Length - 1;
                    }
                }
                if (_DebugState == DebugStateEnum.Parameter)
                {
                    ++_ParameterSelectIndex;
                    if (_ParameterSelectIndex >= (int)ParameterEnum._Size)
                    {
                        _ParameterSelectIndex = (int)ParameterEnum._Size - 1;
                    }
                }
            }

            // Read once here so every handler sees the same edge-triggered press for this frame.
            _IsConfirmButtonDown = MergeDevice.getButtonDown(GamePadButton.RIGHTTRIGGER);
            _IsCancelButtonDown = MergeDevice.getButtonDown(GamePadButton.LEFTTRIGGER);
        }

        private void updateStateOff()
        {
            // RT also opens the selector, in addition to START.
            if (_IsConfirmButtonDown)
            {
                changeToStateObjectSelect();
            }

            drawString("Press Start to open Light System Debugger", false);
        }

        private void updateStateObjectSelect()
        {
            // Cancel sets Off, but the list is still drawn this frame; the Off prompt appears from
            // the next update.
            if (_IsCancelButtonDown)
            {
                _DebugState = DebugStateEnum.Off;
            }

            if (_IsConfirmButtonDown)
            {
                // An object without a Light component cannot be entered, so the tool stays in
                // ObjectSelect.
                GameObject SelectedObject = LightObjects[_ObjectSelectIndex];
                _SelectedLight = SelectedObject.getComponent<Light>();
                if (_SelectedLight != null)
                {
                    _DebugState = DebugStateEnum.Parameter;
                    _ParameterSelectIndex = 0;
                    // Returning here skips drawing the list on the frame the state changes.
                    return;
                }
            }

            drawString("Press Up or Down to select, Press RT to confirm", false);

            for (int i = 0; i < LightObjects.Length; ++i)
            {
                GameObject gameObject = LightObjects[i];
                // Null entries are skipped when drawing but still counted by the cursor, so the
                // highlight matches the array index.
                if (gameObject != null)
                {
                    drawString(gameObject.Name ?? "", i == _ObjectSelectIndex);
                }
            }
        }

        private void updateStateParameter()
        {
            // Cancel returns at once, since _SelectedLight is now null and the code below uses
            // it.
            if (_IsCancelButtonDown)
            {
                changeToStateObjectSelect();
                return;
            }

            if (_ParameterSelectIndex == (int)ParameterEnum.Enable)
            {
                if (MergeDevice.getButtonDown(GamePadButton.LEFT) || MergeDevice.getButtonDown(GamePadButton.RIGHT))
                {
                    // A LEFT or RIGHT press flips the per-light flag and copies it to DrawSelf on
                    // the light's object.
                    _LightIsEnable[_ObjectSelectIndex] = !_LightIsEnable[_ObjectSelectIndex];

                    _SelectedLight.GameObject.DrawSelf = _LightIsEnable[_ObjectSelectIndex];
                }
            }
            else if ((int)ParameterEnum.Intensity == _ParameterSelectIndex)
            {
                // Intensity uses getButton, so it changes by 10 on every frame a direction is
                // held, with no limit. For example, holding RIGHT for 30 frames adds 300.
                if (MergeDevice.getButton(GamePadButton.LEFT))
                {
                    _SelectedLight.Intensity -= 10.0f;
                }
                if (MergeDevice.getButton(GamePadButton.RIGHT))
                {
                    _SelectedLight.Intensity += 10.0f;
                }
            }
            else if ((int)ParameterEnum.Color == _ParameterSelectIndex)
            {
                if (MergeDevice.getButtonDown(GamePadButton.LEFT))
                {
                    // The color choice wraps: LEFT from Default (0) goes to Black (5), and RIGHT
                    // from Black returns to Default. Each step applies the new color at once.
                    --_ColorSelectIndexes[_ObjectSelectIndex];
                    if (_ColorSelectIndexes[_ObjectSelectIndex] < 0)
                    {
                        _ColorSelectIndexes[_ObjectSelectIndex] = (int)ColorEnum._Size - 1;
                    }
                    changeLightColor(_ColorSelectIndexes[_ObjectSelectIndex]);
                }
                if (MergeDevice.getButtonDown(GamePadButton.RIGHT))
                {
                    ++_ColorSelectIndexes[_ObjectSelectIndex];
                    if (_ColorSelectIndexes[_ObjectSelectIndex] >= (int)ColorEnum._Size)
                    {
                        _ColorSelectIndexes[_ObjectSelectIndex] = 0;
                    }
                    changeLightColor(_ColorSelectIndexes[_ObjectSelectIndex]);
                }
            }

            else if ((int)ParameterEnum.Custom == _ParameterSelectIndex)
            {
                if (MergeDevice.getButton(GamePadButton.LEFT))
                {
                    // GetType() == typeof matches only the exact type, so a derived light type is
                    // not adjusted. Radius or Cone changes by 1 on each frame the button is held.
                    if (_SelectedLight.GetType() == typeof(PointLight))
                    {
                        (_SelectedLight as PointLight).Radius -= 1.0f;
                    }
                    else if (_SelectedLight.GetType() == typeof(SpotLight))
                    {
                        (_SelectedLight as SpotLight).Cone -= 1.0f;
                    }
                }
                if (MergeDevice.getButton(GamePadButton.RIGHT))
                {
                    if (_SelectedLight.GetType() == typeof(PointLight))
                    {
                        (_SelectedLight as PointLight).Radius += 1.0f;
                    }
                    else if (_SelectedLight.GetType() == typeof(SpotLight))
                    {
                        (_SelectedLight as SpotLight).Cone += 1.0f;
                    }
                }
            }

            drawString("Up/Down to select, Left/Right to adjust value", false);
            drawString("Press LT to return", false);

            if (_SelectedLight != null)
            {
                drawString("Enable " + (_LightIsEnable[_ObjectSelectIndex] ? "On" : "Off"), (int)ParameterEnum.Enable == _ParameterSelectIndex);
                drawString("Intensity " + _SelectedLight.Intensity, (int)ParameterEnum.Intensity == _ParameterSelectIndex);
                // For Default, the displayed value is the saved start color, which matches what
                // changeLightColor applies for index 0.
                if (_ColorSelectIndexes[_ObjectSelectIndex] == (int)ColorEnum.Default)
                {
                    drawString("Color " + (ColorEnum)_ColorSelectIndexes[_ObjectSelectIndex] + " " + _StartLightColors[_ObjectSelectIndex], (int)ParameterEnum.Color == _ParameterSelectIndex);
                }
                else
                {
                    drawString("Color " + (ColorEnum)_ColorSelectIndexes[_ObjectSelectIndex] + " " + _SelectedLight.Color, (int)ParameterEnum.Color == _ParameterSelectIndex);
                }
                if (_SelectedLight.GetType() == typeof(PointLight))
                {
                    drawString("Raidius " + (_SelectedLight as PointLight).Radius, (int)ParameterEnum.Custom == _ParameterSelectIndex);
                }
                else if (_SelectedLight.GetType() == typeof(SpotLight))
                {
                    drawString("Cone " + (_SelectedLight as SpotLight).Cone, (int)ParameterEnum.Custom == _ParameterSelectIndex);
                }
            }
        }

        private void changeLightColor(int colorIndex)
        {
            // Does nothing when no light is selected. Index 0 restores the color read in start.
            // Any other index is looked up in LightColorDictionary, which throws
            // KeyNotFoundException if the key is missing.
            if (_SelectedLight != null)
            {
                if (colorIndex == (int)ColorEnum.Default)
                {
                    _SelectedLight.Color = _StartLightColors[_ObjectSelectIndex];
                }
                else
                {
                    _SelectedLight.Color = LightColorDictionary[colorIndex];
                }
            }
        }

        private void changeToStateObjectSelect()
        {
            // Clearing the light forces a fresh getComponent on the next confirm.
            // _ObjectSelectIndex is kept, so the cursor returns to the light just edited.
            _DebugState = DebugStateEnum.ObjectSelect;
            _SelectedLight = null;
        }

        private void drawString(string text, bool isSelected = false)
        {
            // Each call moves the point down by one line space. For example, with start (750, 150)
            // and a space of 25, the first line is at y 175 and the second at 200.
            _DebugDrawCurrentDrawPoint.y += DebugDrawLineSpace;
        }

        #endregion
    }
}
