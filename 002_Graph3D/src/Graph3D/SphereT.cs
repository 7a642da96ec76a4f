/*
 * Wraps a HelixToolkit SphereVisual3D as a serializable Graph3D object with a material. Its centre
 * stays at the local origin, and its only own property, Radius, is read and written on the visual
 * through GraphWPFBase.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;
using System.Windows.Media.Media3D;

namespace Graph3D
{
    /// <summary>
    /// Сфера
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class SphereT : ObjectWithMaterial3D, ISerializable
    {
        /// <summary>
        /// Радиус
        /// </summary>
        public double Radius
        {
            // Radius is not cached; each read goes to the visual.
            get { return GraphWPFBase.GraphWPFBase.InvokeReal(() => Model().Radius); }
            set { GraphWPFBase.GraphWPFBase.Invoke(new lfP(r => Model().Radius = r), new object[] { value }); }
        }

        public void InitializeSphere()
        {
        }

        internal HelixToolkit.Wpf.SphereVisual3D Model() => model as HelixToolkit.Wpf.SphereVisual3D;

        /// <summary>
        /// A copy takes the current position, the current radius and a cloned material.
        /// </summary>
        protected internal override Object3D CreateObject() => new SphereT(X, Y, Z, Radius, Material.Clone());

        /// <summary>
        /// Конструктор сферы с центром (x, y, z), радиусом r и материалом m
        /// </summary>
        protected internal SphereT(double x, double y, double z, double r, Material m)
        {
            InitializeSphere();
            // The centre is fixed at the local origin, and x, y, z go to CreateBase instead.
            CreateBase(new HelixToolkit.Wpf.SphereVisual3D { Center = Graph3D.P3D(0, 0, 0), Radius = r }, x, y, z, m);
        }

        public new SphereT Clone() => ((Object3D)this).Clone() as SphereT;

        public override Visual3D CreateModel() => new HelixToolkit.Wpf.SphereVisual3D();

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Radius", Radius, typeof(double));
        }

        public SphereT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializeSphere();
            // This relies on model already holding a SphereVisual3D, since the setter writes
            // through Model().
            Radius = info.GetDouble("Radius");
        }

        protected internal SphereT()
        {
            InitializeSphere();
        }
    }
}
