using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace Graph3D_implementation______
{
	public delegate void PlatonicLengthDelegate(double r);
	public delegate void PrismRadiusDelegate(double r);
	public delegate void PrismHeightDelegate(double h);
	public delegate void PrismSidesDelegate(int n);
	public delegate void TriangleP1Delegate(Point3D p);
	public delegate void TriangleP2Delegate(Point3D p);
	public delegate void TriangleP3Delegate(Point3D p);
	public delegate void TrianglePointsDelegate(Point3D p1, Point3D p2, Point3D p3);
	public delegate void LegoRowsDelegate(int r);
	public delegate void LegoHeightDelegate(int h);
	public delegate void LegoColumnsDelegate(int c);

	/// <summary>
	/// Flat faces for the meshes below. Each face gets its own vertices, so it is shaded flat; its
	/// corners go counter-clockwise seen from outside, which makes that side the front.
	/// </summary>
	internal static class Faces
	{
		internal static void Add(MeshGeometry3D mesh, params Point3D[] pts)
		{
			int i0 = mesh.Positions.Count;
			foreach (var p in pts)
				mesh.Positions.Add(p);
			for (int i = 1; i + 1 < pts.Length; i++)
			{
				mesh.TriangleIndices.Add(i0);
				mesh.TriangleIndices.Add(i0 + i);
				mesh.TriangleIndices.Add(i0 + i + 1);
			}
		}

		/// <summary>
		/// The corners of a regular n-gon of radius r around (x, y) at height z, counter-clockwise seen from above.
		/// </summary>
		internal static Point3D[] Ring(double x, double y, double z, double r, int n) =>
			Enumerable.Range(0, n).Select(i => new Point3D(x + r * Math.Cos(2 * Math.PI * i / n), y + r * Math.Sin(2 * Math.PI * i / n), z)).ToArray();

		/// <summary>
		/// A prism on the n-gon of radius r around (x, y, z), h high; with top false its top closes in an apex.
		/// </summary>
		internal static void AddPrism(MeshGeometry3D mesh, double x, double y, double z, double r, double h, int n, bool top)
		{
			var b = Ring(x, y, z, r, n);
			var t = Ring(x, y, z + h, r, n);
			var apex = new Point3D(x, y, z + h);
			Add(mesh, b.Reverse().ToArray());
			if (top)
				Add(mesh, t);
			for (int i = 0; i < n; i++)
			{
				int j = (i + 1) % n;
				if (top)
					Add(mesh, b[i], b[j], t[j], t[i]);
				else
					Add(mesh, b[i], b[j], apex);
			}
		}

		internal static void AddBox(MeshGeometry3D mesh, Point3D a, Point3D b)
		{
			Point3D P(double x, double y, double z) => new Point3D(x, y, z);
			Add(mesh, P(a.X, a.Y, a.Z), P(a.X, b.Y, a.Z), P(b.X, b.Y, a.Z), P(b.X, a.Y, a.Z));
			Add(mesh, P(a.X, a.Y, b.Z), P(b.X, a.Y, b.Z), P(b.X, b.Y, b.Z), P(a.X, b.Y, b.Z));
			Add(mesh, P(a.X, a.Y, a.Z), P(b.X, a.Y, a.Z), P(b.X, a.Y, b.Z), P(a.X, a.Y, b.Z));
			Add(mesh, P(a.X, b.Y, a.Z), P(a.X, b.Y, b.Z), P(b.X, b.Y, b.Z), P(b.X, b.Y, a.Z));
			Add(mesh, P(a.X, a.Y, a.Z), P(a.X, a.Y, b.Z), P(a.X, b.Y, b.Z), P(a.X, b.Y, a.Z));
			Add(mesh, P(b.X, a.Y, a.Z), P(b.X, b.Y, a.Z), P(b.X, b.Y, b.Z), P(b.X, a.Y, b.Z));
		}
	}

	/// <summary>
	/// A Platonic solid centred at the origin with edge Length. A subclass gives the corners; the
	/// faces are the planes through three corners that have all the others on one side.
	/// </summary>
	public abstract class PlatonicAbstractVisual3D : MeshElement3D
	{
		double length = 1;

		public double Length
		{
			get { return length; }
			set { length = value; UpdateModel(); }
		}

		internal static readonly double Phi = (1 + Math.Sqrt(5)) / 2;

		internal static IEnumerable<Point3D> Signs(double x, double y, double z) =>
			from sx in new[] { 1, -1 } from sy in new[] { 1, -1 } from sz in new[] { 1, -1 }
			select new Point3D(sx * x, sy * y, sz * z);

		/// <summary>
		/// The corners of the solid at any size; they are scaled to the edge Length.
		/// </summary>
		protected abstract Point3D[] Corners();

		protected override MeshGeometry3D Tessellate()
		{
			var v = Corners().Distinct().ToArray();
			double edge = double.MaxValue;
			for (int i = 0; i < v.Length; i++)
				for (int j = i + 1; j < v.Length; j++)
					edge = Math.Min(edge, (v[i] - v[j]).Length);
			double k = length / edge;
			var mesh = new MeshGeometry3D();
			var normals = new List<Vector3D>();
			for (int i = 0; i < v.Length; i++)
				for (int j = i + 1; j < v.Length; j++)
					for (int l = j + 1; l < v.Length; l++)
					{
						var n = Vector3D.CrossProduct(v[j] - v[i], v[l] - v[i]);
						if (n.Length < 1e-9)
							continue;
						n.Normalize();
						double d = Vector3D.DotProduct(n, (Vector3D)v[i]);
						if (d < 0)
						{
							n = -n;
							d = -d;
						}
						if (v.Any(p => Vector3D.DotProduct(n, (Vector3D)p) > d + 1e-9) || normals.Any(m => (m - n).Length < 1e-6))
							continue;
						normals.Add(n);
						var face = v.Where(p => Math.Abs(Vector3D.DotProduct(n, (Vector3D)p) - d) < 1e-9).ToList();
						var c = new Point3D(face.Average(p => p.X), face.Average(p => p.Y), face.Average(p => p.Z));
						var u = face[0] - c;
						var w = Vector3D.CrossProduct(n, u);
						Faces.Add(mesh, face.OrderBy(p => Math.Atan2(Vector3D.DotProduct(p - c, w), Vector3D.DotProduct(p - c, u)))
							.Select(p => new Point3D(p.X * k, p.Y * k, p.Z * k)).ToArray());
					}
			return mesh;
		}
	}

	public class TetrahedronVisual3D : PlatonicAbstractVisual3D
	{
		public TetrahedronVisual3D() { }
		public TetrahedronVisual3D(double length) { Length = length; }
		protected override Point3D[] Corners() => new[] { new Point3D(1, 1, 1), new Point3D(1, -1, -1), new Point3D(-1, 1, -1), new Point3D(-1, -1, 1) };
	}

	public class OctahedronVisual3D : PlatonicAbstractVisual3D
	{
		public OctahedronVisual3D() { }
		public OctahedronVisual3D(double length) { Length = length; }
		protected override Point3D[] Corners() => Signs(1, 0, 0).Concat(Signs(0, 1, 0)).Concat(Signs(0, 0, 1)).ToArray();
	}

	public class IcosahedronVisual3D : PlatonicAbstractVisual3D
	{
		public IcosahedronVisual3D() { }
		public IcosahedronVisual3D(double length) { Length = length; }
		protected override Point3D[] Corners() => Signs(0, 1, Phi).Concat(Signs(1, Phi, 0)).Concat(Signs(Phi, 0, 1)).ToArray();
	}

	public class DodecahedronVisual3D : PlatonicAbstractVisual3D
	{
		public DodecahedronVisual3D() { }
		public DodecahedronVisual3D(double length) { Length = length; }
		protected override Point3D[] Corners() =>
			Signs(1, 1, 1).Concat(Signs(0, 1 / Phi, Phi)).Concat(Signs(1 / Phi, Phi, 0)).Concat(Signs(Phi, 0, 1 / Phi)).ToArray();
	}

	/// <summary>
	/// A right prism on a regular N-gon of radius Radius; its base is centred at the origin and it rises Height along Z.
	/// </summary>
	public class PrismVisual3D : MeshElement3D
	{
		int n = 6;
		double radius = 1, height = 1;

		public int N { get { return n; } set { n = value; UpdateModel(); } }
		public double Radius { get { return radius; } set { radius = value; UpdateModel(); } }
		public double Height { get { return height; } set { height = value; UpdateModel(); } }

		public PrismVisual3D() { }

		public PrismVisual3D(int N, double r, double h)
		{
			n = N;
			radius = r;
			height = h;
			UpdateModel();
		}

		protected override MeshGeometry3D Tessellate()
		{
			var mesh = new MeshGeometry3D();
			Faces.AddPrism(mesh, 0, 0, 0, radius, height, n, true);
			return mesh;
		}
	}

	/// <summary>
	/// A pyramid on the prism's base with its apex Height above the centre.
	/// </summary>
	public class PyramidVisual3D : PrismVisual3D
	{
		public PyramidVisual3D() { }
		public PyramidVisual3D(int N, double r, double h) : base(N, r, h) { }

		protected override MeshGeometry3D Tessellate()
		{
			var mesh = new MeshGeometry3D();
			Faces.AddPrism(mesh, 0, 0, 0, Radius, Height, N, false);
			return mesh;
		}
	}

	/// <summary>
	/// One triangle P1, P2, P3; its front is the side from which they go counter-clockwise.
	/// </summary>
	public class TriangleVisual3D : MeshElement3D
	{
		Point3D p1 = new Point3D(0, 0, 0), p2 = new Point3D(1, 0, 0), p3 = new Point3D(0, 1, 0);

		public Point3D P1 { get { return p1; } set { p1 = value; UpdateModel(); } }
		public Point3D P2 { get { return p2; } set { p2 = value; UpdateModel(); } }
		public Point3D P3 { get { return p3; } set { p3 = value; UpdateModel(); } }

		public TriangleVisual3D() { }

		public TriangleVisual3D(Point3D p1, Point3D p2, Point3D p3) => SetPoints(p1, p2, p3);

		/// <summary>
		/// Sets the three corners with one rebuild of the mesh.
		/// </summary>
		public void SetPoints(Point3D p1, Point3D p2, Point3D p3)
		{
			this.p1 = p1;
			this.p2 = p2;
			this.p3 = p3;
			UpdateModel();
		}

		protected override MeshGeometry3D Tessellate()
		{
			var mesh = new MeshGeometry3D();
			Faces.Add(mesh, p1, p2, p3);
			return mesh;
		}
	}

	/// <summary>
	/// A toy brick of Columns (along X) by Rows (along Y) studs, one unit apart, and Height plates
	/// of 0.4 units; it stands on the origin, centred, with a stud on top of each place.
	/// </summary>
	public class LegoVisual3D : MeshElement3D
	{
		int rows = 2, columns = 4, height = 3;

		public int Rows { get { return rows; } set { rows = value; UpdateModel(); } }
		public int Columns { get { return columns; } set { columns = value; UpdateModel(); } }
		public int Height { get { return height; } set { height = value; UpdateModel(); } }

		protected override MeshGeometry3D Tessellate()
		{
			var mesh = new MeshGeometry3D();
			double h = 0.4 * height, x0 = -columns / 2.0, y0 = -rows / 2.0;
			Faces.AddBox(mesh, new Point3D(x0, y0, 0), new Point3D(-x0, -y0, h));
			for (int i = 0; i < columns; i++)
				for (int j = 0; j < rows; j++)
					Faces.AddPrism(mesh, x0 + i + 0.5, y0 + j + 0.5, h, 0.3, 0.2, 16, true);
			return mesh;
		}
	}
}
