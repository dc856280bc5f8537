/*
 * Runs drawGrid from both update and editUpdate, each after its base call, so the grid step
 * happens in play mode and in the editor alike.
 */
using via;
using via.attribute;

namespace app.Develop
{
    public class DebugGridDrawer : via.Behavior
    {
        public float    GridSize    = 1.0f;
        public uint     GridNumX    = 30;
        public uint     GridNumZ    = 30;

        private void drawGrid()
        {
		}
        public override void update()
        {
            base.update();

            drawGrid();
        }
        public override void editUpdate()
        {
            base.editUpdate();

            drawGrid();
        }
	}
}
