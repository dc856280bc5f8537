/*
 * Keeps an off-screen navigation icon inside the GUI view for this GameObject's world position.
 * Each open update projects the position to GUI coordinates and raises it by IconAboveY. The
 * result is then clamped into an IconSize margin. When clamping happened, the panel sits at the
 * clamped point and the arrow turns toward the projected point. When it did not, the arrow is
 * fixed at 90 degrees and the vertical placement depends on the sign of the clip-space w.
 */
using via;
using via.attribute;
using via.gui;

namespace app
{
	// グラへC_Interaction(Inv,CS_disp内)のコンポーネント
	[UpdateOrder(60)]
	public class InteractPointGuideFrameOut : MenuBase
	{
		private Panel NaviPanel;
		private Panel ArrowPanel;
		private float rateW;
		private float rateH;

		protected override void onAwake()
		{
			base.onAwake();
			NaviPanel = GUIControl.getObject<Panel>(NaviPath);
			ArrowPanel = GUIControl.getObject<Panel>(ArrowPath);
			// Scale from main-view pixels to GUI pixels, computed once. For example, a GUI width
			// of 1920 over a main view of 3840 gives 0.5.
			rateW = GUIControl.Component.View.ScreenSize.w / SceneManager.MainView.Size.w;
			rateH = GUIControl.Component.View.ScreenSize.h / SceneManager.MainView.Size.h;
		}

		protected override void onOpenUpdate()
		{
			base.onOpenUpdate();
			updatePanel();

			GameObject.DrawSelf = true;
		}

		private void updatePanel()
		{
			vec3 pos;
			float projPosW;
			getUiPos(GameObject.Transform.Position, out pos, out projPosW);

			// The icon is raised by IconAboveY before clamping, while the arrow still aims at the
			// unraised position.
			var toBeAdjustedPos = new vec3(pos.x, pos.y - IconAboveY, 0.0f);

			vec3 adjustedPos;
			bool isAdjusted = adjustUiPos(toBeAdjustedPos, out adjustedPos);

			if (isAdjusted)
			{
				// The vector runs from the clamped point to the projected point. atan2 of it gives
				// the arrow angle: a point straight to the right gives 0 degrees, and one straight
				// below gives 90, since screen y grows downward.
				vec3 vToCenter = pos - adjustedPos;
				float distance = via.math.atan2f(vToCenter.y, vToCenter.x);
				float rotate = via.math.rad2deg(distance);
				ArrowPanel.Rotation = new vec3(0, 0, rotate);
				NaviPanel.Position = adjustedPos;
			}
			else
			{
				ArrowPanel.Rotation = new vec3(0, 0, 90);
				// When nothing was clamped, adjustedPos equals the raised position. A negative w
				// moves the icon to the bottom margin instead.
				if (projPosW >= 0.0f)
				{
					// 下方にワールド位置を見てしまっている場合はUIに対して上にUIを表示させる
					NaviPanel.Position = adjustedPos;
				}
				else
				{
					// ワールド位置がUIの上方向外に外れているならUIに対して下にUIを表示させる
					NaviPanel.Position = new vec3(adjustedPos.x, GUIControl.Component.View.ScreenSize.h - IconSize, 0.0f);
				}
			}
		}

		/// <summary>
		/// Clamps each axis into [IconSize, size − IconSize] separately and reports whether either
		/// axis moved. With a width of 1920, x = 50 becomes 150 and x = 1800 becomes 1770.
		/// </summary>
		private bool adjustUiPos(vec3 originalPos, out vec3 adjustedPos)
		{
			bool isAdjusted = false;
			Size viewSize = GUIControl.Component.View.ScreenSize;

			adjustedPos = originalPos;

			if (adjustedPos.x < IconSize)
			{
				adjustedPos.x = IconSize;
				isAdjusted = true;
			}
			else if (adjustedPos.x > viewSize.w - IconSize)
			{
				adjustedPos.x = viewSize.w - IconSize;
				isAdjusted = true;
			}

			if (adjustedPos.y < IconSize)
			{
				adjustedPos.y = IconSize;
				isAdjusted = true;
			}
			else if (adjustedPos.y > viewSize.h - IconSize)
			{
				adjustedPos.y = viewSize.h - IconSize;
				isAdjusted = true;
			}

			return isAdjusted;
		}

		/// <summary>
		/// Projects with the main camera's view and projection matrices, then maps NDC to main-view
		/// pixels and scales them by rateW/rateH.
		/// </summary>
		private void getUiPos(vec3 worldPos, out vec3 uiPos, out float projPosW)
		{
			// 2DUIの配置位置を返す
			// ※補正用の引数も作っとく。projPosW。wが0以下だと位置を反対側にしたりする用
			projPosW = 0.0f;
			var MyCamera = CameraManager.Instance.mainCamera;
			if (null == MyCamera)
			{
				// With no main camera the result is the origin with w = 0, which lands in the
				// top-left corner after clamping.
				uiPos = new vec3();
			}
			else
			{
				// ワールド座標を同時変換行列で変換、スクリーン座標を取る
				var tmp = new vec4(worldPos, 1);
				var viewMat = MyCamera.ViewMatrix;
				var projMat = MyCamera.ProjectionMatrix;
				var iv4 = vector.transform(tmp, viewMat);
				var ip4 = vector.transform(iv4, projMat);

				projPosW = ip4.w;

				// wが負だとカメラ後方になっているがとれる座標は前方
				// で、w=0は0除算してINF→NaN。
				// 本来はありえない話。
				// カメラで前が見える根拠は、カメラ前方で視野内のつもりの場所へInPlaceSateしている挙動
				// しかしPlayerKeyHelperGroupの表示時より前のプルカとリアライズに問題かあるor掴むマーカーの処理が後で
				// いずれにしてもInplace時でなくプルカやリアライズ時に位置修正が走れば都合が良いかも
				if (ip4.w < 0.0f)
				{
					// Taking the absolute value of w keeps the divide from mirroring x and y. The
					// original sign is already saved in projPosW for updatePanel.
					ip4.w = -ip4.w;
				}
				// Perspective divide, which brings x and y into NDC.
				ip4 *= 1.0f / ip4.w;

				// かなりメイン解像度前提(0.5fを乗じて対応)
				var ndcPos = new vec2((1.0f + ip4.x) / 2.0f * SceneManager.MainView.Size.w, (1.0f - ip4.y) / 2.0f * SceneManager.MainView.Size.h);

				ndcPos.x *= rateW;
				ndcPos.y *= rateH;

				uiPos = new vec3(ndcPos, 0.0f);
			}
		}

		private static readonly string NaviPath = "/main/c_navi";
		private static readonly string ArrowPath = "/main/c_navi/c_arrow";
		private static readonly float IconSize = 150.0f;
		private static readonly float IconAboveY = 120.0f;
	}
}
