using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace Graph3D
{
	/// <summary>
	/// Verlet steps for the cloth's nodes: each node keeps its last position, moves by the
	/// difference (less the damping) plus its acceleration, and then Iterations passes pull the
	/// linked nodes back to their rest distances. Fixed nodes do not move.
	/// </summary>
	public class VerletIntegrator
	{
		public int Iterations = 10;
		internal Point3D[] Positions;
		internal Point3D[] Previous;
		internal bool[] Fixed;
		internal List<(int a, int b, double length)> Links = new List<(int, int, double)>();

		internal void Step(Vector3D[] acceleration, double dt, double damping)
		{
			for (int i = 0; i < Positions.Length; i++)
			{
				if (Fixed[i])
					continue;
				var p = Positions[i];
				Positions[i] = p + (p - Previous[i]) * (1 - damping) + acceleration[i] * dt * dt;
				Previous[i] = p;
			}
			for (int it = 0; it < Iterations; it++)
				foreach (var (a, b, length) in Links)
				{
					var d = Positions[b] - Positions[a];
					var l = d.Length;
					if (l == 0)
						continue;
					var shift = d * ((l - length) / l);
					if (Fixed[a])
						Positions[b] -= shift;
					else if (Fixed[b])
						Positions[a] += shift;
					else
					{
						Positions[a] += shift / 2;
						Positions[b] -= shift / 2;
					}
				}
		}
	}

	/// <summary>
	/// A flag: a cloth of Length by Height hung by its near edge on a pole at x = 0, its top edge at
	/// PoleHeight. Gravity pulls its nodes and the wind pushes them across the cloth; the links
	/// between neighbours (straight, diagonal and two apart) keep it together. Update runs on the
	/// worker thread and Transfer copies the nodes into the mesh on the window's thread.
	/// </summary>
	public class ClothInternal
	{
		public double Height;
		public double Length;
		public double PoleHeight;
		public string TextureName;
		public MeshGeometry3D Mesh;
		public Material Material;
		public VerletIntegrator integrator = new VerletIntegrator();
		public double WindSpeed;
		public double WindDirection;
		public Vector3D Gravity = new Vector3D(0, 0, -9.81);
		public double Damping = 0.01;
		public double Mass = 1;
		internal int nu;
		internal int nv;
		internal readonly object sync = new object();

		public ClothInternal(double h, double len, double poleH, string texture)
		{
			Height = h;
			Length = len;
			PoleHeight = poleH;
			TextureName = texture;
		}

		/// <summary>
		/// Lays the nodes out flat in the XZ plane, links them and builds the mesh and the material.
		/// </summary>
		public void Init()
		{
			nu = 20;
			nv = Math.Max(2, (int)Math.Round(nu * Height / Length));
			var n = nu * nv;
			integrator.Positions = new Point3D[n];
			integrator.Fixed = new bool[n];
			Mesh = new MeshGeometry3D();
			for (int j = 0; j < nv; j++)
				for (int i = 0; i < nu; i++)
				{
					integrator.Positions[j * nu + i] = new Point3D(Length * i / (nu - 1), 0, PoleHeight - Height * j / (nv - 1));
					integrator.Fixed[j * nu + i] = i == 0;
					Mesh.TextureCoordinates.Add(new System.Windows.Point((double)i / (nu - 1), (double)j / (nv - 1)));
				}
			integrator.Previous = (Point3D[])integrator.Positions.Clone();
			for (int j = 0; j < nv; j++)
				for (int i = 0; i < nu; i++)
				{
					Link(i, j, i + 1, j);
					Link(i, j, i, j + 1);
					Link(i, j, i + 1, j + 1);
					Link(i + 1, j, i, j + 1);
					Link(i, j, i + 2, j);
					Link(i, j, i, j + 2);
					if (i + 1 < nu && j + 1 < nv)
					{
						int k = j * nu + i;
						foreach (var t in new[] { k, k + nu, k + 1, k + 1, k + nu, k + nu + 1 })
							Mesh.TriangleIndices.Add(t);
					}
				}
			Mesh.Positions = new Point3DCollection(integrator.Positions);
			Material = new DiffuseMaterial(new ImageBrush(new BitmapImage(new Uri(TextureName, UriKind.Relative))));
		}

		internal void Link(int i1, int j1, int i2, int j2)
		{
			if (i1 >= nu || i2 >= nu || j1 >= nv || j2 >= nv)
				return;
			int a = j1 * nu + i1, b = j2 * nu + i2;
			integrator.Links.Add((a, b, (integrator.Positions[b] - integrator.Positions[a]).Length));
		}

		/// <summary>
		/// Advances the cloth by dt seconds, in steps of at most 10 ms.
		/// </summary>
		public void Update(double dt)
		{
			for (; dt > 1e-9; dt -= 0.01)
			{
				var step = Math.Min(dt, 0.01);
				lock (sync)
					integrator.Step(Accelerations(), step, Damping);
			}
		}

		/// <summary>
		/// Gravity plus the wind's push across the cloth at each node, divided by the node's mass.
		/// </summary>
		internal Vector3D[] Accelerations()
		{
			var p = integrator.Positions;
			var a = WindDirection * Math.PI / 180;
			var wind = new Vector3D(Math.Cos(a), Math.Sin(a), 0) * WindSpeed;
			var res = new Vector3D[p.Length];
			for (int j = 0; j < nv; j++)
				for (int i = 0; i < nu; i++)
				{
					var du = p[j * nu + Math.Min(i + 1, nu - 1)] - p[j * nu + Math.Max(i - 1, 0)];
					var dv = p[Math.Min(j + 1, nv - 1) * nu + i] - p[Math.Max(j - 1, 0) * nu + i];
					var normal = Vector3D.CrossProduct(du, dv);
					if (normal.Length > 0)
						normal.Normalize();
					res[j * nu + i] = Gravity + normal * Vector3D.DotProduct(normal, wind) / Mass;
				}
			return res;
		}

		/// <summary>
		/// Copies the nodes into the mesh; called on the window's thread once a frame.
		/// </summary>
		public void Transfer()
		{
			lock (sync)
				Mesh.Positions = new Point3DCollection(integrator.Positions);
		}
	}
}
