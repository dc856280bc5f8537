using via;

namespace app
{
/// <summary>
/// エフェクトプロバイダの基底クラス
/// </summary>
public abstract class EPVBase : via.Behavior
{
}

}
