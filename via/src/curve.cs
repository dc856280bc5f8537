/*
 * Declares curve evaluation and easing functions that the host runtime implements: Hermite, Bezier
 * and B-spline evaluation, tangents and control-point solving over float and vec3 values, then for
 * float and nine other element types an ease method that takes its curve from an EaseType value,
 * beside one fixed-curve method per curve. Each call hands its arguments to the runtime and gets
 * the result back as the return value, except the vec3 resolveBezierTwoCtrlPoint, which writes
 * through two ref parameters. The class has no fields, so calls need no set-up and no order. The
 * imported namespace supplies MethodImpl and MethodImplOptions.
 */
using System.Runtime.CompilerServices;

namespace via {
    /// <summary>
    /// Every member is an InternalCall with no managed body. The host runtime binds each one to
    /// native code by class, method name and parameter types. Renaming a method, retyping or
    /// reordering its parameters, or adding an overload with no native registration breaks that
    /// binding, and the failure shows up when the method is called, not at compile time.
    /// </summary>
    public static class curve {


        // ------ Hermite曲線　／　Bezier曲線　／　Bspline曲線 ------
        /*
         * Three.js: 2-order Bezier curve
         *	https://threejs.org/examples/webgl_geometry_extrude_splines.html
         *
         * Animate/CreateJS
         *   https://Light.adobe.com/ja/learn/cc-learn/using-the-line-tool-to-draw-freehand-lines-and-curves-c950fe22-1f42-40f6-b357-caf4e9e5ce31
        */


        // ------ Hermite曲線 ------

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float hermite(float value1, float tangent1, float value2, float tangent2, float amount);


        // ------ Bezier曲線 ------
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float bezier(float value1, float tangent1, float value2, float tangent2, float aomunt);
        /// <summary>
        /// The vec3 overload names its inputs p0 to p3, while the float overload above names them
        /// value1, tangent1, value2, tangent2. Both take the four inputs in the same positions
        /// before amount, so positional calls translate directly between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 bezier(vec3 p0, vec3 p1, vec3 p2, vec3 p3, float amount);

        /// <summary>
        /// Takes the same argument list as the float bezier above, so a caller needing both results
        /// can pass identical arguments to each. The native lookup uses this exact snake_case name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float bezier_tangent(float value1, float tangent1, float value2, float tangent2, float amount);
        /// <summary>
        /// Same argument list as the vec3 bezier, so the same p0 to p3 and amount can be passed to
        /// both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 bezier_tangent(vec3 p0, vec3 p1, vec3 p2, vec3 p3, float amount);


        /// <summary>
        /// The float form returns its pair of results as one Float2. The vec3 overload below
        /// returns nothing and writes its two results through ref parameters instead, so code
        /// switching between the two has to change its calling shape, not just the argument types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 resolveBezierTwoCtrlPoint(float p0, float p1, float p2, float amount);
        /// <summary>
        /// out0 and out1 are ref, not out, so C# requires both to be definitely assigned before the
        /// call, even though their names mark them as results. Passing the same variable for both
        /// is legal C#. In that case the value left behind depends on the order in which the native
        /// side writes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void resolveBezierTwoCtrlPoint(ref vec3 out0, ref vec3 out1, vec3 p0, vec3 p1, vec3 p2, float amount);


        // ------ Bspline曲線 ------
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float bspline(float p0, float p1, float p2, float amount);
        /// <summary>
        /// bspline takes three control points plus amount, one fewer than bezier. Arguments
        /// prepared for a four-point Bezier call cannot be passed here unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 bspline(vec3 p0, vec3 p1, vec3 p2, float amount);
        /// <summary>
        /// The parameter is named t here but sits in the same position as amount in bspline. The
        /// same four arguments can therefore be passed to both, unless a caller uses named
        /// arguments, where the names must match exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 bsplineTangent(vec3 p0, vec3 p1, vec3 p2, float t);

        /// <summary>
        /// Returns a single vec3, unlike resolveBezierTwoCtrlPoint, which yields two values. v0 to
        /// v2 occupy the same positions as p0 to p2 in bspline.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 resolveBsplineCtrlPoint(vec3 v0, vec3 v1, vec3 v2, float amount);


        // float
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float ease(EaseType type, float start, float end, float rate);
        
        /// <summary>
        /// ease above picks its curve from an EaseType argument, while linear and the methods after
        /// it each fix one curve. Each is its own native entry point. Adding an EaseType member
        /// therefore gives ease nothing new unless the native side handles that value, and it
        /// creates no named method here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float linear(float start, float end, float rate);
        /// <summary>
        /// easeInQuad pairs by name with EaseType.InQuad = 4: each fixed-curve name is the enum
        /// member name with an ease prefix, so ease plus InQuad gives easeInQuad. The pairing is
        /// only a naming match. easeInQuad and ease are separate native entry points, and nothing
        /// in this class routes one through the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInQuad(float start, float end, float rate);
        /// <summary>
        /// OutQuad is 5, the Out slot of the Quad triple, 3 × 1 + 2. The argument list is ease's
        /// list without the leading EaseType, so ease(EaseType.OutQuad, a, b, t) becomes
        /// easeOutQuad(a, b, t) by dropping the first argument and changing the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutQuad(float start, float end, float rate);
        /// <summary>
        /// Nothing on the managed side checks rate before the call. Negative values, values above
        /// one, NaN and infinity all pass to the native implementation as they are, so a caller
        /// that needs a bounded rate has to clamp it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutQuad(float start, float end, float rate);
        /// <summary>
        /// All three parameters are float, and C# converts double to float only with an explicit
        /// cast, so a call written easeInCubic(0.0, 1.0, 0.5) cannot use this overload. The
        /// literals need an f suffix, as in 0f, 1f and 0.5f, or a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInCubic(float start, float end, float rate);
        /// <summary>
        /// OutCubic = 8 is the middle of the Cubic triple 7, 8, 9. A switch that turns an EaseType
        /// into one of these calls has to name every case itself. The enum and this method list
        /// share names but have no compile-time link, so adding a member to one leaves the other
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutCubic(float start, float end, float rate);
        /// <summary>
        /// The parameter names start, end and rate are the same in every fixed-curve overload of
        /// every element type. A call with named arguments, such as easeInOutCubic(start: a, end:
        /// b, rate: t), therefore keeps compiling when a and b change to any other element type
        /// that has this overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutCubic(float start, float end, float rate);
        /// <summary>
        /// Quart takes family index 3, so InQuart is 3 × 3 + 1 = 10, OutQuart is 11 and InOutQuart
        /// is 12. Those are the values this method and the next two pair with.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInQuart(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutQuart(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutQuart(float start, float end, float rate);
        /// <summary>
        /// Quint takes family index 4: InQuint 13, OutQuint 14, InOutQuint 15. Reading down the
        /// float set gives the values 4 through 15 before 1 through 3, so position in this list is
        /// no guide to the enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInQuint(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutQuint(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutQuint(float start, float end, float rate);
        /// <summary>
        /// Sine holds the values 1 to 3. The enum also has InOutSin = 31 and SineInOut = 32, whose
        /// names resemble the Sine members. No section declares a fixed-curve method for either, so
        /// only ease can pass them to native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInSine(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutSine(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutSine(float start, float end, float rate);
        /// <summary>
        /// Expo takes family index 5: InExpo 16, OutExpo 17, InOutExpo 18. Each of the three is its
        /// own extern, so each name resolves on its own, and renaming one leaves the other two
        /// bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInExpo(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutExpo(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutExpo(float start, float end, float rate);
        /// <summary>
        /// Circ takes family index 6: InCirc 19, OutCirc 20 and InOutCirc 21. It is the last triple
        /// before Back begins at 22.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInCirc(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutCirc(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutCirc(float start, float end, float rate);
        /// <summary>
        /// Elastic is family index 8 in the enum, so InElastic = 3 × 8 + 1 = 25, which matches its
        /// explicit value. This set simply lists the Elastic triple ahead of Back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInElastic(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutElastic(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutElastic(float start, float end, float rate);
        /// <summary>
        /// Back is family index 7. Decoding the other way, InBack = 22 gives (22 − 1) / 3 = 7 for
        /// the family and (22 − 1) % 3 = 0 for the In slot. 23 and 24 give remainders 1 and 2, the
        /// Out and InOut slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInBack(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutBack(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutBack(float start, float end, float rate);
        /// <summary>
        /// Bounce is family index 9, the highest of the triples: InBounce 28, OutBounce 29,
        /// InOutBounce 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInBounce(float start, float end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeOutBounce(float start, float end, float rate);
        /// <summary>
        /// This closes the float set at 31 fixed-curve methods, one for each EaseType value from 0
        /// to 30. The values 31 and 32 have no counterpart here or in any later section.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float easeInOutBounce(float start, float end, float rate);



        // vec2
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 ease(EaseType type, vec2 start, vec2 end, float rate);

        /// <summary>
        /// The vec2 set and every set after it list Sine first, in EaseType order, while the float
        /// set starts with Quad. Declaration order has no effect on overload binding or native
        /// lookup, so methods can be moved freely. Only their names and signatures must stay fixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 linear(vec2 start, vec2 end, float rate);
        /// <summary>
        /// The vec2 overloads take start and end of one shared type and return that same type. Both
        /// endpoints must therefore be vec2 or convert to it, and the result assigns to a vec2 with
        /// no cast. The compiler picks this overload from the static argument types alone, at
        /// compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInSine(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutSine(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutSine(vec2 start, vec2 end, float rate);
        /// <summary>
        /// A call whose start and end match none of the ten element types, and convert to none of
        /// them, fails to compile. It never gets as far as the runtime binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInQuad(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutQuad(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutQuad(vec2 start, vec2 end, float rate);
        /// <summary>
        /// Lookups by reflection need the parameter types. typeof(curve).GetMethod("easeInCubic")
        /// matches ten overloads, one per element type, so the name-only GetMethod throws
        /// AmbiguousMatchException. The lookup has to pass the types as well, for example vec2,
        /// vec2 and float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInCubic(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutCubic(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutCubic(vec2 start, vec2 end, float rate);
        /// <summary>
        /// One float rate serves the whole vec2. No overload takes a rate per component, so
        /// components that need different timing have to be eased through separate float calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInQuart(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutQuart(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutQuart(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInQuint(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutQuint(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutQuint(vec2 start, vec2 end, float rate);
        /// <summary>
        /// Code that builds method names as ease plus an EaseType member name finds easeInExpo from
        /// InExpo. It finds nothing for Linear, whose method is linear without the prefix, and
        /// nothing for InOutSin or SineInOut.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInExpo(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutExpo(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutExpo(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInCirc(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutCirc(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutCirc(vec2 start, vec2 end, float rate);
        /// <summary>
        /// Every eased method in this set has the same three-parameter shape as linear. Swapping
        /// easeInBack for linear, or for any other curve, changes only the method name and never
        /// the argument list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInBack(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutBack(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutBack(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInElastic(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutElastic(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutElastic(vec2 start, vec2 end, float rate);
        /// <summary>
        /// easeInBounce pairs with InBounce = 28. The overload is picked by argument type, so vec3
        /// or Float2 arguments select those types' own easeInBounce overloads, not this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInBounce(vec2 start, vec2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeOutBounce(vec2 start, vec2 end, float rate);
        /// <summary>
        /// These methods have no generic form. Supporting one more element type means declaring
        /// ease, linear and the 30 eased methods again for it, 32 externs in all, each bound to
        /// native code separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec2 easeInOutBounce(vec2 start, vec2 end, float rate);



        // vec3
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 ease(EaseType type, vec3 start, vec3 end, float rate);

        /// <summary>
        /// vec3 is also the return type of the vector forms of bezier, bezier_tangent, bspline,
        /// bsplineTangent and resolveBsplineCtrlPoint. A point computed by any of them can be
        /// passed straight in as start or end here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 linear(vec3 start, vec3 end, float rate);
        /// <summary>
        /// Compared with the vec2 set, only the element type changes. Names, parameter order and
        /// the single float rate stay the same, so moving a call from vec2 to vec3 changes the
        /// types of its values, not the call itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInSine(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutSine(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutSine(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInQuad(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutQuad(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutQuad(vec3 start, vec3 end, float rate);
        /// <summary>
        /// easeInCubic pairs with InCubic = 7, the In slot of family index 2, 3 × 2 + 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInCubic(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutCubic(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutCubic(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInQuart(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutQuart(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutQuart(vec3 start, vec3 end, float rate);
        /// <summary>
        /// easeInQuint pairs with InQuint = 13, family index 4. The vec3 set declares its curves in
        /// enum order, so each eased method's position here equals its value: this is the 13th
        /// eased method after linear.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInQuint(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutQuint(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutQuint(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInExpo(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutExpo(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutExpo(vec3 start, vec3 end, float rate);
        /// <summary>
        /// easeInCirc is the 19th eased method here, matching InCirc = 19. In the float set Expo,
        /// Circ and Bounce also keep their enum positions. Sine to Quint move there, and Back and
        /// Elastic swap places.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInCirc(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutCirc(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutCirc(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInBack(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutBack(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutBack(vec3 start, vec3 end, float rate);
        /// <summary>
        /// C# can assign the method group curve.easeInElastic to a Func&lt;vec3, vec3, float,
        /// vec3&gt;, and the delegate type picks this overload by signature. That way a fixed curve
        /// can be held in a variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInElastic(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutElastic(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutElastic(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInBounce(vec3 start, vec3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeOutBounce(vec3 start, vec3 end, float rate);
        /// <summary>
        /// A Func&lt;vec3, vec3, float, vec3&gt; built from these methods has no slot for an
        /// EaseType. The vec3 ease needs Func&lt;EaseType, vec3, vec3, float, vec3&gt; instead,
        /// because its type argument comes first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 easeInOutBounce(vec3 start, vec3 end, float rate);




        // vec4
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 ease(EaseType type, vec4 start, vec4 end, float rate);

        /// <summary>
        /// vec4 appears only in easing. No Hermite, Bezier or B-spline method above takes or
        /// returns it, so vec4 data has no curve-point entry point in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 linear(vec4 start, vec4 end, float rate);
        /// <summary>
        /// easeInSine pairs with InSine = 1, the first eased value after Linear = 0. The vec4 list
        /// follows the same name order as vec3, so the two sections differ line for line only in
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInSine(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutSine(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutSine(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInQuad(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutQuad(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutQuad(vec4 start, vec4 end, float rate);
        /// <summary>
        /// InCubic = 7. A call with vec4 start and end but a double rate does not compile, because
        /// rate is float here as in every overload and double narrows to float only with a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInCubic(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutCubic(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutCubic(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInQuart(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutQuart(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutQuart(vec4 start, vec4 end, float rate);
        /// <summary>
        /// InQuint = 13. start and end are not ref parameters, so the call never reassigns the
        /// caller's variables. Discarding the return value discards the eased result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInQuint(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutQuint(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutQuint(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInExpo(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutExpo(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutExpo(vec4 start, vec4 end, float rate);
        /// <summary>
        /// InCirc = 19, with OutCirc 20 and InOutCirc 21 on the next two declarations.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInCirc(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutCirc(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutCirc(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInBack(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutBack(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutBack(vec4 start, vec4 end, float rate);
        /// <summary>
        /// InElastic = 25. (25 − 1) / 3 = 8 is Elastic's family index, and the remainder 0 is the
        /// In slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInElastic(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutElastic(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutElastic(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInBounce(vec4 start, vec4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeOutBounce(vec4 start, vec4 end, float rate);
        /// <summary>
        /// Last of the vec4 set, pairing with InOutBounce = 30. Like every section, it has ease
        /// plus 31 fixed curves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec4 easeInOutBounce(vec4 start, vec4 end, float rate);


        // Float2
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 ease(EaseType type, Float2 start, Float2 end, float rate);

        /// <summary>
        /// Float2 is the return type of the float resolveBezierTwoCtrlPoint, so that method's pair
        /// of results can be eased toward or from another Float2 here without unpacking. Float2 and
        /// vec2 are separate types with separate overload sets, and this class declares no
        /// conversion between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 linear(Float2 start, Float2 end, float rate);
        /// <summary>
        /// InSine = 1. Float2 and vec2 overloads share every name, so a call with Float2 arguments
        /// reads exactly like the vec2 one. Only the declared types of the arguments decide which
        /// native binding is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInSine(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutSine(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutSine(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInQuad(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutQuad(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutQuad(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInCubic(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutCubic(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutCubic(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInQuart(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutQuart(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutQuart(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInQuint(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutQuint(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutQuint(Float2 start, Float2 end, float rate);
        /// <summary>
        /// InExpo = 16. By reflection, this overload is found with GetMethod("easeInExpo", new[] {
        /// typeof(Float2), typeof(Float2), typeof(float) }). The type array must match exactly, so
        /// typeof(vec2) in its place returns the vec2 overload instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInExpo(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutExpo(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutExpo(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInCirc(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutCirc(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutCirc(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInBack(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutBack(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutBack(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInElastic(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutElastic(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutElastic(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInBounce(Float2 start, Float2 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeOutBounce(Float2 start, Float2 end, float rate);
        /// <summary>
        /// Closes the Float2 set at value 30. Each element type from vec2 onward declares its
        /// methods in the same order, so a diff between two sections shows only the type name
        /// changing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float2 easeInOutBounce(Float2 start, Float2 end, float rate);



        // Float3
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 ease(EaseType type, Float3 start, Float3 end, float rate);

        /// <summary>
        /// Float3 sits beside vec3 as Float2 sits beside vec2, with the same names and shapes but
        /// separate overloads. The vector curve methods above return vec3, not Float3, so their
        /// points fit the vec3 section and not this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 linear(Float3 start, Float3 end, float rate);
        /// <summary>
        /// InSine = 1. OutSine and InOutSine follow as 2 and 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInSine(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutSine(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutSine(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInQuad(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutQuad(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutQuad(Float3 start, Float3 end, float rate);
        /// <summary>
        /// InCubic = 7. Float3 start and end with a float rate resolve to this overload. A Float3
        /// and a vec3 in one call leave the pair with no common overload unless a conversion
        /// between them exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInCubic(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutCubic(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutCubic(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInQuart(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutQuart(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutQuart(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInQuint(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutQuint(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutQuint(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInExpo(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutExpo(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutExpo(Float3 start, Float3 end, float rate);
        /// <summary>
        /// InCirc = 19. The delegate type that matches this overload is Func&lt;Float3, Float3,
        /// float, Float3&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInCirc(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutCirc(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutCirc(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInBack(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutBack(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutBack(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInElastic(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutElastic(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutElastic(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInBounce(Float3 start, Float3 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeOutBounce(Float3 start, Float3 end, float rate);
        /// <summary>
        /// Ends the Float3 set at InOutBounce = 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float3 easeInOutBounce(Float3 start, Float3 end, float rate);


        // Float4
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 ease(EaseType type, Float4 start, Float4 end, float rate);

        /// <summary>
        /// Float4 completes the Float types beside vec4. Like vec4, it has only easing here, with
        /// no curve-evaluation method taking or returning it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 linear(Float4 start, Float4 end, float rate);
        /// <summary>
        /// InSine = 1. Only the element type separates this from the vec4 easeInSine, and both take
        /// start, end and rate in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInSine(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutSine(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutSine(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInQuad(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutQuad(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutQuad(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInCubic(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutCubic(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutCubic(Float4 start, Float4 end, float rate);
        /// <summary>
        /// InQuart = 10, family index 3. (10 − 1) / 3 = 3 with remainder 0 confirms the In slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInQuart(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutQuart(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutQuart(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInQuint(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutQuint(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutQuint(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInExpo(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutExpo(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutExpo(Float4 start, Float4 end, float rate);
        /// <summary>
        /// InCirc = 19. It sits at the same place in the list as the vec4 easeInCirc, so the two
        /// sections align line for line.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInCirc(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutCirc(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutCirc(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInBack(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutBack(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutBack(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInElastic(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutElastic(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutElastic(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInBounce(Float4 start, Float4 end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeOutBounce(Float4 start, Float4 end, float rate);
        /// <summary>
        /// Ends the Float4 set. ease plus these 31 methods make 32 Float4 externs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Float4 easeInOutBounce(Float4 start, Float4 end, float rate);


        //  Color
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color ease(EaseType type, Color start, Color end, float rate);

        /// <summary>
        /// Color receives the full eased set as well. Start and end are blended under one float
        /// rate like every other type, so every channel of the colour moves together along the
        /// chosen curve.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color linear(Color start, Color end, float rate);
        /// <summary>
        /// Color appears only in the easing sets. Its ease overload takes the same EaseType as
        /// every other type, so one EaseType value can drive Color and vector easing alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInSine(Color start, Color end, float rate);
        /// <summary>
        /// OutSine = 2. The Color overloads return Color, so the result comes back in the same type
        /// as the two endpoints and needs no conversion before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutSine(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutSine(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInQuad(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutQuad(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutQuad(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInCubic(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutCubic(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutCubic(Color start, Color end, float rate);
        /// <summary>
        /// InQuart = 10. A Color start with a vec4 end does not match this overload, because both
        /// endpoints share the single declared type Color.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInQuart(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutQuart(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutQuart(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInQuint(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutQuint(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutQuint(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInExpo(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutExpo(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutExpo(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInCirc(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutCirc(Color start, Color end, float rate);
        /// <summary>
        /// InOutCirc = 21, the last of the Circ triple. Back follows at 22.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutCirc(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInBack(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutBack(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutBack(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInElastic(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutElastic(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutElastic(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInBounce(Color start, Color end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeOutBounce(Color start, Color end, float rate);
        /// <summary>
        /// Ends the Color set at 30. As with every type, ease is the only Color method that can
        /// take the EaseType values 31 and 32.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Color easeInOutBounce(Color start, Color end, float rate);



        // Point
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point ease(EaseType type, Point start, Point end, float rate);

        /// <summary>
        /// Point carries the same 32 declarations. Its start and end are passed by the declared
        /// type, and the native side is bound to this exact Point overload, separately from the
        /// float and vector overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point linear(Point start, Point end, float rate);
        /// <summary>
        /// InSine = 1 for Point. Point arguments bind here only when their static type is Point.
        /// The curve methods above take only float and vec3, never Point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInSine(Point start, Point end, float rate);
        /// <summary>
        /// OutSine = 2. Func&lt;Point, Point, float, Point&gt; is the delegate shape for these
        /// fixed-curve Point methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutSine(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutSine(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInQuad(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutQuad(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutQuad(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInCubic(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutCubic(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutCubic(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInQuart(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutQuart(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutQuart(Point start, Point end, float rate);
        /// <summary>
        /// InQuint = 13, family index 4, 3 × 4 + 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInQuint(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutQuint(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutQuint(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInExpo(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutExpo(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutExpo(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInCirc(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutCirc(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutCirc(Point start, Point end, float rate);
        /// <summary>
        /// InBack = 22. Point has the full set of 30 eased curves, the same as the float and vector
        /// types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInBack(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutBack(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutBack(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInElastic(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutElastic(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutElastic(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInBounce(Point start, Point end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeOutBounce(Point start, Point end, float rate);
        /// <summary>
        /// Ends the Point set at InOutBounce = 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Point easeInOutBounce(Point start, Point end, float rate);



        //  Size
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size ease(EaseType type, Size start, Size end, float rate);

        /// <summary>
        /// Size carries the same 32 declarations, bound natively to this exact Size overload.
        /// Changing the parameter type here detaches every method in this section from its
        /// implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size linear(Size start, Size end, float rate);
        /// <summary>
        /// InSine = 1 for Size. Size and Point share every method name, so passing a Size where a
        /// Point was meant changes which overload binds. Only the argument type separates them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInSine(Size start, Size end, float rate);
        /// <summary>
        /// OutSine = 2. Like Point, Size has no curve-evaluation counterparts above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutSine(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutSine(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInQuad(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutQuad(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutQuad(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInCubic(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutCubic(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutCubic(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInQuart(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutQuart(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutQuart(Size start, Size end, float rate);
        /// <summary>
        /// InQuint = 13. With OutQuint and InOutQuint after it, the triple covers 13 to 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInQuint(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutQuint(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutQuint(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInExpo(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutExpo(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutExpo(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInCirc(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutCirc(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutCirc(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInBack(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutBack(Size start, Size end, float rate);
        /// <summary>
        /// InOutBack = 24, 3 × 7 + 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutBack(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInElastic(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutElastic(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutElastic(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInBounce(Size start, Size end, float rate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeOutBounce(Size start, Size end, float rate);
        /// <summary>
        /// Last of the easing externs. Ten element types at 32 externs each make 320, and with the
        /// 11 curve methods at the top the class declares 331 externs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Size easeInOutBounce(Size start, Size end, float rate);


        // ------ EaseType ------
        [via.attribute.NativeType]
        public enum EaseType : int {
            /// <summary>
            /// Each value is set explicitly and reaches native code as a raw int, so renumbering a
            /// member or inserting one in the middle makes existing values select different curves
            /// without any compile error. New members belong at 31 and above. Linear is 0, so
            /// default(EaseType) or a zeroed field selects Linear. C# also allows casting any int
            /// to EaseType, for example (EaseType)31, and nothing on the managed side rejects it
            /// before ease passes it on.
            /// </summary>
            Linear = 0,
            /// <summary>
            /// From 1 onward the values come in In, Out, InOut triples, one triple per family. With
            /// family index k (Sine 0, Quad 1, Cubic 2 and so on up to Bounce 9), In is 3k + 1, Out
            /// is 3k + 2 and InOut is 3k + 3. For example, Cubic is k = 2, giving InCubic 7,
            /// OutCubic 8 and InOutCubic 9. Any arithmetic on these values depends on keeping that
            /// spacing.
            /// </summary>
            InSine = 1,
            /// <summary>
            /// OutSine = 2 and InOutSine = 3 finish the first triple. Decoding a value uses (value
            /// − 1) / 3 for the family and (value − 1) % 3 for the slot. For example, 3 gives
            /// family 0, Sine, and slot 2, InOut.
            /// </summary>
            OutSine = 2,
            InOutSine = 3,
            /// <summary>
            /// InQuad = 4 starts family index 1. Its three values, 4 to 6, pair with easeInQuad,
            /// easeOutQuad and easeInOutQuad.
            /// </summary>
            InQuad = 4,
            OutQuad = 5,
            InOutQuad = 6,
            InCubic = 7,
            OutCubic = 8,
            InOutCubic = 9,
            /// <summary>
            /// InQuart = 10: (10 − 1) / 3 = 3 with remainder 0, so family Quart, In slot.
            /// </summary>
            InQuart = 10,
            OutQuart = 11,
            InOutQuart = 12,
            InQuint = 13,
            OutQuint = 14,
            InOutQuint = 15,
            /// <summary>
            /// InExpo = 16 starts family index 5, covering 16 to 18.
            /// </summary>
            InExpo = 16,
            OutExpo = 17,
            InOutExpo = 18,
            /// <summary>
            /// InCirc = 19. Circ, family index 6, is the last family before Back and Elastic.
            /// </summary>
            InCirc = 19,
            OutCirc = 20,
            InOutCirc = 21,
            /// <summary>
            /// Back at 22 to 24 comes before Elastic at 25 to 27, the same order the vec2 and later
            /// sections declare them. The float section declares Elastic first, which changes
            /// nothing, because the value passed, not the declaration order, selects the curve.
            /// </summary>
            InBack = 22,
            /// <summary>
            /// OutBack = 23 decodes as (23 − 1) / 3 = 7, Back, with remainder 1, the Out slot.
            /// </summary>
            OutBack = 23,
            InOutBack = 24,
            /// <summary>
            /// InElastic = 25 opens family index 8, so Elastic covers 25 to 27.
            /// </summary>
            InElastic = 25,
            OutElastic = 26,
            InOutElastic = 27,
            /// <summary>
            /// InBounce = 28 opens family index 9, the last triple, 28 to 30.
            /// </summary>
            InBounce = 28,
            /// <summary>
            /// OutBounce = 29 is the Out slot: (29 − 1) % 3 = 1.
            /// </summary>
            OutBounce = 29,
            /// <summary>
            /// InOutBounce at 30 is the highest value, so the enum has 31 members. Every
            /// element-type section holds exactly 31 fixed-curve methods, linear plus 30 eased
            /// ones, matching these one to one.
            /// </summary>
            InOutBounce = 30,
            /// <summary>
            /// InOutSin = 31 lies past InOutBounce and outside the triple pattern. (31 − 1) / 3 =
            /// 10 is a family index beyond Bounce at 9, and remainder 0 marks an In slot despite
            /// InOut in the name, so decoding by arithmetic has to handle it separately. It is a
            /// distinct value from InOutSine = 3, so EaseType.InOutSin == EaseType.InOutSine is
            /// false.
            /// </summary>
            InOutSin = 31,
            /// <summary>
            /// SineInOut = 32 gives (32 − 1) / 3 = 10 remainder 1, also off the pattern, and it
            /// differs from both InOutSine and InOutSin. With it the enum has 33 members:
            /// Enum.GetValues returns 33 values, and a table indexed by the int value needs entries
            /// 0 to 32. The next unused value for an appended member is 33.
            /// </summary>
            SineInOut = 32,
        }

    } // -- end static class curve
} // -- end namespace via
