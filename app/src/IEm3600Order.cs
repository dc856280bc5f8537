namespace app;

/// <summary>
/// Order interface of Em3600; its goals reach the order parameters through Em3600Order itself.
/// </summary>
public interface IEm3600Order : IEnemyOrder, ICharacterOrder
{
}
