/*
 * Holds the settings for showing one message: text, sound trigger, screen position, font scale and
 * size, color, speaker and how long to stay on screen. Each overridable value has a paired bool
 * flag, and writing the value through its public property also sets that flag, so a reader can
 * tell explicit values from defaults. Writing Size also forces Scale to 1, which sets the scale
 * flag as well. The speaker object is read from the serialized reference when it has a target, and
 * otherwise from a cached instance that code can assign.
 */
using via;
using via.attribute;

namespace app
{
[System.Serializable]
public class DrawMessageParam
{
	// ------ private フィールド群 ------
	[DataMember][Description("文字列上書き ※デバッグ表示でしか機能していません")]
	private bool _IsOverwriteDispString;

	[DataMember]
	private string _DispString;

	[DataMember][Description("サウンドID上書き ※デバッグ表示でしか機能していません")]
	private bool _IsOverwriteSoundID;

	[DataMember]
	private uint _SoundTrgID;

	[DataMember][Description("座標上書き ※デバッグ表示でしか機能していません")]
	private bool _IsOverwritePos;

	[DataMember][Description("表示位置(左上が(0,0)、右下が(1,1))")]
	private vec2 _Pos;

	[DataMember][Description("0.0～1.0指定。画面の高さに対して、レートをかけた値がフォントサイズになる。")]
	private float _Scale = MessageSettings.PresetData.DefaultScale;

	[DataMember][Description("スケール上書き ※デバッグ表示でしか機能していません")]
	private bool _IsOverwriteScale;

	[DataMember][Description("フォントサイズのピクセル指定。0を指定するとスクリーンの幅がサイズになります。")]
	private int _Size = MessageSettings.PresetData.DefaultSize;

	[DataMember][Description("サイズ上書き ※デバッグ表示でしか機能していません")]
	private bool _IsOverwriteSize;

	[DataMember][Description("色上書き ※デバッグ表示でしか機能していません")]
	private bool _IsOverwriteFontColor;

	[DataMember]
	private Color _FontColor;

	[DataMember][Description("発音者のゲームオブジェクトの名前\nオブジェクト指定より優先されます")]
	private string _SpeakerName;

	[DataMember][Description("発音者のゲームオブジェクト\n※Speaker Nameの方が優先。")]
	private GameObjectRef _SpeakerGameObject;
	/// <summary>
	/// Not marked DataMember, so it is not serialized like the fields above; it caches the speaker
	/// either copied from _SpeakerGameObject or assigned through the SpeakerGameObject setter.
	/// </summary>
	private GameObject _SpeakerGameObjectInst;

	[DataMember][Description("発音者のコンポーネント")]
	private Behavior _SpeakerComponent;

	[DataMember][Description("ボイスが終わるまで自動的に表示し続ける？")]
	private bool _IsDispUntilSoundEnd;

	[DataMember][Description("自動的に表示し続ける秒数。\n-1を指定するとずっと表示される。\nIs Disp Until Sound EndがOFFの場合のみ設定可能。")]
	private float _DispTime;

	[DataMember][Description("TIMEタグによる表示終了が有効？")]
	private bool _IsEnableTimeTagEnd = true;
	// ---- end private フィールド群 ----

	// ------ public プロパティ群 ------
	//■デバッグ表示上書き用文字列のプロパティ
	public bool IsOverwriteDispString
	{
		get { return _IsOverwriteDispString; }
		// This flag has a public setter, so it can be cleared again; the other overwrite flags
		// have private setters and can only be raised by their value properties.
		set { _IsOverwriteDispString = value; }
	}
	//■デバッグ表示上書き用文字列のプロパティ
	public string DispString
	{
		get { return _DispString; }
		set
		{
			_DispString = value;
			// Writing the property raises the flag; writing the backing field directly does not.
			IsOverwriteDispString = true;
		}
	}
	//■サウンドID上書きのプロパティ
	public bool IsOverwriteSoundID
	{
		get { return _IsOverwriteSoundID; }
		// Private, so outside code can only turn this on by assigning SoundTrgID, and nothing in
		// this class turns it off.
		private set { _IsOverwriteSoundID = value; }
	}
	//■サウンドID上書き値
	public uint SoundTrgID
	{
		get { return _SoundTrgID; }
		set
		{
			_SoundTrgID = value;
			IsOverwriteSoundID = true;
		}
	}
	//■座標上書きのプロパティ
	public bool IsOverwritePos
	{
		get { return _IsOverwritePos; }
		private set { _IsOverwritePos = value; }
	}
	//■座標上書き値
	public vec2 Pos
	{
		get { return _Pos; }
		set
		{
			_Pos = value;
			IsOverwritePos = true;
		}
	}
	//■スケール上書きのプロパティ
	public bool IsOverwriteScale
	{
		get { return _IsOverwriteScale; }
		private set { _IsOverwriteScale = value; }
	}
	//■スケール上書き値
	public float Scale
	{
		get { return _Scale; }
		set
		{
			_Scale = value;
			IsOverwriteScale = true;
		}
	}
	//■サイズ上書きのプロパティ
	public bool IsOverwriteSize
	{
		get { return _IsOverwriteSize; }
		private set { _IsOverwriteSize = value; }
	}
	//■サイズ上書き値
	public int Size
	{
		get { return _Size; }
		set
		{
			_Size = value;
			IsOverwriteSize = true;
			// Goes through the Scale setter, so it also sets IsOverwriteScale: after Size = 24,
			// Scale is 1 and both flags are true. Order matters: assigning Scale before Size loses
			// that scale, while assigning it after Size keeps it.
			Scale = 1;
		}
	}
	//■色上書きのプロパティ
	public bool IsOverwriteFontColor
	{
		get { return _IsOverwriteFontColor; }
		private set { _IsOverwriteFontColor = value; }
	}
	//■色上書き値
	public Color FontColor
	{
		get { return _FontColor; }
		set
		{
			_FontColor = value;
			IsOverwriteFontColor = true;
		}
	}
	//■発音者名
	public string SpeakerName
	{
		get { return _SpeakerName; }
		set { _SpeakerName = value; }
	}
	//■発音者GameObject
	public GameObject SpeakerGameObject
	{
		get
		{
			// A target on the serialized reference wins and overwrites the cache on every read,
			// replacing any object given to the setter; with no target, the last cached or
			// assigned object is returned, which may be null.
			if (_SpeakerGameObject.Target != null)
			{
				_SpeakerGameObjectInst = _SpeakerGameObject.Target;
			}
			return _SpeakerGameObjectInst;
		}
		// Writes only the cache, not the serialized reference.
		set { _SpeakerGameObjectInst = value; }
	}
	//■発音者Component
	public Behavior SpeakerComponent
	{
		get { return _SpeakerComponent; }
		set { _SpeakerComponent = value; }
	}
	//■発音終了時まで表示する？
	public bool IsDispUntilSoundEnd
	{
		get { return _IsDispUntilSoundEnd; }
		set { _IsDispUntilSoundEnd = value; }
	}
	//■自動的に表示し続ける時間
	public float DispTime
	{
		get { return _DispTime; }
		set { _DispTime = value; }
	}
	//■TIMEタグによる表示終了が有効？
	public bool IsEnableTimeTagEnd
	{
		get { return _IsEnableTimeTagEnd; }
		set { _IsEnableTimeTagEnd = value; }
	}
		// ---- end public プロパティ群 ----
		
		// ------ public メソッド群 ------
	//■コンストラクタ
	public DrawMessageParam() { }

	//■コンストラクタ
	public DrawMessageParam(GameObject speaker, Behavior speakerComponent = null)
	{
		// The speaker goes through the setter, so it lands in the cache and is used only while the
		// serialized reference has no target.
		SpeakerGameObject = speaker;
		SpeakerComponent = speakerComponent;
		// This constructor turns on showing until the voice ends; DispTime keeps its default of 0.
		IsDispUntilSoundEnd = true;
	}
	// ---- end public メソッド群 ----
}
}
