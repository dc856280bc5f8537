/*
 * Declares a static math surface for the via namespace: float constants, two enums and a large set
 * of overloaded methods whose bodies are supplied by the runtime through
 * MethodImplOptions.InternalCall rather than written in C#. Callers reach scalar helpers, float
 * and double transcendental functions, clamping, classification and screen/world projection
 * directly on math, while the nested legacy class groups vec3, vec4 and mat4 routines. No fields
 * other than constants exist, so these declarations impose no call order or shared state. Which
 * overload runs is decided entirely by C# overload resolution on the argument types.
 */
using System.Runtime.CompilerServices;

namespace via {
/// <summary>
/// C# is case-sensitive, so via.math and System.Math are distinct types, and a file importing both
/// namespaces resolves math and Math separately.
/// </summary>
public static class math {
    /// <summary>
    /// π rounded to the nearest float. As a const it is copied into calling assemblies at compile
    /// time, so changing it means recompiling every assembly that uses it.
    /// </summary>
    public const float PI = 3.1415927f;
    /// <summary>
    /// Equals 2 × PI exactly, because doubling a float only shifts its exponent: 3.1415927f × 2
    /// gives 6.2831855f.
    /// </summary>
    public const float PI2 = 6.2831855f;
    /// <summary>
    /// Equals PI / 2 exactly, for the same reason as PI2; halving again gives PIDIV4 below.
    /// </summary>
    public const float PIDIV2 = 1.5707964f;
    public const float PIDIV4 = 0.7853982f;
    /// <summary>
    /// Reciprocal of π, so x * DIVPI can stand in for x / PI. Worked example: PIDIV2 * DIVPI ≈ 0.5,
    /// and DIVPI × 180 ≈ 57.29578, the number of degrees in one radian.
    /// </summary>
    public const float DIVPI = 0.31830987f;
    /// <summary>
    /// Aliases carrying the same values as PI and PIDIV2, so either spelling yields identical
    /// constants.
    /// </summary>
    public const float Pi = PI;
    public const float halfPI = PIDIV2;

    /// <summary>
    /// Float machine epsilon, 2^-23: the gap between 1.0f and the next larger float. It is far
    /// larger than System.Single.Epsilon (about 1.4E-45, the smallest subnormal), so the two are
    /// not interchangeable in tolerance tests.
    /// </summary>
    public const float Epsilon = 1.1920929E-07f;
    /// <summary>
    /// Epsilon squared, 2^-46 ≈ 1.42108547E-14, for comparing squared lengths without taking a
    /// root: any non-negative length below Epsilon has a square below EpsilonSq.
    /// </summary>
    public const float EpsilonSq = 1.42108547E-14f;

    /// <summary>
    /// Category type returned by fp_classify. Members take implicit values 0 to 5 in declaration
    /// order (Infinite = 0, Zero = 4, Unknown = 5), so inserting or reordering members changes the
    /// integer each name carries.
    /// </summary>
    [via.attribute.NativeType]
    public enum FpClassify {
        Infinite,
        Nan,
        Normal,
        SubNormal,
        Zero,
        Unknown
    }

    /// <summary>
    /// Six members, one for each ordering of three axes, numbered 0 (XYZ) to 5 (XZY) by declaration
    /// order; reordering them changes those numbers just as for FpClassify.
    /// </summary>
    [via.attribute.NativeType]
    public enum RotationOrder {
        XYZ,
        YZX,
        ZXY,
        ZYX,
        YXZ,
        XZY
    }

    /// <summary>
    /// Takes uint, so a negative int variable cannot be passed without an explicit cast, since int
    /// has no implicit conversion to uint; a non-negative int constant converts implicitly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool isPower2(uint value);

    /// <summary>
    /// The max and min families overload on each primitive type so the result keeps the argument
    /// type. With two chars this overload binds and returns char rather than int, and two bytes
    /// bind to the byte overload; mixing a short and an int selects the int overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern char max(char a, char b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern byte max(byte a, byte b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern sbyte max(sbyte a, sbyte b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern ushort max(ushort a, ushort b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern short max(short a, short b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint max(uint a, uint b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern int max(int a, int b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern ulong max(ulong a, ulong b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern long max(long a, long b);

    /// <summary>
    /// Literal suffixes matter: 1.0 is double and 1.0f float, so max(x, 1.0) on a float x widens x
    /// and binds to the double overload, returning double.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float max(float a, float b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double max(double a, double b);

    /// <summary>
    /// Mirrors the max set overload for overload, so the same binding rules apply.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern char min(char a, char b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern byte min(byte a, byte b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern sbyte min(sbyte a, sbyte b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern ushort min(ushort a, ushort b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern short min(short a, short b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint min(uint a, uint b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern int min(int a, int b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern ulong min(ulong a, ulong b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern long min(long a, long b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float min(float a, float b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double min(double a, double b);

    /// <summary>
    /// Only signed overloads exist. A uint argument binds to long, because uint converts implicitly
    /// to long but not to int, and long beats float as a target; a ulong binds to float.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float sign(float v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double sign(double v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern int sign(int v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern long sign(long v);

    /// <summary>
    /// A scalar overload plus vec2 to vec4 and Float2 to Float4 overloads; the argument type alone
    /// picks one, and an int argument binds to the float overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float deg2rad(float deg);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec2 deg2rad(vec2 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec3 deg2rad(vec3 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec4 deg2rad(vec4 v);

    /// <summary>
    /// The Float2 to Float4 overloads sit beside the vec2 to vec4 ones; a value of one family
    /// reaches the other family's overload only if a conversion between the two is defined.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Float2 deg2rad(Float2 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Float3 deg2rad(Float3 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Float4 deg2rad(Float4 v);

    /// <summary>
    /// Companion of deg2rad with the identical set of argument types, so a value can pass through
    /// both without changing type.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float rad2deg(float rad);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec2 rad2deg(vec2 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec3 rad2deg(vec3 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec4 rad2deg(vec4 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Float2 rad2deg(Float2 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Float3 rad2deg(Float3 v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Float4 rad2deg(Float4 v);

    /// <summary>
    /// Only signed int and long integer overloads exist; a short or byte argument widens to int and
    /// the result comes back as int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern int abs(int v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern long abs(long v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float abs(float v);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double abs(double v);

    /// <summary>
    /// fabs accepts only double and fabsf only float, so fabs on a float widens it and returns
    /// double, unlike abs(float).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double fabs(double f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float fabsf(float f);

    /// <summary>
    /// madd, nmadd, msub and nmsub each take three operands a, b, c in double and float forms; all
    /// three share one type, so a reordered argument list compiles without complaint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double madd(double a, double b, double c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float madd(float a, float b, float c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double nmadd(double a, double b, double c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float nmadd(float a, float b, float c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double msub(double a, double b, double c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float msub(float a, float b, float c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double nmsub(double a, double b, double c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float nmsub(float a, float b, float c);

    /// <summary>
    /// Only a float form exists, so double arguments do not compile without a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float fsels(float f, float a, float b);

    /// <summary>
    /// float and double forms; an int argument binds to the float one, since float is a better
    /// conversion target than double.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float rcp(float a);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double rcp(double a);

    /// <summary>
    /// Float only; t comes third, after both endpoints, and double arguments need an explicit cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float lerp(float a, float b, float t);

    /// <summary>
    /// Each transcendental from here on has a float overload, a double overload and, every one
    /// except log2, an f-suffixed float-only name. sqrt(2) with an int picks the float overload
    /// because float beats double as a conversion target.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float sqrt(float a);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double sqrt(double a);

    /// <summary>
    /// sqrtf accepts only float, so a double argument needs an explicit cast, unlike sqrt, which
    /// has a double overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float sqrtf(float a);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float sin(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double sin(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float sinf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float sinh(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double sinh(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float sinhf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float asin(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double asin(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float asinf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float cos(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double cos(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float cosf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float cosh(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double cosh(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float coshf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float acos(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double acos(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float acosf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float tan(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double tan(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float tanf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float tanh(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double tanh(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float tanhf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float atan(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double atan(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float atanf(float x);

    /// <summary>
    /// y comes before x in all three atan2 forms; both have the same type, so swapping them
    /// compiles silently.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float atan2(float y, float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double atan2(double y, double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float atan2f(float y, float x);

    /// <summary>
    /// exp, log and log10 follow the same three-name pattern; a double literal such as 2.0 binds to
    /// the double overload and returns double.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float exp(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double exp(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float expf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float log(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double log(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float logf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float log10(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double log10(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float log10f(float x);

    /// <summary>
    /// log2 is the one function in this group with no f-suffixed float-only name.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float log2(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double log2(double x);

    /// <summary>
    /// Four overloads split on precision and on whether the exponent is int. pow(2f, 3) binds to
    /// pow(float, int) since int is an exact match; pow(2, 3) with two ints also lands there, as
    /// float beats double; pow(2f, 3.0) binds to pow(double, double).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float pow(float x, float y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float pow(float x, int y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double pow(double x, double y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double pow(double x, int y);

    /// <summary>
    /// Float-only, so an int exponent is converted to float here instead of selecting one of the
    /// int-exponent overloads.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float powf(float x, float y);

    /// <summary>
    /// ceil and floor return the floating type, not an integer, so using the result as an index
    /// requires an explicit conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float ceil(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double ceil(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float ceilf(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float floor(float x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double floor(double x);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float floorf(float x);

    /// <summary>
    /// fmod and fmodf follow the same float, double and f-suffix pattern, with the dividend x first
    /// and the divisor y second.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float fmod(float x, float y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double fmod(double x, double y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float fmodf(float x, float y);

    /// <summary>
    /// Every clamp overload takes the value first, then the lower bound, then the upper bound. All
    /// three share one type, so swapped bounds compile silently; a byte value with int bounds
    /// selects the int overload and returns int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern sbyte clamp(sbyte source_value, sbyte min_value, sbyte max_value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern byte clamp(byte source_value, byte min_value, byte max_value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern short clamp(short source_value, short min_value, short max_value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern ushort clamp(ushort source_value, ushort min_value, ushort max_value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern int clamp(int source_value, int min_value, int max_value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint clamp(uint source_value, uint min_value, uint max_value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern long clamp(long source_value, long min_value, long max_value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern ulong clamp(ulong source_value, ulong min_value, ulong max_value);

    /// <summary>
    /// clamp(x, 0, 1) on a float x binds here, because the int literals convert to float; with a
    /// double x it binds to the double overload instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float clamp(float source_value, float min_value, float max_value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern double clamp(double source_value, double min_value, double max_value);

    /// <summary>
    /// A float argument picks the float overload exactly, so it is not widened to double before
    /// classification.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern FpClassify fp_classify(float f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern FpClassify fp_classify(double f);

    /// <summary>
    /// is_infinite, is_finite, is_nan and is_zero each come as a float and double pair returning
    /// bool, which can go straight into a condition, unlike the uint results in legacy.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool is_infinite(float f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool is_infinite(double f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool is_finite(float f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool is_finite(double f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool is_nan(float f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool is_nan(double f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool is_zero(float f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool is_zero(double f);

    /// <summary>
    /// Both overloads return uint even for a ulong input. An int constant such as 8 binds to the
    /// uint overload, while a negative int or any long needs a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint bit_scan_forward(uint n);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint bit_scan_forward(ulong n);

    /// <summary>
    /// Each projection function has a Rect and a Size overload. The two screen-to-world functions
    /// take proj before view, whereas worldPos2ScreenPos takes view before proj; all are mat4, so
    /// swapped matrices compile without error.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Ray screenPos2Ray(vec2 screenPos, mat4 proj, mat4 view, Rect viewport);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Ray screenPos2Ray(vec2 screenPos, mat4 proj, mat4 view, Size size);

    /// <summary>
    /// Same matrix order as screenPos2Ray: proj first, then view.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec3 screenPos2WorldPos(vec2 screenPos, mat4 proj, mat4 view, Rect viewport);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec3 screenPos2WorldPos(vec2 screenPos, mat4 proj, mat4 view, Size size);

    /// <summary>
    /// Order here is view, then proj, the reverse of the two screen-to-world functions above.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec2 worldPos2ScreenPos(vec3 worldPos, mat4 view, mat4 proj, Rect viewport);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern vec2 worldPos2ScreenPos(vec3 worldPos, mat4 view, mat4 proj, Size size);

    /// <summary>
    /// Nested static class reached as math.legacy; most of its methods take vec3, vec4 or mat4, and
    /// many report comparisons as uint rather than bool.
    /// </summary>
    public static class legacy {

        /// <summary>
        /// FlgUseAssert and ClassName come first, then six flag and message pairs from LV1 to LV6.
        /// No parameter is optional and the pairs are positional, so named arguments keep each flag
        /// aligned with its message.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void outputNgCheckResult(bool FlgUseAssert, string ClassName, bool FlgNgLV1, string MsgLV1, bool FlgNgLV2, string MsgLV2, bool FlgNgLV3, string MsgLV3, bool FlgNgLV4, string MsgLV4, bool FlgNgLV5, string MsgLV5, bool FlgNgLV6, string MsgLV6);

        /// <summary>
        /// out_ is ref rather than out, so the variable passed must be definitely assigned before
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void calcVec3Dot(ref vec3 out_, vec3 vec0, vec3 vec1);

        /// <summary>
        /// This overload returns vec3, not float; calcVec3DotScalar is the dot form that yields a
        /// float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3Dot(vec3 vec0, vec3 vec1);

        /// <summary>
        /// Differs from the three-argument ref overload only by the trailing uint id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void calcVec3Dot(ref vec3 out_, vec3 vec0, vec3 vec1, uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float calcVec3DotScalar(vec3 vec0, vec3 vec1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3DotByMatrixLine3(vec3 vec, mat4 mat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3CrossXZ(vec3 v0, vec3 v1);

        /// <summary>
        /// calcVec3LengthSq, calcVec3Length and calcVec3LengthReciprocal return vec3 rather than
        /// float; calcVec3LengthReciprocalByScalar returns float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3LengthSq(vec3 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3Length(vec3 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3LengthReciprocal(vec3 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float calcVec3LengthReciprocalByScalar(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3MAdd(vec3 _base, vec3 _mul, vec3 _add);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3NMSub(vec3 _base, vec3 _mul, vec3 _sub);

        /// <summary>
        /// Both operands are vec3, so dividing by a scalar requires turning that scalar into a vec3
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3Div(vec3 v0, vec3 v1);

        /// <summary>
        /// Three-output overload whose outputs start with DestLenR4, whereas the four-output
        /// overload below starts with DestLen4. Every output is ref vec3, so moving a call between
        /// overloads without reordering variables puts results in the wrong slots with no compile
        /// error; each ref argument must be assigned beforehand.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void calcVec3Info(vec3 SrcVec, ref vec3 DestLenR4, ref vec3 DestLenSq4, ref vec3 DestVecN);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void calcVec3Info(vec3 SrcVec, ref vec3 DestLen4, ref vec3 DestLenR4, ref vec3 DestLenSq4, ref vec3 DestVecN);

        /// <summary>
        /// Same output order as the four-output calcVec3Info, with an extra by-value vec3
        /// LenZeroOutputLenN at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void calcVec3InfoSafe(vec3 SrcVec, ref vec3 DestLen4, ref vec3 DestLenR4, ref vec3 DestLenSq4, ref vec3 DestVecN, vec3 LenZeroOutputLenN);

        /// <summary>
        /// calcVec3MtxTransform returns vec4, while the Pos, Coord and Normal variants return vec3;
        /// in each the vector comes first and the matrix second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcVec3MtxTransform(vec3 v, mat4 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3MtxTransformPos(vec3 v, mat4 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3TotalXYZ(vec3 SrcVec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3MtxTransformCoord(vec3 v, mat4 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 calcVec3MtxTransformNormal(vec3 v, mat4 m);

        /// <summary>
        /// The cmpVec3 All and Any comparisons return uint, which C# will not accept as a
        /// condition, so results must be compared explicitly. Each takes FlgIgnoreW, which the
        /// cmpVec4 family lacks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AllEQ(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AllNE(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AllGT(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AllGE(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AllLT(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AllLE(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AnyEQ(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AnyNE(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AnyGT(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AnyGE(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AnyLT(vec3 v0, vec3 v1, bool FlgIgnoreW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3AnyLE(vec3 v0, vec3 v1, bool FlgIgnoreW);

        /// <summary>
        /// Each DotResult comparison has a float overload and a vec3 overload for its third
        /// argument; a float value such as 0.5f picks the float one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultEQ(vec3 v0, vec3 v1, float CmpParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultEQ(vec3 v0, vec3 v1, vec3 CmpParamXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultNE(vec3 v0, vec3 v1, float CmpParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultNE(vec3 v0, vec3 v1, vec3 CmpParamXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultGT(vec3 v0, vec3 v1, float CmpParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultGT(vec3 v0, vec3 v1, vec3 CmpParamXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultGE(vec3 v0, vec3 v1, float CmpParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultGE(vec3 v0, vec3 v1, vec3 CmpParamXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultLT(vec3 v0, vec3 v1, float CmpParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultLT(vec3 v0, vec3 v1, vec3 CmpParamXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultLE(vec3 v0, vec3 v1, float CmpParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3DotResultLE(vec3 v0, vec3 v1, vec3 CmpParamXYZW);

        /// <summary>
        /// The float parameter named Epsilon is an ordinary caller-supplied argument and does not
        /// default to math.Epsilon.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqEQ(vec3 v, float Epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqEQ(vec3 v, vec3 EpsilonXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqNE(vec3 v, float Epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqNE(vec3 v, vec3 EpsilonXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqGT(vec3 v, float Epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqGT(vec3 v, vec3 EpsilonXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqGE(vec3 v, float Epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqGE(vec3 v, vec3 EpsilonXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqLT(vec3 v, float Epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqLT(vec3 v, vec3 EpsilonXYZW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqLE(vec3 v, float Epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec3LengthSqLE(vec3 v, vec3 EpsilonXYZW);

        /// <summary>
        /// getVec3Splat takes a vector and a uint id, while getVec3Splats takes a single float and
        /// returns a vec3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3Splat(vec3 v, uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3Splats(float param);

        /// <summary>
        /// Takes two source vectors and four uint selectors Perm0 to Perm3, although the result is
        /// a vec3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3Permute(vec3 v0, vec3 v1, uint Perm0, uint Perm1, uint Perm2, uint Perm3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3Sqrt(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3RSqrt(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3LengthReciprocal(vec3 v);

        /// <summary>
        /// getVec3Reciprocal and getVec3ReciprocalSafe share one signature, so the choice between
        /// them is made by name alone; the vec4 group has the same pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3Reciprocal(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3ReciprocalSafe(vec3 v);

        /// <summary>
        /// The MinElement and MaxElement forms return the float value, while the ElementID forms
        /// return a uint position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float getVec3MinElement(vec3 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float getVec3MaxElement(vec3 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint getVec3MinElementID(vec3 vec);

        /// <summary>
        /// Minimize and Maximize take two vectors and return a vec3, unlike MinElement, which
        /// reduces one vector to a float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3Minimize(vec3 v0, vec3 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getVec3Maximize(vec3 v0, vec3 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint getVec3MaxElementID(vec3 vec);

        /// <summary>
        /// One-vector and two-vector forms, both returning bool; epsilon has no default value, so a
        /// value must be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isVec3Empty(vec3 vec, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isVec3Empty(vec3 v0, vec3 v1, float epsilon);

        /// <summary>
        /// Returns bool and takes a tolerance, in contrast to cmpVec3AllEQ, which returns uint and
        /// has no tolerance argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isVec3EQ(vec3 v0, vec3 v1, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 insertVec3ZeroToW(vec3 vec);

        /// <summary>
        /// The vec4 group mirrors the vec3 one: value-returning and ref forms of calcVec4Dot, where
        /// the ref out_ must be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcVec4Dot(vec4 vec0, vec4 vec1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void calcVec4Dot(ref vec4 out_, vec4 vec0, vec4 vec1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void calcVec4Dot(ref vec4 out_, vec4 vec0, vec4 vec1, uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float calcVec4DotScalar(vec4 vec0, vec4 vec1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcVec4LengthSq(vec4 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcVec4Length(vec4 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcVec4LengthReciprocal(vec4 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcVec4MAdd(vec4 _base, vec4 _mul, vec4 _add);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcVec4NMSub(vec4 _base, vec4 _mul, vec4 _sub);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcVec4Div(vec4 v0, vec4 v1);

        /// <summary>
        /// The only vec4 Info form, with four outputs in the order DestLen4, DestLenR4, DestLenSq4,
        /// DestVecN, matching the four-output vec3 overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void calcVec4Info(vec4 SrcVec, ref vec4 DestLen4, ref vec4 DestLenR4, ref vec4 DestLenSq4, ref vec4 DestVecN);

        /// <summary>
        /// Unlike the vec3 comparisons, these take no FlgIgnoreW argument; the results are still
        /// uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AllEQ(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AllNE(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AllGT(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AllGE(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AllLT(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AllLE(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AnyEQ(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AnyNE(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AnyGT(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AnyGE(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AnyLT(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint cmpVec4AnyLE(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4Splat(vec4 v, uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4Splats(float param);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4Sqrt(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4RSqrt(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4Reciprocal(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4ReciprocalSafe(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4Permute(vec4 v0, vec4 v1, uint Perm0, uint Perm1, uint Perm2, uint Perm3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4Minimize(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getVec4Maximize(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float getVec4MinElement(vec4 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float getVec4MaxElement(vec4 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint getVec4MinElementID(vec4 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern uint getVec4MaxElementID(vec4 vec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isVec4Empty(vec4 vec, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isVec4Empty(vec4 v0, vec4 v1, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isVec4EQ(vec4 v0, vec4 v1, float epsilon);

        /// <summary>
        /// getMatrix3x4, getNormalizedMatrix3x3 and getAbsoluteMatrix3x4 each take and return a
        /// full mat4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern mat4 getMatrix3x4(mat4 mat1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern mat4 getNormalizedMatrix3x3(mat4 mat1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern mat4 getAbsoluteMatrix3x4(mat4 mat1);

        /// <summary>
        /// Returns vec4 and takes FlgSplat; getMatrixScaleMaxScalar returns a float and takes no
        /// flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 getMatrixScaleMax(mat4 mat, bool FlgSplat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float getMatrixScaleMaxScalar(mat4 mat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 calcMatrixLineScaleVec4(mat4 mat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern mat4 mulMatrixLineXYZ(mat4 mat, vec3 mul);

        /// <summary>
        /// Takes an explicit tolerance; isMatrixEQ below takes none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isMatrixNearEQ(mat4 m0, mat4 m1, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isMatrixEQ(mat4 m0, mat4 m1);

        /// <summary>
        /// One-matrix and two-matrix forms, both needing an explicit epsilon.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isMatrixEmpty(mat4 mat, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isMatrixEmpty(mat4 matA, mat4 matB, float epsilon);

        /// <summary>
        /// The isNanOrFinite group covers vec3, vec4, mat4 and float, each taking the value first,
        /// then the title and Explanation strings, then FlgEnableAssert. Both strings are
        /// positional and of the same type, so swapping them compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNanOrFiniteVec3(vec3 v, string title, string Explanation, bool FlgEnableAssert);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNanOrFiniteVec4(vec4 v, string title, string Explanation, bool FlgEnableAssert);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNanOrFiniteMatrix(mat4 mat, string title, string Explanation, bool FlgEnableAssert);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNanOrFiniteF32(float f, string title, string Explanation, bool FlgEnableAssert);
    }
}
}
