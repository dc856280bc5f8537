/*
 * Reads boolean switches from the application's command-line arguments and holds a global tracking
 * flag.
 */
using System;
using via;

namespace AppE3 {
	public static class E3Config {
		public static bool? CheckArgument(string opcode, bool? defaultValue=null) {
            for (int i = 0; i < Application.getArgumentCount(); i++)
            {
                string arg = Application.Argument[i];
                int index = arg.IndexOf(opcode);
                // The first argument that starts with opcode wins and the rest of it is parsed;
                // for example "-x=true" with opcode "-x=" gives true. A remainder that is not a
                // boolean word makes bool.Parse throw.
                if (0 == index)
                {
                    string valueString = arg.Substring(opcode.Length);
                    return bool.Parse(valueString);
                }
            }
            return defaultValue;
        }

        public static bool UseNewDualshock4Tracking = true;
    }
}
