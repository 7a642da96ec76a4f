/*
 * Represents an n-sided prism whose radius, height and side count are kept on a PrismVisual3D
 * model, and the class keeps no copies of them. Each property getter passes an anonymous delegate
 * to GraphWPFBase.InvokeReal or InvokeInteger. Each setter wraps an anonymous delegate in a
 * prism-specific delegate type and passes it with the value to GraphWPFBase.Invoke. Copying
 * rebuilds a prism from the current values with a cloned material, and serialization stores
 * Radius, Height and Sides after the base state. PyramidT derives from this class and reuses these
 * properties.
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
    /// <summary>
    /// Класс, определяющий п-угольную призму
    /// </summary>
    public class PrismT : ObjectWithMaterial3D, ISerializable
    {
        public void InitializePrism()
        {
        }
        /// <summary>
        /// The anonymous method captures this, so model is looked up when the delegate runs, not
        /// when it is created. Its parameter r0 receives the single element of the argument array.
        /// </summary>
        internal void SetR(double r)
        {
            Graph3D_implementation______.PrismRadiusDelegate __d__ = new Graph3D_implementation______.PrismRadiusDelegate
                (
                delegate(double r0)
                {
           (model as Graph3D_implementation______.PrismVisual3D).Radius = 
r0;
                return;
                }
                );
            // The array holds the one value for the delegate's single double parameter.
            Object[] __params__ = new Object[]{r};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }
        internal double GetR()
        {
            double _GetR = GraphWPFBase.GraphWPFBase.InvokeReal(
                delegate() 
                { 
                    double _res = (model as Graph3D_implementation______.PrismVisual3D).Radius;
                    return _res; 
                });
            return _GetR;
        }
        /// <summary>
        /// Follows the same pattern as SetR, targeting the model's Height.
        /// </summary>
        internal void SetH(double r)
        {
            Graph3D_implementation______.PrismHeightDelegate __d__ = new Graph3D_implementation______.PrismHeightDelegate
                (
                delegate(double r0)
                {
           (model as Graph3D_implementation______.PrismVisual3D).Height = 
r0;
                return;
                }
                );
            Object[] __params__ = new Object[]{r};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }
        internal double GetH()
        {
            double _GetH = GraphWPFBase.GraphWPFBase.InvokeReal(
                delegate() 
                { 
                    double _res = (model as Graph3D_implementation______.PrismVisual3D).Height;
                    return _res; 
                });
            return _GetH;
        }
        /// <summary>
        /// Sides maps to the model's N. The int travels boxed in the object array, as the doubles
        /// do in SetR and SetH.
        /// </summary>
        internal void SetN(int n)
        {
            Graph3D_implementation______.PrismSidesDelegate __d__ = new Graph3D_implementation______.PrismSidesDelegate
                (
                delegate(int n0)
                {
           (model as Graph3D_implementation______.PrismVisual3D).N = 
n0;
                return;
                }
                );
            Object[] __params__ = new Object[]{n};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }
        internal int GetN()
        {
            // The delegate reads N at the moment InvokeInteger calls it.
            int _GetN = GraphWPFBase.GraphWPFBase.InvokeInteger(
                delegate() 
                { 
                    int _res = (model as Graph3D_implementation______.PrismVisual3D).N;
                    return _res; 
                });
            return _GetN;
        }
        /// <summary>
        /// Создаёт объект-копию. Используется в Clone
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            // The copy gets Material.Clone() rather than the same Material instance. Sides, Radius
            // and Height are each read through their dispatched getters.
            PrismT __t__ = this;
            Object3D _CreateObject = 
                new PrismT(
                    __t__.X, 
                    __t__.Y, 
                    __t__.Z,  
                    __t__.Sides, 
                    __t__.Radius, 
                    __t__.Height, 
                    __t__.Material.Clone()
                );
            return _CreateObject;
        }
        /// <summary>
        /// Конструктор, определяющий призму с точкой центра (x, y, z), тремя параметрами r, h, N и материалом m через конструктор PrismVisual3D
        /// </summary>
        /// <param name="x">x-координата центра</param>
        /// <param name="y">y-координата центра</param>
        /// <param name="z">z-координата центра</param>
        /// <param name="N">Число вершин призмы</param>
        /// <param name="r">Радиус равноугольника, лежащего в основании призмы</param>
        /// <param name="h">Высота призмы</param>
        /// <param name="m">Материал</param>
        public PrismT(double x, double y, double z, int N, double r, double h, Material m)
        {
            PrismT __t__ = this;
            InitializePrism();
            // PrismVisual3D takes the side count, radius and height in that order. CreateObject
            // passes Sides, Radius and Height in the same order to this constructor.
            __t__.CreateBase(new PrismVisual3D(N, r, h), x, y, z, m);
            return;
        }
        /// <summary>
        /// Радиус призмы
        /// </summary>
        public double Radius
        {
            get 
            {
                PrismT __t__ = this;
                double __result__ = __t__.GetR();
                
                return __result__;
            }
            set 
            {
                PrismT __t__ = this;
                
                __t__.SetR(value);
                return;
            }
        }
        /// <summary>
        /// Высота призмы
        /// </summary>
        public double Height
        {
            get 
            {
                PrismT __t__ = this;
                double __result__ = __t__.GetH();
                
                return __result__;
            }
            set 
            {
                PrismT __t__ = this;
                
                __t__.SetH(value);
                return;
            }
        }
        /// <summary>
        /// Количество сторон основания призмы
        /// </summary>
        public int Sides
        {
            get 
            {
                PrismT __t__ = this;
                int __result__ = __t__.GetN();
                
                return __result__;
            }
            set 
            {
                PrismT __t__ = this;
                
                __t__.SetN(value);
                return;
            }
        }
        /// <summary>
        /// Создаёт копию объекта
        /// </summary>
        public new PrismT Clone()
        {
            PrismT __t__ = this;
            // The as-cast returns null if the base Clone yields something other than a PrismT.
            PrismT __result__ = base.Clone() as PrismT;
            
            return __result__;
        }
        /// <summary>
        /// Создаёт модель, параметры которой соответствуют параметрам данного объекта
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            System.Windows.Media.Media3D.Visual3D __result__ = new PrismVisual3D();
            
            return __result__;
        }
        /// <summary>
        /// Сериализация для запоминания объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PrismT __t__ = this;
            base.GetObjectData(info, context);
            // These keys must match those read back in the deserialization constructor. PyramidT
            // writes no keys of its own, so a pyramid is stored with these same three.
            info.AddValue("Radius", __t__.Radius, typeof(double));
            info.AddValue("Height", __t__.Height, typeof(double));
            info.AddValue("Sides", __t__.Sides, typeof(int));
            return;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public PrismT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            PrismT __t__ = this;
            InitializePrism();
            // Values are restored through the dispatched setters in the order Radius, Height,
            // Sides, so model must already be a PrismVisual3D. For example, stored Radius 2.0,
            // Height 5.0 and Sides 6 lead to SetR(2.0), SetH(5.0) and SetN(6).
            __t__.Radius = info.GetDouble("Radius");
            __t__.Height = info.GetDouble("Height");
            __t__.Sides = info.GetInt32("Sides");
            return;
        }
        /// <summary>
        /// Конструктор призмы
        /// </summary>
        protected internal PrismT() { InitializePrism(); }
    }
}
