/*
 * Provides the ray test that effects use for collision. The base class never hits, and the custom
 * subclass forwards the ray to the CollisionSystem singleton with the EffectCheckDefault filter,
 * then copies back the hit point and normal.
 */
using app;
using app.Collision;

using via;
using via.physics;

namespace app
{
/// <summary>
/// エフェクトのための当たり判定を取るヘルパクラス。
/// </summary>
public class EPVCollisionHelper 
{
    /// <summary>
    /// レイによる当たり判定をとる。
    /// 詳しくはCollisionSystemのcastRayコメントを参照していただきたい。
    /// </summary>
    /// <param name="pos">ワールド座標上の当たり判定開始座標</param>
    /// <param name="direction">ワールド座標上での方向ベクトル</param>
    /// <param name="distance">距離</param>
    /// <param name="collisionPos">(out)当たり判定が当たった座標(当たらなかったら無意味)</param>
    /// <param name="collisionNormal">(out)当たった箇所の法線(当たらなかったら無意味)</param>
    /// <returns>当たったかどうか</returns>
    virtual public bool castRay(vec3 pos, vec3 direction, float distance,out vec3 collisionPos,out vec3 collisionNormal)
    {
        // Out parameters must be assigned before returning; Zero and AxisZ are placeholders that
        // callers ignore when the result is false.
        collisionPos    = vec3.Zero;
        collisionNormal = vec3.AxisZ;
        return false;
    }
}

/// <summary>
/// エフェクトのための当たり判定を取るヘルパクラス。
/// カスタム処理をここに記述。
/// </summary>
public class EPVCollisionHelperCustom : EPVCollisionHelper
{
    public override bool castRay(vec3 pos, vec3 direction, float distance, out vec3 collisionPos, out vec3 collisionNormal)
    {
    
        var result = new CollisionSystem.HitResult();

        //当たりがなければ、無効値を入れて返す
        if (!SingletonBehavior<CollisionSystem>.Instance.castRay(pos, direction, distance, ref result,
            CollisionSystem.Filter.EffectCheckDefault, false))
        {

            // Same placeholder values as the base class, so a miss looks identical whichever
            // helper is in use.
            collisionPos    = vec3.Zero;
            collisionNormal = vec3.AxisZ;
            return false;
        }

        //当たりの情報を登録する
        collisionPos        = result.Position;
        collisionNormal     = result.Normal;

        return true;
    }
}

}
