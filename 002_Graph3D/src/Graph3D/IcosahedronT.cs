/*
 * Wraps an icosahedron model so it can be created from a centre, an edge length and a material,
 * duplicated, and saved or restored through .NET serialization. The constructor gives CreateBase a
 * new IcosahedronVisual3D of the requested length along with the position and material. The edge
 * length and its serialization come from PlatonicAbstractT, so this class adds no stored state of
 * its own.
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
    public class IcosahedronT : PlatonicAbstractT, ISerializable
    {
        public void InitializeIcosahedron()
        {
        }
        /// <summary>
        /// Создаёт объект-копию. Используется в Clone
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            // The duplicate is a new IcosahedronT built from the current X, Y, Z, Length and
            // Material. The same Material instance is handed over, so the two objects share it.
            IcosahedronT __t__ = this;
            Object3D _CreateObject = 
                new IcosahedronT(
                    __t__.X, 
                    __t__.Y, 
                    __t__.Z,  
                    __t__.Length, 
                    __t__.Material
                );
            return _CreateObject;
        }
        /// <summary>
        /// Конструктор объекта икосаэдр
        /// </summary>
        public IcosahedronT(double x, double y, double z, double Length, Material m)
        {
            IcosahedronT __t__ = this;
            InitializeIcosahedron();
            __t__.CreateBase(new IcosahedronVisual3D(Length), x, y, z, m);
            return;
        }
        /// <summary>
        /// Создаёт копию объекта
        /// </summary>
        public new IcosahedronT Clone()
        {
            IcosahedronT __t__ = this;
            // The result is null, not an exception, when the base Clone produces something other
            // than an IcosahedronT.
            IcosahedronT __result__ = base.Clone() as IcosahedronT;
            
            return __result__;
        }
        /// <summary>
        /// Создаёт модель, параметры которой соответствуют параметрам данного объекта
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            System.Windows.Media.Media3D.Visual3D __result__ = new IcosahedronVisual3D();
            
            return __result__;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public IcosahedronT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Length has already been read back from the "Length" entry by the base constructor
            // before this call.
            InitializeIcosahedron();
        }
        /// <summary>
        /// Конструктор объекта икосаэдр
        /// </summary>
        protected internal IcosahedronT() { InitializeIcosahedron(); }
        /// <summary>
        /// Сериализация
        /// </summary>
        public 
new 	void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            IcosahedronT __t__ = this;
            // Re-listing ISerializable makes interface calls reach this new method. It writes
            // nothing beyond the base entries.
            base.GetObjectData(info, context);
            return;
        }
    }
}
