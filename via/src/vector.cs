/*
 * Declares a static table of vector math operations over vec2, vec3 and vec4, each an extern
 * internal call with no managed body, so results, precision and the handling of zero, NaN or
 * infinite input are decided by the host runtime. Most operations have one overload per width,
 * picked at compile time from the static argument types. Some exist only for certain widths, and a
 * few mix widths or take matrix or Quaternion arguments in ways that change the result type. Each
 * name and signature has to keep matching the runtime's native binding.
 */
using System.Runtime.CompilerServices;

namespace via
{
    public static class vector
	{ 
        /// <summary>
        /// Only vec3 has a polarLerp overload; unlike lerp, there is no vec2 or vec4 form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 polarLerp(vec3 v0, vec3 v1, float t);

        /// <summary>
        /// The float-epsilon overloads take one scalar tolerance, while those with a vector epsilon
        /// take one value per component, at the same width as the vectors compared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool equals(vec2 v0, vec2 v1, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool equals(vec2 v0, vec2 v1, vec2 epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool equals(vec3 v0, vec3 v1, float epsilon);

        /// <summary>
        /// Uses the engine's default tolerance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool equals(vec3 v0, vec3 v1);

        /// <summary>
        /// Among the equals overloads only vec3 has a tolerance-free form, so vec2 and vec4 callers
        /// must always pass an epsilon.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool equals(vec3 v0, vec3 v1, vec3 epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool equals(vec4 v0, vec4 v1, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool equals(vec4 v0, vec4 v1, vec4 epsilon);

        /// <summary>
        /// isEmpty takes only a scalar epsilon, with no vector-epsilon or tolerance-free overload
        /// at any width.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isEmpty(vec2 v, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isEmpty(vec3 v, float epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isEmpty(vec4 v, float epsilon);

        /// <summary>
        /// isNearEqual has only vector-epsilon overloads, so a scalar tolerance needs equals
        /// instead or must first be spread into a vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNearEqual(vec2 v1, vec2 v2, vec2 epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNearEqual(vec3 v1, vec3 v2, vec3 epsilon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNearEqual(vec4 v1, vec4 v2, vec4 epsilon);

        /// <summary>
        /// abs, minimize and maximize keep the input width, and minimize and maximize take two
        /// vectors of that same width, with no mixed-width form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 abs(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 abs(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 abs(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 minimize(vec2 v0, vec2 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 minimize(vec3 v0, vec3 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 minimize(vec4 v0, vec4 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 maximize(vec2 v0, vec2 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 maximize(vec3 v0, vec3 v1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 maximize(vec4 v0, vec4 v1);

        /// <summary>
        /// Parameter names differ between the overloads: the vec2 form uses v0 and v1, while the
        /// vec3 and vec4 forms use a and b, so a call with named arguments must use the names of
        /// the overload it targets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 lerp(vec2 v0, vec2 v1, float t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 lerp(vec3 a, vec3 b, float t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 lerp(vec4 a, vec4 b, float t);

        /// <summary>
        /// Each width takes v0, v1, d0 and d1, all of one type, then a scalar t; because the four
        /// vector parameters share a type, the compiler cannot catch them being passed in the wrong
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 hermite(vec2 v0, vec2 v1, vec2 d0, vec2 d1, float t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 hermite(vec3 v0, vec3 v1, vec3 d0, vec3 d1, float t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 hermite(vec4 v0, vec4 v1, vec4 d0, vec4 d1, float t);

        /// <summary>
        /// catmullrom likewise takes four same-width points a to d and then t, so argument order
        /// carries all the meaning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 catmullrom(vec2 a, vec2 b, vec2 c, vec2 d, float t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 catmullrom(vec3 a, vec3 b, vec3 c, vec3 d, float t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 catmullrom(vec4 a, vec4 b, vec4 c, vec4 d, float t);

        /// <summary>
        /// mul exists only for vec4 and returns vec4; vec2 and vec3 have no equivalent here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 mul(vec4 a, vec4 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float dot(vec2 a, vec2 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float dot(vec3 a, vec3 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float dot(vec4 a, vec4 b);

        /// <summary>
        /// This mixed overload takes the vec4 first and the vec3 second, so a call with the vec3
        /// first does not match it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float dot(vec4 a, vec3 b);

        /// <summary>
        /// Unlike dot, which returns float, dotBq returns a vec4 for every input width, including
        /// vec2 and vec3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 dotBq(vec2 a, vec2 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 dotBq(vec3 a, vec3 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 dotBq(vec4 a, vec4 b);

        /// <summary>
        /// cross returns a float for two vec2s and a vec3 for two vec3s; the mixed form takes a
        /// vec4 first and a vec3 second and also returns vec3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float cross(vec2 a, vec2 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 cross(vec3 a, vec3 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 cross(vec4 a, vec3 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 normalize(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 normalize(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 normalize(vec4 v);

        /// <summary>
        /// normalizeFast mirrors normalize at every width with identical signatures, so swapping
        /// one for the other needs no change at call sites; how each treats a zero-length input is
        /// up to the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 normalizeFast(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 normalizeFast(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 normalizeFast(vec4 v);

        /// <summary>
        /// The transform result width depends on the inputs: a vec2 comes back as vec3 with either
        /// matrix, a vec3 with mat4 comes back as vec4, and the Quaternion form keeps vec3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 transform(vec3 position, Quaternion rotation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 transform(vec2 v, mat4 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 transform(vec2 v, mat3 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 transform(vec3 v, mat4 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 transform(vec4 v, mat4 m);

        /// <summary>
        /// Unlike transform, transformCoord keeps the input width, vec2 to vec2 and vec3 to vec3,
        /// and it has no vec4 overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 transformCoord(vec2 v, mat4 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 transformCoord(vec2 v, mat3 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 transformCoord(vec3 v, mat4 m);

        /// <summary>
        /// transformPos has a single overload, vec4 with mat4, returning vec4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 transformPos(vec4 v, mat4 m);

        /// <summary>
        /// transformNormal keeps the input width at each size, and its vec2 form accepts either a
        /// mat4 or a mat3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 transformNormal(vec2 v, mat4 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 transformNormal(vec2 v, mat3 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 transformNormal(vec3 v, mat4 m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 transformNormal(vec4 v, mat4 m);

        /// <summary>
        /// length and lengthSq return float at every width.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float length(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float length(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float length(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float lengthSq(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float lengthSq(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float lengthSq(vec4 v);

        /// <summary>
        /// setLength and distance have only vec3 overloads, so no other width can use them here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 setLength(vec3 v, float len);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float distance(vec3 a, vec3 b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 center(vec2 v1, vec2 v2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 center(vec3 v1, vec3 v2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 center(vec4 v1, vec4 v2);

        /// <summary>
        /// The trigonometric functions from sin to atan each take and return a single vector of one
        /// width, with one overload per width.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 sin(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 sin(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 sin(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 cos(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 cos(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 cos(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 tan(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 tan(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 tan(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 asin(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 asin(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 asin(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 acos(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 acos(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 acos(vec4 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 atan(vec2 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 atan(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 atan(vec4 v);

        /// <summary>
        /// Both results come back through the ref parameters, so callers must pass assigned
        /// variables, since C# requires definite assignment before passing by ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void sincos(vec2 v, ref vec2 vsin, ref vec2 vcos);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void sincos(vec3 v, ref vec3 vsin, ref vec3 vcos);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void sincos(vec4 v, ref vec4 vsin, ref vec4 vcos);
        
        /// <summary>
        /// Each width has one overload with a scalar float exponent and one with an exponent vector
        /// of its own width.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 pow(vec2 v, float exponent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 pow(vec2 v, vec2 exponent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 pow(vec3 v, float exponent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 pow(vec3 v, vec3 exponent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 pow(vec4 v, float exponent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 pow(vec4 v, vec4 exponent);
        
        /// <summary>
        /// isNan, isInfinite and isNanOrInfinite each return a single bool for the whole vector at
        /// every width, with no per-component result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNan(vec2 v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNan(vec3 v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNan(vec4 v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isInfinite(vec2 v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isInfinite(vec3 v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isInfinite(vec4 v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNanOrInfinite(vec2 v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNanOrInfinite(vec3 v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool isNanOrInfinite(vec4 v);
    }
}
