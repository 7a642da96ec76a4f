/*
 * Wraps a dodecahedron model so it can be built from a position, edge length and material, copied,
 * and stored through .NET serialization. The constructor passes a new DodecahedronVisual3D of the
 * given length to CreateBase together with the position and material. Length and its stored form
 * live in PlatonicAbstractT, so copying and serializing here only pass the inherited values along.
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
    public class DodecahedronT : PlatonicAbstractT, ISerializable
    {
        public void InitializeDodecahedron()
        {
        }
        /// <summary>
        /// Создаёт объект-копию. Используется в Clone
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            // The copy is rebuilt from the current X, Y, Z, Length and Material, so it gets a
            // fresh visual. The Material reference is passed unchanged, so the original and the
            // copy share one Material instance.
            DodecahedronT __t__ = this;
            Object3D _CreateObject = 
                new DodecahedronT(
                    __t__.X, 
                    __t__.Y, 
                    __t__.Z,  
                    __t__.Length, 
                    __t__.Material
                );
            return _CreateObject;
        }
        /// <summary>
        /// Конструктор объекта додекаэдр
        /// </summary>
        public DodecahedronT(double x, double y, double z, double Length, Material m)
        {
            DodecahedronT __t__ = this;
            InitializeDodecahedron();
            __t__.CreateBase(new DodecahedronVisual3D(Length), x, y, z, m);
            return;
        }
        /// <summary>
        /// Создаёт копию объекта
        /// </summary>
        public new DodecahedronT Clone()
        {
            DodecahedronT __t__ = this;
            // The as-cast yields null instead of throwing if the base Clone returns an object of
            // another type.
            DodecahedronT __result__ = base.Clone() as DodecahedronT;
            
            return __result__;
        }
        /// <summary>
        /// Создаёт модель, параметры которой соответствуют параметрам данного объекта
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            System.Windows.Media.Media3D.Visual3D __result__ = new DodecahedronVisual3D();
            
            return __result__;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public DodecahedronT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // By the time this runs, the base constructor has already restored Length from the
            // "Length" entry.
            InitializeDodecahedron();
        }
        /// <summary>
        /// Конструктор объекта додекаэдр
        /// </summary>
        protected internal DodecahedronT() { InitializeDodecahedron(); }
        /// <summary>
        /// Сериализация
        /// </summary>
        public 
new 		void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            DodecahedronT __t__ = this;
            // Because the class lists ISerializable again, interface calls map to this new method
            // rather than the hidden base one. It adds no entries beyond what PlatonicAbstractT
            // writes.
            base.GetObjectData(info, context);
            return;
        }
    }
}
