/*
 * Test parameter that adds a GameObject reference to the per-folder name.
 */
using System;
using via;
using via.attribute;


namespace app
{
    [Serializable]
    public class AsyncSceneFolderParamTest : AsyncSceneFolderParamBase
    {
        public GameObjectRef GameObj;
    }
}
