using app.Collision;
using via;
using via.attribute;
using app;

namespace app
{
/// <summary>
/// ライトの光をコースティクスとして投影するコンポーネント
/// </summary>
public class HandLightCausticsGenerator : DoomsBehavior
{
    [DescriptionAttribute("コースティクス用のライトを持つGameObject"),
        DataMemberAttribute]
    private GameObjectRef CausticsLightObj;

    /// <summary>
    /// 外部から影響を受けて更新要求されているか
    /// </summary>
    private bool IsRequest;

    /// <summary>
    /// ライトの光が当たった水面の位置
    /// </summary>
    private float HeightWaterSurface;

    /// <summary>
    /// 外部からアクセスされるスレッドとライトの更新スレッドの排他処理用ロックオブジェクト
    /// </summary>
    private readonly object LockObject = new object();

    private GameObject CausticsLight;

    private static float MaxRayLength = 10.0f;

/// <summary>
/// ライトの光がコースティクスが生成されるエリアに侵入したことを伝える
/// </summary>
/// <param name="heightWaterSurface">ライトの光が当たった水面の位置</param>
public void notifyEnterCausticsArea(float heightWaterSurface)
{
    // Written from outside the update thread, so the request flag, water height and Enabled are
    // set together under the lock before lateUpdate reads them.
    lock (LockObject)
    {
        IsRequest = true;
        HeightWaterSurface = heightWaterSurface;

        Enabled = true;
    }
}

public void notifyExitCausticsArea()
{
    // 無効に出来るタイミングが少しでもずれると処理が無駄になる可能性があるので、無効判定は lateUpdate() で行う。
}

protected override void doStart()
{
    base.doStart();

    CausticsLight = CausticsLightObj.Target;
}

override public void lateUpdate()
{
    base.lateUpdate();

    if (CausticsLight == null)
    {
        Enabled = false;

        return;
    }

    // A request lasts one frame: with no notify since the last lateUpdate, caustics are hidden and
    // the component disables itself until the next notify.
    if (!IsRequest)
    {
        setEnableCaustics(false);

        Enabled = false;

        return;
    }

    updateCaustics();

    // Cleared after each frame's use, so the caller must notify every frame the beam stays over
    // water.
    IsRequest = false;
}

private void updateCaustics()
{
    // 水面までの距離
    float targetOffsetPosZ = (HeightWaterSurface - GameObject.Transform.Position.y);

    // Z 軸は反転させず、向きに対して逆ベクトルとして扱います。
    vec3 rayVec = -GameObject.Transform.AxisZ;

    // 着弾個所 y = 向きのy値 * Rayの距離 + 視線の始点のy値
    // 水面の高さ = 着弾個所.y

    // 着弾個所 y - 視線の始点のy値 = 向きのy値 * Rayの距離
    // 水面の高さ - 視線の始点のy値 = 向きのy値 * Rayの距離
    // 着弾個所.y - 視線の始点のy値 = 向きのy値 * Rayの距離

    // 水面の高さ - 視線の始点のy値 = 向きのy値 * Rayの距離
    // Rayの距離 = (水面の高さ - 視線の始点のy値) / 向きのy値
    // Rayの距離 = (水面の高さ - 視線の始点のy値) / 向きのy値

    if (rayVec.y * targetOffsetPosZ <= 0.0f) {
        // Product zero or negative means the beam points level or away from the water, e.g. water
        // below (offset -2) while the reversed axis points up (y 0.5).
        setEnableCaustics(false);
        return;
    }

    // 水面までのxyz座標の直線距離を求める。
    // A. v = ベクトル * 縮尺
    // B. v = ベクトル / ベクトルx
    float distanceRate = (targetOffsetPosZ / rayVec.y);
    // Ray length is the vertical offset over the direction's y, e.g. offset -2 and y -0.5 give 4;
    // over 10 counts as out of reach.
    if (distanceRate > MaxRayLength) {
        // ここで Hand Light から水面までの最大距離チェックを行っています。
        setEnableCaustics(false);
        return;
    }
    rayVec *= distanceRate;

    vec3 rayStartPos = GameObject.Transform.Position;
    vec3 rayEndPos = rayStartPos + rayVec;

    // Any vision-filter hit between the light and the water point means the beam is blocked, so no
    // caustics are drawn.
    if (CollisionSystem.Instance.castRay(rayStartPos, rayEndPos, CollisionSystem.Filter.EffectCheckVision, false))
    {
        setEnableCaustics(false);
        return;
    }

    setEnableCaustics(true);

    // 水面法線を求める
    // 水面法線 (0, -1, 0) = : 向きをそのまま反転させると減算で上限杯を超えるので、y値を反転.
    vec3 waterSurfaceNormal = GameObject.Transform.AxisZ;
    // Only y is flipped, so the caustics light keeps the beam's horizontal heading while facing
    // back up from the surface.
    waterSurfaceNormal.y = -waterSurfaceNormal.y;
    mat4 waterSurfaceXYZRot = MathEx.makeMatrixZY(waterSurfaceNormal, vec3.AxisY,new vec3(0,0,0)); //  waterNormalを z, AxisY を y とする行列の作成

    CausticsLight.Transform.Rotation = quaternion.makeRotationMatrix(waterSurfaceXYZRot);
    CausticsLight.Transform.Position = rayEndPos;
}

private void setEnableCaustics(bool isEnable)
{
    // Both update and draw are toggled so a hidden caustics light costs nothing per frame.
    CausticsLight.UpdateSelf = isEnable;
    CausticsLight.DrawSelf = isEnable;
}
}
}
