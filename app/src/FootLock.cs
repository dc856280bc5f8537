/*
 * Pins each foot of a character to a saved footprint by feeding a two-bone IK target per leg.
 * saveFootPrint records the toe joint's world pose and an offset to the toe–heel midpoint. While
 * IsLock is set for a leg, calc blends the current toe pose toward that footprint by LerpPos and
 * LerpRot, limits yaw drift and leg stretch, and passes the result to the leg's IK2Bone. A per-leg
 * timer started when the lock begins ramps the offset and the stretch limit in over LockStartSec.
 * lateUpdate runs calc for both legs unless IsSelfUpdate is off, in which case the caller must
 * call calc.
 */
using via;
using via.attribute;

namespace app {
/**
FootLock 足のロックを行うビヘイビア
足がロックされたタイミングの位置に足首のTransを保持して保持した位置から一定以上離れない用に制御します。
通過地点から、FootLockの中心まで
*/

[via.attribute.MenuCategory("Behavior/Animation")]
public class FootLock : DoomsBehavior {

  private const int IndexToe = 0;
  private const int IndexHeel = 1;
  /// <summary>
  /// JointArray slots: IndexToe holds the toe joint, IndexHeel its parent, and IndexThigh the joint
  /// three levels above the toe.
  /// </summary>
  private const int IndexThigh = 2;

  public const int R = 0;
  public const int L = 1;

  private static readonly float LockStartSec = 0.2f;
  /// <summary>
  /// LockStartSec is in seconds; LockRotDiffLimit is the yaw in degrees allowed between the
  /// footprint and the current toe.
  /// </summary>
  private static readonly float LockRotDiffLimit = 30f;

  public bool IsActive = true;
  public bool IsSelfUpdate = true;
  public bool IsDebugDraw = true;
  /// <summary>
  /// Share of the IK chain's total length the leg may reach once fully locked with the target far
  /// from the IndexHeel joint.
  /// </summary>
  public float LegLimitRatio = 0.98f; // 足のロック限界値
  [VolatileDataMember, ReadOnly(true)]
  private float[] CurrentLegLimitRatio = new float[2];
  public bool[] IsLock = new bool[2]; // ロック制御 trueでロックする
  private IK2Bone[] FootIK = new IK2Bone[2];
  private Joint[,] JointArray = new Joint[3, 2];

  public bool IsFreeAxisX = false;
  public bool IsFreeAxisY = false;
  public bool IsFreeAxisZ = false;

  /// <summary>
  /// Written only by saveFootPrint, except that the yaw correction in calcHeel can rewrite
  /// FootPrintRot.
  /// </summary>
  public vec3[] FootPrintPos = new vec3[2];
  private Quaternion[] FootPrintRot = new Quaternion[2];
  private vec3[] FootPrintOfs = new vec3[2];
  private TinyTimer[] LockStartTimer = new TinyTimer[]{
    new TinyTimer(),
    new TinyTimer()
  };

  /// <summary>
  /// Per-leg blend weights from 0 (animated pose) to 1 (footprint), written by other code; doStart
  /// zeroes them.
  /// </summary>
  public float[] LerpPos = new float[2];
  public float[] LerpRot = new float[2];

  /// <summary>
  /// Peak height added halfway through a position blend when IsFootLift is set.
  /// </summary>
  public float FootLiftY = 0f;
  public bool IsFootLift = false;

  protected override void doStart() {

    var go = GameObject;
    FootIK[R] = Util.getComponentInChildren<IK2Bone>(go, "IKFootR");
    FootIK[L] = Util.getComponentInChildren<IK2Bone>(go, "IKFootL");

    for (int i = 0; i < 2; i++) {
      LerpPos[i] = 0f;
      LerpRot[i] = 0f;
    }

    uint[] fromHash = new uint[2] { HumanJoint.Hash.R_Toe, HumanJoint.Hash.L_Toe };
    for (int i = 0; i < 2; i++) {
      // A missing toe disables the behaviour and stops setup, so if the right toe is missing the
      // left leg is never filled in.
      var toe = go.Transform.getJointByHash(fromHash[i]);
      if (toe == null) {
        Enabled = false;
        return;
      }
      JointArray[IndexToe,i] = toe;
      var heel = toe.Parent;
      JointArray[IndexHeel,i] = heel;
      var thigh = heel.Parent;
      var ankle = thigh.Parent;
      JointArray[IndexThigh,i] = ankle;
    }

  }

  public override void lateUpdate() {

    if (!IsSelfUpdate) { return; }

    for (int i = 0; i < 2; i++) {
      calc(i);
    }
  }

  public void calc(int id) {

    // An unlocked leg clears its timer and leaves its IK untouched, so the next lock starts the
    // ramp from zero.
    if (!IsLock[id]) {
      LockStartTimer[id].clear();
      return;
    }

    // ロックスタートのタイマー
    if (!LockStartTimer[id].isSet) {
      // The first locked frame only arms the timer; it then advances on later frames until it runs
      // out.
      LockStartTimer[id].set(LockStartSec, false, TinyTimer.Mode.Up);
    }
    else if (!LockStartTimer[id].isOver) {
      LockStartTimer[id].update();
    }

    mat4 original = calcHeel(id, LerpPos[id], LerpRot[id]);
    var pos = MathEx.getPosition(original);
    var rot = MathEx.getRotation(original);
    // With IsFreeAxisY the height comes from an unblended evaluation, so the foot keeps its
    // animated height while x and z stay pinned.
    if (IsFreeAxisY) {
      // Y座標はもとに戻す
      var calced = calcHeel(id, 0f, 0f);
      pos.y = MathEx.getPosition(calced).y;
    }

    FootIK[id].Transition = 1f;
    FootIK[id].Target.Position = pos;
    FootIK[id].Target.Rotation = rot;
    FootIK[id].EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
    FootIK[id].calc();
  }

  // いまの踵の位置をフットプリントにする
  public void saveFootPrint(int id) {
    FootPrintPos[id] = JointArray[IndexToe,id].Position;
    FootPrintRot[id] = JointArray[IndexToe,id].Rotation;
    var endPos = (JointArray[IndexToe,id].Position + JointArray[IndexHeel,id].Position) * 0.5f;
    // The toe–heel midpoint is stored in toe-local space and later serves as the pivot for the
    // blended rotation.
    FootPrintOfs[id] = MathEx.multiply(MathEx.inverse(JointArray[IndexToe,id].WorldMatrix), endPos);
  }

  // 踵の位置を計算する
  private mat4 calcHeel(int id, float ratioPos, float ratioRot) {
    var heel = JointArray[IndexToe,id].WorldMatrix;
    // ratioPos 1 gives the footprint position, 0 the animated toe position, and 0.5 their
    // midpoint.
    var heelPos = FootPrintPos[id] * ratioPos + MathEx.getPosition(heel) * (1f - ratioPos);

    var footPrintRotMat = MathEx.makeMatrixTRS(vec3.Zero, FootPrintRot[id], vec3.One);
    var highticRotMat = MathEx.makeMatrixTRS(vec3.Zero, JointArray[IndexToe,id].Rotation, vec3.One);

    var cFrontTmp = MathEx.getAxisZ(footPrintRotMat);
    var cUpTmp = MathEx.getAxisY(footPrintRotMat);
    var nFrontTmp = MathEx.getAxisZ(highticRotMat);
    var nUpTmp = MathEx.getAxisY(highticRotMat);

    cFrontTmp.y = 0;
    nFrontTmp.y = 0;
    cFrontTmp = MathEx.normalize(cFrontTmp);
    nFrontTmp = MathEx.normalize(nFrontTmp);

    // Yaw difference of the flattened forward axes, wrapped. Beyond ±30° the footprint rotation is
    // turned back: 45° gives a correction of -15° and -50° gives +20°, leaving exactly ±30°, and
    // the change persists so the footprint follows a turning foot.
    var diffRotY = MathEx.xzAngleDeg(cFrontTmp) - MathEx.xzAngleDeg(nFrontTmp);
    diffRotY = MathEx.normalizeDeg(diffRotY);
    if (math.abs(diffRotY) > LockRotDiffLimit) {
      // diff > LockRotDiffLimit
      float corr = -(diffRotY - LockRotDiffLimit);
      if (diffRotY < 0) {
        // diff < -LockRotDiffLimit
        corr = -(diffRotY + LockRotDiffLimit);
      }
      vec3 axis = MathEx.multiplyNormal(MathEx.inverse(FootPrintRot[id]), vec3.AxisY);
      Quaternion z = quaternion.makeRotationAxis(axis, math.deg2rad(corr));
      FootPrintRot[id] = z * FootPrintRot[id];
      footPrintRotMat = MathEx.makeMatrixTRS(vec3.Zero, FootPrintRot[id], vec3.One);
      cFrontTmp = MathEx.getAxisZ(footPrintRotMat);
      cUpTmp = MathEx.getAxisY(footPrintRotMat);
      cFrontTmp.y = 0;
      cFrontTmp = MathEx.normalize(cFrontTmp);
    }

    // The offset grows with the position blend and the lock timer, so it is zero at the moment the
    // lock starts.
    var ofsTmp = FootPrintOfs[id] * ratioPos * LockStartTimer[id].timerRatio; // ロックスタートのタイマーを考慮する
    mat4 itx = MathEx.makeMatrixYZ(nUpTmp, cFrontTmp, heelPos);
    // The pivot in world space, built from a frame with the animated up axis and the footprint
    // forward at the blended position.
    vec3 ofs = MathEx.multiply(itx, ofsTmp);

    vec3 up = vector.lerp(nUpTmp, cUpTmp, ratioRot);
    vec3 front = vector.lerp(MathEx.getAxisZ(highticRotMat), cFrontTmp, ratioRot);
    // Up and forward are blended separately by ratioRot and placed at the pivot; the matrix is
    // then rescaled by the object's local scale.
    heel = MathEx.makeMatrixYZ(up, front, ofs);

    // 現在のスケール値を取得して掛ける補正
    var scale = GameObject.Transform.LocalScale;
    MathEx.setAxisX(ref heel, MathEx.getAxisX(heel) * scale.x);
    MathEx.setAxisY(ref heel, MathEx.getAxisY(heel) * scale.y);
    MathEx.setAxisZ(ref heel, MathEx.getAxisZ(heel) * scale.z);

    // Stepping back by the offset through the rotated matrix makes the rotation turn about the
    // toe–heel midpoint instead of the toe.
    heelPos = MathEx.multiply(heel, -ofsTmp);
    MathEx.setPosition(ref heel, heelPos);

    var heelLocalPos = JointArray[IndexToe,id].LocalPosition;
    var heelLocalRot = JointArray[IndexToe,id].LocalRotation;
    var heelParent = MathEx.makeMatrixTRS(heelLocalPos, heelLocalRot, vec3.One);
    // The toe's own local transform is removed, and the result is the matrix returned as the IK
    // target.
    var heelLocalMatWLDisp = MathEx.inverse(heelParent) * heel;

    // 近接制限
    vec3 toReq2 = MathEx.getPosition(heelLocalMatWLDisp) - JointArray[IndexThigh,id].Position;
    var length2 = MathEx.length(toReq2);
    // 膝の伸びが最大かどうか補正を求める
    vec3 ankle = JointArray[IndexHeel,id].Position;
    vec3 target = MathEx.getPosition(heelLocalMatWLDisp);
    float nankle2heelLocal = MathEx.length(target - ankle);
    float nankle2heelMin = 0.02f; //基準に使用する最小値
    float nankle2heelMax = 0.05f; // 基準に使用する最大値
    // The distance from the IndexHeel joint to the target maps 0.02 to 0 and 0.05 to 1, clamped.
    float clampRatioForLimit = (nankle2heelLocal - nankle2heelMin) / (nankle2heelMax - nankle2heelMin);
    clampRatioForLimit = MathEx.clamp01(clampRatioForLimit);
    
    vec3 toNankle = ankle - JointArray[IndexThigh,id].Position;
    var length3 = MathEx.length(toNankle);

    // XaxisUp時の伸びについて
    float footPrintLimitRatio = LegLimitRatio + (1f - clampRatioForLimit) * (1f - LegLimitRatio);
    footPrintLimitRatio = math.max(footPrintLimitRatio, length3 / FootIK[id].TotalLength);
    footPrintLimitRatio = MathEx.clamp01(footPrintLimitRatio);

    // Blends from 1 down to that limit as the lock timer runs, so the leg may stretch fully at
    // lock start.
    CurrentLegLimitRatio[id] = 1f * (1f - LockStartTimer[id].timerRatio) + footPrintLimitRatio * LockStartTimer[id].timerRatio;

    // タイマーの位置によるロック限界
    var lim = FootIK[id].TotalLength * (CurrentLegLimitRatio[id] + (1f - ratioPos) * (1f - CurrentLegLimitRatio[id]));
    if (length2 >= lim) {
      // The target is pulled back along the direction from the IndexThigh joint until its distance
      // equals lim.
      vec3 bendAxisTmp = toReq2 * (lim / length2);
      var targetPos = JointArray[IndexThigh,id].Position + bendAxisTmp;
      
      vec3 toDir = MathEx.normalize(MathEx.getPosition(heel) - MathEx.getPosition(heelLocalMatWLDisp));
      vec3 toCls = MathEx.normalize(MathEx.getPosition(heel) - targetPos);

      // The target matrix is turned by the angle between the directions from the blended pose's
      // position to the old and new targets, so it stays aimed from that point; the dot product is
      // clamped before acos.
      vec3 cross = vector.cross(toDir, toCls);
      cross = MathEx.normalize(cross);
      float DotValue = vector.dot(toDir, toCls);
      if (DotValue > 1f) {
        DotValue = 1f;
      }
      if (DotValue < -1f) {
        DotValue = -1f;
      }
      float jointAng = (float)math.acosf(DotValue);

      var mRot2Orig1 = MathEx.makeMatrixAxisAnglePosition(cross, jointAng, vec3.Zero);
      heelLocalMatWLDisp = heelLocalMatWLDisp * mRot2Orig1;
      MathEx.setPosition(ref heelLocalMatWLDisp, targetPos);

      // A second turn caps the angle between the reversed leg direction and the direction to the
      // blended pose at 140°, using the matrix X axis from 162° up; if the axis opposes that X
      // axis it is flipped and the angle is taken as 2π minus it.
      float revisionAngleMax = 2.6927938f; // 140deg
      var toLrReqDirX2 = MathEx.normalize(toReq2 * -1);
      var originDirX = MathEx.getPosition(heel) - MathEx.getPosition(heelLocalMatWLDisp);
      originDirX = MathEx.normalize(originDirX);
      var loopcross2 = vector.cross(toLrReqDirX2, originDirX);
      loopcross2 = MathEx.normalize(loopcross2);
      float DotValue2 = vector.dot(toLrReqDirX2, originDirX);
      if (DotValue2 > 1f) { DotValue2 = 1f; }
      if (DotValue2 < -1f) { DotValue2 = -1f; }
      float jointAng2 = (float)math.acosf(DotValue2);
      if (jointAng2 >= 2.8274333f) { loopcross2 = MathEx.getAxisX(heelLocalMatWLDisp); } // 162deg

      var heelLocalMatWLDispAxX = MathEx.getAxisX(heelLocalMatWLDisp);
      if (vector.dot(heelLocalMatWLDispAxX, loopcross2) < 0f) {
        loopcross2 *= -1f;
        jointAng2 = math.PI2 - jointAng2;
      }
      if (jointAng2 > revisionAngleMax) {
        float revisionVal = revisionAngleMax - jointAng2;
        var mRot2Orig = MathEx.makeMatrixAxisAnglePosition(loopcross2, revisionVal, vec3.Zero);
        heelLocalMatWLDisp = heelLocalMatWLDisp * mRot2Orig;
        MathEx.setPosition(ref heelLocalMatWLDisp, targetPos);
      }
      heel = heelParent * heelLocalMatWLDisp;

    }

    if (IsFootLift) {
      var pos = MathEx.getPosition(heelLocalMatWLDisp);
      // The lift is 2·FootLiftY·min(r, 1−r) with r = ratioPos: FootLiftY at 0.5, half of it at
      // 0.25, and zero at both ends.
      var liftHeight = this.FootLiftY * 2f * (ratioPos > 0.5f ? 1f - ratioPos : ratioPos)
      ;      
      pos.y = pos.y + liftHeight;
      MathEx.setPosition(ref heelLocalMatWLDisp, pos);
    }

    return heelLocalMatWLDisp;
  }

}}
