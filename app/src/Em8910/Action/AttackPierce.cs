/*
 * Drives a piercing attack that turns the owner toward the target while its motion plays. On
 * entering the motion tag, setupHoming records the starting rotation and a target rotation that
 * swings the world attack direction onto the line to the target's camera joint. Each Run tick,
 * updateAttackHoming blends from the start rotation to that target over HomingTime, then blends
 * back over BackToOriginalRotTime once homing is no longer allowed. The action ends itself when
 * fewer than 20 motion frames remain.
 */
using via;

namespace app.Em8910.Action {
  //AttackPierce
  public class AttackPierce : Base {
    /// <summary>
    /// Rotation reached at the end of homing; it is where the forward blend ends and where the
    /// return blend starts.
    /// </summary>
    private Quaternion HomingTargetRot;
    private Quaternion AttackStartRot;

    public override int ID {
      get { return ActionID.AttackPierce;}
    }
    public override int Category {get {return app.Enemy.Action.Category.Attack;}}
    public override bool isPermitToNext(ActionCode next) {
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("AttackPierce"),
        Tag.AttackPierce,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackPierce);
      // Local (0,0,5) is the owner's forward axis; it is turned into a unit world direction before
      // homing is set up.
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
        //targetがいなかったら素のアタック
        setupHoming(calculateAttackDirectionWorld(new vec3(0.0f, 0.0f, 5.0f)));
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
        updateAttackHoming();
        //モーションの最終20フレームに入った＝アクション終了
        if (isNearlyMotionEnd(arg.LayerIndex)) {
          isActionEnd = true;
        }
      };
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {
      };
    }

   //追跡開始　攻撃方向はワールド座標系
    protected void setupHoming(vec3 attackDirection) {
      //targetがいなかったら
      if (Target == null) {
        return;
      }
      setupHoming(attackDirection, getTargetCamPosition());
    }

    //追跡開始　攻撃方向はワールド座標系
    protected void setupHoming(vec3 attackDirection, vec3 targetPosition) {
      //targetがいなかったら
      if (Target == null) {
        return;
      }
      // Starting this timer is what opens the forward blend in updateAttackHoming; the early
      // return above leaves it untouched when there is no target.
      HomingTimer.set(HomingTime, false, app.TinyTimer.Mode.Up);
      this.AttackStartRot = Owner.Transform.Rotation;

      // Vector from the owner to the target camera joint; the arc rotation from the attack
      // direction to this vector, composed with the start rotation, gives the facing that aims the
      // attack.
      vec3 attackVec = targetPosition - Owner.Transform.Position;
      //ターゲットの方を向かせるには……この回転の三角関数を計算する必要がある
      this.HomingTargetRot = this.AttackStartRot * quaternion.makeRotationArc(MathEx.normalize(attackDirection), MathEx.normalize(attackVec));
    }

    //追跡更新 攻撃方向はワールド座標系
    protected void updateAttackHoming() {
      //現在の角度
      Quaternion rot = Owner.Transform.Rotation;
      //これだけだと方角転換に時間がかかる。
      //lookAtを作り、指定時間だけ切り替えるオケ。
      if (MyStatus.IsHomingable && HomingTimer.isMove) {
        // On the tick the homing timer finishes, snap to the target rotation and start the return
        // timer, so a later return blend begins from HomingTargetRot.
        if (HomingTimer.checkUpdate(false)) {
          rot = this.HomingTargetRot;
          //開始の時間を追跡の時間に合わせる
          this.BackToOriginalRotTimer.set(BackToOriginalRotTime, false, app.TinyTimer.Mode.Up);
        } else {
          // Example: at a timer ratio of 0.5 the owner faces halfway along the arc between the
          // start and target rotations.
          rot = quaternion.slerp(this.AttackStartRot, this.HomingTargetRot, HomingTimer.timerRatio);
        }
      } else if(!MyStatus.IsHomingable && BackToOriginalRotTimer.isMove) { //戻しは別タイマー
        if (BackToOriginalRotTimer.checkUpdate(false)) {
          rot = this.AttackStartRot;
        } else {
          rot = quaternion.slerp(this.HomingTargetRot, this.AttackStartRot, BackToOriginalRotTimer.timerRatio);
        }
      }
      // When neither branch runs, rot still holds the current rotation, so this write leaves the
      // facing unchanged.
      Owner.Transform.Rotation = rot;
    }

    //攻撃方向のワールド座標系変換。
    //ホーミング追跡しない技では変換しない。ホーミングありの技で呼び出す。
    protected vec3 calculateAttackDirectionWorld(vec3 attackDirectionLocal) {
      //自分自身のモデル行列
      var matrix = MathEx.makeMatrixTRS(Owner.Transform.Position, Owner.Transform.Rotation, vec3.One);
        //攻撃方向(ローカル）をワールドに変換
      var attackDirection = MathEx.transformNormal(MathEx.normalize(attackDirectionLocal), matrix);
      //整える
      //ちゃんと長さの入力値を尊重して、ぴったり計算する
      vec3 vec = attackDirection * MathEx.length(attackDirectionLocal);
      // Scaling by the input length and then normalizing yields a unit vector; for example,
      // (0,0,5) on an unrotated owner gives (0,0,1).
      return MathEx.normalize(vec);
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint AttackPierce = MotionDelegate.makeHash("AttackPierce");
    }

    private float HomingTime = 0.25f;
    private TinyTimer HomingTimer = new TinyTimer();
    private TinyTimer BackToOriginalRotTimer = new TinyTimer();
    private float BackToOriginalRotTime = 1.0f; //この時間のうちに追跡なしの向きに戻す
  } //end class AttackPierce
}
