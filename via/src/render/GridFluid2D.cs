namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// 2D grid fluid
	/// </summary>
	[via.attribute.NativeType]
	public class GridFluid2D : via.render.RenderEntity
	{
		
		/// <summary> grid resolution</summary>
		public extern vec2 GridResolution{
			// Grid resolution is a vec2, so the width and height can differ.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Dissipation</summary>
		public extern float Dissipation{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Number of Jacobi iterations</summary>
		public extern int JacobiIterationCount{
			// Int count of Jacobi pressure solver passes; more passes give a more converged
			// pressure at more cost per frame.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> MacCormack advection for velocity</summary>
		public extern bool MacCormackToVelocity{
			// Toggles MacCormack advection for the velocity field, independent of the density
			// setting below.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> MacCormack advection for density(or color)</summary>
		public extern bool MacCormackToElement{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Swirling strength</summary>
		public extern float SwirlCoefficient{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> width of grid cell</summary>
		public extern float CellSize{
			// World width of one grid cell; together with GridResolution it sets how large an area
			// the simulation covers.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Scale of the visual resolution</summary>
		public extern int VisualResolutionScale{
			// Int scale between the simulation grid and the visual resolution.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Toggle rendering facing the camera</summary>
		public extern bool Billboard{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Use obstacle velocity</summary>
		public extern bool UseObstacleVelocity{
			// When set, obstacle motion feeds into the fluid velocity;
			// GridFluid2DObstacle.PowerScale scales that contribution.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Offset</summary>
		public extern vec2 Offset{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Dissipation at the boundary</summary>
		public extern float BoundaryDissipation{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Scale of moving velocity</summary>
		public extern float MovingVelocityScale{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Pass moving velocity to the boundary</summary>
		public extern bool MovingVelocityToBoundary{
			// Passes moving velocity on to the boundary, separately from MovingVelocityScale.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Scales the influence of density sources</summary>
		public extern float SourceDensityScale{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Restore speed of source density</summary>
		public extern float SourceDensityRestoreSpeed{
			// Speed at which source density is restored, alongside SourceDensityScale.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Scale of the pressure field</summary>
		public extern float PressureFieldScale{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Intensity of turbulence</summary>
		public extern float TurbulenceScale{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Toggle debug draw of density</summary>
		public extern bool DebugDrawDensityFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Toggle debug draw of shape</summary>
		public extern bool DebugDrawShapeFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Toggle debug draw of velocity</summary>
		public extern bool DebugDrawVelocityFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Toggle debug draw of obstacles</summary>
		public extern bool DebugDrawObstacleFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Toggle debug draw of rotation</summary>
		public extern bool DebugDrawRotationFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
	
	}
	
}
