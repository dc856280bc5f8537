namespace via.hid
{
    /// <summary>
    /// Keyboard and mouse keys, numbered as virtual-key codes. The click, menu-key and arrow-key
    /// names are the same keys as the button, menu and cursor names.
    /// </summary>
    [via.attribute.NativeType]
    public enum KeyboardKey
    {
        None = 0,
        KeyNone = None,
        LButton = 0x01,
        RButton = 0x02,
        MButton = 0x04,
        LClick = LButton,
        RClick = RButton,
        MClick = MButton,
        Back = 0x08,
        Tab = 0x09,
        Return = 0x0D,
        Escape = 0x1B,
        Space = 0x20,
        PageUp = 0x21,
        PageDown = 0x22,
        End = 0x23,
        Home = 0x24,
        Left = 0x25,
        Up = 0x26,
        Right = 0x27,
        Down = 0x28,
        LeftArrowKey = Left,
        UpArrowKey = Up,
        RightArrowKey = Right,
        DownArrowKey = Down,
        Insert = 0x2D,
        Delete = 0x2E,
        D0 = 0x30, D1, D2, D3, D4, D5, D6, D7, D8, D9,
        A = 0x41, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        NumPad0 = 0x60, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
        Multiply = 0x6A,
        Add = 0x6B,
        Subtract = 0x6D,
        Decimal = 0x6E,
        Divide = 0x6F,
        F1 = 0x70, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LShiftKey = 0xA0,
        RShiftKey = 0xA1,
        LControlKey = 0xA2,
        RControlKey = 0xA3,
        LMenu = 0xA4,
        RMenu = 0xA5,
        LMenuKey = LMenu,
        RMenuKey = RMenu,
        Oemortusemi = 0xBA,
        OEM_1 = 0xBB,
        Oemcomma = 0xBC,
        O_OemMinus = 0xBD,
        Oemperiod = 0xBE,
        O_OemSlash = 0xBF,
        O_OemagueSharp = 0xC0,
        O_OemLB = 0xDB,
        O_OemKK = 0xDC,
        O_OemRB = 0xDD,
        O_OemKetosii = 0xDE,
        OEM_102 = 0xE2,
    }

    /// <summary>
    /// The key that, held with a main key, toggles the develop mode (DeviceManager.DevelopModeToggleSpKey).
    /// </summary>
    [via.attribute.NativeType]
    public enum KeyboardMainKey
    {
        None = 0,
    }
}
