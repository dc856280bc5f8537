/*
 * Bends a character's upper body into an attack pose by placing full-body IK hand targets each
 * frame. update reads a blend ratio and a lock-on flag from the sequence controller's attack
 * tracks. lateUpdate turns that ratio into IK: it moves root-local settings into world space and
 * builds a rotation, either from a fixed axis and angle or by aiming at a target through a guide
 * plane or line. It then places the hand targets at the current hand pose rotated by that matrix,
 * blended by the ratio. lateUpdate relies on the joints, effectors and target objects cached by
 * doAwake and doStart, while doEditUpdate lets scene objects edit the guides in the editor.
 */
using System;
using via;
using via.attribute;
using via.motion;

namespace app {
[via.attribute.UpdateOrder(20)]
public class FBIKAttackController : DoomsBehavior {

  /* FBIKAttackController
  攻撃モーションで上半身をイイ感じの角度に持っていくアレです。
  とりあえず振りの攻撃で実装してみましたが、
  こんな感じで使うという例。もっと考えられる。
  
  RotatePos　回転する座標 squatみたいな感じで、足元に置いた方が調整しやすい。
  RotateAxis　回転軸  攻撃の時に腕を振る方向に根元を中心に合わせるのが良い。普通にベクトル。

  Ratio 攻撃モーションのアニメーションフレームか、タイマー的なノードを外から与えてください。
  Targetの指定をすると、手の先がそこに位置するように角度合わせをする、多分。
  */

  private readonly int R = 0;
  /// <summary>
  /// R and L index every two-element array here and match the integer values of HandModeType, so
  /// the hand mode can index these arrays directly.
  /// </summary>
  private readonly int L = 1;

  private IKFullbody IKFullbody;
  /// <summary>
  /// Child objects found by name in doStart; lateUpdate writes the computed hand poses into their
  /// transforms.
  /// </summary>
  private GameObject[] FBIKTargetHand = new GameObject[2];
  private IkJacobian.Effector[] FBIKEffector = new IkJacobian.Effector[2];
  private Joint[] Hand = new Joint[2];

  public bool IsDebugDraw = true;

  /// <summary>
  /// When set, update skips the sequence tracks, so Ratio stays zero unless DebugRatio overrides
  /// it.
  /// </summary>
  public bool IsCancelSequenceRequest = false; // cancel sequence
  public HandModeType HandMode = HandModeType.R;
  public bool IsBothHand = false;

  public AttackModeType AttackMode = AttackModeType.Rotate;
  /// <summary>
  /// RotatePos and RotateAxis are in root-local space; every active frame lateUpdate converts them
  /// into WorldRotatePos and WorldRotateAxis.
  /// </summary>
  public vec3 RotatePos = vec3.AxisY; // rotate pos
  public vec3 RotateAxis = vec3.AxisZ; // rotate axis
  [DynamicBrowsable("isAttackRotate", true)]
  public float RotateDeg = 0; // rotate deg

  [DynamicBrowsable("isAttackTarget", true)]
  public bool IsConstTarget = false;
  /// <summary>
  /// Previous frame's lock-on flag; a false-to-true change makes updateTargetPosition capture
  /// TargetOffset.
  /// </summary>
  private bool IsConstTargetOld = false;
  [DynamicBrowsable("isAttackTarget", true)]
  public vec3 TargetPosition = vec3.Zero; // target position
  [DynamicBrowsable("isAttackTarget", true)]
  private vec3 TargetOffset = vec3.Zero;

  private vec3 WorldRotatePos = vec3.Zero; // rotate pos
  private vec3 WorldRotateAxis = vec3.Zero; // rotate axis

  public GuideModeType GuideMode = GuideModeType.Plane;
  [DynamicBrowsable("isGuidePlane", true)]
  public vec3 GuidePlanePos = new vec3(0, 1, 0); // plane position
  [DynamicBrowsable("isGuidePlane", true)]
  public vec3 GuidePlaneNrm = new vec3(0, 1, 0); // plane normal

  [DynamicBrowsable("isGuideLine", true)]
  public vec3 GuideLinePos0 = new vec3(0, 1, 0); // linePos
  [DynamicBrowsable("isGuideLine", true)]
  public vec3 GuideLinePos1 = new vec3(0, 1, 3);

  /// <summary>
  /// The ...0 guides are the guide settings in world space; the ...1 guides are those guides after
  /// the computed rotation.
  /// </summary>
  private Plane GuidePlane0 = new Plane();

  private Plane GuidePlane1 = new Plane();
 
  private LineSegment GuideLine0 = new LineSegment();
  private LineSegment GuideLine1 = new LineSegment();
  
  [DynamicBrowsable("isGuidePlane", true)]
  public float LimitPlaneDegMin = -45f;
  [DynamicBrowsable("isGuidePlane", true)]
  public float LimitPlaneDegMax = 45f;

  [DynamicBrowsable("isGuideLine", true)]
  public float LimitLineDegXMin = -45f;
  [DynamicBrowsable("isGuideLine", true)]
  public float LimitLineDegXMax = 45f;
  [DynamicBrowsable("isGuideLine", true)]
  public float LimitLineDegYMin = -45f;
  [DynamicBrowsable("isGuideLine", true)]
  public float LimitLineDegYMax = 45f;

  // sequence
  private SequenceController SequenceController;
  /// <summary>
  /// Template handed to the sequence controller so that only tracks of this type are visited.
  /// </summary>
  private SequenceTrackObject.FBIKAttackTrack Track = new SequenceTrackObject.FBIKAttackTrack();
  public float Ratio = 0f;
  /// <summary>
  /// Any value of zero or more replaces the sequence ratio every frame; a negative value leaves the
  /// sequence ratio in use.
  /// </summary>
  public float DebugRatio = -1f;

  [BrowsableAttribute(false), IgnoreDataMember]
  public bool isAttackRotate { get { return AttackMode == AttackModeType.Rotate; } }
  [BrowsableAttribute(false), IgnoreDataMember]
  public bool isAttackTarget { get { return AttackMode == AttackModeType.Target; } }
  [BrowsableAttribute(false), IgnoreDataMember]
  public bool isGuidePlane { get { return GuideMode == GuideModeType.Plane; } }
  [BrowsableAttribute(false), IgnoreDataMember]
  public bool isGuideLine { get { return GuideMode == GuideModeType.Line; } }

  [DynamicBrowsable("isGuidePlane", true)]
  public GameObjectRef DebugGuidePlaneObj;
  [DynamicBrowsable("isGuideLine", true)]
  public GameObjectRef DebugGuideLine0Obj;
  [DynamicBrowsable("isGuideLine", true)]
  public GameObjectRef DebugGuideLine1Obj;
 
  private GameObject _DebugGuidePlaneObj;
  private GameObject _DebugGuideLine0Obj;
  private GameObject _DebugGuideLine1Obj;

  /// <summary>
  /// Objects seen on the previous edit frame; a change snaps the newly picked object to the current
  /// guide values.
  /// </summary>
  private GameObject _DebugGuidePlaneOld;
  private GameObject _DebugGuideLine0Old;
  private GameObject _DebugGuideLine1Old;

  [DynamicBrowsable("isAttackTarget", true)]
  public vec3 DebugTargetOffset = vec3.Zero;

  private vec3 PlaneWorldPos = vec3.Zero;
  private vec3 PlaneWorldNrm = vec3.AxisZ;

  protected override void doAwake() {

    IKFullbody = GameObject.getComponent<IKFullbody>();
    SequenceController = GameObject.getComponent<SequenceController>();
    Hand[R] = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
    Hand[L] = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Hand);
    // Effectors use the same names as the hand joints, so Hand, FBIKEffector and FBIKTargetHand
    // line up by index.
    FBIKEffector[R] = IKFullbody.getEffector("R_Hand");
    FBIKEffector[L] = IKFullbody.getEffector("L_Hand");

  }

  protected override void doStart() {

    FBIKTargetHand[R] = Util.findChild(GameObject, "FBIKTargetHandR");
    FBIKTargetHand[L] = Util.findChild(GameObject, "FBIKTargetHandL");

  }

  public override void update() {

    // Cleared first so that a frame without any weighted track leaves Ratio at zero, and
    // lateUpdate turns the IK off.
    Ratio = 0; // 毎フレームresetする
    IsConstTarget = false;
    if (!IsCancelSequenceRequest) {
      if (SequenceController != null) {
        // Each track with positive weight overwrites Ratio and IsConstTarget, so when several are
        // active the last one visited wins.
        SequenceController.foreachTrackObjAtAllLayers(Track,
          (obj) => {
            if (obj.Weight <= 0) { return; }
            Ratio = obj.Ratio;
            IsConstTarget = obj.IsConstTarget;
          });
      }
    }
    if (DebugRatio >= 0f) { Ratio = DebugRatio; }
  }
  protected override void doEditUpdate() {

    _DebugGuidePlaneObj = DebugGuidePlaneObj.Target;
    _DebugGuideLine0Obj = DebugGuideLine0Obj.Target;
    _DebugGuideLine1Obj = DebugGuideLine1Obj.Target;

    manipulateGuide();
  }

  public override void lateUpdate() {

    // get root's mat
    mat4 rootMat = MathEx.makeMatrixTRS(GameObject.Transform.Position, GameObject.Transform.Rotation, vec3.One);

    // A zero or negative ratio disables the IK and clears the lock-on state, so the next active
    // frame with IsConstTarget starts a fresh capture.
    if (Ratio <= 0) {
      IKFullbody.Enabled = false;
      IsConstTargetOld = false;
      return;
    } else {
      IKFullbody.Enabled = true;
    }

    // multiply Matrix
    updateTargetPosition(rootMat);
    WorldRotatePos = MathEx.multiply(rootMat, RotatePos);
    WorldRotateAxis = MathEx.multiplyNormal(rootMat, RotateAxis);
    WorldRotateAxis = MathEx.normalize(WorldRotateAxis);

    // update Guides
    updateGuide0(rootMat);

    // rotation calc
    mat4 rot = calcRotation();

    // In Line mode this replaces the GuideLine1 that calcRotationTargetLine built from the yaw
    // alone with Guide0 turned by the full rotation.
    updateGuide1(rot);

    // using Rotation
    vec3 handPosOld = Hand[(uint)HandMode].Position;
    Quaternion handRotOld = Hand[(uint)HandMode].Rotation;
    mat4 handMat = Hand[(uint)HandMode].WorldMatrix;
    // The hand's world pose transformed by rot is the fully swung pose; Ratio blends from the
    // animated pose toward it, so 0.5 puts the target halfway.
    mat4 mat = handMat * rot;

    FBIKTargetHand[(uint)HandMode].Transform.Position = vector.lerp(handPosOld, MathEx.getPosition(mat), Ratio);
    FBIKTargetHand[(uint)HandMode].Transform.Rotation = quaternion.lerp(handRotOld, MathEx.getRotation(mat), Ratio);
    FBIKEffector[(uint)HandMode].Attribute = 0x0B;

    // Index of the other hand: R (0) gives 1, L (1) gives 0.
    int subHand = ((int)HandMode + 1) % 2;
    if (IsBothHand) {

      mat4 subHandMat = Hand[subHand].WorldMatrix;
      // invHandMat is the second hand's pose relative to the main hand; applying it to the main
      // target keeps the hands' current spacing and orientation as both swing.
      mat4 invHandMat = subHandMat * MathEx.inverse(handMat);
      mat4 targetMat = MathEx.makeMatrixTRS(
        FBIKTargetHand[(uint)HandMode].Transform.Position,
        FBIKTargetHand[(uint)HandMode].Transform.Rotation,
        vec3.One);
      mat4 targetHandMat = invHandMat * targetMat;

      FBIKTargetHand[subHand].Transform.Position = MathEx.getPosition(targetHandMat);
      FBIKTargetHand[subHand].Transform.Rotation = MathEx.getRotation(targetHandMat);
      FBIKEffector[subHand].Attribute = 0x0B;
    } else {
      FBIKEffector[subHand].Attribute = 0;
    }

  }

  private void updateTargetPosition(mat4 rootMat) {

    // A nonzero DebugTargetOffset is a root-local point that overwrites TargetPosition every
    // frame, before the lock-on logic runs.
    if (DebugTargetOffset != vec3.Zero) {
      TargetPosition = MathEx.multiply(rootMat, DebugTargetOffset);
    }

    if (IsConstTarget) {
      if (!IsConstTargetOld) { // is lockOn start
        // On the first lock-on frame the target is stored in root-local space with a negative z
        // flipped, so a local z of -2 becomes 2.
        TargetOffset = MathEx.multiply(MathEx.inverse(rootMat), TargetPosition);
        if (TargetOffset.z < 0) { TargetOffset.z *= -1; } // 後ろにある場合は反転させる
      } else {
        // On later lock-on frames the stored offset is carried back to world space, so the target
        // follows the root.
        TargetPosition = MathEx.multiply(rootMat, TargetOffset);
      }
    }
    IsConstTargetOld = IsConstTarget;

  }

  private void updateGuide0(mat4 rot) {

    // update Guide
    switch (GuideMode) {
      case GuideModeType.Plane:
      default:
        // The parameter receives the root matrix; unknown guide modes fall through to Plane.
        PlaneWorldNrm = MathEx.multiplyNormal(rot, MathEx.normalize(GuidePlaneNrm));
        PlaneWorldPos = MathEx.multiply(rot, GuidePlanePos);
        GuidePlane0 = new Plane(PlaneWorldNrm, PlaneWorldPos);
        break;
      case GuideModeType.Line:
        GuideLine0.p0 = MathEx.multiply(rot, GuideLinePos0);
        GuideLine0.p1 = MathEx.multiply(rot, GuideLinePos1);
        break;
    }

  }

  private void updateGuide1(mat4 rot) {

    // update Guide
    switch (GuideMode) {
      case GuideModeType.Plane:
      default:
        GuidePlane1 = MathEx.multiply(rot, GuidePlane0);
        break;
      case GuideModeType.Line:
        GuideLine1 = MathEx.multiply(rot, GuideLine0);
        break;
    }

  }

  private mat4 calcRotation() {

    mat4 rot;

    switch (AttackMode) {
      case AttackModeType.Rotate:
      default:

        rot = calcRotationAxis();
        break;
      case AttackModeType.Target:

        rot = calcRotationTarget();
        break;
    }

    return rot;

  }

  private mat4 calcRotationAxis() {

    mat4 rot = MathEx.makeMatrixAxisAnglePosition(WorldRotateAxis, math.deg2rad(RotateDeg), WorldRotatePos);

    return rot;

  }

  private mat4 calcRotationTarget() {

    mat4 rot;

    switch (GuideMode) {
      case GuideModeType.Plane:
      default:
        rot = calcRotationTargetPlane();
        break;
      case GuideModeType.Line:
        rot = calcRotationTargetLine();
        break;
    }

    return rot;

  }

  private mat4 calcRotationTargetPlane() {

    mat4 rot;
    float deg = 0;

    vec3 gNrm = GuidePlane0.Normal;

    // target axis
    vec3 target = new vec3();

    vec3 wrp = WorldRotatePos;
    
    // plane normal & attack axis cross
    vec3 planeXaxis = vector.cross(gNrm, WorldRotateAxis);
    // planeYaxis is (n × a) × n, the rotate axis with its component along the plane normal
    // removed, so the swing turns about a direction that lies in the guide plane.
    vec3 planeYaxis = vector.cross(planeXaxis, gNrm);
    planeYaxis = MathEx.normalize(planeYaxis);

    // matrix
    mat4 planeMat = MathEx.makeMatrixYX(gNrm, planeYaxis, new vec3());

    // target & world pos distance
    float offset = collision.distance(GuidePlane0, wrp);

    target = TargetPosition - wrp;
    // The pivot-to-target vector is moved into that frame, and dropping x keeps only its part
    // perpendicular to the swing axis.
    target = MathEx.multiply(MathEx.inverse(planeMat), target);
 
    // x is 0;
    target.x = 0;

    // calc Deg
    float absOffset = math.fabsf(offset);
    if (absOffset > 0) {
      float tl = MathEx.length(target);
      if (tl <= absOffset) {
        vector.setLength(target, absOffset);
        tl = absOffset;
      }
      // deg holds radians. gtrg points from the pivot straight toward the plane, and deg is the
      // signed angle from it to the target about the frame's X axis.
      vec3 gtrg = vec3.AxisY * offset * -1;
      deg = MathEx.angle(gtrg, target, vec3.AxisX);
      // A target farther than the plane distance has acos(|offset| / length) taken back toward
      // zero: offset 1 and length 2 give 60°, so a target 90° away yields 30°.
      if (tl > absOffset) {
        float cost = absOffset / tl;
        float rad = math.acosf(cost);
        deg += (deg > 0) ? -rad : +rad;
      }
    } else {
      // With the pivot on the plane, the angle from the normal is shifted a quarter turn toward
      // zero so that it is measured from the plane: 120° gives 30° and -120° gives -30°.
      float cost = MathEx.angle(vec3.AxisY, target, vec3.AxisX);
      deg = (cost > 0) ? cost - math.PIDIV2 : cost + math.PIDIV2;
    }

    // limit
    float degMin = math.deg2rad(LimitPlaneDegMin);
    float degMax = math.deg2rad(LimitPlaneDegMax);
    if (deg < degMin) { deg = degMin; }
    if (deg > degMax) { deg = degMax; }

    // The clamped angle turns about planeYaxis through the world pivot.
    rot = MathEx.makeMatrixAxisAnglePosition(planeYaxis, deg, WorldRotatePos);

    return rot;

  }

  private mat4 calcRotationTargetLine() {

    mat4 rot, rotY, rotX;
    float degY = 0;

    vec3 pos = WorldRotatePos;
    vec3 trg = TargetPosition;
    // Yaw stage: the pivot, the target and the guide line are flattened to y = 0, so only the
    // horizontal turn is solved here.
    trg.y = 0;
    pos.y = 0;

    // line to LineSegment 
    vec3 lp0 = GuideLine0.p0;
    vec3 lp1 = GuideLine0.p1;
    lp0.y = 0;
    lp1.y = 0;
    LineSegment lineSegY = new LineSegment(lp0, lp1);
    // Frame with world Y up and Z along the flattened line from its start; the pivot's x in this
    // frame is its signed sideways distance from the line.
    mat4 lineMatY = MathEx.makeMatrixYZ(vec3.AxisY, lineSegY.getDirNoNormalize(), lineSegY.start);
    vec3 lineWorldRotateY = MathEx.multiply(MathEx.inverse(lineMatY), pos);

    float offset = lineWorldRotateY.x;

    // target axis
    vec3 target = new vec3();
    target = trg - pos;


    // calc Deg
    float absOffset = math.fabsf(offset);
    if (absOffset > 0) {
      float tl = MathEx.length(target);
      if (tl <= absOffset) {
        vector.setLength(target, absOffset);
        tl = absOffset;
      }
      // Same tangent correction as the plane case, this time about world Y, with the frame's X
      // axis turned toward the line as the reference.
      vec3 gxaxis = MathEx.getAxisX(lineMatY) * offset * -1;
      degY = MathEx.angle(gxaxis, target, vec3.AxisY);
      if (tl > absOffset) {
        float cost = absOffset / tl;
        float rad = math.acosf(cost);
        degY += (degY > 0) ? -rad : +rad;
      }
    } else {
      // With the pivot on the line, the yaw is simply the angle from the line direction to the
      // target.
      vec3 lineTarget = lineSegY.getDirNoNormalize();
      lineTarget.y = 0;
      degY = MathEx.angle(lineTarget, target, vec3.AxisY);
    }

    // limit
    float degMinY = math.deg2rad(LimitLineDegYMin);
    float degMaxY = math.deg2rad(LimitLineDegYMax);
    if (degY < degMinY) { degY = degMinY; }
    if (degY > degMaxY) { degY = degMaxY; }

    // After clamping to the Y limits, the yaw turns about world Y through the pivot.
    rotY = MathEx.makeMatrixAxisAnglePosition(vec3.AxisY, degY, WorldRotatePos);

    // set GuideLine1!
    GuideLine1 = MathEx.multiply(rotY, GuideLine0);

    // line to LineSegment 
    float degX = 0;

    // line to LineSegment 
    LineSegment lineSegX = GuideLine1;
    // Pitch stage: the yawed line gives a frame with Z along it; the target, the pivot and the
    // line ends move into that frame with x dropped, so the pitch is solved in the line's vertical
    // plane.
    mat4 lineMatX = MathEx.makeMatrixZY(lineSegX.getDirNoNormalize(), vec3.AxisY, lineSegX.start);
    mat4 lineMatXInv = MathEx.inverse(lineMatX);
    vec3 lineXAxis = MathEx.getAxisX(lineMatX);

    // target axis
    vec3 targetX = new vec3();
    targetX = MathEx.multiply(lineMatXInv, TargetPosition);
    vec3 posX = MathEx.multiply(lineMatXInv, WorldRotatePos);
    targetX.x = 0;
    posX.x = 0;

    // line to LineSegment 
    vec3 lxp0 = MathEx.multiply(lineMatXInv, GuideLine1.p0);
    vec3 lxp1 = MathEx.multiply(lineMatXInv, GuideLine1.p1);
    lxp0.x = 0;
    lxp1.x = 0;
    LineSegment lineSegXm = new LineSegment(lxp0, lxp1);
    // Second frame on the projected line; the pivot's y in this frame is its signed height off the
    // line.
    mat4 lineMatXm = MathEx.makeMatrixXZ(vec3.AxisX, lineSegXm.getDirNoNormalize(), lineSegXm.start);
    vec3 lineWorldRotateX = MathEx.multiply(MathEx.inverse(lineMatXm), posX);

    float offsetX = lineWorldRotateX.y;

    // target axis
    vec3 toTargetX = targetX-posX;

    // calc Deg
    float absOffsetX = math.fabsf(offsetX);
    if (absOffsetX > 0) {
      float tl = MathEx.length(toTargetX);
      if (tl <= absOffsetX) {
        vector.setLength(toTargetX, absOffsetX);
        tl = absOffsetX;
      }
      // Same correction again, about X, with the frame's Y axis scaled by -offsetX as the
      // reference.
      vec3 gyaxis = MathEx.getAxisY(lineMatXm) * offsetX * -1;
      degX = MathEx.angle(gyaxis, toTargetX, vec3.AxisX);
      if (tl > absOffsetX) {
        float cost = absOffsetX / tl;
        float rad = math.acosf(cost);
        degX += (degX > 0) ? -rad : +rad;
      }
    } else {

      vec3 lineTarget = lineSegXm.getDirNoNormalize();
      lineTarget.x = 0;
      degX = MathEx.angle(lineTarget, toTargetX, vec3.AxisX);
    }

    // limit
    float degMinX = math.deg2rad(LimitLineDegXMin);
    float degMaxX = math.deg2rad(LimitLineDegXMax);
    if (degX < degMinX) { degX = degMinX; }
    if (degX > degMaxX) { degX = degMaxX; }

    rotX = MathEx.makeMatrixAxisAnglePosition(lineXAxis, degX, WorldRotatePos);

    // The pitch turns about the yawed line frame's X axis through the pivot, and rot applies the
    // yaw together with that pitch.
    rot = rotY * rotX;

    return rot;
  }

  public enum AttackModeType {
    Rotate,
    Target,
  }
  public enum GuideModeType {
    Plane,
    Line,
  }

  public enum Axis
  {
    X,
    Y,
    Z,
  }

  /// <summary>
  /// Cast to array indexes in lateUpdate, so R (0) and L (1) must stay in step with the R and L
  /// fields.
  /// </summary>
  public enum HandModeType {
    R,
    L,
  }

  private void manipulateGuide() {
    
    // get objTransform and set
    if (_DebugGuidePlaneObj != _DebugGuidePlaneOld) {
      if (_DebugGuidePlaneObj) {
        mat4 plane = MathEx.makeMatrixYZ(GuidePlaneNrm, vec3.AxisZ, GuidePlanePos);
        _DebugGuidePlaneObj.Transform.Position = MathEx.getPosition(plane);
        _DebugGuidePlaneObj.Transform.Rotation = MathEx.getRotation(plane);
      }
      // If an object just picked for one guide was the previous object of another guide, it is
      // cleared from that other slot, so one object does not drive two guides.
      if (_DebugGuidePlaneObj == _DebugGuideLine0Old) { _DebugGuideLine0Obj = null; }
      if (_DebugGuidePlaneObj == _DebugGuideLine1Old) { _DebugGuideLine1Obj = null; }
     }
    if (_DebugGuideLine0Obj != _DebugGuideLine0Old) {
      if (_DebugGuideLine0Obj) {
        _DebugGuideLine0Obj.Transform.Position = GuideLinePos0;
        _DebugGuideLine0Obj.Transform.Rotation = Quaternion.Identity;
      }
      if (_DebugGuideLine0Obj == _DebugGuidePlaneOld) { _DebugGuidePlaneObj = null; }
      if (_DebugGuideLine0Obj == _DebugGuideLine1Old) { _DebugGuideLine1Obj = null; }
     }
    if (_DebugGuideLine1Obj != _DebugGuideLine1Old) {
      if (_DebugGuideLine1Obj) {
        _DebugGuideLine1Obj.Transform.Position = GuideLinePos1;
        _DebugGuideLine1Obj.Transform.Rotation = Quaternion.Identity;
      }
      if (_DebugGuideLine1Obj == _DebugGuidePlaneOld) { _DebugGuidePlaneObj = null; }
      if (_DebugGuideLine1Obj == _DebugGuideLine0Old) { _DebugGuideLine0Obj = null; }
    }

    // Remembered for change detection on the next edit frame.
    _DebugGuidePlaneOld = _DebugGuidePlaneObj;
    _DebugGuideLine0Old = _DebugGuideLine0Obj;
    _DebugGuideLine1Old = _DebugGuideLine1Obj;

    // get objTransform and set
    if (_DebugGuidePlaneObj != null) {
      // Assigned objects then write back every edit frame: the plane takes the object's local
      // position and local Y axis, and the line ends take world positions.
      vec3 p = _DebugGuidePlaneObj.Transform.LocalPosition;
      Quaternion r = _DebugGuidePlaneObj.Transform.LocalRotation;
      mat4 plane = MathEx.makeMatrixTRS(p, r, vec3.One);
      GuidePlanePos = MathEx.getPosition(plane);
      GuidePlaneNrm = MathEx.getAxisY(plane);
     }
    if (_DebugGuideLine0Obj != null) {
      vec3 p = _DebugGuideLine0Obj.Transform.Position;
      GuideLinePos0 = p;
    }
    if (_DebugGuideLine1Obj != null) {
      vec3 p = _DebugGuideLine1Obj.Transform.Position;
      GuideLinePos1 = p;
    }
  }

}}
