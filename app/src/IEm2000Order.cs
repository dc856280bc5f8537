/*
 * Em2000 command set: enemy and character orders plus one wall break setup call.
 */
using app.AI;

namespace app;

public interface IEm2000Order : IEnemyOrder, ICharacterOrder
{
    void setWallBreakSetInfo(Em2000WallBreakMansionAISetInfo setInfo);
}
