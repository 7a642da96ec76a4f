/*
 * Wraps a HelixToolkit PipeVisual3D as a serializable Graph3D object with a material. Point1 stays
 * at the local origin and Point2 on the Z axis, so Height is Point2's Z, and the two radii are
 * stored as the visual's diameters. Every property reads or writes the visual through
 * GraphWPFBase, which is also how copies and deserialized objects get their values.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;
using System.Windows.Media.Media3D;

namespace Graph3D
{
    /// <summary>
    /// Труба: основание в точке объекта, ось вдоль Z
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class PipeT : ObjectWithMaterial3D, ISerializable
    {
        /// <summary>
        /// Высота
        /// </summary>
        public double Height
        {
            // Only Z of Point2 is read; it equals the height while Point1 is the origin.
            get { return GraphWPFBase.GraphWPFBase.InvokeReal(() => Model().Point2.Z); }
            // Setting replaces Point2 with (0, 0, h), so the axis is put back on Z.
            set { GraphWPFBase.GraphWPFBase.Invoke(new lfP(h => Model().Point2 = Graph3D.P3D(0, 0, h)), new object[] { value }); }
        }

        /// <summary>
        /// Внешний радиус
        /// </summary>
        public double Radius
        {
            get { return GraphWPFBase.GraphWPFBase.InvokeReal(() => Model().Diameter / 2); }
            // Radius 1.5 stores Diameter 3, which reads back as 3 / 2 = 1.5.
            set { GraphWPFBase.GraphWPFBase.Invoke(new lfP(r => Model().Diameter = 2 * r), new object[] { value }); }
        }

        /// <summary>
        /// Внутренний радиус
        /// </summary>
        public double InnerRadius
        {
            get { return GraphWPFBase.GraphWPFBase.InvokeReal(() => Model().InnerDiameter / 2); }
            // The inner diameter is set on its own, independently of the outer one.
            set { GraphWPFBase.GraphWPFBase.Invoke(new lfP(r => Model().InnerDiameter = 2 * r), new object[] { value }); }
        }

        public void InitializePipe()
        {
        }

        internal HelixToolkit.Wpf.PipeVisual3D Model() => model as HelixToolkit.Wpf.PipeVisual3D;

        /// <summary>
        /// Material.Clone() gives the copy its own material rather than sharing this one.
        /// </summary>
        protected internal override Object3D CreateObject() => new PipeT(X, Y, Z, Height, Radius, InnerRadius, Material.Clone());

        /// <summary>
        /// Конструктор трубы с основанием в (x, y, z), высотой h, радиусами r и ir и материалом m
        /// </summary>
        protected internal PipeT(double x, double y, double z, double h, double r, double ir, Material m)
        {
            InitializePipe();
            var vis = new HelixToolkit.Wpf.PipeVisual3D
            {
                Point1 = Graph3D.P3D(0, 0, 0),
                Point2 = Graph3D.P3D(0, 0, h),
                Diameter = 2 * r,
                InnerDiameter = 2 * ir
            };
            // CreateBase takes the position and the material; the visual itself is built at the
            // local origin.
            CreateBase(vis, x, y, z, m);
        }

        public new PipeT Clone() => ((Object3D)this).Clone() as PipeT;

        public override Visual3D CreateModel() => new HelixToolkit.Wpf.PipeVisual3D();

        /// <summary>
        /// Writes Height, Radius and InnerRadius in that order; the keys must match those the
        /// constructor below reads.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Height", Height, typeof(double));
            info.AddValue("Radius", Radius, typeof(double));
            info.AddValue("InnerRadius", InnerRadius, typeof(double));
        }

        /// <summary>
        /// Restores the values through the setters, so the base constructor must leave a
        /// PipeVisual3D in model.
        /// </summary>
        public PipeT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializePipe();
            Height = info.GetDouble("Height");
            Radius = info.GetDouble("Radius");
            InnerRadius = info.GetDouble("InnerRadius");
        }

        protected internal PipeT()
        {
            InitializePipe();
        }
    }
}
