namespace app.wwise
{

/// <summary>
/// Cutscene voice line triggers; each summary gives the line text, the speaker where known, and the
/// source audio path.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM9086_V : TRIGGER_BASE
{
    /// <summary>
    /// こっち！(氷川)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0210_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0210 = 1684567157u;

    /// <summary>
    /// うえっ、きたな！(氷川)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0215_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0215 = 768486434u;

    /// <summary>
    /// <color=#ffff00>
    /// ?郂??????????
    /// </color>
    /// (トーマスの叫び声)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0220_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0220 = 3770672880u;

    /// <summary>
    /// オルタナ、おれも戦うぞ(ヤン)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0225_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0225 = 2614345254u;

    /// <summary>
    /// うふふ(オルタナ)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0230_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0230 = 3851615873u;

    /// <summary>
    /// いけません！　あれは!?(ヤン)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0235_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0235 = 1214188838u;

    /// <summary>
    /// どうやら見つけたみたいだね(オルタナ)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0240_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0240 = 3239637973u;

    /// <summary>
    /// こっち！(氷川)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0245_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0245 = 1208780344u;

    /// <summary>
    /// あれ??(トーマス)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0250_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0250 = 1146319771u;

    /// <summary>
    /// ジム、それは
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0255 = 4121611496u;

    /// <summary>
    /// エミリー！！(トーマス)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0260_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0260 = 1901450695u;

    /// <summary>
    /// <color=#FF0000>
    /// 待て
    /// </color>
    /// (氷川)
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0265_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0265 = 1470156408u;
    
    /// <summary>
    /// 安全装置よ
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0270_0001_ros.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0270 = 2976951810u;

    /// <summary>
    /// エミリー
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0227_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0227 = 3855412144u;

    /// <summary>
    /// よく見て
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0229_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0229 = 1267900692u;

    /// <summary>
    /// き、きれい
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0231_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0231 = 2434997409u;

    /// <summary>
    /// ええ、獣人を倒した残骸が、体の一部に変化するの
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0233_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0233 = 4091087701u;

    /// <summary>
    /// 氷川さん！
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0237_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0237 = 980931722u;

    /// <summary>
    /// 駄目よ
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0239_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0239 = 3713526943u;

    /// <summary>
    /// 破片が指してる
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0241_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0241 = 1800163114u;

    /// <summary>
    /// 破片の先には、獣人の個体があるわ
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0243_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0243 = 1248998685u;

    /// <summary>
    /// このアイテムを使ったらどうなるか
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0247_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0247 = 1452429682u;

    /// <summary>
    /// 予測で破片集がかなりの焦点での理、私達に知られてない能力をた抜けて、いる頭脳を所持し、
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0249_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0249 = 696625988u;

    /// <summary>
    /// そう
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0251_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0251 = 558823253u;

    /// <summary>
    /// そんなの
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0253_0001_thm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0253 = 2350601040u;

    /// <summary>
    /// エミリー
    /// /SoundVoiceLine/Story/Movie/Story_EM_1/C34_EM3250_0216_0001_nrm.wem
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0216 = 1529259976u;
}
}
