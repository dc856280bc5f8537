using System;

namespace app
{
    /// <summary>
    /// Directives holder of the Em8000 battle, which the Em3000 think reads besides its own holder;
    /// its directives are Em8000BattleDirective.
    /// </summary>
    [Serializable]
    public class Em8000DirectiveHolder : EnemyBattleDirectivesHolder
    {
    }
}
