using System; 
using System.Windows; 
using GraphWPFBase; 
using System.Windows.Media.Media3D;
using Graph3D_implementation______;
using System.Runtime.Serialization;
using System.Reflection;

namespace Graph3D 
{
    /// <summary>
    /// Reuses the PrismT Radius, Height, Sides and saved data; only the model type and the type of
    /// a copy differ.
    /// </summary>
    [Serializable]
    [DefaultMember("Items")]
    /// <summary>
    /// Класс, определяющий пирамиду
    /// </summary>
    public class PyramidT : PrismT, ISerializable
    {
        public void InitializePyramid()
        {
        }
        /// <summary>
        /// Создаёт объект-копию. Используется в Clone
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            PyramidT __t__ = this;
            // Without this override, CreateObject would return a PrismT, so a copied pyramid would
            // become a prism.
            Object3D _CreateObject = 
                new PyramidT(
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
        /// Конструктор, определяющий пирамиду с точкой центра (x,y,z), тремя параметрами r, h, N и материалом m через конструктор PyramidVisual3D
        /// </summary>
        /// <param name="x">x-координата центра</param>
        /// <param name="y">y-координата центра</param>
        /// <param name="z">z-координата центра</param>
        /// <param name="N">Число вершин призмы, образующих основание</param>
        /// <param name="r">Радиус равноугольника, лежащего в основании призмы</param>
        /// <param name="h">Высота пирамиды</param>
        /// <param name="m">Материал</param>
        public PyramidT(double x, double y, double z, int N, double r, double h, Material m)
        {
            PyramidT __t__ = this;
            InitializePyramid();
            // The model is a PyramidVisual3D. The inherited accessors cast it to PrismVisual3D, so
            // it must be one or they throw.
            __t__.CreateBase(new PyramidVisual3D(N, r, h), x, y, z, m);
            return;
        }
        /// <summary>
        /// Создаёт копию объекта
        /// </summary>
        public new PyramidT Clone()
        {
            PyramidT __t__ = this;
            PyramidT __result__ = base.Clone() as PyramidT;
            
            return __result__;
        }
        /// <summary>
        /// Создаёт модель, параметры которой соответствуют параметрам данного объекта
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            // A default PyramidVisual3D. Without this override, CreateModel would return a
            // PrismVisual3D.
            System.Windows.Media.Media3D.Visual3D __result__ = new PyramidVisual3D();
            
            return __result__;
        }
        /// <summary>
        /// Сериализация для запоминания объекта
        /// </summary>
        public 
new 		void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PyramidT __t__ = this;
            // No keys of its own; PrismT saves Radius, Height and Sides.
            base.GetObjectData(info, context);
            return;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public PyramidT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            PyramidT __t__ = this;
            // The sizes have already been read by the PrismT constructor through the inherited
            // setters.
            InitializePyramid();
            return;
        }
        /// <summary>
        /// Конструктор пирамиды
        /// </summary>
        protected internal PyramidT() { InitializePyramid(); }
    }
}
