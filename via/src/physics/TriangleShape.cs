namespace via.physics {
	/// <summary>
	/// Single-triangle shape; VertexA, VertexB and VertexC are views of the same data as Triangle.
	/// </summary>
	[via.attribute.NativeType]
	public class TriangleShape : via.physics.ConvexShape
	{
		/// <summary>via::physics::TriangleShape::get_Triangle()</summary>
		/// <returns>via::physics::Triangle&#xA;</returns>
		extern public via.physics.Triangle Triangle {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::TriangleShape::get_VertexA()</summary>
		/// <returns>via::vec3&#xA;</returns>
		extern public via.vec3 VertexA {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::TriangleShape::get_VertexB()</summary>
		/// <returns>via::vec3&#xA;</returns>
		extern public via.vec3 VertexB {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::TriangleShape::get_VertexC()</summary>
		/// <returns>via::vec3&#xA;</returns>
		extern public via.vec3 VertexC {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::TriangleShape::TriangleShape()</summary>
		public TriangleShape()
		{
			/* Native method */
		}
	}
}
