/*
 * Declares one static class of collision queries between geometric shapes. Apart from Contact's
 * constructor and ToString, each method is an extern marked MethodImplOptions.InternalCall, so the
 * runtime host supplies its body and the managed side fixes only the name, the parameter types and
 * their order. Contact is the shared result record: many closest and find overloads take one or
 * two of them by ref, often beside a ref float, and can write into the caller's variables. The
 * class holds no mutable static state, so results leave only through return values and ref
 * arguments. The compiler picks each overload from the declared argument types, in order.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via {
	/// <summary>
	/// Being static, the class cannot be instantiated or derived from, and each member is reached
	/// as collision.name. The overload families share a few names, so a new overload with the same
	/// parameter types in the same order is a compile error. Swapping that order gives a distinct
	/// entry point, as intersect(Sphere, Line) and intersect(Line, Sphere) already are.
	/// </summary>
	public static unsafe class collision {

		/// <summary>
		/// Contact is a mutable value type: assigning it or passing it without ref gives an
		/// independent copy, which is why the methods below take it by ref when the callee is to
		/// fill the caller's own variable. C# structs default to sequential layout, and this one is
		/// handed by reference to runtime-implemented methods, so reordering, adding or retyping
		/// fields changes the memory those methods see. A default(Contact) has distance 0, toi 0,
		/// id 0 and find false, the same values the constructor gives those fields when only pos
		/// and normal are passed.
		/// </summary>
		[NativeType] public struct Contact {
			public vec3 pos;
			public vec3 normal;
			/// <summary>
			/// Both distance and the toi field below default to 0 in the constructor. A Contact
			/// built from two arguments therefore reads 0 for both, and these fields alone cannot
			/// tell that apart from a genuine zero.
			/// </summary>
			public float distance;
			public float toi;
			/// <summary>
			/// The constructor has no id parameter and always stores 0 here. A nonzero id can come
			/// only from assigning this public field afterwards or from a method that receives the
			/// Contact by ref.
			/// </summary>
			public uint id;
			/// <summary>
			/// Defaults to false. Inside Contact, the simple name find resolves to this field,
			/// while in the enclosing class it names the find method group, so the two do not clash
			/// at call sites.
			/// </summary>
			public bool find;
			/// <summary>
			/// Contact(p, n) yields distance 0, toi 0, find false and id 0. Contact(p, n, 1.5f,
			/// 0.25f, true) sets the first five fields and still leaves id 0. Positional calls
			/// cannot skip toi to reach find; setting find alone needs a named argument, as in
			/// Contact(p, n, find: true).
			/// </summary>
			public Contact( vec3 pos, vec3 normal, float distance = 0, float toi = 0, bool find = false ) {
				this.pos = pos;
				this.normal = normal;
				this.distance = distance;
				this.toi = toi;
				// Writing id here means every constructed Contact starts at 0, whatever the target
				// variable held before. This matters when a variable reused across queries is
				// reset with new Contact(...) before being passed by ref again.
				this.id = 0;
				this.find = find;
			}
			/// <summary>
			/// Fields print in the order pos, normal, distance, toi, find, id, which differs from
			/// declaration order because find comes before id. Bools format as True or False. Under
			/// a dot-decimal culture, Contact(p, n, 2.5f) prints as ( p,n,2.5,0,False,0 ), with p
			/// and n rendered by vec3's own ToString.
			/// </summary>
			public override string ToString() { return string.Format( "( {0},{1},{2},{3},{4},{5} )", pos, normal, distance, toi, find, id ); }
		}

		/// <summary>
		/// The values are explicit and consecutive from 0, so casting X, Y or Z to int gives 0, 1
		/// or 2. Renumbering any of them changes what every such cast yields.
		/// </summary>
		[NativeType] public enum Axis {
			X =	0,
			Y =	1,
			Z =	2,
			/// <summary>
			/// Num is 3, one past Z, so it works as an exclusive upper bound. For example, a loop
			/// from Axis.X while a &lt; Axis.Num visits X, Y and Z and stops before Num.
			/// </summary>
			Num =	3,
		}
		/// <summary>
		/// Epsilon is 0.001f. The extern declarations here carry no default argument values, so
		/// overloads with an epsilon parameter get their tolerance only from what the caller
		/// passes. This constant takes effect only where a caller passes it explicitly.
		/// </summary>
		public const float Epsilon = 0.001f;
		/// <summary>
		/// Evaluated at compile time: 0.001f * 0.001f is about 1e-6f, on the same scale as a
		/// squared length, because a length below 0.001 has a square below 1e-6. Both values are
		/// const, so they are copied into every assembly that reads them when that assembly is
		/// compiled. Changing Epsilon reaches those assemblies only after they are rebuilt.
		/// </summary>
		public const float EpsilonSq = Epsilon*Epsilon;

		// intersect
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Line line, vec3 pos, float epsilon );
		/// <summary>
		/// The tolerance is a required argument on each of these line-type tests; pass
		/// collision.Epsilon to use the class default. Several overloads share the Line first
		/// parameter, so the declared type of the second argument decides which one runs.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Line line0, Line line1, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Line line, Ray ray, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Line line, LineSegment ls, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Line line, Plane plane );
		/// <summary>
		/// The ref float is the caller's own variable. It must be definitely assigned before the
		/// call, because ref, unlike out, rejects an unassigned local, and it cannot be a property
		/// or indexer. Leaving out the third argument binds the two-argument overload just above.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Line line, Plane plane, ref float toi );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Ray ray, vec3 pos, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Ray ray, Line line, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Ray ray0, Ray ray1, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Ray ray, LineSegment ls, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Ray ray, Plane plane );
		/// <summary>
		/// This mirrors the Line-and-Plane pair above. The two-argument form returns only the bool,
		/// while this form also exposes a value through t, which must be an assigned float
		/// variable.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Ray ray, Plane plane, ref float t );
		/// <summary>
		/// RayY has its own entry points, separate from Ray, and the declared type of the argument
		/// fixes which family runs. Among the intersect overloads, RayY appears only with Plane and
		/// Triangle here and in intersect(RayY, AABB) and intersect(AABB, RayY) further down.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( RayY rayY, Plane plane );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( RayY rayY, Triangle triangle );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( LineSegment ls, vec3 pos, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( LineSegment ls, Line line, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( LineSegment ls, Ray ray, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( LineSegment ls0, LineSegment ls1, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( LineSegment ls, Plane plane );
		/// <summary>
		/// Here the tolerance parameter is named Epsilon, like the class constant, but in this
		/// signature it is only a parameter name. Callers still pass the value, either positionally
		/// or as a named argument Epsilon: collision.Epsilon, after the ref float t.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( LineSegment ls, Plane plane, ref float t, float Epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Sphere s0, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Sphere s0, Line line );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Sphere s0, Ray ray );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Sphere s0, LineSegment ls );
		/// <summary>
		/// Overloads whose two parameters share a type, as here, give no compile-time check against
		/// swapped arguments. Which sphere is s0 and which is s1 follows only from argument order.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Sphere s0, Sphere s1 );
		/// <summary>
		/// Sphere-versus-OBB is declared in both orders, here and as intersect(OBB, Sphere).
		/// Swapping the arguments at a call site still compiles but routes the call to the other
		/// runtime function.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Sphere s0, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule capsule, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule capsule, Line line );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule capsule, Ray ray );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule capsule, LineSegment line );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule capsule, Sphere sphere );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule c0, Capsule c1 );
		/// <summary>
		/// The capsule-first form sits here and the AABB-first form, intersect(AABB, Capsule),
		/// further down. The two are separate entry points, and code comparing results between them
		/// should call the same one.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule capsule, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule capsule, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Capsule c0, Plane plane );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, Line line );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, Ray ray );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, LineSegment ls );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, Sphere sphere );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, Plane plane );
		/// <summary>
		/// These three AABB overloads add a ref float after the line-type argument; without it,
		/// calls bind to the two-argument forms above. The float variable must be assigned first.
		/// Named-argument calls must use the names as declared: pLine_t for Line and LineSegment,
		/// pRay_t for Ray.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, Line line, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, Ray ray, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( AABB aabb, LineSegment ls, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( OBB obb, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( OBB obb, Line line );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( OBB obb, Ray ray );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( OBB obb, LineSegment ls );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( OBB obb, Sphere sphere );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( OBB obb, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( OBB obb0, OBB obb1 );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( OBB obb, Plane plane );
		/// <summary>
		/// Both trailing parameters are required. FlgEnableDistanceCheck and HitDistanceEpsilon
		/// have no defaults, so a call passes the float even when the flag is false.
		/// intersect(vec3, Triangle) and intersectFast(Triangle, vec3, float) are different entry
		/// points with other parameter lists.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, vec3 pos, bool FlgEnableDistanceCheck, float HitDistanceEpsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, Line line );
		/// <summary>
		/// This form adds two ref outputs, a vec3 and then a float, both of which must be assigned
		/// variables. The Triangle-and-Ray pair just below follows the same pattern.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, Line line, ref vec3 pos, ref float t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, Ray ray );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, Ray ray, ref vec3 pos, ref float t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, LineSegment ls );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, Sphere s );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, Capsule cap );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri0, Triangle tri1 );
		/// <summary>
		/// Triangle-and-segment intersect comes in three shapes: the bool alone, with ref pos, and
		/// with ref pos plus ref t. The compiler chooses among them by how many ref arguments
		/// follow the segment.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, LineSegment ls, ref vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Triangle tri, LineSegment ls, ref vec3 pos, ref float t );
		/// <summary>
		/// intersectTriPiller is a separate method name, not an intersect overload. Overload
		/// resolution for intersect(Triangle, ...) never reaches it, so it must be called by this
		/// name.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersectTriPiller( Triangle tri, vec3 pos );
		/// <summary>
		/// With the cylinder first, this family covers a point, Line, Ray, LineSegment, Sphere,
		/// Capsule, AABB, OBB, Plane, Triangle and another Cylinder. Apart from Cylinder with
		/// Cylinder, each also has a cylinder-second intersect further down. Note that the point
		/// parameter here is called vertex, not pos.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, vec3 vertex );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, Line line );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, Ray ray );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, LineSegment ls );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, Sphere sphere );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, Capsule capsule );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, Plane plane );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, Triangle triangle );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( Cylinder cylinder, Cylinder cylinder2 );

		// distance
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Line line, vec3 pos, ref float pLine_t );
		/// <summary>
		/// Each line gets its own ref float. Pass two distinct variables: giving the same local
		/// twice makes both parameters alias it, and whichever the callee writes last is what the
		/// caller sees.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Line line0, Line line1, ref float pLine0_t, ref float pLine1_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Ray ray, vec3 pos, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Ray ray, Line line, ref float pRay_t, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Ray ray0, Ray ray1, ref float pRay0_t, ref float pRay1_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Ray ray, LineSegment line, ref float pRay_t, ref float pLS_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( LineSegment ls, Line line1, ref float pLS_t, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( LineSegment ls, LineSegment line1, ref float pLS0_t, ref float pLS1_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( LineSegment ls, vec3 pos, ref float LS_t );
		/// <summary>
		/// Unlike the LineSegment-and-point form just above, this one takes three ref outputs,
		/// NearestVec, NearestPt and NearestLen, besides returning a float. The number and types of
		/// the trailing arguments select it.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( LineSegment line, vec3 pos, ref vec3 NearestVec, ref vec3 NearestPt, ref float NearestLen );

		/// <summary>
		/// Segment is a distinct type from LineSegment, with these two overloads and
		/// getLineRatio(Segment, vec3) further down. The declared type of the argument decides
		/// which family is called, and the point parameter is named vertex.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Segment segment, vec3 vertex, ref float segment_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Segment segment0, Segment segment1, ref float segment0_t, ref float segment1_t );

		/// <summary>
		/// The AABB sqrDistance overloads come with and without trailing outputs. The bare forms
		/// return only the float, while the later ones add a ref float for the line types or a ref
		/// vec3 NearPos for a point.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb, Line line );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb, Ray ray );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb, LineSegment ls );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb0, AABB aabb1 );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb, Line line, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb, Ray ray, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb, LineSegment ls, ref float pLS_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( AABB aabb, vec3 pos, ref vec3 NearPos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( OBB obb, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( OBB obb, Line line, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( OBB obb, Ray ray, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( OBB obb, LineSegment ls, ref float pLS_t );
		/// <summary>
		/// Like the AABB form, the OBB-and-point query has a plain version and one with ref vec3
		/// NearPos. Adding the third argument is what moves the call to this overload.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( OBB obb, vec3 pos, ref vec3 NearPos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Triangle tri, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern float sqrDistance( Triangle tri, LineSegment ls, ref float pLS_t );

		// closest
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Line line, Plane plane, ref float pLine_t, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Ray ray, Plane plane, ref float pRay_t, ref collision.Contact pPlaneContact );
		/// <summary>
		/// PlaneXZ is its own type, separate from Plane, and has its own closest, find, intersect
		/// and distance overloads. A Plane argument does not select these.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( LineSegment ls, PlaneXZ planeXZ, ref float pLS_t, ref collision.Contact pPlaneContact);
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Sphere s, vec3 pos, ref collision.Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Sphere s, Line line, ref collision.Contact pSphereContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Sphere s, Ray ray, ref collision.Contact pSphereContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Sphere s, LineSegment ls, ref collision.Contact pSphereContact, ref float pLine_t );
		/// <summary>
		/// The two ref Contact parameters should be given different variables. Passing one variable
		/// for both makes them alias, so the caller ends up with only whichever the callee wrote
		/// last.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Sphere s0, Sphere s1, ref collision.Contact pSphere0Contact, ref collision.Contact pSphere1Contact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Sphere sphere, AABB aabb, ref collision.Contact pSphere0Closest, ref collision.Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Sphere sphere, Plane plane, ref collision.Contact pSphereContact, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Sphere sphere, PlaneXZ planeXZ, ref collision.Contact pSphereContact, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Capsule cap, vec3 pos, ref collision.Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Capsule cap, Line line, ref collision.Contact pCapsuleContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Capsule cap, Ray ray, ref collision.Contact pCapsuleContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Capsule cap, LineSegment ls, ref collision.Contact pCapsuleContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Capsule cap, Sphere sphere, ref collision.Contact pCapsuleContact, ref collision.Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Capsule c0, Capsule c1, ref collision.Contact pCapsule0Contact, ref collision.Contact pCapsule1Contact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Capsule capsule, Plane plane, ref collision.Contact pCapsuleContact, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, vec3 pos, ref collision.Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, Line line, ref collision.Contact pAABBContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, Ray ray, ref collision.Contact pAABBContact, ref float pLine_t );
		/// <summary>
		/// These two AABB-and-segment overloads differ only in the fourth parameter, ref float
		/// versus ref Contact. The declared type of the variable passed there picks which one runs.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, LineSegment ls, ref collision.Contact pAABBContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, LineSegment ls, ref collision.Contact pAABBContact, ref collision.Contact pLsContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, Capsule cap, ref collision.Contact pAABBContact, ref collision.Contact pCapsuleContact );
		/// <summary>
		/// Both trailing bools are required. Because both are plain bool, swapping FlgOutputHitPos
		/// and FlgCheckNoHitResult still compiles; named arguments such as FlgOutputHitPos: true
		/// keep the intent visible at the call site.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb0, AABB aabb1, ref collision.Contact pAABBContact0, ref collision.Contact pAABBContact1, bool FlgOutputHitPos, bool FlgCheckNoHitResult );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, OBB obb, ref collision.Contact pAABBContact, ref collision.Contact pObbContact );
		/// <summary>
		/// The required FlgForceNoHit also appears on the reversed form closest(Plane, AABB, ...).
		/// closest(AABB, PlaneXZ, ...) just below has no flag.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, Plane plane, ref collision.Contact pAABBContact, ref collision.Contact pPlaneContact, bool FlgForceNoHit );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( AABB aabb, PlaneXZ planeXZ, ref collision.Contact pAABBContact, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb, vec3 pos, ref collision.Contact pOBBClosest );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb, Line line, ref collision.Contact pOBBClosest, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb, Ray ray, ref collision.Contact pOBBClosest, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb, LineSegment ls, ref collision.Contact pOBBClosest, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb, Sphere sphere, ref collision.Contact pOBBClosest, ref collision.Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb, Capsule cap, ref collision.Contact pOBBClosest, ref collision.Contact pCapsuleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb1, OBB obb2, ref collision.Contact obb1_closest, ref collision.Contact obb2_closest );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb, Plane plane, ref collision.Contact pOBBContact, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( OBB obb, PlaneXZ planeXZ, ref collision.Contact pOBBContact, ref collision.Contact pPlaneContact );
		/// <summary>
		/// closestCore takes the same shapes and Contact outputs as closest(OBB, OBB, ...) above,
		/// plus two required bools. Because the name differs, a call written as closest never binds
		/// to it.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closestCore( OBB obb1, OBB obb2, ref collision.Contact contact1, ref collision.Contact contact2, bool FlgNoHitEnd, bool FlgEnableOutput );

		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Plane plane, vec3 pos, ref Contact pPlaneContact );
		/// <summary>
		/// closestExpansion takes four ref outputs (distP0, distP1, a Contact and pLine_t) and a
		/// required FlgLegacyMode. Every ref variable must be distinct and assigned before the
		/// call. closest(LineSegment, Plane, ...) further down carries a flag with the same name.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closestExpansion( Plane plane, LineSegment ls, ref float distP0, ref float distP1, ref Contact pPlaneContact, ref float pLine_t, bool FlgLegacyMode );

		/// <summary>
		/// Area appears in two signatures only: this closest with a Sphere and find(Ray, Area,
		/// ...). Its output parameters use the names area_closest_ptr and sphere_closest_ptr, which
		/// named-argument calls must match.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Area area, Sphere sphere, ref collision.Contact area_closest_ptr, ref collision.Contact sphere_closest_ptr );

		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( PlaneXZ planeXZ, vec3 pos, ref Contact pPlaneContact );

		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Triangle tri, vec3 pos, ref Contact pTriangleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Triangle tri, Line line, ref collision.Contact pTriangleContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Triangle tri, Ray ray, ref collision.Contact pTriangleContact, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Triangle tri, LineSegment line, ref collision.Contact pTriangleContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Triangle tri, Sphere sphere, ref collision.Contact pTriangleContact, ref collision.Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Triangle tri, Capsule capsule, ref collision.Contact pTriangleContact, ref collision.Contact pCapsuleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Triangle tri, AABB aabb, ref collision.Contact pTriangleContact, ref collision.Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Triangle tri, OBB obb, ref collision.Contact pTriangleContact, ref collision.Contact pOBBContact );
		/// <summary>
		/// After the triangle and segment, this signature takes ref vec3 triNormalOut, two ref
		/// floats, a ref Contact and a ref float, then a required bool. All five ref arguments must
		/// be assigned, distinct variables; passing one float to both distance parameters would
		/// alias them.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closestExpansion( Triangle tri, LineSegment ls, ref vec3 triNormalOut, ref float distPlaneToLsPt0, ref float distPlaneToLsPt1, ref Contact pTriangleContact, ref float pLine_t, bool FlgAntiZeroNormalEnable );
		
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder, Line line, ref Contact pCylinderContact, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder, Ray ray, ref Contact pCylinderContact, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder, LineSegment ls, ref Contact pCylinderContact, ref float pLS_t );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder, Sphere sphere, ref Contact pCylinderContact, ref Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder1, Cylinder cylinder2, ref Contact pCylinderContact1, ref Contact pCylinderContact2 );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder, Capsule capsule, ref Contact pCylinderContact, ref Contact pCapsuleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder, AABB aabb, ref Contact pCylinderContact, ref Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder, OBB obb, ref Contact pCylinderContact, ref Contact pOBBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool closest( Cylinder cylinder, Triangle triangle, ref Contact pCylinderContact, ref Contact pTriangleContact );


		// find
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, Sphere sphere, ref float pRay_t, ref collision.Contact pLineContact, ref Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, Capsule capsule, ref float pRay_t, ref collision.Contact pLineContact, ref Contact pCapsuleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, AABB aabb, ref float pRay_t, ref collision.Contact pLineContact, ref Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, OBB obb, ref float pRay_t, ref collision.Contact pLineContact, ref Contact pOBBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, Plane plane, ref float pRay_t, ref collision.Contact pLineContact, ref Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, Triangle tri, ref float pRay_t, ref collision.Contact pLineContact, ref Contact pTriangleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Sphere sphere, ref float pRay_t, ref collision.Contact pRayContact, ref Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Capsule capsule, ref float pRay_t, ref collision.Contact pRayContact, ref Contact pCapsuleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, AABB aabb, ref float pRay_t, ref collision.Contact pRayContact, ref Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, OBB obb, ref float pRay_t, ref collision.Contact pRayContact, ref Contact pOBBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Plane plane, ref float pRay_t, ref collision.Contact pRayContact, ref Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, PlaneXZ planeXZ, ref float pRay_t, ref collision.Contact pRayContact, ref Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Triangle tri, ref float pLine_t, ref collision.Contact pRayContact, ref Contact pTriangleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Cylinder cylinder, ref float pRay_t, ref collision.Contact pRayContact, ref Contact pCylinderContact );
		/// <summary>
		/// The Ray-and-Area find uses its own parameter names, rayTPtr, rayContactPtr and
		/// areaContactPtr. The ref float and two ref Contact outputs keep the same order as the
		/// other ray finds.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Area area, ref float rayTPtr, ref collision.Contact rayContactPtr, ref collision.Contact areaContactPtr );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, Sphere sphere, ref float pLine_t, ref collision.Contact pLSContact, ref Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, Capsule capsule, ref float pLine_t, ref collision.Contact pLSContact, ref Contact pCapsuleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, AABB aabb, ref float pLine_t, ref collision.Contact pLSContact, ref Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, OBB obb, ref float pLine_t, ref collision.Contact pLSContact, ref Contact pOBBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, PlaneXZ planeXZ, ref float pLine_t, ref collision.Contact pLSContact, ref Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, Triangle tri, ref float pLine_t, ref collision.Contact pLSContact, ref Contact pTriangleContact );
		/// <summary>
		/// Named-argument callers must use the names as declared: the Cylinder argument is named
		/// capsule here, and the outputs are pRay_t, pRayContact and pCylinderContact even though
		/// the first argument is a LineSegment.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, Cylinder capsule, ref float pRay_t, ref collision.Contact pRayContact, ref Contact pCylinderContact );
		/// <summary>
		/// For shape-first finds, a vec3 v0 sits between the two shapes and the outputs. It is an
		/// input, not passed by ref. In this overload the last output is a ref float pLsToi rather
		/// than a second Contact.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( AABB aabb, LineSegment ls, vec3 v0, ref float pAABB_t, ref collision.Contact pAABBContact, ref float pLsToi );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( AABB aabb, Sphere sphere, vec3 v0, ref float pAABB0_t, ref collision.Contact pAABBContact, ref collision.Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( AABB aabb, Capsule capsule, vec3 v0, ref float pAABB_t, ref collision.Contact pAABBContact, ref collision.Contact pCapsuleContact );
		/// <summary>
		/// The second AABB parameter is named aabb01, which a named-argument call must spell that
		/// way. Because both shapes are AABB, the compiler cannot catch swapped arguments, and
		/// their order is fixed only by position.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( AABB aabb0, AABB aabb01, vec3 v0, ref float pAABB0_t, ref collision.Contact pAABB0Contact, ref collision.Contact pAABB1Contact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( AABB aabb, OBB obb, vec3 v0, ref float pAABB_t, ref collision.Contact pAABBContact, ref collision.Contact pOBBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( AABB aabb, Plane plane, vec3 v0, ref float pAABB_t, ref collision.Contact pAABBContact, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( AABB aabb, PlaneXZ planeXZ, vec3 v0, ref float pAABB_t, ref collision.Contact pAABBContact, ref collision.Contact pPlaneContact );
		/// <summary>
		/// This is the only AABB-first find with a trailing float epsilon, and the argument has no
		/// default. collision.Epsilon is the class-wide value a caller can pass.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( AABB aabb, Triangle tri, vec3 v0, ref float pAABB_t, ref collision.Contact pAABBContact, ref collision.Contact pTriangleContact, float epsilon );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere sphere, LineSegment ls, vec3 v0, ref float pSphere_t, ref collision.Contact pSphereContact, ref float pLsToi );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere s0, Sphere s1, vec3 v0, ref float pSphere0_t, ref collision.Contact pSphere0Contact, ref collision.Contact pSphere1Contact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere sphere, Capsule capsule, vec3 v0, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pCapsuleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere sphere, AABB aabb, vec3 v0, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere sphere, OBB obb, vec3 v0, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pOBBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere sphere, Plane plane, vec3 v0, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere sphere, PlaneXZ planeXZ, vec3 v0, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere sphere, Triangle tri, vec3 v0, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pTriangleContact );
		/// <summary>
		/// This second Sphere-and-Triangle find takes triNormal before v0 and writes one ref
		/// Contact with no ref float. It also needs three bools, one per edge, in the order 0, 1,
		/// 2. The shared first two parameter types are not enough to tell it from the overload
		/// above, so the remaining parameters decide.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Sphere sphere, Triangle tri, vec3 triNormal, vec3 v0, ref collision.Contact contact, bool FlgEdgeEnable0, bool FlgEdgeEnable1, bool FlgEdgeEnable2 );
		/// <summary>
		/// MovedSphere is a Sphere passed by ref, so the callee can assign the caller's Sphere
		/// variable. It needs an assigned variable, which must not be a property. The remaining
		/// outputs follow the usual find order of ref float, then two Contacts.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool findAdjustExpansion( Sphere s0, Sphere s1, vec3 v0, ref Sphere MovedSphere, ref float pSphere_t, ref collision.Contact pSphere0Contact, ref collision.Contact pSphere1Contact );

		/// <summary>
		/// findCore with a Rect3D writes a ref uint vid alongside the Contact and needs a required
		/// FlgBackCulling. ref demands an exact type match, so the caller's variable must be
		/// declared uint, not int.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool findCore( Sphere sphere, Rect3D rect3D, vec3 v, ref collision.Contact contact, ref uint vid, bool FlgBackCulling );
		/// <summary>
		/// Capsule find exists in two forms per shape: these take a vec3 v0 before the outputs,
		/// while those further down do not. Leaving out v0 at a call site binds the other overload
		/// without any warning.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Capsule capsule, Sphere sphere, vec3 v0, ref float pCap_t, ref collision.Contact pCapsuleContact, ref collision.Contact pSphereContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Capsule capsule, AABB aabb, vec3 v0, ref float pCap_t, ref collision.Contact pCapsuleContact, ref collision.Contact pAABBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Capsule capsule, OBB obb, vec3 v0, ref float pCap_t, ref collision.Contact pCapsuleContact, ref collision.Contact pOBBContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Capsule c0, Capsule c1, vec3 v0, ref float pCap0_t, ref collision.Contact pCapsule0Contact, ref collision.Contact pCapsule1Contact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Capsule capsule, Triangle tri, vec3 v0, ref float pCap_t, ref collision.Contact pCapsuleContact, ref collision.Contact pTriangleContact );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool findCore( Capsule capsule, Rect3D rect3D, vec3 v, ref collision.Contact contact, ref uint vid, bool FlgBackCulling );
		
		// circle
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, Plane plane, vec3 CircleCenter, float CircleRadius );
		/// <summary>
		/// The circle overloads come in three sizes per line type: the bool alone, with ref vec3
		/// HitPosOut, and with ref float t plus HitPosOut. CircleCenter and CircleRadius are plain
		/// inputs.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, Plane plane, vec3 CircleCenter, float CircleRadius, ref vec3 HitPosOut );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Line line, Plane plane, vec3 CircleCenter, float CircleRadius, ref float t, ref vec3 HitPosOut );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Plane plane, vec3 CircleCenter, float CircleRadius );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Plane plane, vec3 CircleCenter, float CircleRadius, ref vec3 HitPosOut );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( Ray ray, Plane plane, vec3 CircleCenter, float CircleRadius, ref float t, ref vec3 HitPosOut );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, Plane plane, vec3 CircleCenter, float CircleRadius );
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, Plane plane, vec3 CircleCenter, float CircleRadius, ref vec3 HitPosOut );
		/// <summary>
		/// Of the circle forms, only this LineSegment one with t and HitPosOut takes a trailing
		/// epsilon, and it has no default.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool find( LineSegment ls, Plane plane, vec3 CircleCenter, float CircleRadius, ref float t, ref vec3 HitPosOut, float epsilon );

		// other
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern uint clipObbByPlane( OBB obb, Plane plane, ref LineSegment OutputEdge );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool getCrossLine( Plane plane0, Plane plane1, ref Line line );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool getCrossLS( Triangle tri0, Triangle tri1, ref LineSegment ls );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern void safeClosest( ref Triangle tri, ref vec3 pos, ref Contact contact );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern void safeClosest( ref Triangle tri, ref LineSegment ls, ref vec3 nposTri, ref vec3 nposLS, ref float NearestT );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool safeClosest( ref Triangle tri0, ref Triangle tri1, ref Contact pContact0, ref Contact pContact1 );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern uint closestSeparateAxis( float MinA, float MaxA, float MinB, float MaxB, ref float depth, ref bool FlgHitPlusDirection );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Point pt, Rect rect );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Rect rect, Point pt );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Rect rect0, Rect rect1 );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern uint getCoGId( Triangle tri, vec3 pos, ref float u, ref float v, ref float w );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( vec3 pos, Line line, float epsilon );

		//-------
		// intersect
		//-------

		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersect( vec3 pos, Ray ray, float epsilon );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( vec3 pos, LineSegment ls, float epsilon );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( vec3 pos, Sphere s0 );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( vec3 pos, Capsule capsule );
		/// <summary>
		/// The point-first tests against Sphere, Capsule and Cylinder take no tolerance argument,
		/// unlike the point-first line-type tests just above.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( vec3 pos, Cylinder cylinder );

		// @brief AABB vs 点
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( vec3 pos, AABB aabb );

		// @brief OBB vs 点
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( vec3 pos, OBB obb );

		// @brief 三角形と点との交差判定
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( vec3 pos, Triangle tri );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Line line, Sphere s0 );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Line line, Capsule capsule );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Line line, Cylinder cylinder );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Line line, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Line line, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Line line, Triangle tri );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Line line, Rect3D rect3D, bool FlgEnableBackCulling );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Line line, Rect3D rect3D, ref vec3 hpos, ref float HitToi, bool FlgEnableBackCulling );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Ray ray, Sphere s0 );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Ray ray, Capsule capsule );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Ray ray, Cylinder cylinder );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Ray ray, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Ray ray, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Ray ray, Triangle tri );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Ray ray, Rect3D rect3D, bool FlgEnableBackCulling );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Ray ray, Rect3D rect3D, ref vec3 hpos, ref float HitToi, bool FlgEnableBackCulling );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( RayY rayY, AABB aabb );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, Sphere s0 );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, Capsule capsule );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, Cylinder cylinder );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, AABB aabb );
		/// <summary>
		/// This is the only LineSegment-first intersect with an AABB that also takes a ref float.
		/// Without the third argument, the call binds the bool-only form just above.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, AABB aabb, ref float t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, Triangle tri );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, Rect3D rect3D, bool FlgEnableBackCulling );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( LineSegment ls, Rect3D rect3D, ref vec3 hpos, ref float HitToi, bool FlgEnableBackCulling );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Sphere sphere, Cylinder cylinder );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Sphere s0, Capsule capsule );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Sphere s0, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Sphere s0, Plane plane );
		/// <summary>
		/// The Sphere-versus-PlaneXZ test stands beside the Sphere-versus-Plane one above. The
		/// declared type of the second argument picks between them.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Sphere s0, PlaneXZ planeXZ );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Sphere s0, Triangle tri );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Capsule capsule, Cylinder cylinder );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Capsule capsule, Triangle tri );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( AABB aabb, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( AABB aabb, RayY rayY );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( AABB aabb, Cylinder cylinder );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( AABB aabb, Capsule capsule );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( AABB aabb0, AABB aabb1 );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( AABB aabb, Triangle tri );
		/// <summary>
		/// intersectFast is a separate name from intersect(AABB, AABB) above, with identical
		/// parameter types. The two can only be told apart by the method name used at the call
		/// site.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersectFast( AABB aabb0, AABB aabb1 );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( OBB obb, Cylinder cylinder );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( OBB obb, Capsule capsule );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( OBB obb, Triangle tri );

		/// <summary>
		/// These plane-first tests are separate entry points from the line-type-first forms with
		/// Plane near the top. intersect(Line, Plane) and intersect(Plane, Line) are two different
		/// calls.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Plane plane, Line line );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Plane plane, Ray ray );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Plane plane, LineSegment ls );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Plane plane, Sphere s );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Plane plane, Capsule cap );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Plane plane, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Plane plane, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Plane plane, Cylinder cylinder );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Triangle triangle, Cylinder cylinder );

		//-------
		// distance
		//-------

		// @brief 平面と点との距離計算
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float distance( Plane plane, vec3 pos );

		//------
		// plane
		//------

		// @brief 点に対して実行して4つの結果得る場合
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern vec4 distanceBq( Plane plane, vec3 pos );

		// @brief ３点に対して実行して３つの結果得る場合
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern void distance3( Plane plane, vec3 p0, vec3 p1, vec3 p2, ref vec3 result );

		// @brief ４点に対して実行して４つの結果得る場合
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern void distance4( Plane plane, vec3 p0, vec3 p1, vec3 p2, vec3 p3, ref vec4 result );

		// @brief 簡易平面と点との距離
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float distance( PlaneXZ planeXZ, vec3 pos );

		/// <summary>
		/// The point-first sqrDistance forms take a ref float for each line type. The Ray form also
		/// names it pLine_t, and the variable must be assigned before the call.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( vec3 pos, Line line, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( vec3 pos, Ray ray, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( vec3 pos, LineSegment ls, ref float pLs_t );
		/// <summary>
		/// These are the point-first AABB and OBB queries with no outputs. For AABB, adding a ref
		/// vec3 selects the NearPos form just below.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]	public static extern float sqrDistance( vec3 pos, AABB aabb );
		[MethodImpl( MethodImplOptions.InternalCall )]	public static extern float sqrDistance( vec3 pos, OBB obb );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( vec3 pos, Triangle tri );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( vec3 pos, AABB aabb, ref vec3 NearPos );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( Line line, Ray ray, ref float pLine_t, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( Line ls0, LineSegment ls1, ref float pLine_t, ref float pLS_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( Line line, AABB aabb, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( Line line, OBB obb, ref float pLine_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( Ray ray, AABB aabb, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( Ray ray, OBB obb, ref float pRay_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( LineSegment ls, Ray ray, ref float pLS_t, ref float pRay_t );
		/// <summary>
		/// sqrDistance(LineSegment, Triangle, ref float) and sqrDistance(Triangle, LineSegment, ref
		/// float) are both declared. Each writes one ref float, and each is a separate runtime
		/// entry point.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( LineSegment ls, Triangle tri, ref float pLS_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( LineSegment ls, AABB aabb, ref float pLS_t );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float sqrDistance( LineSegment ls, OBB obb, ref float pLS_t );

		//-------
		// closest
		//-------

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( vec3 pos, Sphere s, ref collision.Contact pSphereContact );

		/// <summary>
		/// The point-first closest forms each take one ref Contact for the shape. The shape-first
		/// forms near the top, such as closest(Sphere, vec3, ...), are separate entry points.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( vec3 pos, Capsule capsule, ref collision.Contact pCapsuleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( vec3 pos, AABB aabb, ref collision.Contact pAABBContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( vec3 pos, OBB obb, ref collision.Contact pOBBClosest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( vec3 pos, Plane plane, ref Contact pPlaneContact );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( vec3 pos, PlaneXZ planeXZ, ref Contact pPlaneContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( vec3 pos, Triangle tri, ref Contact pTriangleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( vec3 pos, Cylinder cylinder, ref Contact pCylinderContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Line line, Sphere sphere, ref float pLine_t, ref collision.Contact pSphereContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Line line, Capsule capsule, ref float pLine_t, ref collision.Contact pCapsuleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Line line, AABB aabb, ref float pLine_t, ref collision.Contact pAABBContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Line line, OBB obb, ref float pLine_t, ref collision.Contact pOBBClosest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Line line, Triangle tri, ref float pLine_t, ref collision.Contact pTriangleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Line line, Cylinder cylinder, ref float pLine_t, ref collision.Contact pCylinderContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Ray ray, Sphere sphere, ref float pRay_t, ref collision.Contact pSphereContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Ray ray, Capsule capsule, ref float pRay_t, ref collision.Contact pCapsuleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Ray ray, AABB aabb, ref float pRay_t, ref collision.Contact pAABBContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Ray ray, OBB obb, ref float pRay_t, ref collision.Contact pOBBClosest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Ray ray, Triangle tri, ref float pRay_t, ref collision.Contact pTriangleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Ray ray, Cylinder cylinder, ref float pRay_t, ref collision.Contact pCylinderContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( LineSegment ls, Sphere sphere, ref float pLS_t, ref collision.Contact pSphereContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( LineSegment ls, Capsule capsule, ref float pLS_t, ref collision.Contact pCapsuleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( LineSegment ls, AABB aabb, ref float pLS_t, ref collision.Contact pAABBContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( LineSegment ls, OBB obb, ref float pLS_t, ref collision.Contact pOBBClosest );

		/// <summary>
		/// This closest takes a required FlgLegacyMode after its outputs, the same flag name as on
		/// closestExpansion(Plane, LineSegment, ...). The outputs come before it: a ref float and
		/// then a Contact.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( LineSegment ls, Plane plane, ref float pLS_t, ref collision.Contact pPlaneContact, bool FlgLegacyMode );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( LineSegment ls, Triangle tri, ref float pLS_t, ref collision.Contact pTriangleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( LineSegment ls, Cylinder cylinder, ref float pLS_t, ref collision.Contact pCylinderContact );

		/// <summary>
		/// The segment-first Rect3D closest puts the ref float before the Contact. The reversed
		/// closest(Rect3D, LineSegment, ...) at the end of the class takes them in the opposite
		/// order.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( LineSegment ls, Rect3D rect3D, ref float pLS_t, ref collision.Contact pContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Sphere sphere, Cylinder cylinder, ref collision.Contact sphere_closest, ref collision.Contact cylinder_closest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Sphere s, Capsule cap, ref collision.Contact pSphereContact, ref collision.Contact pCapsuleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Sphere sphere, OBB obb, ref collision.Contact pSphereContact, ref collision.Contact pOBBClosest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Sphere sphere, Triangle tri, ref collision.Contact pSphereContact, ref collision.Contact pTriangleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Capsule capsule, Cylinder cylinder, ref collision.Contact capsule_closest, ref collision.Contact cylinder_closest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Capsule cap, AABB aabb, ref collision.Contact pCapsule0Contact, ref collision.Contact pAABBContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Capsule cap, OBB obb, ref collision.Contact pCapsule0Contact, ref collision.Contact pOBBClosest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Capsule capsule, Triangle tri, ref collision.Contact pCapsuleContact, ref collision.Contact pTriangleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( AABB aabb, Sphere s, ref collision.Contact pAABBContact, ref collision.Contact pSphereContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( AABB aabb, Cylinder cylinder, ref collision.Contact pAABBContact, ref collision.Contact pCylinderContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( AABB aabb, Triangle triangle, ref collision.Contact pAABBContact, ref collision.Contact pTriangleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( OBB obb, Cylinder cylinder, ref collision.Contact obb_closest, ref collision.Contact cylinder_closest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( OBB obb, AABB aabb, ref collision.Contact pObbContact, ref collision.Contact pAABBContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( OBB obb, Triangle tri, ref collision.Contact pContact0, ref collision.Contact pContact1 );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Plane plane, Line line, ref Contact pPlaneContact, ref float pLine_t );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Plane plane, Ray ray, ref Contact pPlaneContact, ref float pLine_t );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Plane plane, LineSegment ls, ref Contact pPlaneContact, ref float pLine_t );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Plane plane, Sphere sphere, ref Contact pPlaneContact, ref Contact pSphereContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Plane plane, Capsule capsule, ref Contact pPlaneContact, ref Contact pCapsuleContact );

		/// <summary>
		/// The plane-first AABB closest keeps the required FlgForceNoHit of its AABB-first twin.
		/// Its Contacts are ordered plane, then box, following the argument order.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Plane plane, AABB aabb, ref collision.Contact pPlaneContact, ref collision.Contact pAABBContact, bool FlgForceNoHit );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Triangle triangle, Cylinder cylinder, ref collision.Contact triangle_closest, ref collision.Contact cylinder_closest );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Cylinder cylinder, vec3 pos, ref collision.Contact pCylinderContact );

		//-------
		// find
		//-------

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( RayY rayY, Plane plane, ref float pRayY_t, ref collision.Contact pRayYContact, ref Contact pPlaneContact );
		/// <summary>
		/// These are the two RayY finds, with Plane and Triangle. Their outputs follow the
		/// line-type pattern: ref float, then a Contact for the ray and one for the shape.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( RayY rayY, Triangle tri, ref float pRayY_t, ref collision.Contact pRayYContact, ref Contact pTriangleContact );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( LineSegment ls, Plane plane, ref float pLS_t, ref collision.Contact pLSContact, ref Contact pPlaneContact );
		/// <summary>
		/// The findCore overloads for a segment and triangle write one ref Contact and need two
		/// required bools. The form just below adds a vec3 triNormal before the Contact.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool findCore( LineSegment ls, Triangle tri, ref collision.Contact contact, bool FlgEnableFlatCheck, bool FlgEnableFrontCheck );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool findCore( LineSegment ls, Triangle tri, vec3 triNormal, ref collision.Contact contact, bool FlgEnableFlatCheck, bool FlgEnableFrontCheck );

		/// <summary>
		/// find and findCore here have identical parameter types (segment, Rect3D, ref float, ref
		/// Contact, bool). Only the method name separates them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool find( LineSegment ls, Rect3D rect3D, ref float pLS_t, ref collision.Contact pContact, bool FlgBackCulling );
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool findCore( LineSegment ls, Rect3D rect3D, ref float t, ref collision.Contact contact, bool FlgBackCulling );

		/// <summary>
		/// These Capsule finds take no vec3 v0, unlike the earlier capsule forms. Their outputs are
		/// named pSphere_t and pSphereContact, which named-argument calls must use as written.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Capsule capsule, LineSegment ls, ref float pSphere_t, ref collision.Contact pSphereContact, ref float pLsToi );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Capsule capsule, Sphere sphere, ref float pSphere0_t, ref collision.Contact pSphere0Contact, ref collision.Contact pSphere1Contact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Capsule capsule, Capsule capsule1, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pCapsuleContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Capsule capsule, AABB aabb, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pAABBContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Capsule capsule, OBB obb, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pOBBContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Capsule capsule, Plane plane, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pPlaneContact );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Capsule capsule, Triangle tri, ref float pSphere_t, ref collision.Contact pSphereContact, ref collision.Contact pTriangleContact );

		/// <summary>
		/// The Sphere and Capsule finds against a Rect3D take a vec3 v, then a ref float and a
		/// single ref Contact, and a required FlgBackCulling. The findCore forms above use ref uint
		/// vid in place of the float.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Sphere sphere, Rect3D rect3D, vec3 v, ref float pSphere_t, ref Contact pContact, bool FlgBackCulling );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool find( Capsule capsule, Rect3D rect3D, vec3 v, ref float pCapsule_t, ref Contact pContact, bool FlgBackCulling );

		/// <summary>
		/// getLineRatio returns a float for a LineSegment, a Segment or a Ray together with a
		/// point. getLineRatioBq, for a Ray only, returns a vec3 instead.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float getLineRatio( LineSegment ls, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float getLineRatio( Segment segment, vec3 vertex );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern float getLineRatio( Ray ray, vec3 pos );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern vec3 getLineRatioBq( Ray ray, vec3 pos );

		/// <summary>
		/// Both culling tests take the plane normal first and the direction second. Since both are
		/// vec3, swapping them compiles without complaint.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool isBackFaceCullingTarget( vec3 TargetPlaneNormal, vec3 DirectionNormalized );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool isFlatFaceCullingTarget( vec3 TargetPlaneNormal, vec3 DirectionNormalized );

		/// <summary>
		/// getCoGIdFast takes a whole Triangle here, and just below it takes the three corner
		/// points. Both return only a uint, with no barycentric outputs as in getCoGId.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern uint getCoGIdFast( Triangle tri, vec3 pos );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern uint getCoGIdFast( vec3 triPt0, vec3 triPt1, vec3 triPt2, vec3 pos );

		//-------
		// intersectFast
		//-------

		// @brief 三角形と点との交差判定
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersectFast( Triangle tri, vec3 pos, float epsilon );
		/// <summary>
		/// The intersectFast overloads for a triangle accept the triangle with or without a
		/// precomputed normal, or three loose points plus a normal. Each needs the epsilon
		/// argument.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )] public static extern bool intersectFast( Triangle tri, vec3 triNormal, vec3 pos, float epsilon );

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersectFast( vec3 triPt0, vec3 triPt1, vec3 triPt2, vec3 triNormal, vec3 pos, float epsilon );

		//-------
		// intersect
		//-------

		// @brief Rect3Dとの交差判定線判定
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Rect3D rect3D, Line line, bool FlgEnableBackCulling );
		/// <summary>
		/// The Rect3D-first intersect forms mirror the line-type-first ones above, with the same
		/// required FlgEnableBackCulling last. Each argument order is its own runtime entry point.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Rect3D rect3D, Ray ray, bool FlgEnableBackCulling );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Rect3D rect3D, LineSegment ls, bool FlgEnableBackCulling );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Rect3D rect3D, Line line, ref vec3 hpos, ref float HitToi, bool FlgEnableBackCulling );
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Rect3D rect3D, Ray ray, ref vec3 hpos, ref float HitToi, bool FlgEnableBackCulling );

		/// <summary>
		/// The segment hit form writes ref vec3 hpos and ref float HitToi before the culling flag,
		/// as its Line and Ray siblings do. Both must be assigned variables.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool intersect( Rect3D rect3D, LineSegment ls, ref vec3 hpos, ref float HitToi, bool FlgEnableBackCulling );

		//-------
		// closest
		//-------

		[MethodImpl( MethodImplOptions.InternalCall )]
		public static extern bool closest( Rect3D rect3D, LineSegment ls, ref collision.Contact pContact, ref float pLS_t );
	}
}
