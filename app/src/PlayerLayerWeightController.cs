/*
 * Smooths the blend rate of each motion layer toward a target weight and writes the result to the
 * Motion component. Each LayerWeightController holds a layer index, a handler that decides whether
 * its target is 1 or 0, and a one-frame interrupt weight. update() refreshes the targets.
 * lateUpdate() then moves each weight toward its target (or its interrupt weight) by a speed
 * scaled to elapsed time and applies it. Interrupts and the speed override each last for a single
 * lateUpdate.
 */
using System;
using System.Collections.Generic;

namespace app
{
	/// <summary>
	/// Playerのレイヤーウェイト（ブレンドレート）制御をまとめて面倒見るビヘイビアだよ
	/// コントロールは本ビヘイビアが行うのでレイヤ制御はこいつにまかせるんだ
	/// </summary>
	[via.attribute.MenuCategory("Behavior/Player/")]
	public class PlayerLayerWeightController : DoomsBehavior
	{
		#region プロパティ
		/// <summary>
		/// 武器上半身レイヤーウェイトの状態
		/// </summary>
		public float WeaponUpperLayerWeight { get { return 0.0f; } }

		/// <summary>
		/// 武器右のみレイヤーウェイトの状態
		/// </summary>
		public float WeaponRightOnlyLayerWeight { get { return 1.0f; } }

		/// <summary>
		/// 武器右と左レイヤーウェイトの状態
		/// </summary>
		public float WeaponRightLeftLayerWeight { get { return 1.0f; } }
		#endregion プロパティ

		#region 変数
		/// <summary>
		/// Searched by LayerIndex for every lookup; Find returns the first controller with a
		/// matching index.
		/// </summary>
		private List<LayerWeightController> _Controllers = new List<LayerWeightController>();
		/// <summary>
		/// Step per 60 fps frame: at 0.2, a weight goes from 0 to 1 in five frames.
		/// </summary>
		private float _ChangeWeightSpeed = 0.2f;
		private float _InterruptChangeWeightSpeed = 0.5f;
		/// <summary>
		/// Starts as a no-op, so lateUpdate only changes internal weights until doStart installs
		/// applyLayerWeightToAnimator.
		/// </summary>
		private Action ApplyLayerWaitToAnimatorHandler = () => { };
		private bool _InterruptChangeWeightFlag;

		private via.motion.Motion _Motion;
		private IPlayerStatus _PlayerStatus;
		#endregion 変数

		#region 公開メソッド
		/// <summary>
		/// ウェイト制御ハンドラーを設定する
		/// </summary>
		private void setUseLayerHandler(
			uint index,
			Func<bool> handler )
		{
			// An index with no controller only logs an error; no handler is stored.
			LayerWeightController target = null;

			target = _Controllers.Find( (LayerWeightController ctrl) =>
			{
				return ctrl.LayerIndex == index;
			} );
			if ( target != null )
			{
				target.setUseLayerHandler( handler );
				return;
			}

			via.debug.errorLine( "対応していないレイヤーにハンドラ設定要求しました！" );
		}

		/// <summary>
		/// 指定したレイヤーに割り込み指示を出すよ
		/// </summary>
		/// <param name="index">レイヤーインデックス</param>
		/// <param name="weight">割り込みさせたいレイヤーのウェイト値</param>
		public void requestInterruptLayerWeight(
			uint index,
			float weight )
		{
			// The interrupt is held by the matching controller and used by its next
			// updateLayerWeight only.
			LayerWeightController target = null;

			target = _Controllers.Find( (LayerWeightController ctrl) =>
			{
				return ctrl.LayerIndex == index;
			} );
			if ( target != null )
			{
				target.requestInterruptLayerWeight( weight );
				return;
			}

			via.debug.errorLine( "対応していないレイヤーに割り込み要求しました！" );
		}

		/// <summary>
		/// レイヤーの割り込み指示のフレームだけ割り込みの変化速度を変更するよ
		/// </summary>
		public void requestInterruptLayerWeightChangeSpeed(float speed)
		{
			// The override speed is used by the next lateUpdate only, which clears the flag.
			_InterruptChangeWeightFlag = true;
			_InterruptChangeWeightSpeed = speed;
		}
		#endregion 公開メソッド

		#region リファクタリング
		/// <summary>
		/// 起動時
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			// _Motion must be set before applyLayerWeightToAnimator runs, which starts only after
			// doStart.
			_Motion = GameObject.getComponent<via.motion.Motion>();
			_PlayerStatus = app.Util.getCharacterStatus<IPlayerStatus>( GameObject );
		}

		/// <summary>
		/// 開始
		/// </summary>
		protected override void doStart()
		{
			base.doStart();
			ApplyLayerWaitToAnimatorHandler = applyLayerWeightToAnimator;
		}
		#endregion リファクタリング

		#region ライフサイクル
		/// <summary>
		/// 更新
		/// </summary>
		public override void update()
		{
			// Targets are refreshed in update so lateUpdate works with this frame's handler
			// results.
			foreach ( var controller in _Controllers )
			{
				controller.updateTargetLayerWeight();
			}
		}

		/// <summary>
		/// 遅延更新
		/// </summary>
		public override void lateUpdate()
		{
			float changeSpeed = _ChangeWeightSpeed;

			//変化速度の割り込み指示があったら従おうかね
			if ( _InterruptChangeWeightFlag == true )
			{
				changeSpeed = _InterruptChangeWeightSpeed;
				// Clearing the flag here means the next frame goes back to _ChangeWeightSpeed
				// unless a new request arrives.
				_InterruptChangeWeightFlag = false;
			}

			//各レイヤーを実際のウェイト値を計算
			foreach ( var controller in _Controllers )
			{
				controller.updateLayerWeight( changeSpeed );
			}
			//アニメータに適用
			ApplyLayerWaitToAnimatorHandler();
		}
		#endregion ライフサイクル

		#region プライベートメソッド
		/// <summary>
		/// 現在のレイヤーウェイトの状態を返すよ
		/// </summary>
		private float getLayerWeight(
			uint layerIndex )
		{
			LayerWeightController target = null;

			target = _Controllers.Find( (LayerWeightController ctrl) =>
			{
				return ctrl.LayerIndex == layerIndex;
			} );
			if ( target == null )
			{
				// An unknown layer reads as weight 0 rather than an error.
				return 0.0f;
			}

			return target.LayerWeight;
		}

		/// <summary>
		/// ステートの計算結果をアニメーターに反映させるよ
		/// </summary>
		private void applyLayerWeightToAnimator()
		{
			foreach ( var controller in _Controllers )
			{
				uint layerIndex = controller.LayerIndex;
				// A null layer entry is skipped, so its blend rate is left unchanged.
				via.motion.TreeLayer layer = _Motion.Layer[(int)layerIndex];
				if ( layer != null )
				{
					layer.BlendRate = controller.LayerWeight;
				}
			}
		}
		#endregion プライベートメソッド

		#region レイヤーウェイト制御クラス
		/// <summary>
		/// 当たり前だけれどレイヤー毎にウェイト制御をするクラス
		/// 楽できます
		/// </summary>
		private class LayerWeightController
		{
			#region プロパティ
			public uint LayerIndex { get; private set; }
			public float LayerWeight { get; private set; }
			public float TargetLayerWeight { get; private set; }
			public bool InterruptFlag { get; private set; }
			public float InterruptLayerWeight { get; private set; }
			#endregion プロパティ

			#region 変数
			/// <summary>
			/// With the default handler the target is always 0, so the layer fades out.
			/// </summary>
			private Func<bool> _UseLayerHandler = () => { return false; };
			#endregion 変数

			#region 公開メソッド
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public LayerWeightController(
				uint index )
			{
				LayerIndex = index;
				LayerWeight = 0.0f;
				TargetLayerWeight = 0.0f;
				InterruptFlag = false;
				InterruptLayerWeight = 0.0f;
			}

			/// <summary>
			/// レイヤーのウェイト制御ハンドラーを設定するよ
			/// 例
			/// Func<bool> handler = () => { return getCharacterStatus().IsLive; };
			/// setUseLayerHandler( handler );
			/// だったらキャラが生存中の時だけ使用レイヤーになる
			/// </summary>
			/// <param name="handler"></param>
			public void setUseLayerHandler(
				Func<bool> handler )
			{
				_UseLayerHandler = handler;
			}

			/// <summary>
			/// レイヤーのウェイト制御ハンドラーを全クリアしてデフォルトに戻すよ
			/// デフォルトだと常に使用していないレイヤーになる
			/// </summary>
			public void clearUseLayerHandler()
			{
				_UseLayerHandler = () => { return false; };
			}

			/// <summary>
			/// 指定したレイヤーに割り込み指示を出すよ
			/// </summary>
			/// <param name="weight">割り込みさせたいレイヤーのウェイト値</param>
			public void requestInterruptLayerWeight( float weight )
			{
				InterruptFlag = true;
				InterruptLayerWeight = weight;
			}

			/// <summary>
			/// ターゲットレイヤーウェイト計算
			/// </summary>
			public void updateTargetLayerWeight()
			{
				// The target is binary: 1 while the handler returns true, 0 otherwise.
				TargetLayerWeight = _UseLayerHandler.Invoke() ? 1.0f : 0.0f;
			}

			/// <summary>
			/// レイヤーウェイトを計算する
			/// </summary>
			public void updateLayerWeight( float speed )
			{
				//ターゲットのレイヤーウェイト値へ近づけるよ
				float calc = speed * via.Application.ElapsedSecond * 60.0f;
				//割り込みリクエストされていたら割り込ませよう
				float target = InterruptFlag ? InterruptLayerWeight : TargetLayerWeight;
				// The interrupt applies to this call only; next frame the target returns to
				// TargetLayerWeight unless the interrupt is requested again.
				InterruptFlag = false; //次のアップデートのためにフラグ消すよ

				//目的値よりも小さければウェイトを上げて目的値を超えないようにリミット
				//そうじゃなければウェイトを下げて目的値を超えないようにリミットだ
				if ( LayerWeight < target )
				{
					// The step is speed × ElapsedSecond × 60, so it equals speed at 60 fps and
					// doubles at 30 fps. With weight 0.9, target 1 and step 0.2, min(1.1, 1) stops
					// the weight at exactly 1 instead of overshooting.
					LayerWeight = via.math.min( LayerWeight + calc, target );
				}
				else
				{
					LayerWeight = via.math.max( LayerWeight - calc, target );
				}
				// The clamp keeps the weight in 0 to 1 even when an interrupt weight lies outside
				// that range; for example, an interrupt weight of 1.5 stops the weight at 1.
				LayerWeight = via.math.clamp( LayerWeight, 0.0f, 1.0f );
			}
			#endregion 公開メソッド
		}
		#endregion 内部クラス定義
	}
}
