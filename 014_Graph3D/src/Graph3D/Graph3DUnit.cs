/*
 * Builds the WPF 3D scene once, in the static constructor, on the main window's thread. It drives
 * OnDrawFrame from CompositionTarget.Rendering, which animations subscribe to for per-frame time
 * steps. The shape, group and material functions all marshal their work through Invoke. Each one
 * creates a factory object holding its arguments on the caller's thread, then runs that object's
 * To... or material method on the window thread. As a result, every WPF object is created on the
 * thread that owns the viewport.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Graph3D_implementation______;

namespace Graph3D
{
	/// <summary>
	/// The unit: the scene (a viewport with a camera and lights in the main window), the list of
	/// its objects, the frame event, and the functions that build shapes and materials. Every
	/// function builds its object on the window's thread.
	/// </summary>
	public static class Graph3D
	{
		public static List<Object3D> Object3DList = new List<Object3D>();
		/// <summary>
		/// Set once by the static constructor to the viewport that becomes the main window's
		/// content.
		/// </summary>
		public static Viewport3D hvp;

		/// <summary>
		/// Raised on the window's thread once per rendered frame with the seconds since the last one.
		/// </summary>
		public static event Action<double> OnDrawFrame;

		/// <summary>
		/// The scene is built on the window's thread without touching this class's static members,
		/// which would wait for this constructor while it waits for that thread.
		/// </summary>
		static Graph3D()
		{
			// Invoke returns the lambda's result, so hvp receives the viewport built on the window
			// thread.
			hvp = GraphWPFBase.GraphWPFBase.Invoke(() =>
			{
				var viewport = new Viewport3D
				{
					Camera = new PerspectiveCamera(new Point3D(12, -16, 10), new Vector3D(-12, 16, -10), new Vector3D(0, 0, 1), 45)
				};
				var lights = new Model3DGroup();
				// A dim grey ambient light keeps faces turned away from the directional light from
				// going black.
				lights.Children.Add(new AmbientLight(Color.FromRgb(64, 64, 64)));
				lights.Children.Add(new DirectionalLight(Colors.White, new Vector3D(-1, 2, -3)));
				viewport.Children.Add(new ModelVisual3D { Content = lights });
				// The viewport replaces whatever the main window showed before.
				GraphWPFBase.GraphWPFBase.MainWindow.Content = viewport;
				// Zero marks that no frame has been seen yet, so the first Rendering event only
				// records a baseline time.
				var last = TimeSpan.Zero;
				// The handler reads OnDrawFrame only when frames fire, after this constructor has
				// finished.
				CompositionTarget.Rendering += (s, e) =>
				{
					var now = ((RenderingEventArgs)e).RenderingTime;
					// Rendering can be raised more than once with the same RenderingTime. Only
					// strictly later times raise the event, so dt is never zero. For example,
					// times of 1.000 s and then 1.016 s give dt = 0.016.
					if (last != TimeSpan.Zero && now > last)
						OnDrawFrame?.Invoke((now - last).TotalSeconds);
					last = now;
				};
				return viewport;
			});
		}

		/// <summary>
		/// The generic overload below does the same and also passes back the function's result.
		/// </summary>
		public static void Invoke(Action a) => GraphWPFBase.GraphWPFBase.Invoke(a);

		public static T Invoke<T>(Func<T> f) => GraphWPFBase.GraphWPFBase.Invoke(f);

		public static Point3D P3D(double x, double y, double z) => new Point3D(x, y, z);

		public static Vector3D V3D(double x, double y, double z) => new Vector3D(x, y, z);

		public static Size3D Sz3D(double x, double y, double z) => new Size3D(x, y, z);

		/// <summary>
		/// Fully transparent, since alpha is 0.
		/// </summary>
		public static Color EmptyColor() => Color.FromArgb(0, 0, 0, 0);

		public static Rect Rect(double x, double y, double w, double h) => new Rect(x, y, w, h);

		/// <summary>
		/// The factory object is made on the calling thread, and only its ToGroup method runs on
		/// the window thread. The same pattern holds for each shape function below.
		/// </summary>
		public static Group3D Group(int x, int y, int z) => Invoke(new GroupFromIntPoint(x, y, z).ToGroup);

		public static Group3D Group(Point3D p) => Invoke(new GroupFromPoint3D(p).ToGroup);

		public static Group3D Group(params Object3D[] lst) => Invoke(new GroupFromObjects(lst).ToGroup);

		public static Group3D Group(IEnumerable<Object3D> en) => Invoke(new GroupFromEnumerable(en).ToGroup);

		public static SphereT Sphere(double x, double y, double z, double Radius, Material m) =>
			Invoke(new SphereFactory(x, y, z, Radius, m).ToSphere);

		public static EllipsoidT Ellipsoid(double x, double y, double z, double RadiusX, double RadiusY, double RadiusZ, Material m) =>
			Invoke(new EllipsoidFactory(x, y, z, RadiusX, RadiusY, RadiusZ, m).ToEllipsoid);

		public static CubeT Cube(double x, double y, double z, double SideLength, Material m) =>
			Invoke(new CubeFactory(x, y, z, SideLength, m).ToCube);

		public static BoxT Box(double x, double y, double z, double SizeX, double SizeY, double SizeZ, Material m) =>
			Invoke(new BoxFactory(x, y, z, SizeX, SizeY, SizeZ, m).ToBox);

		public static BoxT Box(Point3D center, Size3D sz, Material m) => Invoke(new BoxFromCenterSize(center, sz, m).ToBox);

		public static ArrowT Arrow(double x, double y, double z, double vx, double vy, double vz, double Diameter, double HeadLength, Material m) =>
			Invoke(new ArrowFactory(x, y, z, vx, vy, vz, Diameter, HeadLength, m).ToArrow);

		public static TruncatedConeT TruncatedCone(double x, double y, double z, double Height, double Radius, double TopRadius, int sides, bool topcap, Material m) =>
			Invoke(new TruncatedConeFactory(x, y, z, Height, Radius, TopRadius, sides, topcap, m).ToTruncatedCone);

		public static CylinderT Cylinder(double x, double y, double z, double Height, double Radius, bool topcap, Material m) =>
			Invoke(new CylinderFactory(x, y, z, Height, Radius, topcap, m).ToCylinder);

		public static PipeT Pipe(double x, double y, double z, double Height, double Radius, double InnerRadius, Material m) =>
			Invoke(new PipeFactory(x, y, z, Height, Radius, InnerRadius, m).ToPipe);

		public static TeapotT Teapot(double x, double y, double z, Material m) => Invoke(new TeapotFactory(x, y, z, m).ToTeapot);

		public static BillboardTextT BillboardText(double x, double y, double z, string Text, double Fontsize) =>
			Invoke(new BillboardTextFactory(x, y, z, Text, Fontsize).ToBillboardText);

		/// <summary>
		/// Materials are also created on the window thread, like the shapes they are applied to.
		/// </summary>
		public static DiffuseMaterial Diffuse(Color c) => Invoke(new DEMHelper(c).Diffuse);

		public static EmissiveMaterial Emissive(Color c) => Invoke(new DEMHelper(c).Emissive);

		public static SpecularMaterial Specular(Color c, double specularpower) => Invoke(new SpMHelper(c, specularpower).SpecularMaterial);

		public static Material ImageMaterial(string fname, double tilesX, double tilesY) => Invoke(new IMHelper(fname, tilesX, tilesY).ImageMaterial);
	}
}
