/*
 * Wraps HelixToolkit WPF visuals (ellipsoid, cube, box, arrow, truncated cone, cylinder and
 * teapot) as serializable scene objects derived from ObjectWithMaterial3D. Each class builds its
 * visual at the origin in NewVisualObject and hands it, with the position and material, to
 * CreateBase; a typed accessor then casts the inherited model back to the concrete visual type.
 * Shape properties keep no fields of their own. They read and write the visual only inside
 * delegates passed to the GraphWPFBase.GraphWPFBase Invoke helpers, either directly or, for
 * CylinderT, through the inherited cone properties. Copies go through CreateObject, which passes
 * the current values and a cloned material to the positional constructor. Persistence goes through
 * GetObjectData and the streaming constructor, which must use the same key names.
 */
using System;
using GraphWPFBase;
using System.Runtime.Serialization;
using System.Reflection;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Ink;

namespace Graph3D
{
    /// <summary>
    /// Single-argument void delegate for double setters. A named setter or an anonymous method is
    /// bound to it so that it can be handed to GraphWPFBase.GraphWPFBase.Invoke together with an
    /// object[] holding its one argument.
    /// </summary>
    delegate void lfP(double r);
    /// <summary>
    /// Used only by BoxT.SetSz, so that a whole Size3D is passed as one argument.
    /// </summary>
    delegate void sszP(Size3D r);
    /// <summary>
    /// Used only by ArrowT.SetDir to pass the arrow direction.
    /// </summary>
    delegate void vflfP(Vector3D r);
    /// <summary>
    /// Used by TruncatedConeT.SetTC and TeapotT.SetV for their boolean flags.
    /// </summary>
    delegate void bP(bool r);

    /// <summary>
    /// Эллипсоид
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class EllipsoidT : ObjectWithMaterial3D, ISerializable
    {
        /// <summary>
        /// Радиус по оси Х
        /// </summary>
        public double RadiusX
        {
            // Reads the live value from the ellipsoid visual through GetRX each time, because the
            // class keeps no copy of the radius.
            get
            {
                return GetRX();
            }
            set
            {
                SetRX((double)value);
            }
        }


        /// <summary>
        /// Радиус по оси Y
        /// </summary>
        public double RadiusY
        {
            get
            {
                return GetRY();
            }
            set
            {
                SetRY((double)value);
            }
        }


        /// <summary>
        /// Радиус по оси z
        /// </summary>
        public double RadiusZ
        {
            get
            {
                return GetRZ();
            }
            set
            {
                SetRZ((double)value);
            }
        }

        /// <summary>
        /// Called from each EllipsoidT constructor: before CreateBase in the positional one, and
        /// after the base part in the deserializing one. Its body is empty, so it adds no state.
        /// </summary>
        public void InitializeEllipsoid()
        {
        }


        /// <summary>
        /// Casts the inherited model with as. If model holds another type or nothing, the result is
        /// null, and the accessors below then throw NullReferenceException inside their delegates.
        /// </summary>
        internal HelixToolkit.Wpf.EllipsoidVisual3D Model() => model as HelixToolkit.Wpf.EllipsoidVisual3D;


        internal void SetRX(double r)
        {
            // The anonymous method does not capture r. r is boxed into parms, which is handed to
            // Invoke with the delegate, so the value reaches the method only as its parameter v.
            // For example, SetRX(2.5) builds parms = {2.5}, and RadiusX is meant to become 2.5.
            lfP p = delegate (double v)
            {
                Model().RadiusX = v;
            };
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetRX()
        {
            // The anonymous method returns a double, and the helper's result is unboxed with
            // (double). That unboxing throws InvalidCastException if InvokeReal yields anything
            // other than a boxed double.
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return Model().RadiusX;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
        /// <summary>
        /// Named target that SetRY binds to lfP. It has the same effect as the anonymous method in
        /// SetRX and writes straight to the visual without any Invoke wrapping.
        /// </summary>
        internal void SetRYP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            Model().RadiusY = r;
        }


        internal void SetRY(double r)
        {
            // The method group SetRYP converts to lfP because its signature is void(double).
            lfP p = SetRYP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetRY()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return Model().RadiusY;
            }
            );
            return res;
        }


        #pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Named target for SetRZ. Like SetRYP, it writes to the visual only when run through
             /// the delegate.
             /// </summary>
             internal void SetRZP(double r)
        #pragma warning restore CA1822 // Mark members as static
        {
            Model().RadiusZ = r;
        }


        internal void SetRZ(double r)
        {
            lfP p = SetRZP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetRZ()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return Model().RadiusZ;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Builds a detached ellipsoid centred at the origin with the three radii. The
             /// object's own x, y and z are not applied here; the constructor passes them to
             /// CreateBase separately. The method reads no instance state, which is why the
             /// static-member warning is suppressed.
             /// </summary>
             internal HelixToolkit.Wpf.EllipsoidVisual3D NewVisualObject(double rx, double ry, double rz)
#pragma warning restore CA1822 // Mark members as static
        {
            var vis = new HelixToolkit.Wpf.EllipsoidVisual3D
            {
                Center = Graph3D.P3D(0, 0, 0),
                RadiusX = rx,
                RadiusY = ry,
                RadiusZ = rz
            };
            return vis;
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        protected internal override Object3D CreateObject() =>
            new EllipsoidT(X, Y, Z, RadiusX, RadiusY, RadiusZ, Material.Clone());

        /// <summary>
        /// Конструктор эллипсоида с заданием центра, радиусов по осям и материала
        /// </summary>
        protected internal EllipsoidT(double x, double y, double z, double rx, double ry, double rz, System.Windows.Media.Media3D.Material m)
        {
            InitializeEllipsoid();
            // The radii are set on the visual before CreateBase receives it, so the constructor
            // needs no Invoke round trip for them. The position and material m go to CreateBase.
            CreateBase(NewVisualObject(rx, ry, rz), x, y, z, m);
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        public new EllipsoidT Clone() => ((Object3D)this).Clone() as EllipsoidT;


        /// <summary>
        /// Возвращает копию модели
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel() => new HelixToolkit.Wpf.EllipsoidVisual3D();


        /// <summary>
        /// Вызывается при сериализации объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base part is written first, then the three radii, under keys that the
            // deserializing constructor reads back by the same names. Because EllipsoidT lists
            // ISerializable again, this public new method, not the base one, is the interface
            // implementation for EllipsoidT.
            base.GetObjectData(info, context);
            info.AddValue("RadiusX", RadiusX, typeof(double));
            info.AddValue("RadiusY", RadiusY, typeof(double));
            info.AddValue("RadiusZ", RadiusZ, typeof(double));
        }


        /// <summary>
        /// Вызывается при десериализации объекта
        /// </summary>
        public EllipsoidT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializeEllipsoid();
            // Each assignment goes through the property setter, so it goes through SetRX, SetRY or
            // SetRZ into the visual. The base constructor must therefore leave an ellipsoid visual
            // in model, or Model() yields null. A missing key makes GetDouble throw
            // SerializationException.
            RadiusX = (double)info.GetDouble("RadiusX");
            RadiusY = (double)info.GetDouble("RadiusY");
            RadiusZ = (double)info.GetDouble("RadiusZ");
        }


        /// <summary>
        /// Конструктор эллипсоида, созданного по умолчанию
        /// </summary>
        protected internal EllipsoidT() 
        {
            // Creates no visual of its own, unlike the positional constructor.
            InitializeEllipsoid();
        }
    }


    /// <summary>
    /// Класс "Куб"
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class CubeT : ObjectWithMaterial3D, ISerializable
    {
        /// <summary>
        /// Длина стороны
        /// </summary>
        public double SideLength
        {
            // The side length lives only on the CubeVisual3D; GetW reads it on each access.
            get
            {
                return GetW();
            }
            set
            {
                SetW((double)value);
            }
        }


        /// <summary>
        /// Called from each CubeT constructor; its body is empty.
        /// </summary>
        public void InitializeCube()
        {
        }


        /// <summary>
        /// base. is required because this method shares the name model with the inherited member.
        /// Without it, the name would resolve to this method group. The as cast gives null when the
        /// stored visual is not a CubeVisual3D.
        /// </summary>
        internal HelixToolkit.Wpf.CubeVisual3D model() => base.model as HelixToolkit.Wpf.CubeVisual3D;


#pragma warning disable CA1822 // Mark members as static
        internal void SetWP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().SideLength = r;
        }


        /// <summary>
        /// The value travels boxed in parms alongside the SetWP delegate, in the same pattern as
        /// the ellipsoid setters.
        /// </summary>
        internal void SetW(double r)
        {
            lfP p = SetWP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetW()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().SideLength;
            }
            );
            return res;
        }

#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// One side length for every edge, centred at the origin. The cube's position is
             /// applied later through CreateBase.
             /// </summary>
             internal HelixToolkit.Wpf.CubeVisual3D NewVisualObject(double w)
#pragma warning restore CA1822 // Mark members as static
        {
            var vis = new HelixToolkit.Wpf.CubeVisual3D
            {
                Center = Graph3D.P3D(0, 0, 0),
                SideLength = w
            };
            return vis;
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        protected internal override Object3D CreateObject() =>
            new CubeT(X, Y, Z, SideLength, Material.Clone());


        /// <summary>
        /// Конструктор куба, создает куб с заданным центром, длиной стороны и материалом.
        /// </summary>
        protected internal CubeT(double x, double y, double z, double w, System.Windows.Media.Media3D.Material m)
        {
            InitializeCube();
            // The visual gets its side length before CreateBase sees it; x, y, z and m go to
            // CreateBase.
            CreateBase(NewVisualObject(w), x, y, z, m);
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        public new CubeT Clone() => ((Object3D)this).Clone() as CubeT;


        /// <summary>
        /// Возвращает копию модели
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel() => new HelixToolkit.Wpf.CubeVisual3D();


        /// <summary>
        /// Вызывается при сериализации объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the base data, then SideLength under the key that the deserializing
            // constructor expects.
            base.GetObjectData(info, context);
            info.AddValue("SideLength", SideLength, typeof(double));
        }


        /// <summary>
        /// Вызывается при десериализации объекта
        /// </summary>
        public CubeT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializeCube();
            // Runs after the base deserializing constructor and writes through SetW, so a
            // CubeVisual3D must already be in model.
            SideLength = (double)info.GetDouble("SideLength");
        }


        /// <summary>
        /// Конструктор куба, созданного по умолчанию
        /// </summary>
        protected internal CubeT() 
        {
            // Builds no visual here.
            InitializeCube();
        }
    }


    /// <summary>
    /// Трёхмерная коробка
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class BoxT : ObjectWithMaterial3D, ISerializable
    {
        /// <summary>
        /// Длина
        /// </summary>
        public double Length
        {
            // Length, Width and Height each map one-to-one onto the BoxVisual3D property of the
            // same name.
            get
            {
                return GetL();
            }
            set
            {
                SetL((double)value);
            }
        }


        /// <summary>
        /// Ширина
        /// </summary>
        public double Width
        {
            get
            {
                return GetW();
            }
            set
            {
                SetW((double)value);
            }
        }


        /// <summary>
        /// Высота
        /// </summary>
        public double Height
        {
            get
            {
                return GetH();
            }
            set
            {
                SetH((double)value);
            }
        }


        /// <summary>
        /// Размер
        /// </summary>
        public Size3D Size
        {
            // Size is not stored separately. Reading builds a Size3D from Length, Width and
            // Height, and writing splits one back into them.
            get
            {
                return GetSz();
            }
            set
            {
                SetSz((Size3D)value);
            }
        }


        /// <summary>
        /// Called from each BoxT constructor; its body is empty.
        /// </summary>
        public void InitializeBox()
        {
        }


        /// <summary>
        /// base.model names the inherited member, which this method's name would otherwise hide.
        /// The as cast gives null for a visual of another type.
        /// </summary>
        internal HelixToolkit.Wpf.BoxVisual3D model() => base.model as HelixToolkit.Wpf.BoxVisual3D;


#pragma warning disable CA1822 // Mark members as static
        /// <summary>
        /// Writes Width; SetW and GetW back the Width property.
        /// </summary>
        internal void SetWP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().Width = r;
        }


        internal void SetW(double r)
        {
            lfP p = SetWP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetW()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().Width;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Writes Height; SetH and GetH back the Height property.
             /// </summary>
             internal void SetHP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().Height = r;
        }


        internal void SetH(double r)
        {
            lfP p = SetHP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetH()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().Height;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Writes Length; SetL and GetL back the Length property.
             /// </summary>
             internal void SetLP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().Length = r;
        }


        internal void SetL(double r)
        {
            lfP p = SetLP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetL()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().Length;
            }
            );
            return res;
        }

#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Maps X to Length, Y to Width and Z to Height. This is the same order GetSz uses to
             /// rebuild the Size3D, so Size = new Size3D(2, 3, 4) gives Length 2, Width 3, Height
             /// 4.
             /// </summary>
             internal void SetSzP(Size3D r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().Length = r.X;
            model().Width = r.Y;
            model().Height = r.Z;
            model().Height = r.Z;
            model().Width = r.Y;
            model().Length = r.X;
        }


        internal void SetSz(Size3D r)
        {
            // The whole Size3D travels as one boxed argument, so all three edges are set inside
            // one delegate call rather than through three separate Invoke calls.
            sszP p = SetSzP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal Size3D GetSz()
        {
            // The generic Inv<Size3D> helper returns the value already typed, so no unboxing cast
            // is needed, unlike the double getters.
            Size3D res = GraphWPFBase.GraphWPFBase.Inv<Size3D>(
            delegate
            {
                return Graph3D.Sz3D(model().Length, model().Width, model().Height);
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// The parameter order is l, w, h, and both the constructor and CreateObject pass
             /// Length, Width, Height in that order. The box is centred at the origin.
             /// </summary>
             internal HelixToolkit.Wpf.BoxVisual3D NewVisualObject(double l, double w, double h)
#pragma warning restore CA1822 // Mark members as static
        {
            var vis = new HelixToolkit.Wpf.BoxVisual3D
            {
                Center = Graph3D.P3D(0, 0, 0),
                Length = l,
                Height = h,
                Width = w
            };
            return vis;
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        protected internal override Object3D CreateObject() =>
            new BoxT(X, Y, Z, Length, Width, Height, Material.Clone());


        /// <summary>
        /// Конструктор коробки с заданием центра, длины, ширины, высоты и материала
        /// </summary>
        protected internal BoxT(double x, double y, double z, double l, double w, double h, System.Windows.Media.Media3D.Material m)
        {
            InitializeBox();
            // The edges are set on the new visual before it goes to CreateBase with the position
            // and material.
            CreateBase(NewVisualObject(l, w, h), x, y, z, m);
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        public new BoxT Clone() => ((Object3D)this).Clone() as BoxT;


        /// <summary>
        /// Возвращает копию модели
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel() => new HelixToolkit.Wpf.BoxVisual3D();


        /// <summary>
        /// Вызывается при сериализации объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Size is not written, because Length, Width and Height already determine it.
            base.GetObjectData(info, context);
            info.AddValue("Length", Length, typeof(double));
            info.AddValue("Width", Width, typeof(double));
            info.AddValue("Height", Height, typeof(double));
        }


        /// <summary>
        /// Вызывается при десериализации объекта
        /// </summary>
        public BoxT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializeBox();
            // Each value passes through its setter into the visual, so Size reads back correctly
            // afterwards without a key of its own.
            Length = (double)info.GetDouble("Length");
            Width = (double)info.GetDouble("Width");
            Height = (double)info.GetDouble("Height");
        }


        /// <summary>
        /// Конструктор коробки, созданный по умолчанию
        /// </summary>
        protected internal BoxT() 
        {
            // Builds no visual here.
            InitializeBox();
        }
    }


    /// <summary>
    /// Трёхмерная стрелка
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class ArrowT : ObjectWithMaterial3D, ISerializable
    {
        /// <summary>
        /// Высота головки стрелки
        /// </summary>
        public double HeadLength
        {
            // Backed by GetL and SetL, which read and write the visual's HeadLength.
            get
            {
                return GetL();
            }
            set
            {
                SetL((double)value);
            }
        }


        /// <summary>
        /// Диаметр головки стрелки
        /// </summary>
        public double Diameter
        {
            // Backed by GetD and SetD on the visual's Diameter.
            get
            {
                return GetD();
            }
            set
            {
                SetD((double)value);
            }
        }


        /// <summary>
        /// Направление стрелки
        /// </summary>
        public Vector3D Direction
        {
            // A Vector3D read from the visual. Its X, Y and Z are what GetObjectData stores.
            get
            {
                return GetDir();
            }
            set
            {
                SetDir((Vector3D)value);
            }
        }


        /// <summary>
        /// Called from each ArrowT constructor; its body is empty.
        /// </summary>
        public void InitializeArrow()
        {
        }


        /// <summary>
        /// base.model is needed because this method is also named model. The result is null if the
        /// visual is not an ArrowVisual3D.
        /// </summary>
        internal HelixToolkit.Wpf.ArrowVisual3D model() => base.model as HelixToolkit.Wpf.ArrowVisual3D;


#pragma warning disable CA1822 // Mark members as static
        /// <summary>
        /// Named target for SetD, bound to lfP.
        /// </summary>
        internal void SetDP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().Diameter = r;
        }


        internal void SetD(double r)
        {
            lfP p = SetDP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetD()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().Diameter;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Writes HeadLength and serves the HeadLength property through SetL.
             /// </summary>
             internal void SetLP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().HeadLength = r;
        }


        internal void SetL(double r)
        {
            lfP p = SetLP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetL()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().HeadLength;
            }
            );
            return res;
        }

#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Named target for SetDir, bound to the Vector3D delegate vflfP.
             /// </summary>
             internal void SetDirP(Vector3D r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().Direction = r;
        }


        internal void SetDir(Vector3D r)
        {
            // The vector is boxed into parms as a single argument.
            vflfP p = SetDirP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal Vector3D GetDir()
        {
            // The generic Invoke<Vector3D> returns the direction already typed, so no unboxing
            // cast is needed.
            Vector3D res = GraphWPFBase.GraphWPFBase.Invoke<Vector3D>(
            delegate
            {
                return model().Direction;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Sets the head length, the diameter and an origin at (0, 0, 0). The constructor
             /// assigns Direction itself after CreateBase.
             /// </summary>
             internal HelixToolkit.Wpf.ArrowVisual3D NewVisualObject(double dx, double dy, double dz, double d, double hl)
#pragma warning restore CA1822 // Mark members as static
        {
            var vis = new HelixToolkit.Wpf.ArrowVisual3D
            {
                HeadLength = hl,
                Diameter = d,
                Origin = Graph3D.P3D(0, 0, 0)
            };
            return vis;
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        protected internal override Object3D CreateObject() =>
            new ArrowT(X, Y, Z, Direction.X, Direction.Y, Direction.Z, Diameter, HeadLength, Material.Clone());


        /// <summary>
        /// Конструктор стрелки
        /// </summary>
        protected internal ArrowT(double x, double y, double z, double dx, double dy, double dz, double d, double hl, System.Windows.Media.Media3D.Material m)
        {
            InitializeArrow();
            var vis = NewVisualObject(dx, dy, dz, d, hl);
            CreateBase(vis, x, y, z, m);
            // Direction is assigned on the local vis directly, not through the Direction property
            // and its Invoke path.
            vis.Direction = Graph3D.V3D(dx, dy, dz);
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        public new ArrowT Clone() => ((Object3D)this).Clone() as ArrowT;


        /// <summary>
        /// Возвращает копию модели
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel() => new HelixToolkit.Wpf.ArrowVisual3D();


        /// <summary>
        /// Вызывается при сериализации объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("HeadLength", HeadLength, typeof(double));
            info.AddValue("Diameter", Diameter, typeof(double));
            // Direction is stored as three separate doubles, DirectionX, DirectionY and
            // DirectionZ, which the deserializing constructor reassembles with Graph3D.V3D.
            info.AddValue("DirectionX", Direction.X, typeof(double));
            info.AddValue("DirectionY", Direction.Y, typeof(double));
            info.AddValue("DirectionZ", Direction.Z, typeof(double));
        }


        /// <summary>
        /// Вызывается при десериализации объекта
        /// </summary>
        public ArrowT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializeArrow();
            // These setters write into the visual, so an ArrowVisual3D must be in model once the
            // base constructor returns.
            HeadLength = (double)info.GetDouble("HeadLength");
            Diameter = (double)info.GetDouble("Diameter");
            // The three components are read into locals first and combined into one vector, so
            // Direction is assigned once rather than component by component.
            double dx = info.GetDouble("DirectionX");
            double dy = info.GetDouble("DirectionY");
            double dz = info.GetDouble("DirectionZ");
            Direction = Graph3D.V3D(dx, dy, dz);
        }


        /// <summary>
        /// Конструктор объекта, созданного по умолчанию
        /// </summary>
        protected internal ArrowT() 
        {
            // Builds no visual here.
            InitializeArrow();
        }
    }


    /// <summary>
    /// Трёхмерный класс "Усечённый конус"
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class TruncatedConeT : ObjectWithMaterial3D, ISerializable
    {
        /// <summary>
        /// Высота
        /// </summary>
        public double Height
        {
            // Reads the cone height from the visual through GetH.
            get
            {
                return GetH();
            }
            set
            {
                SetH((double)value);
            }
        }


        /// <summary>
        /// Радиус основания
        /// </summary>
        public double BaseRadius
        {
            get
            {
                return GetBR();
            }
            set
            {
                SetBR((double)value);
            }
        }


        /// <summary>
        /// Верхний радиус
        /// </summary>
        public double TopRadius
        {
            get
            {
                return GetTR();
            }
            set
            {
                SetTR((double)value);
            }
        }


        /// <summary>
        /// Есть ли крышка
        /// </summary>
        public bool Topcap
        {
            // Maps to the visual's TopCap. The base cap is set to true when the visual is built
            // and is not exposed as a property.
            get
            {
                return GetTC();
            }
            set
            {
                SetTC((bool)value);
            }
        }


        /// <summary>
        /// Called from each TruncatedConeT constructor; its body is empty.
        /// </summary>
        public void InitializeTruncatedCone()
        {
        }


        /// <summary>
        /// Returns null when model is not a TruncatedConeVisual3D. CylinderT inherits this
        /// accessor, since its visual is the same type.
        /// </summary>
        internal HelixToolkit.Wpf.TruncatedConeVisual3D model() => base.model as HelixToolkit.Wpf.TruncatedConeVisual3D;


        internal void SetH(double r)
        {
            // As in EllipsoidT.SetRX, the value reaches the anonymous method through parms as v,
            // not by capture.
            lfP p = delegate (double v)
            {
                model().Height = v;
            };
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetH()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().Height;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Named target for SetBR, bound to lfP.
             /// </summary>
             internal void SetBRP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().BaseRadius = r;
        }


        internal void SetBR(double r)
        {
            lfP p = SetBRP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetBR()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().BaseRadius;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Named target for SetTR, bound to lfP.
             /// </summary>
             internal void SetTRP(double r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().TopRadius = r;
        }


        internal void SetTR(double r)
        {
            lfP p = SetTRP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal double GetTR()
        {
            double res = (double)GraphWPFBase.GraphWPFBase.InvokeReal(
            delegate
            {
                return model().TopRadius;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// Named target for SetTC, bound to the bool delegate bP.
             /// </summary>
             internal void SetTCP(bool r)
#pragma warning restore CA1822 // Mark members as static
        {
            model().TopCap = r;
        }


        internal void SetTC(bool r)
        {
            bP p = SetTCP;
            object[] parms = new object[] { r };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal bool GetTC()
        {
            // Uses the generic Invoke<bool>, so the flag is returned already typed.
            bool res = GraphWPFBase.GraphWPFBase.Invoke<bool>(
            delegate
            {
                return model().TopCap;
            }
            );
            return res;
        }


#pragma warning disable CA1822 // Mark members as static
             /// <summary>
             /// ThetaDiv is set to sides + 1, so sides = 32 gives the visual a ThetaDiv of 33.
             /// CreateObject subtracts 1 again, so a copy is built with sides = 32 and its visual
             /// also gets 33. BaseCap is set to true here, and only TopCap follows the topcap
             /// argument.
             /// </summary>
             internal HelixToolkit.Wpf.TruncatedConeVisual3D NewVisualObject(double h, double baser, double topr, int sides, bool topcap)
#pragma warning restore CA1822 // Mark members as static
        {
            var vis = new HelixToolkit.Wpf.TruncatedConeVisual3D
            {
                Origin = Graph3D.P3D(0, 0, 0),
                BaseRadius = baser,
                TopRadius = topr,
                Height = h,
                TopCap = topcap,
                ThetaDiv = sides + 1,
                BaseCap = true
            };
            return vis;
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        protected internal override Object3D CreateObject() =>
            new TruncatedConeT(X, Y, Z, Height, BaseRadius, TopRadius,
                (model() as HelixToolkit.Wpf.TruncatedConeVisual3D).ThetaDiv - 1, Topcap, Material.Clone());


        /// <summary>
        /// Конструктор усечённого конуса
        /// </summary>
        protected internal TruncatedConeT(double x, double y, double z, double h, double baser, double topr, int sides, bool topcap, System.Windows.Media.Media3D.Material m)
        {
            InitializeTruncatedCone();
            var vis = NewVisualObject(h, baser, topr, sides, topcap);
            // Height, radii, ThetaDiv and caps are all set before the visual reaches CreateBase
            // with the position and material.
            CreateBase(vis, x, y, z, m);
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        public new TruncatedConeT Clone() => ((Object3D)this).Clone() as TruncatedConeT;


        /// <summary>
        /// Возвращает копию модели
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel() => new HelixToolkit.Wpf.TruncatedConeVisual3D();


        /// <summary>
        /// Вызывается при сериализации объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // ThetaDiv and BaseCap are not among the stored values, so the deserializing
            // constructor does not restore them. Only the height, both radii and Topcap
            // round-trip.
            base.GetObjectData(info, context);
            info.AddValue("Height", Height, typeof(double));
            info.AddValue("BaseRadius", BaseRadius, typeof(double));
            info.AddValue("TopRadius", TopRadius, typeof(double));
            info.AddValue("Topcap", Topcap, typeof(bool));
        }


        /// <summary>
        /// Вызывается при десериализации объекта
        /// </summary>
        public TruncatedConeT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializeTruncatedCone();
            // Each value is written through its setter into the cone visual. A missing key makes
            // GetDouble or GetBoolean throw SerializationException.
            Height = (double)info.GetDouble("Height");
            BaseRadius = (double)info.GetDouble("BaseRadius");
            TopRadius = (double)info.GetDouble("TopRadius");
            Topcap = (bool)info.GetBoolean("Topcap");
        }


        /// <summary>
        /// Конструктор усечённого конуса
        /// </summary>
        protected internal TruncatedConeT() 
        {
            // Builds no visual here. CylinderT's constructors chain to this one implicitly.
            InitializeTruncatedCone();
        }
    }


    /// <summary>
    /// Трёхмерный класс "Цилиндр"
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class CylinderT : TruncatedConeT, ISerializable
    {
        /// <summary>
        /// Радиус
        /// </summary>
        public double Radius
        {
            // Reads the shared radius through GetR.
            get
            {
                return GetR();
            }
            set
            {
                SetR((double)value);
            }
        }


        /// <summary>
        /// Called after TruncatedConeT's constructor has run InitializeTruncatedCone; its body is
        /// empty.
        /// </summary>
        public void InitializeCylinder()
        {
        }


        internal void SetR(double r)
        {
            // A cylinder here is a truncated cone with equal radii. Radius = 2 writes BaseRadius =
            // 2 and then TopRadius = 2, each through its own Invoke call in TruncatedConeT.
            BaseRadius = r;
            TopRadius = r;
        }


        internal double GetR()
        {
            // Returns only BaseRadius. If TopRadius is changed through the inherited property,
            // Radius does not reflect that change.
            double Radius = BaseRadius;
            return Radius;
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        protected internal override Object3D CreateObject() =>
            new CylinderT(X, Y, Z, Height, Radius, (model() as HelixToolkit.Wpf.TruncatedConeVisual3D).ThetaDiv - 1, Topcap, Material.Clone());


        /// <summary>
        /// Конструктор цилиндра
        /// </summary>
        protected internal CylinderT(double x, double y, double z, double h, double r, int ThetaDiv, bool topcap, System.Windows.Media.Media3D.Material m)
        {
            // TruncatedConeT's parameterless constructor runs first because there is no explicit
            // base call, so InitializeTruncatedCone precedes this call.
            InitializeCylinder();
            // The ThetaDiv argument goes in as sides, so the visual gets ThetaDiv + 1. For
            // example, 20 becomes 21 on the visual, and CreateObject passes 21 − 1 = 20 back, so
            // copies keep the same division.
            var vis = NewVisualObject(h, r, r, ThetaDiv, topcap);
            CreateBase(vis, x, y, z, m);
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        public new CylinderT Clone() => base.Clone() as CylinderT;


        /// <summary>
        /// Возвращает копию модели
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel() => new HelixToolkit.Wpf.TruncatedConeVisual3D();

        /// <summary>
        /// Вызывается при десериализации объекта
        /// </summary>
        public CylinderT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Radius needs no key of its own: TruncatedConeT's deserializing constructor has
            // already restored BaseRadius and TopRadius.
            InitializeCylinder();
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        protected internal CylinderT() 
        {
            // Chains implicitly to TruncatedConeT() and builds no visual.
            InitializeCylinder();
        }


        /// <summary>
        /// Вызывается при сериализации объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds no values: TruncatedConeT.GetObjectData already writes the height, both radii
            // and Topcap, which covers Radius. Listing ISerializable again on CylinderT makes this
            // method the interface implementation for the class.
            base.GetObjectData(info, context);
        }
    }


    /// <summary>
    /// Класс "Знаменитый чайничек"
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class TeapotT : ObjectWithMaterial3D, ISerializable
    {
        /// <summary>
        /// Видим ли чайник
        /// </summary>
        public bool Visible
        {
            // Reads the visual's Visible flag through GetV.
            get
            {
                return GetV();
            }
            set
            {
                SetV((bool)value);
            }
        }


        /// <summary>
        /// Called from each TeapotT constructor; its body is empty.
        /// </summary>
        public void InitializeTeapot()
        {
        }


        /// <summary>
        /// Casts model to MeshElement3D rather than to the Teapot type and writes its Visible flag.
        /// If the cast yields null, the assignment throws NullReferenceException.
        /// </summary>
        internal void SetVP(bool v) => (model as HelixToolkit.Wpf.MeshElement3D).Visible = v;


        internal void SetV(bool v)
        {
            // The flag travels boxed in parms together with the SetVP delegate.
            bP p = SetVP;
            object[] parms = new object[] { v };
            GraphWPFBase.GraphWPFBase.Invoke(p, parms);
        }


        internal bool GetV()
        {
            // Uses the generic Invoke<bool>, so no unboxing cast is needed.
            bool res = GraphWPFBase.GraphWPFBase.Invoke<bool>(
            delegate
            {
                return (model as HelixToolkit.Wpf.MeshElement3D).Visible;
            }
            );
            return res;
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        protected internal override Object3D CreateObject() =>
            new TeapotT(X, Y, Z, Material.Clone());


        /// <summary>
        /// Конструктор чайника
        /// </summary>
        protected internal TeapotT(double x, double y, double z, System.Windows.Media.Media3D.Material m)
        {
            InitializeTeapot();
            // The teapot mesh takes no size arguments; only the position and material come from
            // the caller.
            var vis = new HelixToolkit.Wpf.Teapot();
            CreateBase(vis, x, y, z, m);
            // Rotates the new teapot by 90 about the X axis (1, 0, 0). CreateObject builds copies
            // through this constructor, so each copy also gets this rotation. The deserializing
            // constructor does not call Rotate.
            this.Rotate(Graph3D.V3D(1, 0, 0), 90);
        }


        /// <summary>
        /// Копирует объект
        /// </summary>
        public new TeapotT Clone() => ((Object3D)this).Clone() as TeapotT;


        /// <summary>
        /// Возвращает копию модели
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel() => new HelixToolkit.Wpf.Teapot();


        /// <summary>
        /// Вызывается при десериализации объекта
        /// </summary>
        public TeapotT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Restores only the base data, because the teapot adds no keys of its own.
            InitializeTeapot();
        }


        /// <summary>
        /// Конструктор 
        /// </summary>
        protected internal TeapotT() 
        {
            InitializeTeapot();
        }


        /// <summary>
        /// Вызывается при сериализации объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No teapot-specific value, including Visible, is written; only the base data is
            // stored.
            base.GetObjectData(info, context);
        }
    }
}
