/*
 * Two small behaviors. One only holds a GameObject and a GameObjectRef for the editor. The other
 * logs an error at start when its serialized Hoge prefab is not Valid.
 */
using via;
using via.attribute;

namespace app
{
    public class TestPrefabRef : via.Behavior
    {
        public via.GameObject Target = null;

        public via.GameObjectRef TargetRef;
    }

    class TestPrefab : Behavior
    {
        [DataMember]
        private via.Prefab Hoge = new via.Prefab();

        override public void start()
        {
            base.start();

            if (!Hoge.Valid)
            {
                debug.errorLine("Not Valid!");
            }
        }
    }
}
