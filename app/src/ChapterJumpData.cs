/*
 * Places a chapter jump destination: at start it can copy the player's pose, forces a fixed pose
 * for chapter FF030, and registers with GameManager, unregistering on destroy when
 * GameFlowFsmManager exists.
 */
using via;
using via.physics;
using via.motion;

namespace app {
public class ChapterJumpData : Behavior
{
	public string JumpPositionName = "";

	public bool IsGetPlayerPos = false;

	public GameManager.ChapterNo JumpChapter = GameManager.ChapterNo.Chapter1;

	public override void start()
	{
		if( IsGetPlayerPos && GameManager.getPlayer() ) {
			GameObject.Transform.Position = GameManager.getPlayer().Transform.Position;
			GameObject.Transform.Rotation = GameManager.getPlayer().Transform.Rotation;
		}
        // Checked after the player copy, so the fixed FF030 pose wins even when IsGetPlayerPos is
        // set.
        if( JumpChapter == GameManager.ChapterNo.FF030 )
        {
            GameObject.Transform.Position = new vec3( -24.9318f, -1.2622f, 37.3778f );
            GameObject.Transform.Rotation = new Quaternion( 0, 0, 0, 1 );
        }
        
        SingletonBehavior<GameManager>.Instance.addChapterJumpDataDic( this );
	}

	public override void onDestroy()
	{
		if( GameFlowFsmManager.Instance != null ) {
			SingletonBehavior<GameManager>.Instance.removeChapterJumpDataDic( this );
		}
	}
}
}
