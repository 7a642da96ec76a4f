// Stand-in for the HelixToolkit.Wpf 3D toolkit (not served on NuGet; a renderer toolkit): the
// visual classes Graph3D builds its shapes on, with their properties and materials, and the
// material helper. It makes no meshes of its own (no tessellation): a visual keeps its settings
// and shows its material on an empty model, or the mesh a subclass gives it.
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    /// <summary>
    /// A visual with a mesh, a front and a back material, that can be hidden.
    /// </summary>
    public abstract class MeshElement3D : ModelVisual3D
    {
        readonly GeometryModel3D model = new GeometryModel3D { Geometry = new MeshGeometry3D() };
        Material material, backMaterial;
        bool visible = true;

        protected MeshElement3D()
        {
            Content = model;
        }

        public Material Material { get => material; set { material = value; UpdateModel(); } }
        public Material BackMaterial { get => backMaterial; set { backMaterial = value; UpdateModel(); } }
        public bool Visible { get => visible; set { visible = value; UpdateModel(); } }

        /// <summary>
        /// The mesh of the visual; the toolkit's own shapes keep an empty one.
        /// </summary>
        protected virtual MeshGeometry3D Tessellate() => new MeshGeometry3D();

        /// <summary>
        /// Builds the model again after a property change.
        /// </summary>
        public void UpdateModel()
        {
            model.Geometry = Tessellate();
            model.Material = visible ? material : null;
            model.BackMaterial = visible ? backMaterial : null;
        }
    }

    public class EllipsoidVisual3D : MeshElement3D
    {
        public Point3D Center { get; set; }
        public double RadiusX { get; set; } = 1;
        public double RadiusY { get; set; } = 1;
        public double RadiusZ { get; set; } = 1;
        public int ThetaDiv { get; set; } = 60;
        public int PhiDiv { get; set; } = 30;
    }

    public class SphereVisual3D : MeshElement3D
    {
        public Point3D Center { get; set; }
        public double Radius { get; set; } = 1;
    }

    public class PipeVisual3D : MeshElement3D
    {
        public Point3D Point1 { get; set; }
        public Point3D Point2 { get; set; } = new Point3D(0, 0, 10);
        public double Diameter { get; set; } = 1;
        public double InnerDiameter { get; set; }
    }

    /// <summary>
    /// A text that always faces the camera.
    /// </summary>
    public class BillboardTextVisual3D : ModelVisual3D
    {
        public Point3D Position { get; set; }
        public string Text { get; set; }
        public double FontSize { get; set; } = 12;
    }

    public class CubeVisual3D : MeshElement3D
    {
        public Point3D Center { get; set; }
        public double SideLength { get; set; } = 1;
    }

    public class BoxVisual3D : MeshElement3D
    {
        public Point3D Center { get; set; }
        public double Length { get; set; } = 1;
        public double Width { get; set; } = 1;
        public double Height { get; set; } = 1;
    }

    public class ArrowVisual3D : MeshElement3D
    {
        public Point3D Point1 { get; set; }
        public Point3D Point2 { get; set; } = new Point3D(0, 0, 10);
        public Vector3D Direction { get => Point2 - Point1; set => Point2 = Point1 + value; }
        public Point3D Origin { get => Point1; set => Point1 = value; }
        public double Diameter { get; set; } = 1;
        public double HeadLength { get; set; } = 3;
        public int ThetaDiv { get; set; } = 36;
    }

    public class TruncatedConeVisual3D : MeshElement3D
    {
        public Point3D Origin { get; set; }
        public Vector3D Normal { get; set; } = new Vector3D(0, 0, 1);
        public double BaseRadius { get; set; } = 1;
        public double TopRadius { get; set; } = 0;
        public double Height { get; set; } = 2;
        public bool BaseCap { get; set; } = true;
        public bool TopCap { get; set; } = true;
        public int ThetaDiv { get; set; } = 35;
    }

    public class Teapot : MeshElement3D
    {
    }

    /// <summary>
    /// A particle emitter: where and how fast particles start, how they move and fade.
    /// </summary>
    public class ParticleSystem : ModelVisual3D
    {
        public Point3D Position { get; set; }
        public Brush Texture { get; set; }
        public double LifeTime { get; set; } = 3;
        public double FadeOutTime { get; set; } = 0.8;
        public double VelocityDamping { get; set; } = 0.999;
        public double AngularVelocity { get; set; }
        public double SizeRate { get; set; }
        public double Acceleration { get; set; } = 4;
        public Vector3D AccelerationDirection { get; set; } = new Vector3D(0, 0, 1);
        public double AccelerationSpreading { get; set; } = 10;
        public double EmitRate { get; set; } = 40;
        public double StartRadius { get; set; }
        public double StartSize { get; set; } = 1;
        public double StartSpreading { get; set; } = 10;
        public double StartVelocity { get; set; } = 4;
        public double StartVelocityRandomness { get; set; } = 1;
        public Vector3D StartDirection { get; set; } = new Vector3D(0, 0, 1);
    }

    public static class MaterialHelper
    {
        /// <summary>
        /// A material of one colour: a group whose first child is a diffuse material of that colour.
        /// </summary>
        public static Material CreateMaterial(Color color)
        {
            var group = new MaterialGroup();
            group.Children.Add(new DiffuseMaterial(new SolidColorBrush(color)));
            group.Children.Add(new SpecularMaterial(Brushes.White, 100));
            return group;
        }
    }
}
