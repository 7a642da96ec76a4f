/*
 * Holds the edge length shared by the platonic solids and routes every read and write of it to the
 * model, which must be a PlatonicAbstractVisual3D. Reads go through GraphWPFBase.InvokeReal with a
 * delegate that fetches Length. Writes wrap SetLengthP in a PlatonicLengthDelegate handed to
 * GraphWPFBase.Invoke. Serialization stores the length under "Length" after the base state, and
 * the deserialization constructor reads it back once the base constructor has run.
 */
using System; 
using System.Windows; 
using GraphWPFBase; 
using System.Windows.Media.Media3D;
using Graph3D_implementation______;
using System.Runtime.Serialization;
using System.Reflection;

namespace Graph3D 
{
    [Serializable]
    [DefaultMember("Items")]
    public class PlatonicAbstractT : ObjectWithMaterial3D, ISerializable
    {
        public void InitializePlatonicSolid()
        {
        }
        internal double GetLength()
        {
            double _GetLength = GraphWPFBase.GraphWPFBase.InvokeReal(
                delegate()
                {
                    // The delegate body runs only when InvokeReal calls it, so the length is
                    // fetched at that moment.
                    double _res = (model as Graph3D_implementation______.PlatonicAbstractVisual3D).Length;
                    return _res;
                });
            return _GetLength;
        }
        /// <summary>
        /// A direct write to the model. The as-cast yields null, and so a NullReferenceException,
        /// when model is not a PlatonicAbstractVisual3D.
        /// </summary>
        internal void SetLengthP(double r)
        {
            (model as Graph3D_implementation______.PlatonicAbstractVisual3D).Length = r;
            return;
        }

        internal void SetLengthDispatched(double value)
        {
            PlatonicLengthDelegate __d__ = new PlatonicLengthDelegate(SetLengthP);
            Object[] __params__ = new Object[] { value };
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }

        /// <summary>
        /// Длина стороны
        /// </summary>
        public double Length
        {
            get 
            {
                PlatonicAbstractT __t__ = this;
                double __result__ = __t__.GetLength();
                
                return __result__;
            }
            set 
            {
                PlatonicAbstractT __t__ = this;
                
                __t__.SetLengthDispatched(value);
                return;
            }
        }
        /// <summary>
        /// Сериализация для запоминания объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PlatonicAbstractT __t__ = this;
            base.GetObjectData(info, context);
            // The derived solids add no entries, so this key and the base state make up their
            // whole stored form.
            info.AddValue("Length", __t__.Length, typeof(double));
            return;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public PlatonicAbstractT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            PlatonicAbstractT __t__ = this;
            InitializePlatonicSolid();
            // The value is assigned through the property, so it reaches the model via
            // SetLengthDispatched rather than a field.
            __t__.Length = info.GetDouble("Length");
            return;
        }
        /// <summary>
        /// Конструктор абстрактной класса платонова тела
        /// </summary>
        protected internal PlatonicAbstractT() { InitializePlatonicSolid(); }
    }
}
