/*
 * Represents an oriented box as a 4x4 placement matrix plus a size along each local axis, and
 * converts it to and from text and to a world-space AABB. The constructors and the Position and
 * RotateAngle properties build or edit the matrix. The first three rows hold the rotation and the
 * m3 row holds the translation. Parse reads the flat comma form written by ToString, and falls
 * back to an older multi-line layout when that fails.
 */
using System;
using System.Runtime.InteropServices;

namespace via {
    [Serializable]
    [StructLayout( LayoutKind.Sequential, Pack = 16 )]
    [via.attribute.NativeType]
    public struct OBB {

        /// <summary>
        /// Placement matrix; the translation lives in the m3 row (m30, m31, m32), which Position
        /// and the + and - operators read and write.
        /// </summary>
        public mat4 coord; // 16 float

        /// <summary>
        /// Half-size along each local axis: getBoundingAABB spans corners from -extent to +extent
        /// before transforming them.
        /// </summary>
        public vec3 extent; // 3 float

        private static readonly string Separator = @")),";

        public OBB( vec3 extent, mat4 coord ) {
            this.extent = extent;
            this.coord = coord;
        }

        /// <summary>
        /// Composes identity, then rotation, then translation with matrix.mul in that order; the
        /// order of the two mul calls matters, since matrix products do not commute in general.
        /// </summary>
        public OBB( vec3 extent, Quaternion quat, vec3 trans  ) {
            this.extent = extent;
            this.coord = mat4.Identity;
            mat4 matRot = matrix.makeRotateQuaternion( quat );
            mat4 matTrans = matrix.makeTranslate( trans );

            this.coord = matrix.mul( this.coord, matRot );
            this.coord = matrix.mul( this.coord, matTrans );
        }

        /// <summary>
        /// Same composition as the quaternion constructor, with the rotation built from Euler
        /// angles by matrix.makeRotateZXY.
        /// </summary>
        public OBB( vec3 extent, vec3 rot, vec3 trans  ) {
            this.extent = extent;
            this.coord = mat4.Identity;
            mat4 matRot = matrix.makeRotateZXY( rot );
            mat4 matTrans = matrix.makeTranslate( trans );

            this.coord = matrix.mul( this.coord, matRot );
            this.coord = matrix.mul( this.coord, matTrans );
        }

        public vec3 Extent {
            get {
                return extent;
            }
            set {
                extent = value;
            }
        }
        public vec3 Position {
            get {
                // Keeps the x, y and z of the translation row and drops its fourth component.
                return new vec3( coord.m3 );
            }
            set {
                // Writes w = 1 so the row stays a homogeneous translation.
                coord.m3 = new vec4( value, 1.0f );
            }
        }

        /// <summary>
        /// The getter extracts ZXY Euler angles from coord; the setter replaces the three rotation
        /// rows but keeps the m3 row, so position survives while any scale in those rows is lost.
        /// </summary>
        public vec3 RotateAngle {
            get {
                return matrix.eulerAngleZXY( this.coord );
            }
            set {
                mat4 matRot = matrix.makeRotateZXY( value );
                this.coord = new mat4( matRot.m0, matRot.m1, matRot.m2, this.coord.m3 );
            }
        }

        /// <summary>
        /// Moves the box by b, changing only the translation row; extent and rotation are copied
        /// unchanged. Example: a box at (1,2,3) plus (1,0,0) lies at (2,2,3).
        /// </summary>
        public static OBB operator +( OBB a, vec3 b ) {
            OBB o = new OBB();
            o.coord = a.coord;
            o.extent = a.extent;
            o.coord.m30 += b.x;
            o.coord.m31 += b.y;
            o.coord.m32 += b.z;
            return o;
        }

        /// <summary>
        /// Mirror of operator +, subtracting b from the translation row.
        /// </summary>
        public static OBB operator -( OBB a, vec3 b ) {

            OBB o = new OBB();
            o.coord = a.coord;
            o.extent = a.extent;
            o.coord.m30 -= b.x;
            o.coord.m31 -= b.y;
            o.coord.m32 -= b.z;
            return o;
        }

        /// <summary>
        /// Sentinel pairing vec3.Max extent with mat4.Zero, while Zero below pairs vec3.Zero extent
        /// with mat4.Identity.
        /// </summary>
        public static OBB Emtpy = new OBB( vec3.Max, mat4.Zero );
        public static OBB Zero = new OBB( vec3.Zero, mat4.Identity );

        public override bool Equals( object obj ) {
            // Non-OBB objects, including null, compare unequal; otherwise this defers to the ==
            // operator so both paths agree.
            if ( !(obj is OBB) ) return false;
            return ( this == (OBB)obj );
        }

        public override int GetHashCode() {
            return coord.GetHashCode() + extent.GetHashCode();
        }

        public static bool operator ==( OBB a, OBB b ) {
            return a.coord == b.coord && a.extent == b.extent;
        }

        public static bool operator !=( OBB a, OBB b ) {
            return a.coord != b.coord || a.extent != b.extent;
        }

        public override string ToString() {
            return "(" + coord.ToString() + "," + extent.ToString() + ")";
        }


        [Obsolete("下位互換性の為のパース")]
        private static OBB ObsolateParse( string value ) {
            string input = value;
            string[] coordlines = input.Split( '\n' );
            string preparseString = string.Format( "{0},\n{1},\n{2},\n{3}\n",
                coordlines[0].Substring( 1 ).Trim( ',' ),
                coordlines[1].Trim( ',' ),
                coordlines[2].Trim( ',' ),
                coordlines[3].Trim( ',' ) );

            mat4 matcoord = mat4.Parse( preparseString );
            vec3 extent = vec3.Parse( coordlines[4].Trim( ',' ).Substring( 0, coordlines[4].Length - 1 ) );

            OBB obb = new OBB( extent, matcoord );


            return obb;
        }

        /// <summary>
        /// 文字列パース
        /// (coord.a0,a1,a2,a3,b0,b1,b2,b3,c0,c1,c2,c3,d0,d1,d2,d3,extent.x,y,z)
        /// </summary>
        /// <param name="valueStr"></param>
        /// <returns></returns>
        public static OBB Parse( string valueStr ) {
            try {
                // Strips outer braces, turns parentheses and line breaks into spaces, then splits
                // on commas; float.Parse by default accepts the leftover surrounding spaces.
                char[] clambChar = { '{', '}' };
                string data = valueStr.Trim( clambChar );
                data = data.Replace( '(', ' ' );
                data = data.Replace( ')', ' ' );
                data = data.Replace( '\r', ' ' );
                data = data.Replace( '\n', ' ' );
                string[] elements = data.Split( ',' );

                // Elements 0 to 15 fill the matrix in the order given, and 16 to 18 the extent;
                // any further elements are ignored.
                mat4 coord = new mat4(
                    float.Parse( elements[0] ), float.Parse( elements[1] ), float.Parse( elements[2] ), float.Parse( elements[3] ),
                    float.Parse( elements[4] ), float.Parse( elements[5] ), float.Parse( elements[6] ), float.Parse( elements[7] ),
                    float.Parse( elements[8] ), float.Parse( elements[9] ), float.Parse( elements[10] ), float.Parse( elements[11] ),
                    float.Parse( elements[12] ), float.Parse( elements[13] ), float.Parse( elements[14] ), float.Parse( elements[15] ) );

                vec3 extent = new vec3(
                    float.Parse( elements[16] ), float.Parse( elements[17] ), float.Parse( elements[18] ) );

                return new OBB( extent, coord );
            } catch {
                // Any failure, such as fewer than 19 elements or an unparsable number, retries
                // with the older layout.
                return ObsolateParse( valueStr );
            }
        }

        /// <summary>
        /// バウンディングAABB(OBB境界)を返却する
        /// Return AABB (OBB bounds).
        /// </summary>
        public AABB getBoundingAABB() {
            // The Empty start value is overwritten below by the min and max of the first two
            // corners.
            AABB aabb = AABB.Empty;

            vec3[] pOBB_Pos = new vec3[8];

            vec3 mMin = -this.extent;
            vec3 mMax = this.extent;

            pOBB_Pos[0] = mMin;
            pOBB_Pos[1] = new vec3( mMin.x, mMin.y, mMax.z );
            pOBB_Pos[2] = new vec3( mMax.x, mMin.y, mMax.z );
            pOBB_Pos[3] = new vec3( mMax.x, mMin.y, mMin.z );
            pOBB_Pos[4] = new vec3( mMin.x, mMax.y, mMin.z );
            pOBB_Pos[5] = new vec3( mMin.x, mMax.y, mMax.z );
            pOBB_Pos[6] = mMax;
            pOBB_Pos[7] = new vec3( mMax.x, mMax.y, mMin.z );

            // Each local corner is carried into world space by coord.
            pOBB_Pos[0] = new vec3( vector.transform( pOBB_Pos[0], this.coord ) );
            pOBB_Pos[1] = new vec3( vector.transform( pOBB_Pos[1], this.coord ) );
            pOBB_Pos[2] = new vec3( vector.transform( pOBB_Pos[2], this.coord ) );
            pOBB_Pos[3] = new vec3( vector.transform( pOBB_Pos[3], this.coord ) );
            pOBB_Pos[4] = new vec3( vector.transform( pOBB_Pos[4], this.coord ) );
            pOBB_Pos[5] = new vec3( vector.transform( pOBB_Pos[5], this.coord ) );
            pOBB_Pos[6] = new vec3( vector.transform( pOBB_Pos[6], this.coord ) );
            pOBB_Pos[7] = new vec3( vector.transform( pOBB_Pos[7], this.coord ) );

            // Seeds the box from corners 0 and 1, then inflate grows it to enclose each remaining
            // corner. Example: extent (1,2,3) with an identity coord gives min (-1,-2,-3) and max
            // (1,2,3).
            aabb.minpos = vector.minimize( pOBB_Pos[0], pOBB_Pos[1] );
            aabb.maxpos = vector.maximize( pOBB_Pos[0], pOBB_Pos[1] );
            aabb.inflate( pOBB_Pos[2] );
            aabb.inflate( pOBB_Pos[3] );
            aabb.inflate( pOBB_Pos[4] );
            aabb.inflate( pOBB_Pos[5] );
            aabb.inflate( pOBB_Pos[6] );
            aabb.inflate( pOBB_Pos[7] );
            return aabb;
        }

        public mat4 getMatrixInverse() {
            // Inverts the placement matrix, undoing the transform applied to the corners in
            // getBoundingAABB.
            return matrix.inverse( this.coord );
        }

    }
}
