/*
 * Plays facial motions on layer 0 of a target object's Motion and returns to a default face.
 * requestMotionFromMessageSystem starts a motion from a named motion bank and keeps the caller's
 * handle only for looping or stop-at-last motions. update returns to the default face when that
 * handle ends, when layer 0 no longer plays the think component's default ID, or when a
 * non-looping motion reaches its end. The default ID comes from EnemyThinkBase when present,
 * otherwise 0.
 */
using via;
using via.attribute;
using via.motion;
using app;
using via.render;

namespace app
{
	/// <summary>
	/// 子供用汎用顔モーションを設定するスクリプト
	/// </summary>
	///
	[UpdateOrder( 0 )]
	public class FaceMotionReceiver : DoomsBehavior
	{
        /// <summary>
        /// モーションを指定したいGameObject
        /// </summary>
        [DescriptionAttribute( "モーションを指定したいGameObject" )]
		public GameObjectRef TargetObj;
		
		public static readonly string MotionListFacialBasic = "FacialBasic";
		static readonly float FacialInterpFrame = 5;		// フェイシ時の基本モーション上書き補間時間
		static readonly float ToBaseFaceInterpFrame = 5;	// フェイシ終了後に基本モーションへ戻る補間時間
		
		Motion MotionRef;
		Mesh MeshRef;
		EnemyThinkBase ThinkRef;	// デフォルト表情が指定されるようにThinkを覚えておく
		
		MessageSystem.Handle MessageHandle = null;

		/// <summary>
		/// True only from defaultRequest until the next outside motion request; it selects which of
		/// the three branches in update runs.
		/// </summary>
		bool IsDefaultFaceRequested = false;  // デフォルト顔をリクエストしたか

		public override void update()
		{
			if ( ThinkRef == null )
			{
				ThinkRef = GameObject.getComponent<EnemyThinkBase>();
			}
			
			// モーションを取る
			if ( MotionRef == null )
			{
				if ( TargetObj.Target != null )
				{
					MotionRef = TargetObj.Target.getComponent<Motion>();
				}
				else
				{
					MotionRef = GameObject.getComponent<Motion>();
				}
			}
			
			if ( MeshRef == null && TargetObj.Target != null )
			{
				MeshRef = TargetObj.Target.getComponent<Mesh>();
			}
			
			if ( MotionRef == null )
			{
				return;
			}
			
			if ( MotionRef.Layer.Count == 0 )
			{
				return;
			}

			// モーションが終わっていたら(、Thinkで指定されているデフォルト表情を設定する)
			if ( MessageHandle != null )
			{
				if ( MessageHandle.IsEnd() )
				{
					defaultRequest();
				}
			}
			else if ( IsDefaultFaceRequested )
			{
				// デフォルト表情リクエスト中は同じものか調べる
				if ( isDefaultFacialBasicMotionIDChanged() )
				{
					// Re-requests whenever layer 0 plays a different ID than the think component's
					// default. This also covers a default request that did nothing because
					// MotionRef was still missing.
					defaultRequest();
				}
			}
			else
			{
				TreeLayer layer = MotionRef.Layer[0];
				// Only a finished motion that loops neither by wrap mode nor by the layer flag
				// sends the face back to default.
				if ( layer.StateEndOfMotion && layer.WrapMode != WrapMode.Loop && !layer.Loop ) // ループ設定のはおかしい
				{
					defaultRequest();
				}
			}
		}
		
        public void requestMotionFromMessageSystem( string motlistName, uint motID, float startFrame, float interpFrame, bool isForceSet, MessageSystem.Handle handle = null )
		{
			IsDefaultFaceRequested = false;
			
			// Requires TargetObj even when MotionRef came from this object, so without a target no
			// facial motion is set. IsDefaultFaceRequested has already been cleared by then.
			if ( TargetObj.Target == null )
			{
				return;
			}
			
			if ( MotionRef == null )
			{
				return;
			}
			
			if ( MotionRef.Layer.Count == 0 )
			{
				return;
			}
			
			if ( string.IsNullOrEmpty( motlistName ) )
			{
				return;
			}
			
			MotionBank motionBank = MotionRef.findMotionBankByNameHash(via.str.makeHash( motlistName ) );
			if ( motionBank == null )
			{
				return;
			}
			
			TreeLayer layer = MotionRef.Layer[0];

			MotionInfo motionInfo = new MotionInfo();
			if ( MotionRef.getMotionInfo( motionBank.BankID, motID, motionInfo ) )
			{
				// 表情モーション設定.
				float interpFrame_ = (interpFrame < 0) ? FacialInterpFrame : interpFrame;
				MotionRef.changeMotionApp( 0, motionBank.BankID, motID, startFrame, interpFrame_, 1 );

                // Only motions that do not end by themselves keep the handle, so update waits for
                // the message to end. Other motions drop the handle and return to default when
                // they reach their end.
                if ( motionInfo.WrapMode == WrapMode.Loop || motionInfo.WrapMode == WrapMode.StopAtLast )
				{
					MessageHandle = handle;
				}
				else
				{
					MessageHandle = null;
				}

				if ( MeshRef != null )
				{
					MeshRef.LodMode  = LodMode.Common;
					MeshRef.LodLevel = 0;
				}
			}
		}

		/// <summary>
		/// Repeats the reference lookup from update so the initial default face can be requested
		/// before the first update. The mesh is not fetched here, so the LOD steps are skipped at
		/// start.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			if ( ThinkRef == null )
			{
				ThinkRef = GameObject.getComponent<EnemyThinkBase>();
			}

			// モーションを取る
			if ( MotionRef == null )
			{
				if ( TargetObj.Target != null )
				{
					MotionRef = TargetObj.Target.getComponent<Motion>();
				}
				else
				{
					MotionRef = GameObject.getComponent<Motion>();
				}
			}

            // 初期表情設定
            defaultRequest();
		}
		protected override void doOnDisable()
		{
			base.doOnDisable();

			// With the handle dropped, update after re-enabling uses the default-ID or
			// end-of-motion check instead of waiting on the old message.
			MessageHandle = null;
		}

		bool isDefaultFacialBasicMotionIDChanged()
        {
			if ( !IsDefaultFaceRequested )
            {
				return false;
            }

			if ( ThinkRef == null )
			{
				return false;
			}

			if ( MotionRef == null )
            {
				return false;
            }

			if ( MotionRef.Layer.Count == 0 )
            {
				return false;
            }

			if ( MotionRef.Layer[0].MotionID == ThinkRef.defaultFacialBasicMotionID )
            {
				return false;
			}

			return true;
        }

		// デフォルトの表情を設定する
		void defaultRequest()
		{
			MessageHandle = null;
			
			if ( ThinkRef != null && !ThinkRef.isUseDefaultFacialBasicMotion ) // これがfalseならデフォルトの表情は無効にしていたので何もしない
			{
				// The handle is already cleared and IsDefaultFaceRequested stays false, so update
				// falls to the end-of-motion check.
				return;
			}
			
			int motID = 0;
			bool ev = false;
			// ThinkのデフォルトIDを参照
			if ( ThinkRef != null )
			{
				motID = ThinkRef.defaultFacialBasicMotionID;
			}
			
			// リクエスト
			requestMotionFromMessageSystem( MotionListFacialBasic, (uint)motID, 0, ToBaseFaceInterpFrame, ev );
            // Set after the request call because that call always resets the flag to false.
            IsDefaultFaceRequested = true;

            // 同じLODで戦わせると稀に顔が欠ける場合がある。
            // デバック情報見てもMeshのLODは固定になっているので、原因はよく分からないが召喚直後に固定してる。
            if ( MeshRef != null )
			{
				MeshRef.LodMode = LodMode.InVisible;
			}
		}

	}
}
