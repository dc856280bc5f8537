/*
 * Test controller that copies its inspector-edited list of AsyncSceneFolderParamTest entries into
 * the base _Params table during awake, keyed by each entry's SceneFolderName.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// シーンフォルダコントローラのテスト
    /// </summary>
    public class AsyncSceneFolderCtrl_Test : AsyncSceneFolderCtrl
    {
        /*--- メンバー変数 ---*/
        [DataMember]
        //シーンフォルダのパラメータのリスト
        private List<AsyncSceneFolderParamTest> _FolderParams = new List<AsyncSceneFolderParamTest>();

        protected override void entryFolderParams()
        {
            base.entryFolderParams();
            foreach (AsyncSceneFolderParamTest folderParam in _FolderParams)
            {
                // The first entry with a given name wins; later duplicates are logged and skipped.
                // A null SceneFolderName makes ContainsKey throw.
                if (_Params.ContainsKey(folderParam.SceneFolderName))
                {
                    debug.errorLine("同名のシーンフォルダのパラメータあります！正常にパラメータ登録が行われませんでした。[" + folderParam.SceneFolderName + "]");
                    continue;
                }
                _Params.Add(folderParam.SceneFolderName, folderParam);
            }
        }
    }
}
