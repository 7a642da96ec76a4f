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
    /// A Platonic solid whose Length and saved data come from PlatonicAbstractT; only the model
    /// type, TetrahedronVisual3D, is its own.
    /// </summary>
    [Serializable]
    [DefaultMember("Items")]
    /// <summary>
    /// Класс, определяющий тетраэдры
    /// </summary>
    public class TetrahedronT : PlatonicAbstractT, ISerializable
    {
        public void InitializeTetrahedron()
        {
        }
        /// <summary>
        /// Создаёт объект-копию. Используется в Clone
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            TetrahedronT __t__ = this;
            // This override makes a copy a TetrahedronT with the same centre, edge length and
            // material.
            Object3D _CreateObject = 
                new TetrahedronT(
                    __t__.X, 
                    __t__.Y, 
                    __t__.Z,  
                    __t__.Length, 
                    __t__.Material
                );
            return _CreateObject;
        }
        /// <summary>
        /// Конструктор, определяющий тетраэдр с центром в точке (x,y,z), m&#8212;материал, Length&#8212;длина ребра
        /// </summary>
        public TetrahedronT(double x, double y, double z, double Length, Material m)
        {
            TetrahedronT __t__ = this;
            InitializeTetrahedron();
            // The edge length goes into the visual's constructor, so the tetrahedron starts at its
            // size without a dispatched set.
            __t__.CreateBase(new TetrahedronVisual3D(Length), x, y, z, m);
            return;
        }
        /// <summary>
        /// Создаёт копию объекта
        /// </summary>
        public new TetrahedronT Clone()
        {
            TetrahedronT __t__ = this;
            TetrahedronT __result__ = base.Clone() as TetrahedronT;
            
            return __result__;
        }
        /// <summary>
        /// Создаёт модель, параметры которой соответствуют параметрам данного объекта
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            // A default TetrahedronVisual3D; this method does not carry this object's Length over.
            System.Windows.Media.Media3D.Visual3D __result__ = new TetrahedronVisual3D();
            
            return __result__;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public TetrahedronT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // No fields of its own to read, because Length is restored by the PlatonicAbstractT
            // constructor.
            InitializeTetrahedron();
        }
        /// <summary>
        /// Конструктор объекта тетраэдр
        /// </summary>
        protected internal TetrahedronT() { InitializeTetrahedron(); }
        /// <summary>
        /// Сериализация для запоминания данных
        /// </summary>
        public 
new 		void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            TetrahedronT __t__ = this;
            // Writes no keys itself; everything saved comes from the base classes.
            base.GetObjectData(info, context);
            return;
        }
    }
}
