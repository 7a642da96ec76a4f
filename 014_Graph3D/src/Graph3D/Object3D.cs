/*
 * Wraps a WPF Visual3D in a scene object that can be moved, scaled and rotated, and adds it to the
 * shared viewport and to the global object list. Each object's transform is a Transform3DGroup
 * made of a rotation matrix, a scale and a translation. The position, scale and rotation methods
 * all edit those three pieces through the GraphWPFBase and Graph3D Invoke wrappers. The Anim*
 * methods build animation objects that wrap the caller's typed completion handler, and Save and
 * Load round-trip the model through XAML. ObjectWithMaterial3D adds material, colour and
 * visibility on top of a MeshElement3D, and Group3D is a ModelVisual3D container whose children
 * are added at construction.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using System.IO;
using GraphWPFBase;
using System.Windows.Markup;
using System.Reflection;
using HelixToolkit.Wpf;
using System.Windows.Threading;

namespace Graph3D
{
 public partial class Object3D : DependencyObject
 {
  /// <summary>
  /// The visual placed into Graph3D.hvp; CreateBase0 sets its Transform to transfgroup.
  /// </summary>
  internal Visual3D model;
  internal ObjectWithChildren3D Parent;
  /// <summary>
  /// CreateBase0 adds the children in the order rotate, scale, translate, and WPF applies a group's
  /// children in that order. So rotation and scaling act around the model's own origin before the
  /// offset moves it.
  /// </summary>
  internal Transform3DGroup transfgroup;
  internal MatrixTransform3D rotatetransform;
  internal ScaleTransform3D scaletransform;
  /// <summary>
  /// Created only in CreateBase0, so it stays null until the object has been placed.
  /// </summary>
  internal TranslateTransform3D transltransform;
  
  /// <summary>
  /// Must run before CreateBase0, which adds these transforms to the group. The translation is left
  /// to CreateBase0 because it carries the starting position.
  /// </summary>
  public void InitializeTransforms()
  {
  transfgroup = new Transform3DGroup();
  rotatetransform = new MatrixTransform3D();
  scaletransform = new ScaleTransform3D();
  }

  internal void AddToObject3DList()
  {
   Graph3D.Object3DList.Add(this);
  }

  /// <summary>
  /// Removes this object from Graph3D.Object3DList, and for containers every child recursively; it
  /// does not touch the viewport.
  /// </summary>
  internal void DeleteFromObject3DList()
  {
   var oo = this as ObjectWithChildren3D;
   if (oo != null)
    foreach (Object3D obj in oo.lst) obj.DeleteFromObject3DList();
   Graph3D.Object3DList.Remove(this);
  }

  /// <summary>
  /// Precondition: InitializeTransforms has run, or transfgroup is null. Wires the transforms onto
  /// the model, puts the model into the viewport and registers the object, so each call adds one
  /// more viewport child and one more list entry.
  /// </summary>
  internal void CreateBase0(Visual3D m, double x,double y,double z)
  {
  model = m;
  transltransform = new TranslateTransform3D(x,y,z);
  transfgroup.Children.Add(rotatetransform);
  transfgroup.Children.Add(scaletransform);
  transfgroup.Children.Add(transltransform);
  model.Transform = transfgroup;
  Graph3D.hvp.Children.Add(model);
  AddToObject3DList();
  }
  
  internal void SetX(double xx)
  {
    // X is read from the composed matrix, which also holds any offset the rotation matrix picked
    // up from RotateAt. So the translation is nudged by the difference rather than set outright.
    // Example with scale 1: X is 2 from a RotateAt offset and the translation is 0; SetX(5) adds 3
    // to OffsetX, and X becomes 5.
    Graph3D.Invoke(() => { transltransform.OffsetX += xx - this.X; } );
  }
  
  internal double GetX()
  {
    // Returns OffsetX of the whole group's combined matrix, not of transltransform alone.
    return GraphWPFBase.GraphWPFBase.InvokeReal(() => { return transfgroup.Value.OffsetX; } ); 
  }

  internal void SetY(double yy)
  {
    Graph3D.Invoke(() => { transltransform.OffsetY += yy - this.Y; } );
  }
  
  internal double GetY()
  {
    return GraphWPFBase.GraphWPFBase.InvokeReal(() => { return transfgroup.Value.OffsetY; } ); 
  }

  internal void SetZ(double zz)
  {
    Graph3D.Invoke(() => { transltransform.OffsetZ += zz - this.Z; } );
  }
  
  internal double GetZ()
  {
    return GraphWPFBase.GraphWPFBase.InvokeReal(() => { return transfgroup.Value.OffsetZ; } ); 
  }
  
  internal Point3D GetPos()
  {
   // Reads all three coordinates inside one Invoke call and packs them into a Point3D.
   return GraphWPFBase.GraphWPFBase.Invoke(() => { var o = this; return Graph3D.P3D(o.X,o.Y,o.Z); } );
  }
  
  /// <summary>
  /// Matches the visual by reference; this base version can only find itself.
  /// </summary>
  internal virtual Object3D FindVisual(Visual3D v)
  {
   if (model == v) return this;
   return null;
  }
  
  /// <summary>
  /// A base object has no colour: this returns Graph3D.EmptyColor and SetColor ignores its
  /// argument. ObjectWithMaterial3D declares its own GetColor and SetColor and overrides the
  /// virtual Color property to reach them.
  /// </summary>
  internal System.Windows.Media.Color GetColor()
  {
   return Graph3D.EmptyColor();
  }
  
  internal void SetColor(System.Windows.Media.Color c)
  {
  } 

  /// <summary>
  /// Returns null here, so CloneT works only on types that override this to return a fresh, already
  /// placed object, as Group3D does.
  /// </summary>
  protected internal virtual Object3D CreateObject()
  {
   return null;
  }
  
  protected internal virtual void CloneChildren(Object3D from)
  {
  }
  
  /// <summary>
  /// Builds the copy with CreateObject and lets it copy its children. Then it swaps the copy's
  /// rotation entry for a deep Clone of this object's rotation, at the same index in the group.
  /// rotatetransform is repointed afterwards, so later Rotate calls on the copy change the copy's
  /// matrix and not the original's. Only the rotation entry is copied here; the position comes from
  /// what CreateObject passes in.
  /// </summary>
  protected internal virtual Object3D CloneT()
  {
   var res = CreateObject();
   res.CloneChildren(this);
   
   var ind = (model.Transform as Transform3DGroup).Children.IndexOf(rotatetransform);
   
   (res.model.Transform as Transform3DGroup).Children[ind] = (model.Transform as Transform3DGroup).Children[ind].Clone();
   
   res.rotatetransform = (res.model.Transform as Transform3DGroup).Children[ind] as MatrixTransform3D;
   
   return res;
  }
  
  /// <summary>
  /// Prepares the transforms, then places the model at the origin; the order matters because
  /// CreateBase0 fills the group.
  /// </summary>
  public Object3D(Visual3D model)
  {
      InitializeTransforms();
      CreateBase0(model, 0, 0, 0);
  }
 
  public double X
  {
   get { return GetX(); }
   set { SetX(value); }
  }
  
  public double Y
  {
   get { return GetY(); }
   set { SetY(value); }
  } 
  
  public double Z
  {
   get { return GetZ(); }
   set { SetZ(value); }
  }

  /// <summary>
  /// Applies the three setters inside one Invoke and returns this, so calls can be chained.
  /// </summary>
  public Object3D MoveTo(double xx, double yy, double zz)
  {
   return GraphWPFBase.GraphWPFBase.Invoke(() => 
   {
    SetX(xx);
    SetY(yy);
    SetZ(zz);
    return this;
   }
   );
  }
  
  public Object3D MoveTo(Point3D p)
  {
   var o = this;
   return o.MoveTo(p.X,p.Y,p.Z);
  }

  public Object3D MoveOn(double dx, double dy, double dz)
  {
   var o = this;
   // Reads the current position first, so MoveOn(1,0,0) from (2,3,4) ends at (3,3,4).
   return o.MoveTo(o.X + dx, o.Y + dy, o.Z + dz);
  }

  public Object3D MoveOn(Vector3D v)
  {
   var o = this;
   return o.MoveOn(v.X, v.Y, v.Z);
  }

  public Object3D MoveOnX(double dx)
  {
   var o = this;
   return o.MoveOn(dx, 0, 0);
  }
  
  public Object3D MoveOnY(double dy)
  {
   var o = this;
   return o.MoveOn(0, dy, 0);
  }
  
  public Object3D MoveOnZ(double dz)
  {
   var o = this;
   return o.MoveOn(0, 0, dz);
  }
  
  public virtual System.Windows.Media.Color Color
  {
   get { return GetColor(); }
   set { SetColor(value); }
  }
    
  internal void MoveToProp(Point3D p)
  {
   var o = this;   
   o.MoveTo(p);
  }

  public Point3D Position
  {
   get { return GetPos(); }
   set { MoveToProp(value); }
  }
  
  /// <summary>
  /// Multiplies the existing factors, so scaling adds up: Scale(2) followed by Scale(3) leaves each
  /// factor at 6.
  /// </summary>
  public Object3D Scale(double f)
  {
   return GraphWPFBase.GraphWPFBase.Invoke(() => 
   {
     var o = this;
     o.scaletransform.ScaleX *= f;
     o.scaletransform.ScaleY *= f;
     o.scaletransform.ScaleZ *= f;
     return o;
   } );
  }

  public Object3D ScaleX(double f)
  {
   return GraphWPFBase.GraphWPFBase.Invoke(() =>
   {
    var o = this;
    o.scaletransform.ScaleX *= f;
    return o;
   }
   );
  }
  
  public Object3D ScaleY(double f)
  {
   return GraphWPFBase.GraphWPFBase.Invoke(() =>
   {
    var o = this;
    o.scaletransform.ScaleY *= f;
    return o;
   }
   );
  }

  public Object3D ScaleZ(double f)
  {   
   return GraphWPFBase.GraphWPFBase.Invoke(() =>
   {
    var o = this;
    o.scaletransform.ScaleZ *= f;
    return o;
   }
   );
  }

  
  /// <summary>
  /// Matrix3D is a struct, so the matrix is copied, rotated and written back; changing only the
  /// copy would leave the transform as it was. Matrix3D.Rotate appends the rotation to what is
  /// already there, and the Quaternion angle is in degrees.
  /// </summary>
  public Object3D Rotate(Vector3D axis, double angle)
  {
   return GraphWPFBase.GraphWPFBase.Invoke(() =>
   {
    var o = this;
    Matrix3D m = o.rotatetransform.Matrix;
    m.Rotate(new Quaternion(axis,angle));
    o.rotatetransform.Matrix = m;
    return o;
   }
   );
  }
  
  /// <summary>
  /// Like Rotate but about center. This is how the rotation matrix gains a translation part, which
  /// GetX, GetY and GetZ then include.
  /// </summary>
  public Object3D RotateAt(Vector3D axis, double angle, Point3D center)
  {
   return GraphWPFBase.GraphWPFBase.Invoke(() =>
   {
    var o = this;
    Matrix3D m = o.rotatetransform.Matrix;
    m.RotateAt(new Quaternion(axis,angle),center);
    o.rotatetransform.Matrix = m;   
    return o;
   }
   );
  }
  
  /// <summary>
  /// A non-null handler is wrapped in a CompletedAction for OffsetAnimation; a null handler gives a
  /// null action.
  /// </summary>
  public AnimationBase AnimMoveTo(double x, double y, double z, double seconds, CompletedHandler Completed)
  {
   return new OffsetAnimation(this, seconds, x, y, z, (Completed != null) ? new CompletedAction(Completed.Invoke) : null);
  }
  
  /// <summary>
  /// The overloads without a handler default to one second and pass a typed null, so the intended
  /// overload is chosen.
  /// </summary>
  public AnimationBase AnimMoveTo(double x, double y, double z, double seconds = 1)
  {
   return AnimMoveTo(x, y, z, seconds, (CompletedHandler)null);
  }
  
  public AnimationBase AnimMoveTo(Point3D p, double seconds, CompletedPointHandler Completed)
  {
   return AnimMoveTo(p.X, p.Y, p.Z, seconds, (Completed != null) ? new CompletedHandler(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimMoveTo(Point3D p, double seconds = 1)
  {
   return AnimMoveTo(p.X, p.Y, p.Z, seconds, (CompletedHandler)null);
  }
  
  /// <summary>
  /// Keyframe animation through the given points, built by OffsetAnimationUsingKeyframes with its
  /// own completion wrapper.
  /// </summary>
  public AnimationBase AnimMoveTrajectory(IEnumerable<Point3D> trajectory, double seconds, CompletedTrajectoryHandler Completed)
  {
   return new OffsetAnimationUsingKeyframes(this, seconds, trajectory, (Completed != null) ? new TrajectoryCompletedAction(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimMoveTrajectory(IEnumerable<Point3D> trajectory, double seconds = 1)
  {
   return AnimMoveTrajectory(trajectory, seconds, (CompletedTrajectoryHandler)null);
  }
  
  /// <summary>
  /// Relative form: OffsetAnimationOn receives the deltas, not a target point.
  /// </summary>
  public AnimationBase AnimMoveOn(double dx, double dy, double dz, double seconds, CompletedMoveHandler Completed)
  {
   return new OffsetAnimationOn(this, seconds, dx, dy, dz, (Completed != null) ? new CompletedAction(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimMoveOn(double dx, double dy, double dz, double seconds = 1)
  {
   return AnimMoveOn(dx, dy, dz, seconds,(CompletedMoveHandler)null);
  }
  
  public AnimationBase AnimMoveOn(Vector3D v, double seconds, CompletedVectorMoveHandler Completed)
  {
   return AnimMoveOn(v.X, v.Y, v.Z, seconds, (Completed != null) ? new CompletedMoveHandler(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimMoveOn(Vector3D v, double seconds = 1)
  {
   return AnimMoveOn(v.X, v.Y, v.Z, seconds, (CompletedMoveHandler)null);
  }
  /// <summary>
  /// The single-axis forms call AnimMoveOn with the other two deltas at zero and a default of one
  /// second.
  /// </summary>
  public AnimationBase AnimMoveOnX(double dx, double seconds, CompletedMoveXHandler Completed)
  {
   return AnimMoveOn(dx, 0, 0, seconds, (Completed != null) ? new CompletedMoveHandler(Completed.Invoke) : null);
  }
  public AnimationBase AnimMoveOnX(double dx, double seconds)
  {
   return AnimMoveOnX(dx, seconds, (CompletedMoveXHandler)null);
  }
  public AnimationBase AnimMoveOnX(double dx) => AnimMoveOnX(dx, 1, (CompletedMoveXHandler)null);  
  public AnimationBase AnimMoveOnY(double dy, double seconds, CompletedMoveYHandler Completed)
  {
   return AnimMoveOn(0, dy, 0, seconds, (Completed != null) ? new CompletedMoveHandler(Completed.Invoke) : null);
  }
    public AnimationBase AnimMoveOnY(double dy, double seconds) => AnimMoveOnY(dy, seconds, (CompletedMoveYHandler)null);
    public AnimationBase AnimMoveOnY(double dy) => AnimMoveOnY(dy, 1, (CompletedMoveYHandler)null);
    public AnimationBase AnimMoveOnZ(double dz, double seconds, CompletedMoveZHandler Completed)
  {
   return AnimMoveOn(0, 0, dz, seconds, (Completed != null) ? new CompletedMoveHandler(Completed.Invoke) : null);
  }
    public AnimationBase AnimMoveOnZ(double dz, double seconds) => AnimMoveOnZ(dz, seconds, (CompletedMoveZHandler)null);
    public AnimationBase AnimMoveOnZ(double dz) => AnimMoveOnZ(dz, 1, (CompletedMoveZHandler)null);
    /// <summary>
    /// Each scale animation takes its own completion wrapper: the uniform one uses
    /// ScaleCompletedAction, and the per-axis ones use ScaleFactorCompletedAction.
    /// </summary>
    public AnimationBase AnimScale(double sc, double seconds, CompletedScaleHandler Completed)
  {
   return new ScaleAnimation(this, seconds, sc, (Completed != null) ? new ScaleCompletedAction(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimScaleX(double sc, double seconds, CompletedScaleXHandler Completed)
  {
   return new ScaleXAnimation(this, seconds, sc, (Completed != null) ? new ScaleFactorCompletedAction(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimScaleY(double sc, double seconds, CompletedScaleYHandler Completed)
  {
   return new ScaleYAnimation(this, seconds, sc, (Completed != null) ? new ScaleFactorCompletedAction(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimScaleZ(double sc, double seconds, CompletedScaleZHandler Completed)
  {
   return new ScaleZAnimation(this, seconds, sc, (Completed != null) ? new ScaleFactorCompletedAction(Completed.Invoke) : null);
  }

  public AnimationBase AnimScale(double sc, double seconds = 1)
  {
   return AnimScale(sc, seconds,(CompletedScaleHandler)null);
  }
  public AnimationBase AnimScaleX(double sc, double seconds = 1)
  { 
    return AnimScaleX(sc, seconds, (CompletedScaleXHandler)null);
  }
  public AnimationBase AnimScaleY(double sc, double seconds = 1)
  { 
    return AnimScaleY(sc, seconds, (CompletedScaleYHandler)null);
  }
 public AnimationBase AnimScaleZ(double sc, double seconds = 1)
  { 
    return AnimScaleZ(sc, seconds, (CompletedScaleZHandler)null);
  }
  public AnimationBase AnimRotate(double vx, double vy, double vz, double angle, double seconds, CompletedRotateHandler Completed)
  {
   // Rotation about the origin is a RotateAtAnimation with center (0,0,0).
   return new RotateAtAnimation(this, seconds,  vx, vy, vz, angle, Graph3D.P3D(0,0,0), (Completed != null) ? new RotateCompletedAction(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimRotate(double vx, double vy, double vz, double angle, double seconds = 1)
  {
   return AnimRotate(vx,vy,vz,angle, seconds, (CompletedRotateHandler)null);
  }
  
  public AnimationBase AnimRotate(Vector3D v, double angle, double seconds, CompletedRotateVectorHandler Completed)
  {
   return AnimRotate(v.X,v.Y,v.Z, angle, seconds, (Completed != null) ? new CompletedRotateHandler(Completed.Invoke) : null);
  }
  
  public AnimationBase AnimRotate(Vector3D v, double angle, double seconds = 1)
  {
   return AnimRotate(v.X,v.Y,v.Z, angle, seconds, (CompletedRotateHandler)null);
  }

  public AnimationBase AnimRotateAt(Vector3D axis, double angle, Point3D center, double seconds, CompletedRotateAtHandler Completed)
  {
   return new RotateAtAnimation(this, seconds, axis.X,axis.Y,axis.Z,angle,center, (Completed != null) ? new RotateCompletedAction(Completed.Invoke) : null);
 }
  
  public AnimationBase AnimRotateAt(Vector3D axis, double angle, Point3D center, double seconds = 1)
  {
   return AnimRotateAt(axis, angle, center, seconds, (CompletedRotateAtHandler)null);
  }
    
  internal void SaveP(string fname)
  {
   // Writes the model as XAML with XamlWriter. The StreamWriter overwrites an existing file, and
   // the finally block closes it even when Save throws.
   StreamWriter sw = new StreamWriter(fname);
   try
   {
    XamlWriter.Save(model,sw);
   }
   finally
   {
    sw.Close();
   }
  }

  public virtual void Save(string fname)
  {
    // Runs SaveP through Invoke, with the file name passed in an argument array.
    GraphWPFBase.GraphWPFBase.Invoke(new SaveAction(SaveP), new object[] { fname });
  }
  
  public static Object3D Load(string fname)
  {
   return GraphWPFBase.GraphWPFBase.Invoke(() => Object3D.LoadObject3D(fname));
  }

  /// <summary>
  /// Unregisters first (recursively for containers), then detaches through Graph3D.Invoke.
  /// </summary>
  public virtual void Destroy()
  {
   var o = this;
   o.DeleteFromObject3DList();
   Graph3D.Invoke(o.Detach);
  }

  /// <summary>
  /// Only prepares the transforms; a derived constructor must still call CreateBase0 to place a
  /// model.
  /// </summary>
  protected internal Object3D() => InitializeTransforms();
 }
 
 [System.Reflection.DefaultMember("Items")]
 public partial class ObjectWithMaterial3D : ObjectWithChildren3D
 {
  public void InitializeMaterial()
  {
  }

 /// <summary>
 /// Places the mesh through CreateBase0, then sets its front material.
 /// </summary>
 internal void CreateBase(MeshElement3D m, double x,double y,double z,Material mat)
 {
  var o = this;
  o.CreateBase0(m,x,y,z);
  m.Material = mat;
 }  
 
 /// <summary>
 /// Returns the colour of a SolidColorBrush held by a DiffuseMaterial that is the first child of a
 /// MaterialGroup. Any other material shape yields Graph3D.EmptyColor.
 /// </summary>
 internal System.Windows.Media.Color GetColorP()
  {
   var o = this;
   var res = Graph3D.EmptyColor();
    var mm = o.Material as MaterialGroup;
    if (mm != null)
    {
     var dm = mm.Children[0] as DiffuseMaterial;
     if (dm != null)
     {
      var sb = dm.Brush as SolidColorBrush;
      if (sb != null)
       res = sb.Color;
     }
    }
    return res;
  }  

 /// <summary>
 /// Hides Object3D.GetColor; callers reach it through the overriding Color property.
 /// </summary>
 internal System.Windows.Media.Color GetColor()
 {  
  return GraphWPFBase.GraphWPFBase.Invoke<System.Windows.Media.Color>(GetColorP);      
 }

 /// <summary>
 /// Replaces the whole front material with one that HelixToolkit's MaterialHelper builds from the
 /// colour.
 /// </summary>
 internal void SetColorP(System.Windows.Media.Color c)
 {
  (model as MeshElement3D).Material = MaterialHelper.CreateMaterial(c);
 }
 
 internal void SetColor(System.Windows.Media.Color c)
 {
  GraphWPFBase.GraphWPFBase.Invoke(new SetColorAction(SetColorP), new object[] { c });
 }
 
 /// <summary>
 /// The P-suffixed helpers assume model is a MeshElement3D; the versions without the suffix run
 /// them through Invoke.
 /// </summary>
 internal void SetVP(bool v)
 {
  (model as MeshElement3D).Visible = v;
 }
 
 internal void SetV(bool v)
 {
  GraphWPFBase.GraphWPFBase.Invoke(new SetVisibleAction(SetVP), new object[] { v });
 }
 
 internal bool GetV()
 {
  return GraphWPFBase.GraphWPFBase.Invoke(() => (model as MeshElement3D).Visible);
 }
 
 internal void SetMP(Material mat)
 {
  (model as MeshElement3D).Material = mat;
 }
 
 internal void SetMaterial(Material mat)
 {
  GraphWPFBase.GraphWPFBase.Invoke(new SetMaterialAction(SetMP), new object[] { mat });
 }
 
 internal Material GetMaterial()
 {
  return GraphWPFBase.GraphWPFBase.Invoke(() => (model as MeshElement3D).Material);
 }
  
 internal void SetBMP(Material mat)
  {
   (model as MeshElement3D).BackMaterial=mat;
  }
 
 internal void SetBMaterial(Material mat)
 {
  GraphWPFBase.GraphWPFBase.Invoke(new SetBackMaterialAction(SetBMP), new object[] { mat });
 }
 
 internal Material GetBMaterial()
 {
  return GraphWPFBase.GraphWPFBase.Invoke(() => (model as MeshElement3D).BackMaterial);
 }
  
  public override System.Windows.Media.Color Color
  {
   get { return GetColor(); }
   set { SetColor(value); }
  }
    
  public Material Material
  {
   get { return GetMaterial(); }
   set { SetMaterial(value); }
  }  

  public Material BackMaterial
  {
   get { return GetBMaterial(); }
   set { SetBMaterial(value); }
  }  

  public bool Visible
  {
   get { return GetV(); }
   set { SetV(value); }
  }  

  /// <summary>
  /// Places the model through the base constructor, then runs the material setup.
  /// </summary>
  public ObjectWithMaterial3D(Visual3D model) : base(model) => InitializeMaterial();

  protected internal ObjectWithMaterial3D() => InitializeMaterial();
 }

 [System.Reflection.DefaultMember("Items")]
 public class Group3D : ObjectWithChildren3D
 {
  public void InitializeGroup()
  {
  }
  
  /// <summary>
  /// A copy is a new group at this group's current X, Y and Z; CloneT then copies the rotation onto
  /// it.
  /// </summary>
  protected internal override Object3D CreateObject()
  {
   var o = this;
   return new Group3D(o.X, o.Y, o.Z);
  }  
  
  public Group3D(double x, double y, double z)
  {
  InitializeGroup();
  CreateBase0(new ModelVisual3D(),x,y,z);
  }
    
  /// <summary>
  /// Places the group first, then passes each object in lst to AddChild in order.
  /// </summary>
  public Group3D(double x, double y, double z, IEnumerable<Object3D> lst)
  {
  var o = this;
  o.InitializeGroup();
  o.CreateBase0(new ModelVisual3D(),x,y,z);
  foreach (Object3D obj in lst) o.AddChild(obj);
  }

  public Group3D Clone()
  {
    // Goes through Object3D.Clone; the as-cast yields null if that call does not return a Group3D.
    return (((Object3D)this).Clone() as Group3D);
  }

  protected internal Group3D() => InitializeGroup();
 }

}
