/*
 * Declares matrix construction, decomposition and query routines for via.mat4 and related types as
 * static extern methods marked InternalCall, so every body is supplied by the host runtime and the
 * managed class holds no fields. Callers pass vectors, quaternions, angles, planes or matrices in
 * and get a value back, and the class declares no setup member. Rotation order shows up two ways:
 * as families of six fixed-order methods named by axis sequence, and as a via.math.RotationOrder
 * argument on makeEuler, makeEulerPos and eulerAngle. View and projection builders come in RH and
 * LH pairs with identical parameter lists, so switching handedness changes only the method name.
 */
namespace via
{

public static class matrix
{
/// <summary>
/// InternalCall binds this declaration to a function the host registers under the same signature;
/// the binding is resolved when the method is invoked, so a missing registration shows up at run
/// time, not at compile time.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeAxisZ(via.vec3 pos, via.vec3 dir);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeInterpolationXY(via.mat4 a, via.mat4 s, float rate);

/// <summary>
/// slerp and lerp share the (m1, m2, rate) signature, so one can replace the other at a call site
/// with no argument changes; the managed side passes rate through untouched and does not clamp it.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 slerp(via.mat4 m1, via.mat4 m2, float rate);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 lerp(via.mat4 m1, via.mat4 m2, float rate);

/// <summary>
/// makeProjection takes two vec4 values, while makeReflection below takes only the plane, so the
/// two are not interchangeable by argument count.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeProjection(via.vec4 plane, via.vec4 dir);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeReflection(via.vec4 plane);

/// <summary>
/// Each of the six eulerAngle* methods returns three angles as a vec3 read from m; the suffix
/// matches the makeRotate* builder with the same letters, e.g. eulerAngleYXZ pairs by name with
/// makeRotateYXZ.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 eulerAngleXYZ(via.mat4 m);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 eulerAngleXZY(via.mat4 m);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 eulerAngleYXZ(via.mat4 m);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 eulerAngleYZX(via.mat4 m);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 eulerAngleZXY(via.mat4 m);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 eulerAngleZYX(via.mat4 m);

/// <summary>
/// rotateQuaternion goes from mat4 to Quaternion, and makeRotateQuaternion further down goes the
/// other way by signature.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.Quaternion rotateQuaternion(via.mat4 m);

/// <summary>
/// The single-axis builders take an angle a, and each SinCos variant instead takes a sine and a
/// cosine as two floats; for a zero angle that means passing sin 0 = 0 and cos 0 = 1, as
/// makeRotateXSinCos(0f, 1f).
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateX(float a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateXSinCos(float sinx, float cosx);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateY(float a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateYSinCos(float siny, float cosy);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateZ(float a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateZSinCos(float sinz, float cosz);

/// <summary>
/// These six take all three angles in one vec3, and the letter order in the name is the only thing
/// that differs among them; makeEuler selects the same choice through its order argument.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateXYZ(via.vec3 v);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateXZY(via.vec3 v);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateYXZ(via.vec3 v);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateYZX(via.vec3 v);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateZXY(via.vec3 v);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateZYX(via.vec3 v);

/// <summary>
/// makeRotateAxis takes the axis as a vec3 and the angle as a separate float.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateAxis(via.vec3 v, float a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotateQuaternion(via.Quaternion q);

/// <summary>
/// makeRotTransQuaternion pairs a rotation quaternion with a translation; makeTRS adds a scale and
/// lists its parameters as translation, rotation, scale.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotTransQuaternion(via.Quaternion q, via.vec3 t);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeTranslate(via.vec3 v);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeScale(via.vec3 v);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeTRS(via.vec3 trans, via.Quaternion rot, via.vec3 scale);

/// <summary>
/// makeRotTransXYZ takes angles first and translation second, both as vec3, so swapping them
/// compiles without error.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeRotTransXYZ(via.vec3 v, via.vec3 trans);

/// <summary>
/// The LookAt pair both take eye, at and up in that order.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeLookAtRH(via.vec3 eye, via.vec3 at, via.vec3 up);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeLookAtLH(via.vec3 eye, via.vec3 at, via.vec3 up);

/// <summary>
/// The Fov variants take near, far, fov, aspect, whereas makePerspectiveRH/LH take w, h first and
/// near, far last; since all are floats, a mixed-up order still compiles.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makePerspectiveFovRH(float near_plane, float far_plane, float fov, float aspect);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makePerspectiveFovLH(float near_plane, float far_plane, float fov, float aspect);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makePerspectiveRH(float w, float h, float near_plane, float far_plane);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makePerspectiveLH(float w, float h, float near_plane, float far_plane);

/// <summary>
/// The ortho builders name their depth bounds zn and zf but otherwise follow the w, h, near, far
/// order of makePerspectiveRH/LH.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeOrthoRH(float w, float h, float zn, float zf);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeOrthoLH(float w, float h, float zn, float zf);

/// <summary>
/// makeFrustum takes six floats ordered left, right, bottom, top, near, far.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeFrustum(float left, float right, float bottom, float top, float nearval, float farval);

/// <summary>
/// The three makeNormal* builders take two axis vectors named in the suffix order plus a position.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeNormalXY(via.vec3 x, via.vec3 y, via.vec3 pos);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeNormalYZ(via.vec3 y, via.vec3 z, via.vec3 pos);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeNormalZX(via.vec3 z, via.vec3 x, via.vec3 pos);

/// <summary>
/// The six make?? builders cover every ordered pair of distinct axes once (ZX, YX, XZ, XY, YZ, ZY):
/// the first letter names the dir vector, the second the up vector, and pos comes last.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeZX(via.vec3 dirZ, via.vec3 upX, via.vec3 pos);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeYX(via.vec3 dirY, via.vec3 upX, via.vec3 pos);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeXZ(via.vec3 dirX, via.vec3 upZ, via.vec3 pos);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeXY(via.vec3 dirX, via.vec3 upY, via.vec3 pos);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeYZ(via.vec3 dirY, via.vec3 upZ, via.vec3 pos);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeZY(via.vec3 dirZ, via.vec3 upY, via.vec3 pos);

/// <summary>
/// makeTranspose3x4 turns a Float3x4 into a mat4, and transpose3x4 below goes from mat4 to
/// Float3x4; the signatures run in opposite directions.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeTranspose3x4(via.Float3x4 t);

/// <summary>
/// inverseFast, inverse and inverse4x3 share the mat4-to-mat4 signature, so the compiler cannot
/// tell a caller which one fits its matrix.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 inverseFast(via.mat4 a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 inverse(via.mat4 a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 inverse4x3(via.mat4 a);

/// <summary>
/// transpose has mat4 and mat3 overloads; the one called is fixed at compile time by the argument's
/// static type.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 transpose(via.mat4 a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat3 transpose(via.mat3 a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.Float3x4 transpose3x4(via.mat4 a);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 orthogonalize(via.mat4 a);

/// <summary>
/// Matrix products are not commutative, so mul(a, b) and mul(b, a) generally differ.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 mul(via.mat4 a, via.mat4 b);

/// <summary>
/// translationPart and scalePart each return a vec3 taken from m.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 translationPart(via.mat4 m);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 scalePart(via.mat4 m);

/// <summary>
/// isNan, isInfinite and isNanOrInfinite are three separate native calls, each returning its own
/// bool.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static bool isNan(via.mat4 m);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static bool isInfinite(via.mat4 m);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static bool isNanOrInfinite(via.mat4 m);

/// <summary>
/// makeEuler requires the order argument, while makeEulerPos defaults it to XYZ.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeEuler(via.vec3 angle, via.math.RotationOrder order);

/// <summary>
/// The XYZ default is compiled into each calling assembly, so makeEulerPos(angle, pos) becomes
/// makeEulerPos(angle, pos, RotationOrder.XYZ) there and keeps that value until the caller is
/// rebuilt.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.mat4 makeEulerPos(via.vec3 angle, via.vec3 pos, via.math.RotationOrder order = via.math.RotationOrder.XYZ);

/// <summary>
/// eulerAngle reads angles back from mat using the order passed in.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.vec3 eulerAngle(via.mat4 mat, via.math.RotationOrder order);
}

}
