namespace app.Em8000.Damage
{
	/// <summary>
	/// Implicit values run from NoDamage (0) to Down (0x39). The Small_, Mid_ and Run_Mid_ blocks
	/// are contiguous ranges: Small_ is 0x01 to 0x22, Mid_ is 0x23 to 0x2E and Run_Mid_ is 0x2F to
	/// 0x38. Any check done by range would shift if a member were inserted. Run_Mid_ reuses the
	/// Mid_ descriptions but holds separate values.
	/// </summary>
	public enum Tag
	{
		/// <summary>0x00: ダメージなし</summary>
		NoDamage,
		/// <summary>0x01: 小怯み･頭･前</summary>
		Small_Head_F,
		/// <summary>0x02: 小怯み･頭･後</summary>
		Small_Head_B,
		/// <summary>0x03: 小怯み･頭･左</summary>
		Small_Head_L,
		/// <summary>0x04: 小怯み･頭･右</summary>
		Small_Head_R,
		/// <summary>0x05: 小怯み･胴･左前足付け根</summary>
		Small_Chest_FL,
		/// <summary>0x06: 小怯み･胴･右前足付け根</summary>
		Small_Chest_FR,
		/// <summary>0x07: 小怯み･胴･左後ろ足付け根</summary>
		Small_Chest_BL,
		/// <summary>0x08: 小怯み･胴･右後ろ足付け根</summary>
		Small_Chest_BR,
		/// <summary>0x09: 小怯み･胴･左</summary>
		Small_Chest_L,
		/// <summary>0x0A: 小怯み･胴･右</summary>
		Small_Chest_R,
		/// <summary>0x0B: 小怯み･腹･前</summary>
		Small_Stomach_F,
		/// <summary>0x0C: 小怯み･腹･後</summary>
		Small_Stomach_B,
		/// <summary>0x0D: 小怯み･腹･左</summary>
		Small_Stomach_L,
		/// <summary>0x0E: 小怯み･腹･右</summary>
		Small_Stomach_R,
		/// <summary>0x0F: 小怯み･左前足･前</summary>
		Small_LeftArm_F,
		/// <summary>0x10: 小怯み･左前足･後</summary>
		Small_LeftArm_B,
		/// <summary>0x11: 小怯み･左前足･左</summary>
		Small_LeftArm_L,
		/// <summary>0x12: 小怯み･左前足･右</summary>
		Small_LeftArm_R,
		/// <summary>0x13: 小怯み･右前足･前</summary>
		Small_RightArm_F,
		/// <summary>0x14: 小怯み･右前足･後</summary>
		Small_RightArm_B,
		/// <summary>0x15: 小怯み･右前足･左</summary>
		Small_RightArm_L,
		/// <summary>0x16: 小怯み･右前足･右</summary>
		Small_RightArm_R,
		/// <summary>0x17: 小怯み･左後ろ足･前</summary>
		Small_LeftLeg_F,
		/// <summary>0x18: 小怯み･左後ろ足･後</summary>
		Small_LeftLeg_B,
		/// <summary>0x19: 小怯み･左後ろ足･左</summary>
		Small_LeftLeg_L,
		/// <summary>0x1A: 小怯み･左後ろ足･右</summary>
		Small_LeftLeg_R,
		/// <summary>0x1B: 小怯み･右後ろ足･前</summary>
		Small_RightLeg_F,
		/// <summary>0x1C: 小怯み･右後ろ足･後</summary>
		Small_RightLeg_B,
		/// <summary>0x1D: 小怯み･右後ろ足･左</summary>
		Small_RightLeg_L,
		/// <summary>0x1E: 小怯み･右後ろ足･右</summary>
		Small_RightLeg_R,
		/// <summary>0x1F: 小怯み･膝･前</summary>
		Small_KneeBreak_F,
		/// <summary>0x20: 小怯み･膝･後</summary>
		Small_KneeBreak_B,
		/// <summary>0x21: 小怯み･膝･左</summary>
		Small_KneeBreak_L,
		/// <summary>0x22: 小怯み･膝･右</summary>
		Small_KneeBreak_R,
		/// <summary>0x23: 中怯み･頭･前</summary>
		Mid_Head_F,
		/// <summary>0x24: 中怯み･頭･前左</summary>
		Mid_Head_FL,
		/// <summary>0x25: 中怯み･頭･前右</summary>
		Mid_Head_FR,
		/// <summary>0x26: 中怯み･頭･後</summary>
		Mid_Head_B,
		/// <summary>0x27: 中怯み･頭･左</summary>
		Mid_Head_L,
		/// <summary>0x28: 中怯み･頭･右</summary>
		Mid_Head_R,
		/// <summary>0x29: 中怯み･胴･前</summary>
		Mid_Body_F,
		/// <summary>0x2A: 中怯み･胴･後</summary>
		Mid_Body_B,
		/// <summary>0x2B: 中怯み･胴･左</summary>
		Mid_Body_L,
		/// <summary>0x2C: 中怯み･胴･右</summary>
		Mid_Body_R,
		/// <summary>0x2D: 中怯み･脚･左</summary>
		Mid_Leg_L,
		/// <summary>0x2E: 中怯み･脚･右</summary>
		Mid_Leg_R,
		/// <summary>0x2F: 中怯み･頭･前</summary>
		Run_Mid_Head_F,
		/// <summary>0x30: 中怯み･頭･後</summary>
		Run_Mid_Head_B,
		/// <summary>0x31: 中怯み･頭･左</summary>
		Run_Mid_Head_L,
		/// <summary>0x32: 中怯み･頭･右</summary>
		Run_Mid_Head_R,
		/// <summary>0x33: 中怯み･胴･前</summary>
		Run_Mid_Body_F,
		/// <summary>0x34: 中怯み･胴･後</summary>
		Run_Mid_Body_B,
		/// <summary>0x35: 中怯み･胴･左</summary>
		Run_Mid_Body_L,
		/// <summary>0x36: 中怯み･胴･右</summary>
		Run_Mid_Body_R,
		/// <summary>0x37: 中怯み･脚･左</summary>
		Run_Mid_Leg_L,
		/// <summary>0x38: 中怯み･脚･右</summary>
		Run_Mid_Leg_R,
		/// <summary>0x39: ダウン</summary>
		Down,
	}
}
