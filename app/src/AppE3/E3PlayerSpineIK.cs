/*
 * Turns the player's Waist joint so the waist-to-head direction swings toward the camera, scaled
 * by BlendRate. The owner sets Camera, Player and BlendRate before each call to resolve.
 */
using via;
using via.motion;


namespace AppE3
{
    public class E3PlayerSpineIK
    {
        private uint _HipHash = via.str.makeHash("Waist");
        private uint _HeadHash = via.str.makeHash("Head");

        public GameObject Camera { get; set; }
        public GameObject Player { get; set; }
        public float BlendRate { get; set; }

        public void resolve()
        {
            // No camera, no player, or a rate of exactly 0 leaves the skeleton untouched.
            if (Camera == null || Player == null || BlendRate == 0.0f)
            {
                return;
            }
            var hip = Player.Transform.getJointByHash(_HipHash);       // Waist
            var head = Player.Transform.getJointByHash(_HeadHash);     // Head

            // Both joints are required; a missing one skips the turn.
            if (hip != null && head != null)
            {
                // カメラと腰を通る直線を求める
                var start = hip.Position;                               // 腰
                // The shortest arc between the two directions is blended from identity, so e.g.
                // BlendRate 0.5 applies half that turn to the waist and the joints below it in the
                // hierarchy.
                var chestDir = vector.normalize(head.Position - start);     // 腰から頭への方向
                var dir = vector.normalize(Camera.Transform.Position - start); // カメラへの方向

                // カメラ方向へ向くクォータニオンを取得
                var quat = quaternion.makeRotationArc(chestDir, dir);
                // ブレンド率を反映
                quat = quaternion.slerp(Quaternion.Identity, quat, BlendRate);
                // JointにクォータニオンSet
                hip.Rotation = hip.Rotation * quat;
            }
        }
    }
}
