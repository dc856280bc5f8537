/*
 * Supplies a base transform object that defaults to this object's own GameObject. When IsOverride
 * is set, doStart replaces it with the target of OverrideParamSet.Override. If that reference is
 * still empty at start, IsFaild is raised, and the baseTransObj getter tries the lookup again on
 * each read, returning null until the reference is filled. doAwake also removes any Primitive
 * component from the object.
 */
using System;
using via;
using via.attribute;
using via.render;
using app;
using app.Collision;
using app.AI;

namespace app.Em3600
{
	public class Em3600UpDownObj : DoomsBehavior
	{
		[Serializable]
		public class OverrideParam
		{
			public GameObjectRef Override;
		}

		// オーバーライド用パラメータ
		[DataMember]
		private OverrideParam OverrideParamSet = new OverrideParam();

		// オーバーライドするか
		[DataMember]
		private bool IsOverride;

		// ベースとなるトランスフォームオブジェクト
		private GameObject BaseTransformObj;
		// オーバーライド対象が無かった
		private bool IsFaild;

		// 描画処理を呼ぶか
		[DataMember]
		private bool IsDebugDraw;

		/// <summary>
		/// ベースのトランスフォーム設定オブジェクトを返す
		/// </summary>
		/// <returns>ベースのトランスフォームオブジェクト</returns>
		public GameObject baseTransObj
		{
			get
			{
				// Retry path: while the override has failed, each read checks the reference again
				// and clears IsFaild once it resolves, so later reads return the stored object
				// directly.
				if (IsOverride && IsFaild)
				{
					if (!OverrideParamSet.Override.IsEmpty)
					{
						IsFaild = false;
						BaseTransformObj = OverrideParamSet.Override.Target;
					}
					else
					{
						return null;
					}
				}
				return BaseTransformObj;
			}
		}

		/// <summary>
		/// コンストラクタの次に 1回だけ呼ばれる。
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			BaseTransformObj = GameObject;
			Primitive prim = GameObject.getComponent<Primitive>();
			if (prim != null)
			{
				via.Component.destroy(prim);
			}
		}	// doAwake()

		/// <summary>
		/// 起動後初めて行なわれる update()の直前に一度だけ呼ばれる。
		/// </summary>
		protected override void doStart() {
			base.doStart();

			if (IsOverride)
			{
				if (!OverrideParamSet.Override.IsEmpty)
				{
					BaseTransformObj = OverrideParamSet.Override.Target;
				}
				else
				{
					IsFaild = true;
				}
			}
		} // doStart()

		protected override void doEditUpdate()
		{
			base.doEditUpdate();
		}	// doEditUpdate()
	}
}
