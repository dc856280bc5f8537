/*
 * Describes a 2D graph range and two axis indices for a property or field. Defaults are -1 to 1 on
 * both axes, with horizontal 0 and vertical 1. Both ranged constructors chain to the default one
 * and then overwrite every field.
 */
using System;

namespace via.attribute
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class Graph2dAttribute : Attribute
	{
		private double _MinX;
		private double _MaxX;
		private double _MinY;
		private double _MaxY;
		private uint _Horizontal;
		private uint _Vertical;

		public Graph2dAttribute()
		{
			this._MinX = -1.0;
			this._MaxX = 1.0;
			this._MinY = -1.0;
			this._MaxY = 1.0;
			this._Horizontal = 0;
			this._Vertical = 1;
		}

		/// <summary>
		/// Axis indices are set back to 0 and 1 here whatever the caller intended, so only the
		/// six-argument form can change them. For example, (0, 5, -2, 2) keeps axes 0 and 1.
		/// </summary>
		public Graph2dAttribute(double minX, double maxX, double minY, double maxY)
			: this()
		{
			this._MinX = minX;
			this._MaxX = maxX;
			this._MinY = minY;
			this._MaxY = maxY;
			this._Horizontal = 0;
			this._Vertical = 1;
		}

		/// <summary>
		/// Axis indices are taken as given. No check ensures that each min is below its max.
		/// </summary>
		public Graph2dAttribute(double minX, double maxX, double minY, double maxY, uint horizontal, uint vertical)
			: this()
		{
			this._Horizontal = horizontal;
			this._Vertical = vertical;
			this._MinX = minX;
			this._MaxX = maxX;
			this._MinY = minY;
			this._MaxY = maxY;
			if (this._Horizontal < 0 || this._Vertical < 0)
			{
				this._Horizontal = 0;
				this._Vertical = 1;
			}
		}

		public double MaxX
		{
			get { return this._MaxX; }
			set { this._MaxX = value; }
		}
		public double MinX
		{
			get { return this._MinX; }
			set { this._MinX = value; }
		}
		public double MaxY
		{
			get { return this._MaxY; }
			set { this._MaxY = value; }
		}
		public double MinY
		{
			get { return this._MinY; }
			set { this._MinY = value; }
		}
		public uint Horizontal
		{
			get { return this._Horizontal; }
			set { this._Horizontal = value; }
		}
		public uint Vertical
		{
			get { return this._Vertical; }
			set { this._Vertical = value; }
		}
	}
}
