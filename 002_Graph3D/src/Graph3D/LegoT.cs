/*
 * Represents a brick sized by rows, columns and height, and the class holds no fields for these
 * values: they are kept on a LegoVisual3D model. Each size has a trio of methods: a direct setter
 * on the model, a wrapper that passes that setter as a typed delegate with its argument to
 * GraphWPFBase.Invoke, and a getter that runs a reading delegate through
 * GraphWPFBase.InvokeInteger. The public properties call only the wrapper and the getter. Copying
 * rebuilds a brick from the current sizes, and serialization appends the three sizes to the base
 * state and restores them through the properties.
 */
using System; 
using System.Windows; 
using GraphWPFBase; 
using System.Windows.Media.Media3D;
using Graph3D_implementation______;
using System.Runtime.Serialization;
using System.Reflection;
using System.Windows.Controls;

namespace Graph3D 
{
    /// <summary>
    /// Класс лего-кирпич
    /// </summary>
    [Serializable]
    [DefaultMember("Items")]
    public class LegoT : ObjectWithMaterial3D, ISerializable 
    { 
        public void InitializeLegoBlock() 
        { 
        } 
        /// <summary>
        /// Writes Rows straight onto the model and is the target that SetW wraps. The as-cast gives
        /// null, and so a NullReferenceException, if model is not a LegoVisual3D.
        /// </summary>
        internal void SetWP(Int32 r)
        {
            (model as Graph3D_implementation______.LegoVisual3D).Rows = r;
            return;
        }

        /// <summary>
        /// Passes SetWP as a LegoRowsDelegate with a one-element argument array to
        /// GraphWPFBase.Invoke. The Rows setter therefore never writes the model itself.
        /// </summary>
        internal void SetW(Int32 r) 
        {
            Graph3D_implementation______.LegoRowsDelegate __d__ = new Graph3D_implementation______.LegoRowsDelegate (SetWP);
            Object[] __params__ = new Object[]{r};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }

        internal Int32 GetW()
        {
            // The anonymous delegate reads Rows from the model only when InvokeInteger runs it,
            // and its return value becomes the result.
            Int32 _GetW = GraphWPFBase.GraphWPFBase.InvokeInteger(
                delegate() 
                { 
                    Int32 _res = (model as Graph3D_implementation______.LegoVisual3D).Rows;
                    return _res; 
                });
            return _GetW;
        }
        /// <summary>
        /// SetHP, SetH and GetH repeat the Rows pattern for Height, using LegoHeightDelegate.
        /// </summary>
        internal void SetHP(Int32 r)
        {
            (model as Graph3D_implementation______.LegoVisual3D).Height = r;
            return;
        }

        internal void SetH(Int32 r) 
        {
            Graph3D_implementation______.LegoHeightDelegate __d__ = new Graph3D_implementation______.LegoHeightDelegate (SetHP);
            Object[] __params__ = new Object[]{r};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }

        internal Int32 GetH()
        {
            Int32 _GetH = GraphWPFBase.GraphWPFBase.InvokeInteger(
                delegate() 
                { 
                    Int32 _res = (model as Graph3D_implementation______.LegoVisual3D).Height;
                    return _res; 
                });
            return _GetH;
        }
        /// <summary>
        /// The letters map as W to Rows, H to Height and L to Columns. This L trio serves the
        /// Columns property.
        /// </summary>
        internal void SetLP(Int32 r)
        {
            (model as Graph3D_implementation______.LegoVisual3D).Columns = r;
            return;
        }

        internal void SetL(Int32 r) 
        {
            Graph3D_implementation______.LegoColumnsDelegate __d__ = new Graph3D_implementation______.LegoColumnsDelegate (SetLP);
            Object[] __params__ = new Object[]{r};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }

        internal Int32 GetL()
        {
            Int32 _GetL = GraphWPFBase.GraphWPFBase.InvokeInteger(
                delegate() 
                { 
                    Int32 _res = (model as Graph3D_implementation______.LegoVisual3D).Columns;
                    return _res; 
                });
            return _GetL;
        }
        /// <summary>
        /// Создаёт объект-копию. Используется в Clone
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            // Rows, Columns and Height are each read through their dispatched getters. The
            // arguments follow the constructor's order, with Rows before Columns. The Material
            // instance is shared with the original.
            LegoT __t__ = this;
            LegoT _CreateObject = 
                new LegoT(
                    __t__.X, 
                    __t__.Y, 
                    __t__.Z,  
                    __t__.Rows, 
                    __t__.Columns, 
                    __t__.Height, 
                    __t__.Material
                );
            return _CreateObject;
        }
        /// <summary>
        /// Конструктор лего-кирпича
        /// </summary>
        /// <param name="x">X-координата кирпичика</param>
        /// <param name="y">Y-координата кирпичика</param>
        /// <param name="z">Z-координата кирпичика</param>
        /// <param name="Rows">Количество рядов</param>
        /// <param name="Columns">Количество столбцов</param>
        /// <param name="Height">Высота кирпичика</param>
        /// <param name="m">Материал</param>
        public LegoT(double x, double y, double z, int Rows, int Columns, int Height, Material m)
        {
            LegoT __t__ = this;
            InitializeLegoBlock();
            // The object initializer sets the three sizes on the new LegoVisual3D before
            // CreateBase receives it, so the model starts with the requested sizes.
            __t__.CreateBase(new LegoVisual3D { Columns = Columns, Height = Height, Rows = Rows }, x, y, z, m);
            return;
        }
        /// <summary>
        /// Количество столбцов в лего-кирпиче
        /// </summary>
        public int Columns 
        {
            get 
            {
                LegoT __t__ = this;
                int __result__ = __t__.GetL();
                
                return __result__;
            }
            set 
            {
                LegoT __t__ = this;
                
                __t__.SetL(value);
                return;
            }
        }
        /// <summary>
        /// Количество рядов в лего-кирпиче
        /// </summary>
        public int Rows 
        {
            get 
            {
                LegoT __t__ = this;
                int __result__ = __t__.GetW();
                
                return __result__;
            }
            set 
            {
                LegoT __t__ = this;
                
                __t__.SetW(value);
                return;
            }
        }
        /// <summary>
        /// Высота лего-кирпича
        /// </summary>
        public int Height 
        {
            get 
            {
                LegoT __t__ = this;
                int __result__ = __t__.GetH();
                
                return __result__;
            }
            set 
            {
                LegoT __t__ = this;
                
                __t__.SetH(value);
                return;
            }
        }
        /// <summary>
        /// Создаёт копию объекта
        /// </summary>
        public new LegoT Clone()
        {
            LegoT __t__ = this;
            LegoT __result__ = base.Clone() as LegoT;
            
            return __result__;
        }
        /// <summary>
        /// Создаёт модель, параметры которой соответствуют параметрам данного объекта
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            System.Windows.Media.Media3D.Visual3D __result__ = new LegoVisual3D();
            
            return __result__;
        }
        /// <summary>
        /// Сериализация для запоминания объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            LegoT __t__ = this;
            // These keys must match the ones read in the deserialization constructor. The values
            // come through the dispatched getters, so they reflect the model at the moment of
            // saving.
            base.GetObjectData(info, context);
            info.AddValue("Columns", __t__.Columns, typeof(int));
            info.AddValue("Rows", __t__.Rows, typeof(int));
            info.AddValue("Height", __t__.Height, typeof(int));
            return;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public LegoT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            LegoT __t__ = this;
            InitializeLegoBlock();
            // The base state is restored first, then the sizes go to the model through the
            // dispatched setters, so model must hold a LegoVisual3D by now. For example, stored
            // entries Columns 4, Rows 2 and Height 3 are assigned as 4, 2, 3 in that order.
            __t__.Columns = info.GetInt32("Columns");
            __t__.Rows = info.GetInt32("Rows");
            __t__.Height = info.GetInt32("Height");
            return;
        }
        /// <summary>
        /// Конструктор лего-кирпича
        /// </summary>
        protected internal LegoT() 
        { InitializeLegoBlock(); 
        } 
  
    } 
} 
