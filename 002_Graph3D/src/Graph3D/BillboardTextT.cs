/*
 * Wraps a HelixToolkit BillboardTextVisual3D as a serializable Graph3D object with Text and
 * FontSize. Both properties read and write the visual itself through GraphWPFBase calls rather
 * than fields, so the visual is the only store of the values. Copying, serialization and
 * deserialization all get their values through these properties.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;
using System.Windows.Media.Media3D;

namespace Graph3D
{
    /// <summary>
    /// Delegate type that the Text setter passes to GraphWPFBase.Invoke, taking the new string.
    /// </summary>
    delegate void sP(string s);

    /// <summary>
    /// Текст, всегда повёрнутый к камере
    /// </summary>
    [Serializable]
    [DefaultMemberAttribute("Items")]
    public class BillboardTextT : ObjectWithChildren3D, ISerializable
    {
        /// <summary>
        /// Текст
        /// </summary>
        public string Text
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => Model().Text); }
            set { GraphWPFBase.GraphWPFBase.Invoke(new sP(s => Model().Text = s), new object[] { value }); }
        }

        /// <summary>
        /// Размер шрифта
        /// </summary>
        public double FontSize
        {
            get { return GraphWPFBase.GraphWPFBase.InvokeReal(() => Model().FontSize); }
            set { GraphWPFBase.GraphWPFBase.Invoke(new lfP(f => Model().FontSize = f), new object[] { value }); }
        }

        /// <summary>
        /// Has no body; every constructor calls it before anything else.
        /// </summary>
        public void InitializeBillboardText()
        {
        }

        /// <summary>
        /// The as cast gives null when model holds some other visual, and every property then fails
        /// on that null.
        /// </summary>
        internal HelixToolkit.Wpf.BillboardTextVisual3D Model() => model as HelixToolkit.Wpf.BillboardTextVisual3D;

        /// <summary>
        /// Builds a fresh copy from the current position, text and font size.
        /// </summary>
        protected internal override Object3D CreateObject() => new BillboardTextT(X, Y, Z, Text, FontSize);

        /// <summary>
        /// Конструктор текста в точке (x, y, z) с размером шрифта fontsize
        /// </summary>
        protected internal BillboardTextT(double x, double y, double z, string text, double fontsize)
        {
            InitializeBillboardText();
            // The visual sits at the local origin, and the point x, y, z goes to CreateBase0
            // instead, which takes no material.
            var vis = new HelixToolkit.Wpf.BillboardTextVisual3D { Position = Graph3D.P3D(0, 0, 0), Text = text, FontSize = fontsize };
            CreateBase0(vis, x, y, z);
        }

        public new BillboardTextT Clone() => ((Object3D)this).Clone() as BillboardTextT;

        public override Visual3D CreateModel() => new HelixToolkit.Wpf.BillboardTextVisual3D();

        /// <summary>
        /// Because the class lists ISerializable itself, this public new method is the one the
        /// interface maps to; its keys must match those the constructor below reads.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Text", Text, typeof(string));
            info.AddValue("FontSize", FontSize, typeof(double));
        }

        /// <summary>
        /// The setters write into Model(), so this needs the base constructor to have put a
        /// BillboardTextVisual3D in model.
        /// </summary>
        public BillboardTextT(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializeBillboardText();
            Text = info.GetString("Text");
            FontSize = info.GetDouble("FontSize");
        }

        protected internal BillboardTextT()
        {
            InitializeBillboardText();
        }
    }
}
