/*
 * Stores a plane as a normal and an offset chosen so that dot(normal, p) + dist is zero for every
 * point p on the plane.
 */
using System;
using System.Runtime.InteropServices;

namespace via {
	[Serializable]
	[StructLayout(LayoutKind.Sequential,Pack=16)]
	[via.attribute.NativeType]
	public struct Plane {
	    
	    /// <summary>
	    /// 平面法線ベクトル
	    /// </summary>
	    public Float3 normal;
	    /// <summary>
	    /// 原点からの距離
	    /// </summary>
	    public float dist;

        public vec3 Normal {
            get {
                return (vec3)this.normal;
            }
            set {
                this.normal = (Float3)value;
            }
        }

        public float Distance {
            get {
                return this.dist;
            }
            set {
                this.dist = value;
            }
        }

	    /// <summary>
	    /// dist is the negated dot product with a point on the plane; normal (0,1,0) through
	    /// (0,5,0) gives dist -5. The normal is stored as given, without normalizing.
	    /// </summary>
	    public Plane( vec3 inormal, vec3 p0 ) {
            float dist = vector.dot( inormal, p0 );
            this.normal = (Float3)inormal;
            this.dist = -dist;
	    }
        
        /// <summary>
        /// Repeats the constructor's computation on an existing plane.
        /// </summary>
        public void setNormalCoord( vec3 inormal, vec3 p0 ) {
            float dist = vector.dot( inormal, p0 );
            this.normal  = (Float3)inormal;
            this.dist = -dist;
        }

    }
}
