/*
 * Switches the enemy face by enabling exactly one of three mesh parts, using the Mesh cached by
 * EnemyFaceController. The bool overload maps true to the Npc face and false to the Enemy face.
 */
namespace app.Em2000
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em2000/")]
    public class Em2000FaceController : EnemyFaceController
    {
        /// <summary>
        /// The values 0, 1 and 2 index Mesh.PartsEnable, so PartsNo.p001 toggles part 1.
        /// </summary>
        private enum PartsNo : int
        {
            p000,
            p001,
            p002,
        }

        public enum FaceNo : int
        {
            Enemy,
            Npc,
            Blend,
        }

        /// <summary>
        /// Does nothing while no Mesh was found in doAwake. A FaceNo value outside the three cases
        /// leaves all parts as they are.
        /// </summary>
        public void switchFace(FaceNo faceNo)
        {
            if(this.Mesh != null)
            {
                switch(faceNo)
                {
                    case FaceNo.Npc:
                        {
                            Mesh.PartsEnable[(int)PartsNo.p000] = false;
                            Mesh.PartsEnable[(int)PartsNo.p001] = true;
                            Mesh.PartsEnable[(int)PartsNo.p002] = false;
                        }
                        break;
                    case FaceNo.Enemy:
                        {
                            Mesh.PartsEnable[(int)PartsNo.p000] = true;
                            Mesh.PartsEnable[(int)PartsNo.p001] = false;
                            Mesh.PartsEnable[(int)PartsNo.p002] = false;
                        }
                        break;
                    case FaceNo.Blend:
                        {
                            // Blend shows only part 2. Every case writes all three flags, so no
                            // part from an earlier face stays visible.
                            Mesh.PartsEnable[(int)PartsNo.p000] = false;
                            Mesh.PartsEnable[(int)PartsNo.p001] = false;
                            Mesh.PartsEnable[(int)PartsNo.p002] = true;
                        }
                        break;
                    default:
                        break; 
                }
            }
        }

        public void switchFace(bool isNpc)
        {
            if(this.Mesh)
            {
                if(isNpc)
                {
                    this.switchFace(FaceNo.Npc);
                }
                else
                {
                    this.switchFace(FaceNo.Enemy);
                }
            }
        }
    }
}
