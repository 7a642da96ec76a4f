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
    /// Length and saved data are inherited from PlatonicAbstractT; this class only supplies
    /// OctahedronVisual3D as the model.
    /// </summary>
    [Serializable]
    [DefaultMember("Items")]
    /// <summary>
    /// Класс, определяющий октаэдр
    /// </summary>
    public class OctahedronT : PlatonicAbstractT, ISerializable
    {
        public void InitializeOctahedron()
        {
        }
        /// <summary>
        /// Создаёт объект-копию. Используется в Clone
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            OctahedronT __t__ = this;
            // This override makes a copy an OctahedronT, keeping centre, edge length and material.
            Object3D _CreateObject = 
                new OctahedronT(
                    __t__.X, 
                    __t__.Y, 
                    __t__.Z,  
                    __t__.Length, 
                    __t__.Material
                );
            return _CreateObject;
        }
        /// <summary>
        /// Конструктор, определяющий октаэдр с центром в точке (x,y,z), m&#8212;материал, Length&#8212;длина ребра
        /// </summary>
        public OctahedronT(double x, double y, double z, double Length, Material m)
        {
            OctahedronT __t__ = this;
            InitializeOctahedron();
            // The edge length is given to the visual's constructor, so the solid is built at its
            // size without a dispatched set.
            __t__.CreateBase(new OctahedronVisual3D(Length), x, y, z, m);
            return;
        }
        /// <summary>
        /// Создаёт копию объекта
        /// </summary>
        public new OctahedronT Clone()
        {
            OctahedronT __t__ = this;
            OctahedronT __result__ = base.Clone() as OctahedronT;
            
            return __result__;
        }
        /// <summary>
        /// Создаёт модель, параметры которой соответствуют параметрам данного объекта
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            // A default OctahedronVisual3D; this object's Length is not copied into it here.
            System.Windows.Media.Media3D.Visual3D __result__ = new OctahedronVisual3D();
            
            return __result__;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public OctahedronT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Nothing of its own to read, because Length returns through the PlatonicAbstractT
            // constructor.
            InitializeOctahedron();
        }
        /// <summary>
        /// Конструктор объекта октаэдр
        /// </summary>
        protected internal OctahedronT() { InitializeOctahedron(); }
        /// <summary>
        /// Сериализация
        /// </summary>
        public 
new 		void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            OctahedronT __t__ = this;
            // Adds no keys; all saved data is written by the base classes.
            base.GetObjectData(info, context);
            return;
        }
    }
}
