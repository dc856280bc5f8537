/*
 * Watches gamepad input for a fixed sequence of eight button presses. When the sequence is
 * completed, it adds a SerialViewer to this object and sets isShow. Each frame, SerialViewer reads
 * the application's encoded serial string, unpacks it and draws it as debug text.
 */
using via;
using via.gui;
using via.hid;

namespace via
{
    public class SerialCodeEventHandler : Behavior
    {
        public static bool isShow { get; private set; }

        public override void update()
        {
            // Frames with no new press leave the progress unchanged.
            if (GamePad.MergedDevice.ButtonDown == 0) { return; }

            // Once the sequence is complete, further input is ignored, so the viewer is created
            // only once per handler.
            if (CombinationPt == CombinationTbl.Length) { return; }

            // A frame whose presses include the expected button advances the sequence. Any other
            // press resets it to the start without counting that press. For example, after Right
            // and LDown, pressing Up sets CombinationPt back to 0.
            if ((int)(GamePad.MergedDevice.ButtonDown & CombinationTbl[CombinationPt]) != 0)
            {
                if (++CombinationPt == CombinationTbl.Length)
                {
                    SerialViewer serial = GameObject.createComponent<SerialViewer>();
                    serial.PageAlignment = via.gui.PageAlignment.TOP_RIGHT;
                    serial.Size = new Size(128, 128);
                    isShow = true;
                }
            }
            else
            {
                CombinationPt = 0;
            }
        }

        GamePadButton[] CombinationTbl = { GamePadButton.Right, GamePadButton.LDown, GamePadButton.Down, GamePadButton.RDown
            , GamePadButton.RUp, GamePadButton.Up, GamePadButton.LUp, GamePadButton.Left,};

        /// <summary>
        /// Index of the next expected entry in CombinationTbl. It equals the table length once the
        /// sequence is complete.
        /// </summary>
        int CombinationPt;
    }

    public class SerialViewer : Behavior
    {
        public Point Pos = new Point(0.0f, 0.0f);
        public Size Size = new Size(32, 32);
        public Color Color = Color.White;
        public PageAlignment PageAlignment;

        public override void update()
        {
            string encodeStr = Application.EncodedSerialStr;

            // Nothing is drawn when no encoded string is available.
            if (string.IsNullOrEmpty(encodeStr)) { return; }

            gui.debug.drawString(Decryptor.Decrypt(encodeStr), PageAlignment, Pos, Size, Color);
        }

        static class Decryptor
        {
            /// <summary>
            /// A character's position in this 32-entry table is its 5-bit value.
            /// </summary>
            static readonly char[] LUT =
            {
                '!', '@', '#', '$', '%', '^', '&', '*',
                '(', ')', '_', '+', '[', ']', '{', '}',
                '\\', '|', ';', ':', '\'', '"', ',', '.',
                '/', '?', '<', '>', '`', '~', '0', 'O',
            };

            internal static string Decrypt(string str)
            {
                var tableIndices = new byte[str.Length];
                int i;

                for (i = 0; i < tableIndices.Length; ++i)
                {
                    // A character missing from the table gives IndexOf -1, which casts to byte
                    // 255.
                    tableIndices[i] = (byte)System.Array.IndexOf(LUT, str[i]);
                }

                // Each input character contributes 5 bits, which are packed into whole bytes.
                // Leftover bits that do not fill a byte are dropped; for example, 8 characters
                // give 40 bits, which is 5 bytes.
                var bitLength = tableIndices.Length * 5;
                var bits = new byte[bitLength / 8];

                for (i = 0; i < bitLength; ++i)
                {
                    if (i / 8 >= bits.Length) { break; }
                    // Bit i is taken from bit (4 - i%5) of index i/5, most significant first, and
                    // placed at bit (7 - i%8) of byte i/8, filling each byte from its high bit.
                    bits[i / 8] |= (byte)((((tableIndices[i / 5] >> 4 - i % 5) & 1) << 7 - i % 8));
                }

                var charStr = new char[bits.Length];

                for (int j = 0; j < charStr.Length; ++j)
                {
                    // Each unpacked byte becomes one character of the result.
                    charStr[j] = (char)bits[j];
                }

                return new string(charStr);
            }
        }
    }
}
