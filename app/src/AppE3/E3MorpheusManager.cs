/*
 * Singleton that, on awake, scans the application arguments for one beginning with the
 * IsStartMorpheus prefix and parses the rest of that argument as a bool into the static
 * IsPackaged.
 */
using System;
using app;
using via;

namespace AppE3
{
    public class E3MorpheusManager : SingletonBehavior<E3MorpheusManager>
    {
        public static bool IsPackaged { get; set; }
        protected override void doAwake()
        {
            base.doAwake();
            // Argumentがあれば、パラメータをセットする。
            uint argumentCount = via.Application.getArgumentCount();
            for (int i = 0; i < argumentCount; i++)
            {
                string arg = via.Application.Argument[i];

                // モーフィアス
                string findPrefixMR = "/Script/AppE3.E3CameraSwitch/IsStartMorpheus:";
                // An index of 0 means the argument begins with the prefix; the prefix found later
                // inside an argument is ignored.
                int findIndexMR = arg.IndexOf(findPrefixMR);
                // ^ここから始まっている。
                if (findIndexMR == 0)
                {
                    string param = arg.Substring(findPrefixMR.Length);
                    // Boolean.Parse accepts only true or false in any letter case and throws
                    // FormatException on anything else. When several arguments match, the last one
                    // wins.
                    IsPackaged = Boolean.Parse(param);
                }
            }
        }
    }
}
