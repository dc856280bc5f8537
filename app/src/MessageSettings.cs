/*
 * Holds a serialized list of named message presets, each with position, scale, size and font
 * color, and looks one up by name. The list starts with a single null entry, which lookups skip.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/UI/")]
    public class MessageSettings : Behavior
    {
        //================================================================
        // メッセージの設定を表すクラス。プリセットから生成します。
        //================================================================
        // 構造体
        [Serializable]
        public class PresetData
        {
            public static readonly float DefaultScale = 0.02f;
            public static readonly int DefaultSize = 0;

            [DataMember] private string _Name = "";
            [DataMember, Description("表示位置(左上が(0,0)、右下が(1,1))")] private vec2 _Pos;
            /// <summary>
            /// Every field is initialized at declaration, so a preset created without data has an
            /// empty name, scale 0.02, size 0 and a white font.
            /// </summary>
            [DataMember] private float _Scale = DefaultScale;

            [DataMember, Description("サイズ(0を指定するとスクリーン幅になります。Unityでは基本的に0で。)")] 
            private int _Size = DefaultSize;

            [DataMember] private Color _FontColor = Color.White;

            // プロパティ
            public String Name { get => _Name; set => _Name = value; }
            public vec2 Pos { get => _Pos; set => _Pos = value; }
            public float Scale { get => _Scale; set => _Scale = value; }
            public int Size { get => _Size; set => _Size = value; }
            public Color FontColor { get => _FontColor; set => _FontColor = value; }

            // クローン
            public PresetData clone() => MemberwiseClone() as PresetData;
        }

        //================================================================
        // フィールド
        //================================================================
        // メッセージの各設定値をまとめたリスト。
        [DataMember] private List<PresetData> _PresetData = new List<PresetData> {null};

        //================================================================
        // 関数
        //================================================================
        // 引数で指定した名前に対応する設定プリセットを検索して返す。
        // 見つからなかった場合はnullを返す。
        public PresetData findPresetData(string presetName)
        {
            // Find returns the first non-null preset whose Name equals presetName exactly
            // (ordinal, case-sensitive), so with duplicate names only the first in list order is
            // returned.
            var preset = _PresetData.Find(x => x != null && x.Name == presetName);
            if (preset == null)
            {
                // A missing name logs an error and returns null, so callers must check the result
                // before reading its fields.
                debug.errorLine("指定されたプリセットが見つかりません！[ Name:" + presetName + " ]");
                return null;
            }

            return preset;
        }
    }
}
