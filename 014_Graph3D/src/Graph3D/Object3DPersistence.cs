using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Markup;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace Graph3D
{
 public partial class Object3D
 {
  /// <summary>
  /// A copy of the object, made on the window's thread: CreateObject builds it, then CloneT adds
  /// the children and the rotation.
  /// </summary>
  public Object3D Clone()
  {
   return GraphWPFBase.GraphWPFBase.Invoke(CloneT);
  }

  /// <summary>
  /// Takes the model out of the scene, or out of its parent and the parent's list.
  /// </summary>
  internal void Detach()
  {
   if (Parent == null)
    Graph3D.hvp.Children.Remove(model);
   else
   {
    Parent.lst.Remove(this);
    (Parent.model as ModelVisual3D).Children.Remove(model);
   }
  }

  internal static Object3D LoadObject3D(string fname)
  {
   return new ModelLoader(fname).Load();
  }

  /// <summary>
  /// A new empty model of the object's kind; a loaded object gets its sizes after it.
  /// </summary>
  public virtual Visual3D CreateModel()
  {
   return new ModelVisual3D();
  }

  /// <summary>
  /// Saves the three transforms: the rotation matrix, the scale factors and the translation.
  /// </summary>
  public void GetObjectData(SerializationInfo info, StreamingContext context)
  {
   GraphWPFBase.GraphWPFBase.Invoke(() =>
   {
    info.AddValue("Rotation", rotatetransform.Matrix.ToString(CultureInfo.InvariantCulture));
    info.AddValue("ScaleX", scaletransform.ScaleX);
    info.AddValue("ScaleY", scaletransform.ScaleY);
    info.AddValue("ScaleZ", scaletransform.ScaleZ);
    info.AddValue("OffsetX", transltransform.OffsetX);
    info.AddValue("OffsetY", transltransform.OffsetY);
    info.AddValue("OffsetZ", transltransform.OffsetZ);
   });
  }

  /// <summary>
  /// Builds a new model with CreateModel, places it in the scene and gives it the saved
  /// transforms. The derived constructors then set the sizes on that model.
  /// </summary>
  protected Object3D(SerializationInfo info, StreamingContext context)
  {
   Graph3D.Invoke(() =>
   {
    InitializeTransforms();
    CreateBase0(CreateModel(), info.GetDouble("OffsetX"), info.GetDouble("OffsetY"), info.GetDouble("OffsetZ"));
    rotatetransform.Matrix = Matrix3D.Parse(info.GetString("Rotation"));
    scaletransform.ScaleX = info.GetDouble("ScaleX");
    scaletransform.ScaleY = info.GetDouble("ScaleY");
    scaletransform.ScaleZ = info.GetDouble("ScaleZ");
   });
  }
 }

 /// <summary>
 /// An object whose model holds the models of other objects: moving, scaling or rotating it
 /// carries its children along.
 /// </summary>
 public class ObjectWithChildren3D : Object3D
 {
  internal List<Object3D> lst = new List<Object3D>();

  /// <summary>
  /// Takes the object's model out of the scene or its old parent and puts it into this one.
  /// </summary>
  public void AddChild(Object3D obj)
  {
   Graph3D.Invoke(() =>
   {
    obj.Detach();
    (model as ModelVisual3D).Children.Add(obj.model);
    lst.Add(obj);
    obj.Parent = this;
   });
  }

  protected internal override void CloneChildren(Object3D from)
  {
   foreach (var obj in (from as ObjectWithChildren3D).lst)
    AddChild(obj.Clone());
  }

  [IndexerName("Items")]
  public Object3D this[int i]
  {
   get { return lst[i]; }
  }

  public ObjectWithChildren3D(Visual3D model) : base(model)
  {
  }

  protected ObjectWithChildren3D(SerializationInfo info, StreamingContext context) : base(info, context)
  {
  }

  protected internal ObjectWithChildren3D()
  {
  }
 }

 public partial class ObjectWithMaterial3D
 {
  /// <summary>
  /// Adds the material, written as XAML, to what Object3D saves.
  /// </summary>
  public new void GetObjectData(SerializationInfo info, StreamingContext context)
  {
   base.GetObjectData(info, context);
   info.AddValue("Material", GraphWPFBase.GraphWPFBase.Invoke(() =>
   {
    var m = (model as MeshElement3D)?.Material;
    return m == null ? null : XamlWriter.Save(m);
   }));
  }

  public ObjectWithMaterial3D(SerializationInfo info, StreamingContext context) : base(info, context)
  {
   InitializeMaterial();
   var m = info.GetString("Material");
   if (m != null)
    Graph3D.Invoke(() => SetMP(XamlReader.Parse(m) as Material));
  }
 }
}
