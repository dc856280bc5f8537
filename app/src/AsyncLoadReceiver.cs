/*
 * Marks a GameObject as a loadable scene folder. On awake it resolves which Folder that is, then
 * offers standby and active requests for it to the collider behaviors. The folder is located from
 * FolderName, or from the object's own name when FolderName is blank. The search climbs from the
 * object's folder through its parents, looking for a direct child whose path contains the first
 * segment of FolderName. If nothing resolves, the GameObject destroys itself, and every request
 * method returns false when LoadTarget is null. Standby requests go to AsyncLoadManager's wait
 * list, while active requests go to GameManager folder activation.
 */
using System;
using via;
using via.physics;

namespace app
{
    public class AsyncLoadReceiver : Behavior
    {
        #region フィールド＆プロパティ
        [via.attribute.Description("ロード対象になるシーンフォルダー名(空の場合はGameObject名を使用します)")]
        public string FolderName;    // フォルダー名
        public Folder LoadTarget { get; set; }  // ロード対象フォルダー
        /// <summary>
        /// Set by Primary colliders on contact. Secondary colliders consult it on separation so
        /// they do not undo a Primary's request. Standby and deactive separation clear it.
        /// </summary>
        public bool isPrimaryHit { get; set; }  // プライマリにヒットしているかどうか
        /// <summary>
        /// Set to 0 or 1 by AsyncLoadController's remove and add methods, and to 2 by
        /// EnvActivateManager when the folder was not Ready at activation.
        /// </summary>
        public int isActiveList { get; set; }  // アクティブリストに登録しているかどうか
        #endregion


        #region シンクロナスメソッド
        #region ビヘイビア関数
        // --------------------------------------------------------
        // ビヘイビア関数
        // --------------------------------------------------------
        public override void awake()
        {
            // ロード対象フォルダー名の設定
            setTargetFolder();

            // プライマリにヒットしていない
            isPrimaryHit = false;

            // ロード対象フォルダーが見つからなかった場合は削除
            if (LoadTarget == null)
            {
                // Without a target this receiver would never load anything, so its whole
                // GameObject is removed.
                debug.infoLine("みつからなかったよ => " + GameObject.Name);
                GameObject.destroy(GameObject);
            }
        }
        #endregion

        #region スタンバイ処理
        // スタンバイロードを行う
        public virtual bool requestStandby(bool flag)
        {
            if (LoadTarget == null)
            {
                return false;
            }

            if (flag)
            {
                // Returns true even when the wait list already holds this receiver. Only a missing
                // target makes the request fail.
                AsyncLoadManager.Instance.addStandbyWaitList(this);
            }
            else
            {
                AsyncLoadManager.Instance.removeStandbyWaitList(this);
            }

            return true;
        }
        #endregion

        #region アクティブ処理
        // アクティブロードを行う
        public virtual bool requestActive(bool flag, AsyncLoadManager.PriorityEnum priotity = AsyncLoadManager.PriorityEnum.Primary)
        {
            // Both LoadTarget and a live GameManager are required; otherwise the request is
            // rejected with false.
            if (LoadTarget == null || GameManager.Instance == null)
            {
                return false;
            }

            if (flag)
            {
                GameManager.Instance.activateFolder(LoadTarget);
            }
            else
            {
                // Deactivation always passes true as GameManager's second argument.
                GameManager.Instance.deactivateFolder(LoadTarget,true);
            }

            return true;
        }
        #endregion
        #endregion


        #region プライベートメソッド
        #region ロード対象フォルダーの設定
        // --------------------------------------------------------
        // ロード対象フォルダーの設定
        // --------------------------------------------------------
        private void setTargetFolder()
        {
            // ターゲットフォルダー名の設定内容チェック
            if (string.IsNullOrWhiteSpace(FolderName))
            {
                // A blank or whitespace-only FolderName falls back to the object's name, so the
                // name must match a folder in that case.
                FolderName = GameObject.Name;
            }


            // 設定されたターゲットフォルダー名を"/"で区切った配列
            string[] folderArray = FolderName.Split('/');

            // ロード対象フォルダーCurrent = 現在シーンメインフォルダーとする
            Folder target = null;

            // Only the first path segment is searched for. For example, FolderName "Area/Room"
            // looks for a child matching "Area" at each level, from the object's folder up toward
            // the root.
            if (GameObject.Folder != null)
            {
                // "自分が設置されているフォルダー.LoadCollision"を探す
                target = GameObject.Folder;
                while (target != null)
                {
                    Folder hit = findTargetFolder(folderArray[0], target);
                    if (hit != null)
                    {
                        // The climb stops at the first level whose match has no "LoadCollision" in
                        // its path. Matches containing it are passed over, and the search moves to
                        // the parent.
                        if (!hit.Path.Contains("LoadCollision"))
                        {
                            break;
                        }
                    }
                    target = target.Parent;
                }
            }

            // .LoadCollisionフォルダーが見つからなかった
            if (target == null)
            {
                // If the climb runs past the root, the full FolderName is looked up in the main
                // scene instead.
                target = SceneManager.MainScene.findFolder(FolderName);
            }
            else
            {
                // ・.LoadCollisionフォルダーからFolderNameを探してロード対象フォルダーとする
                string path = target.Path + "/" + FolderName;
                // The full FolderName is appended to the level where the climb stopped, and that
                // combined path is resolved in the main scene. It may still resolve to null.
                target = SceneManager.MainScene.findFolder(path);

            }

            LoadTarget = target;
        }

        // --------------------------------------------------------
        // currentフォルダー直下からstrにあたる文字列をもつフォルダー
        // を探し、見つかったフォルダーを返す
        // --------------------------------------------------------
        private Folder findTargetFolder(string str, Folder current)
        {
            foreach (Folder child in current.Folders)
            {
                // A child matches when any '/'-separated segment of its full path equals str, not
                // only its last segment. The first such child is returned.
                string[] parsedPath = child.Path.Split('/');
                foreach (string pathFolderName in parsedPath)
                {
                    if (pathFolderName == str)
                    {
                        return child;
                    }
                }
            }
            return null;
        }
        #endregion
        #endregion
    }
}//namespace
