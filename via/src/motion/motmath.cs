/*
 * Internal-call math helpers grouped by signature. Several build a mat4 from two vectors and a
 * position. Others convert between Euler vec3 values, quaternions and matrices under an
 * EulerOrder. The rest cover distances, reciprocal square root, normalization, axis lookup from a
 * matrix and table-driven float array calculation. The C# side fixes only the signatures, so
 * argument order must match the declarations exactly, above all where overloads differ in a single
 * parameter.
 */
namespace via.motion
{
    public static class motmath {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void dummy();
        /// <summary>
        /// The three makeMatrixByNormal methods each take two vec3 values and a vec4 position. The
        /// suffix letters give the vector order and run in a cycle: XY, then YZ, then ZX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByNormalXY(via.vec3 x, via.vec3 y, via.vec4 pos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByNormalYZ(via.vec3 y, via.vec3 z, via.vec4 pos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByNormalZX(via.vec3 z, via.vec3 x, via.vec4 pos);
        /// <summary>
        /// The six RotateVector variants cover every ordered pair of distinct axes. The first
        /// vector is named Dir and the second Up, and the suffix letters follow that order, so ZX
        /// takes DirZ then UpX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByRotateVectorZX(via.vec3 DirZ, via.vec3 UpX, via.vec4 Pos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByRotateVectorYX(via.vec3 DirY, via.vec3 UpX, via.vec4 Pos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByRotateVectorXZ(via.vec3 DirX, via.vec3 UpZ, via.vec4 Pos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByRotateVectorXY(via.vec3 DirX, via.vec3 UpY, via.vec4 Pos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByRotateVectorYZ(via.vec3 DirY, via.vec3 UpZ, via.vec4 Pos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByRotateVectorZY(via.vec3 DirZ, via.vec3 UpY, via.vec4 Pos);
        /// <summary>
        /// makeMatrix takes the two axes as AxisDirection arguments instead of fixing them in the
        /// method name, and it has no position parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrix(via.vec3 front_vec, via.vec3 up_vec, via.motion.AxisDirection front_axis, via.motion.AxisDirection up_axis);
        /// <summary>
        /// Takes the parent matrix first and the child matrix second, and returns a mat4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeLocalMatrixFast(via.mat4 parent_mat, via.mat4 child_mat);
        /// <summary>
        /// makeQuatByOrder and makeMatrixByOrder take an Euler vec3 and an EulerOrder. The two
        /// makeEulerByOrder overloads take a quaternion or a matrix and return an Euler vec3, so a
        /// round trip should pass the same order both ways.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.Quaternion makeQuatByOrder(via.vec3 euler, via.motion.EulerOrder order);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 makeMatrixByOrder(via.vec3 euler, via.motion.EulerOrder order);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.vec3 makeEulerByOrder(via.Quaternion quat, via.motion.EulerOrder order);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.vec3 makeEulerByOrder(via.mat4 mat, via.motion.EulerOrder order);
        /// <summary>
        /// distanceTwoPoints has one overload for two matrices and one for a matrix and a vec3.
        /// Both return a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static float distanceTwoPoints(via.mat4 m0, via.mat4 m1);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static float distanceTwoPoints(via.mat4 m, via.vec3 v);
        /// <summary>
        /// Takes one float and returns one float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static float rsqrtFast(float x);
        /// <summary>
        /// normalizeSafe and normalizeFast share the same vec3-in, vec3-out signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.vec3 normalizeSafe(via.vec3 v);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.vec3 normalizeFast(via.vec3 v);
        /// <summary>
        /// normalizedSafe takes a matrix by ref and returns nothing. The normalizeSafe overload
        /// after it also takes the matrix by ref but returns a mat4. The names differ by one
        /// letter, so check which one a call site uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void normalizedSafe(ref via.mat4 mat);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.mat4 normalizeSafe(ref via.mat4 mat);
        /// <summary>
        /// getAxis returns a vec3 from a matrix, selected by an AxisDirection. getNormalDirection
        /// turns a dir and up pair, the same pairing the ik solvers take, into a single
        /// AxisDirection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.vec3 getAxis(via.mat4 mat, via.motion.AxisDirection ad);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.motion.AxisDirection getNormalDirection(via.motion.AxisDirection dir, via.motion.AxisDirection up);
        /// <summary>
        /// Returns a float array computed from an output size, an int index table, a float value
        /// table and a float input table. The second overload adds an int output index table as its
        /// last argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static float[] jaggedArrayCalculate(int outsize, int[] matrixIndexTbl, float[] matrixValueTbl, float[] inputValueTbl);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static float[] jaggedArrayCalculate(int outsize, int[] matrixIndexTbl, float[] matrixValueTbl, float[] inputValueTbl, int[] outputIdxTbl);
    }
}
