/*
 * Serializable base for per-folder parameters, matched to a scene folder by SceneFolderName when a
 * controller builds its table.
 */
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// シーンフォルダごとのパラメータ情報
    /// ※インスペクタ表示する為の[Serializable]が付いているので、利用する際は必ず継承が必要。
    /// </summary>
    [Serializable]
    public class AsyncSceneFolderParamBase
    {
        [Description("シーンフォルダ名")]
        public string SceneFolderName;
    }
}
