/*
 * Represents a triangle given by three points in space, with the vertices held only on a
 * TriangleVisual3D model. Each vertex property reads through GraphWPFBase.Invoke<Point3D>, and
 * writes by wrapping an anonymous delegate in a per-vertex delegate type passed to
 * GraphWPFBase.Invoke. SetPoints sends all three vertices in a single such call. Serialization
 * flattens the vertices into nine doubles, and deserialization rebuilds them as Point3D values and
 * applies them together through SetPoints.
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
    /// Класс, определяющий треугольник из трехмерного пространства
    /// </summary>
    public class TriangleT : ObjectWithMaterial3D, ISerializable
    {
        public void InitializeTriangle()
        {
        }
        protected internal void SetP1(Point3D p)
        {
            // The parameter p0 receives the boxed Point3D from the one-element array. Because this
            // is captured, model is read when the delegate runs.
            Graph3D_implementation______.TriangleP1Delegate __d__ = new Graph3D_implementation______.TriangleP1Delegate
                (
                delegate(Point3D p0)
                {
           (model as Graph3D_implementation______.TriangleVisual3D).P1 = 
p0;
                return;
                }
                );
            Object[] __params__ = new Object[]{p};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }
        protected internal Point3D GetP1()
        {
            // Invoke<Point3D> returns whatever the delegate returns. Point3D is a struct, so
            // callers get a copy, and changing its X, Y or Z leaves the model unchanged until the
            // point is assigned back through P1.
            Point3D _GetP1 = GraphWPFBase.GraphWPFBase.Invoke<Point3D>(
                delegate() 
                { 
                    Point3D _res = (model as Graph3D_implementation______.TriangleVisual3D).P1;
                    return _res; 
                });
            return _GetP1;
        }
        protected internal void SetP2(Point3D p)
        {
            // SetP2/GetP2 and SetP3/GetP3 repeat the SetP1/GetP1 pattern for the second and third
            // vertices.
            Graph3D_implementation______.TriangleP2Delegate __d__ = new Graph3D_implementation______.TriangleP2Delegate
                (
                delegate(Point3D p0)
                {
           (model as Graph3D_implementation______.TriangleVisual3D).P2 = 
p0;
                return;
                }
                );
            Object[] __params__ = new Object[]{p};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }
        protected internal Point3D GetP2()
        {
            Point3D _GetP2 = GraphWPFBase.GraphWPFBase.Invoke<Point3D>(
                delegate() 
                { 
                    Point3D _res = (model as Graph3D_implementation______.TriangleVisual3D).P2;
                    return _res; 
                });
            return _GetP2;
        }
        protected internal void SetP3(Point3D p)
        {
            Graph3D_implementation______.TriangleP3Delegate __d__ = new Graph3D_implementation______.TriangleP3Delegate
                (
                delegate(Point3D p0)
                {
           (model as Graph3D_implementation______.TriangleVisual3D).P3 = 
p0;
                return;
                }
                );
            Object[] __params__ = new Object[]{p};
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }
        protected internal Point3D GetP3()
        {
            Point3D _GetP3 = GraphWPFBase.GraphWPFBase.Invoke<Point3D>(
                delegate() 
                { 
                    Point3D _res = (model as Graph3D_implementation______.TriangleVisual3D).P3;
                    return _res; 
                });
            return _GetP3;
        }
        /// <summary>
        /// Создаёт объект-копию. Используется в Clone
        /// </summary>
        protected internal override Object3D CreateObject()
        {
            TriangleT __t__ = this;
            // This reads P1, P2 and P3 straight from the model instead of through the dispatched
            // getters. The copy gets a cloned Material.
            Object3D _CreateObject = 
                new TriangleT(
                    (model as Graph3D_implementation______.TriangleVisual3D).P1, 
                    (model as Graph3D_implementation______.TriangleVisual3D).P2, 
                    (model as Graph3D_implementation______.TriangleVisual3D).P3,  
                    __t__.Material.Clone()
                );
            return _CreateObject;
        }
        /// <summary>
        /// Конструктор треугольника
        /// </summary>
        /// <param name="p1">Вершина треугольника</param>
        /// <param name="p2">Вершина треугольника</param>
        /// <param name="p3">Вершина треугольника</param>
        /// <param name="m">Материал</param>
        public TriangleT(Point3D p1, Point3D p2, Point3D p3, Material m)
        {
            TriangleT __t__ = this;
            InitializeTriangle();
            // Every triangle is created with position 0, 0, 0, so only the three points differ
            // between triangles. Afterwards the model's Material is also assigned to its
            // BackMaterial, which needs model to be a TriangleVisual3D by then.
            __t__.CreateBase(new TriangleVisual3D(p1, p2, p3), 0, 0, 0, m);
            (model as Graph3D_implementation______.TriangleVisual3D).BackMaterial = (model as Graph3D_implementation______.TriangleVisual3D).Material;
            return;
        }
        /// <summary>
        /// Первая координата
        /// </summary>
        public Point3D P1
        {
            get 
            {
                TriangleT __t__ = this;
                Point3D __result__ = __t__.GetP1();
                
                return __result__;
            }
            set 
            {
                TriangleT __t__ = this;
                
                // Setting P1 leaves P2 and P3 as they are; use SetPoints to change all three in
                // one call.
                __t__.SetP1(value);
                return;
            }
        }
        /// <summary>
        /// Вторая координата
        /// </summary>
        public Point3D P2
        {
            get 
            {
                TriangleT __t__ = this;
                Point3D __result__ = __t__.GetP2();
                
                return __result__;
            }
            set 
            {
                TriangleT __t__ = this;
                
                __t__.SetP2(value);
                return;
            }
        }
        /// <summary>
        /// Третья координата
        /// </summary>
        public Point3D P3
        {
            get 
            {
                TriangleT __t__ = this;
                Point3D __result__ = __t__.GetP3();
                
                return __result__;
            }
            set 
            {
                TriangleT __t__ = this;
                
                __t__.SetP3(value);
                return;
            }
        }
        /// <summary>
        /// Изменяет вершины треугольника (координаты, определяющие треугольник)
        /// </summary>
        /// <param name="p1">Вершина треугольника</param>
        /// <param name="p2">Вершина треугольника</param>
        /// <param name="p3">Вершина треугольника</param>
        public void SetPoints(Point3D p1, Point3D p2, Point3D p3)
        {
            // All three points go to the model's own SetPoints in one dispatched call rather than
            // three separate setter calls. The array order p1, p2, p3 matches the delegate
            // parameters p10, p20, p30.
            Graph3D_implementation______.TrianglePointsDelegate __d__ = new Graph3D_implementation______.TrianglePointsDelegate(
                delegate(Point3D p10, Point3D p20, Point3D p30)
                {
                    (model as Graph3D_implementation______.TriangleVisual3D).SetPoints(p10, p20, p30);
                    return;
                }
                );
            Object[] __params__ = new Object[] { p1, p2, p3 };
            GraphWPFBase.GraphWPFBase.Invoke(__d__, __params__);
            return;
        }
        /// <summary>
        /// Создаёт модель, параметры которой соответствуют параметрам данного объекта
        /// </summary>
        public override System.Windows.Media.Media3D.Visual3D CreateModel()
        {
            // The returned TriangleVisual3D is built without points or material.
            System.Windows.Media.Media3D.Visual3D __result__ = new TriangleVisual3D();
            
            return __result__;
        }
        /// <summary>
        /// Сериализация для запоминания объекта
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            TriangleT __t__ = this;
            base.GetObjectData(info, context);
            // Each P1.X, P1.Y or P1.Z access calls the P1 getter anew, so nine dispatched reads
            // run in total. For example, P1 = (1, 2, 3) is stored as p1x 1, p1y 2 and p1z 3.
            info.AddValue("p1x", __t__.P1.X, typeof(double));
            info.AddValue("p1y", __t__.P1.Y, typeof(double));
            info.AddValue("p1z", __t__.P1.Z, typeof(double));
            info.AddValue("p2x", __t__.P2.X, typeof(double));
            info.AddValue("p2y", __t__.P2.Y, typeof(double));
            info.AddValue("p2z", __t__.P2.Z, typeof(double));
            info.AddValue("p3x", __t__.P3.X, typeof(double));
            info.AddValue("p3y", __t__.P3.Y, typeof(double));
            info.AddValue("p3z", __t__.P3.Z, typeof(double));
            return;
        }
        /// <summary>
        /// Десериализация для чтения объекта
        /// </summary>
        public TriangleT(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            TriangleT __t__ = this;
            InitializeTriangle();
            // After the base constructor has run, the nine doubles are regrouped by key into three
            // points with Graph3D.P3D and applied at once through SetPoints.
            __t__.SetPoints(Graph3D.P3D(info.GetDouble("p1x"), info.GetDouble("p1y"), info.GetDouble("p1z")),
Graph3D.P3D(info.GetDouble("p2x"), info.GetDouble("p2y"), info.GetDouble("p2z")),
Graph3D.P3D(info.GetDouble("p3x"), info.GetDouble("p3y"), info.GetDouble("p3z")));
            return;
        }
        /// <summary>
        /// Конструктор пустого треугольника
        /// </summary>
        protected internal TriangleT() { InitializeTriangle(); }
    }
}
