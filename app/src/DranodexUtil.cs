/*
 * Small helpers for limited uses: one turns the game manager's current chapter into its enum name,
 * and the other sweeps a sphere down through the terrain under a position and returns the unique
 * ID of the first hit that carries an EnvCompartmentSetting.
 */
using app.Collision;
using via;

namespace app
{
    // 限られた用途でしか使わない処理群
    internal class DranodexUtil
    {
        public static string getCurrentChapterName()
        {
            var chapter = SingletonBehavior<GameManager>.Instance.CurrentChapter;
            if (chapter == GameManager.ChapterNo.NoChapter)
            {
                // チャプター取得に失敗したら 3 としておこう
                chapter = GameManager.ChapterNo.Chapter3;
            }

            // Format "G" gives the enum member name, so the NoChapter fallback yields "Chapter3".
            return chapter.ToString("G");
        }

        // プレイヤーの足元の EnvCompartmentSetting の uniqueID を得る
        // @Test
        public static uint getFloorUniqueId(vec3 Pos)
        {
            // パワーアップレールのすぐ近くに床を作ろうとすると拾えないので高めから下してみる
            var cast_root_pos = Pos + vec3.AxisY * 0.5f;
            // The sweep runs from 0.5 above Pos to 4.5 below it; for example, Pos.y = 10 casts
            // from 10.5 down to 5.5.
            var cast_tip_pos = cast_root_pos - vec3.AxisY * 5.0f;

            var results = new System.Collections.Generic.List<CollisionSystem.HitResult>();
            if (SingletonBehavior<CollisionSystem>.Instance.castSphere(0.3f, cast_root_pos, cast_tip_pos, results, CollisionSystem.Filter.TerrainCheckDefault))
            {
                // ヒットしたのうち、EnvCompartmentSetting を保持している最も近いオブジェクトの uniqueID を返そう
                foreach (var result in results)
                {
                    if (result != null && result.GameObject != null)
                    {
                        var comp = result.GameObject.findComponents<app.EnvCompartmentSetting>();
                        if (comp.Length > 0)
                        {
                            // Returns on the first result, in the order castSphere filled the
                            // list, whose object has the component; 0 comes back when nothing was
                            // hit or no hit has the component.
                            return comp[0].UniqueId;
                        }
                    }
                }
            }

            return 0;
        }
    }
}
