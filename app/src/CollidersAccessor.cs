/*
 * Sorts a game object's colliders into three layers (terrain, effect, press) and switches them on
 * and off at three levels: the whole set, one layer, or one collider in a layer. Each level keeps
 * its wanted state apart from the level above, so switching a higher level off and back on
 * restores what lay below it. initialize must run first. Without a Colliders component every other
 * public call returns at once. Any change first clears the Static flag, and update, called each
 * frame, sets Static back on the second call after the last change.
 */
using via.physics;
using System.Collections.Generic;
using via;
using via.attribute;
using app.Collision;

namespace app {
  public class CollidersAccessor {

    /// <summary>
    /// These public values are the type argument of the layer methods and the index into LayerList.
    /// TypeNum sizes the arrays, so a new layer needs a constant below it and a branch in
    /// initialize.
    /// </summary>
    public const int TypeTerrain  = 0; // 地形
    public const int TypeEffect   = 1; // エフェクト
    public const int TypePress    = 2; // プレス床
    private const int TypeNum     = 3;

    /// <summary>
    /// Collision集合
    private via.physics.Colliders Colliders;

    /// <summary>
    /// Colliders一覧
    /// 走査はクラス側で定期走査で切り替え確認
    private LayerStatus[] LayerList;

    /// <summary>
    /// 全体ステータス保管用
    /// </summary>
    private TotalStatus _TotalStatus;

    /// <summary>
    /// Static復元待機中
    /// </summary>
    private bool IsWaitRestoreStatic;

    /// <summary>
    /// Static復元が必要
    /// </summary>
    private bool IsNeedRestoreStatic;


    /// ---------------------------------------------------------------------------
    /// 初期化処理
    /// 最初の1回だけ取得すればいいもの

    /// <summary>
    /// 初期化
    /// </summary>
    public void initialize(via.GameObject obj) {
      
      // Colliders
      Colliders = obj.getComponent<via.physics.Colliders>();

      // ヌルチェック
      if (Colliders == null) {
        // Leaving Colliders null here turns every public method into a no-op, and LayerList and
        // _TotalStatus are never built.
        return; // リターン
      }

      // ステータス用意
      _TotalStatus = new TotalStatus();
      
      // レイヤー作成
      LayerList = new LayerStatus[TypeNum];
      for (int i=0; i<TypeNum; ++i) {
        LayerList[i] = new LayerStatus();
      }

      // コリジョンを走査してレイヤーごとに分類
      for (uint requestNo = Colliders.getCollidersCount(), i = 0; i < requestNo; ++i) {
        var collider  = Colliders.getCollider(i);
        var filterinfo = collider.FilterInfo;

        // A collider on any other layer goes into no list, so this class never switches it.
        var layerNo    = filterinfo.Layer;

        // 情報を作成
        var status       = new ColliderStatus();
        // The collider's Enabled value at this moment becomes its saved state, which is written
        // back whenever its layer is switched on.
        status.Enable    = collider.Enabled;
        status.Collider  = collider;

        // レイヤー番号からレイヤー状態を選択
        if (layerNo == CollisionSystem.Layer.Terrain) {
          LayerList[TypeTerrain].StatusList.Add(status);
        }
        if (layerNo == CollisionSystem.Layer.Effect) {
          LayerList[TypeEffect].StatusList.Add(status);
        }
        if (layerNo == CollisionSystem.Layer.Press) {
          LayerList[TypePress].StatusList.Add(status);
        }
      }
    }

    /// <summary>
    /// 全体の登録オンオフ
    /// レイヤーもこれでオンオフする
    /// </summary>
    /// <param name="flag">true:オン false:オフ</param>
    public void setCollidersEnable(bool flag) {
      
      // ヌルチェック
      if (Colliders == null) {
        return; // リターン
      }

      // 現在のオンオフ状態を確認し、異なっていたら更新作業を行う
      // 同じだったら何もしない
      if (_TotalStatus.Enable == flag) {
        return;
      }

      // 更新前風景
      disableCollidersStatic();

      // オンのときは、リクエスト予約を先に入れてから更新を行う
      if (flag == true) {
        // The whole set is marked on before the loop so that setLayerEnable below passes its
        // whole-set-off check and writes the recorded layer states to the colliders.
        _TotalStatus.Enable = true;
      }

      // これからオンに設定するという状況で
      // 再登録前の状態をレイヤー情報として残すので少し回りくどい
      for (int i=0; i<TypeNum; ++i) {

        // オフになることが明確な場合
        if (flag == false) {
          // 現在オンかどうかを記録
          _TotalStatus.LayerEnable[i] = isLayerEnable(i);
          // Trueだったらリクエスト予約をしておく
          setLayerEnable(i, false);
        }

        // オンになることが明確な場合、記録したオンオフ状態を適用
        else {
          // Each layer gets the state recorded at switch-off or requested while off. Example: the
          // effect layer is on at switch-off, so true is recorded. A later
          // setLayerEnable(TypeEffect, false) while off overwrites it with false, so here the
          // layer stays off.
          setLayerEnable(i, _TotalStatus.LayerEnable[i]);
        }
      }

      // オフのときはリクエスト予約をあとから入れる
      if (flag == false) {
        // Cleared only after the loop, so setLayerEnable(i, false) above still sees the set as on
        // and really switches the colliders off instead of only recording.
        _TotalStatus.Enable = false;
      }
    }

    /// <summary>
    /// 指定レイヤーの登録オンオフ
    /// リクエスト予約を行う
    /// </summary>
    /// <param name="type">対象レイヤー</param>
    /// <param name="flag">true:オン false:オフ</param>
    public void setLayerEnable(int type, bool flag) {
      
      // ヌルチェック
      if (Colliders == null) {
        return; // リターン
      }
      
      // 検索範囲越えチェック
      if (TypeNum <= type) {
        return;
      }

      // 現在のオンオフ状態を確認し、異なっていたら更新作業を行う
      // 同じだったら何もしない
      if (LayerList[type].Enable == flag) {
        // While the whole set is off, every layer is already off. A request matching that state
        // still overwrites the recorded state, which cancels an earlier request to turn the layer
        // on.
        if (_TotalStatus.Enable == false) {
          _TotalStatus.LayerEnable[type] = flag;
        }
        return;
      }

      // 更新前風景
      disableCollidersStatic();
      
      // 全体が機能を殺している場合、全体同期作業となる
      if (_TotalStatus.Enable == false) {
        // With the whole set off, only the wanted state is stored; setCollidersEnable applies it
        // when the set comes back on.
        _TotalStatus.LayerEnable[type] = flag;
        return;
      }

      // そのレイヤーを走査して書き込みを行う
      foreach (var status in LayerList[type].StatusList) {

        // オンオフ情報をコピー
        // ※別々のリストのため[]=だとL値になって書き込まれない
        if (flag == false) {
          // Each collider's own state is saved before it is forced off, so a collider that was
          // already off stays off when the layer is restored.
          status.Enable = status.Collider.Enabled;
          status.Collider.Enabled = false;
        }
        else {
          status.Collider.Enabled = status.Enable;
        }
      }

      // レイヤー情報にも記録しておく
      LayerList[type].Enable = flag;
    }

    /// <summary>
    /// 指定レイヤーが登録オンオフかを確認
    /// </summary>
    /// <param name="type">対象レイヤー</param>
    /// <returns>true:オン false:オフ</returns>
    public bool isLayerEnable(int type) {
      
      // ヌルチェック
      if (Colliders == null) {
        return false; // リターン
      }
      
      // 検索範囲越えチェック
      if (TypeNum <= type) {
        return false;
      }

      return LayerList[type].Enable;
    }

    /// <summary>
    /// 指定レイヤーの指定コリジョンの登録オンオフ
    /// </summary>
    /// <param name="type">対象レイヤー</param>
    /// <param name="index">対象Index</param>
    /// <param name="flag">true:オン false:オフ</param>
    public void setLayerIndexEnable(int type, int index, bool flag) {
      
      // ヌルチェック
      if (Colliders == null) {
        return; // リターン
      }
      
      // 検索範囲越えチェック
      if (TypeNum <= type) {
        return;
      }

      // 更新前風景
      disableCollidersStatic();

      // index is a position in this layer's list, in the order initialize found the colliders.
      var status  = LayerList[type].StatusList[index];
      status.Enable = flag;

      // オンオフ情報をコピー
      // ※別々のリストのため[]=だとL値になって書き込まれない
      if (LayerList[type].Enable) {
        // With the layer off, only the saved state changes; it reaches the collider when the layer
        // is switched on.
        status.Collider.Enabled = flag;
      }
    }


    /// ---------------------------------------------------------------------------
    /// 更新処理

    /// <summary>
    /// 更新処理
    /// </summary>
    public void update() {

      // StaticをオンしてからOffに戻すまでは
      // 登録切り替えもStatic指定を変更してから行わなければいけない
      // 切り替え確定はStatic更新後に行わないといけないので2フレーム発動になる

      // そのため、初回だけ特殊な動作をする

      // 待機中
      if (IsWaitRestoreStatic == true) {
        // The first update after a change only clears the wait, leaving one frame with Static off.
        IsWaitRestoreStatic = false;
        return;
      }

      // Static復元
      if (IsNeedRestoreStatic == true) {
        // The second update restores Static. Another change in between sets the wait again and
        // delays this step.
        Colliders.Static = true;
        IsNeedRestoreStatic = false;
      }
    }
    
    /// ---------------------------------------------------------------------------
    /// ユーティリティ

    /// <summary>
    /// CollidersをStaticでない状態に
    /// </summary>
    private void disableCollidersStatic() {
      // Only the call that actually clears Static sets both flags. Later calls while a restore is
      // pending just renew the wait.
      if (Colliders.Static == true) {
        IsWaitRestoreStatic = true;
        IsNeedRestoreStatic = true;
        Colliders.Static = false;
        return;
      }
      
      // Staticでない状態にしたあとに連続して読んでも
      // IsWaitRestoreStaticで防いでいる
      if (IsNeedRestoreStatic == true) {
        IsWaitRestoreStatic = true;
      }
    }

    //------------------------------------------------------------------
    /// 状態管理用クラス群

    /// <summary>
    /// Collider全体状態管理用クラス
    /// </summary>
    private class TotalStatus {
      /// <summary>
      /// Collider全体オンオフ状態
      /// レイヤー専用処理の場合はオフのまま
      /// </summary>
      public bool Enable = true;

      /// <summary>
      /// Collider全体オフ処理中
      /// オンオフ切り替えの予約を記録しておく領域
      /// </summary>
      public bool[] LayerEnable = new bool[TypeNum];
    }

    /// <summary>
    /// Collider個別状態管理用クラス
    /// </summary>
    private class LayerStatus {
      /// <summary>
      /// レイヤー毎のオンオフ状態
      /// </summary>
      public bool Enable = true;

      /// <summary>
      /// Colliderリスト
      /// </summary>
      public List<ColliderStatus> StatusList =
        new List<ColliderStatus>();
    }
    /// <summary>
    /// Enable is the state the collider should have whenever its layer is on; it can differ from
    /// Collider.Enabled while the layer is off.
    /// </summary>
    private class ColliderStatus {
      /// <summary>
      /// コリジョンオンオフ状態
      /// </summary>
      public bool Enable = true;

      /// <summary>
      /// コリジョン
      /// </summary>
      public Collider Collider;
    }
  }
}
