/*
 * Small command objects that each hold a Target Object3D and some parameters, and change that
 * target's transforms when Apply is called. The translation classes shift transltransform offsets
 * by the gap between the wanted coordinate and the one the object reports. The scale classes
 * multiply scaletransform factors. The rotations build a quaternion matrix, combine it with the
 * current rotation and put the result in the rotation's slot in transfgroup. ModelLoader parses a
 * XAML file into a wrapped Visual3D, and NameUnregistrar drops a name from the main window on
 * unload. Constructors set only the parameters, so Target must be assigned before Apply.
 */
using System;
using System.Windows.Media.Media3D;
using System.Windows;

namespace Graph3D
{
	#region Работа с трёхмерными объектами
	
	/// <summary>
	///  Изменение координаты Z
	/// </summary>
	public class ZTranslation
	{
		public Object3D Target;
		public double TargetZ;
		
		public void Initialize()
		{
		}
		
		public ZTranslation(double _zz)
		{
			Initialize();
			TargetZ=_zz;
		}
		
		protected internal ZTranslation()
		{
			Initialize();
		}
		
		public void Apply()
		{
			// Adds the gap between TargetZ and the Z the object reports, so with Z at 2 and
			// TargetZ at 5 the offset grows by 3.
			Target.transltransform.OffsetZ += TargetZ-Target.Z;
		}
	}
	
	/// <summary>
	/// Смещение
	/// </summary>
	public class XyzTranslation
	{
		public Object3D Target;
		public double TargetX;
		public double TargetY;
		public double TargetZ;
		
		public void Initialize()
		{
		}
		
		public XyzTranslation(double _xx, double _yy, double _zz)
		{
			Initialize();
			TargetX=_xx;
			TargetY=_yy;
			TargetZ=_zz;
		}
		
		protected internal XyzTranslation()
		{
			Initialize();
		}
		
		public Object3D Apply()
		{
			// Each axis gets the same gap-based adjustment, and Target is returned so calls can be
			// chained.
			Target.transltransform.OffsetX += TargetX-Target.X;
			Target.transltransform.OffsetY += TargetY-Target.Y;
			Target.transltransform.OffsetZ += TargetZ-Target.Z;
			return Target;
		}
	}
	
	/// <summary>
	/// Масштабирование
	/// </summary>
	public class UniformScale
	{
		public Object3D Target;
		public double Factor;
		
		public void Initialize()
		{
		}
		
		public UniformScale(double _f)
		{
			Initialize();
			Factor = _f;
		}
		
		protected internal UniformScale()
		{
			Initialize();
		}
		
		public Object3D Apply()
		{
			// Factors multiply the current scale, so repeated calls compound: a factor of 2
			// applied twice gives 4 on every axis.
			Target.scaletransform.ScaleX *= Factor;
			Target.scaletransform.ScaleY *= Factor;
			Target.scaletransform.ScaleZ *= Factor;
			
			return Target;
		}
	}
	
	public class ScaleX
	{
		public Object3D Target;
		public double Factor;
		
		public void Initialize()
		{
		}
		
		public ScaleX(double _f)
		{
			Initialize();
			Factor = _f;
		}
		
		protected internal ScaleX()
		{
			Initialize();
		}
		
		public Object3D Apply()
		{
			// Only the X factor changes; Y and Z keep whatever earlier scales left.
			Target.scaletransform.ScaleX *= Factor;
			return Target;
		}
	}
	
	public class ScaleY
	{
		public Object3D Target;
		public double Factor;
		
		public void Initialize()
		{
		}
		
		public ScaleY(double _f)
		{
			Initialize();
			Factor = _f;
		}
		
		protected internal ScaleY()
		{
			Initialize();
		}
		
		public Object3D Apply()
		{
			Target.scaletransform.ScaleY *= Factor;
			return Target;
		}
	}
	
	public class ScaleZ
	{
		public Object3D Target;
		public double Factor;
		
		public void Initialize()
		{
		}
		
		public ScaleZ(double _f)
		{
			Initialize();
			Factor = _f;
		}
		
		protected internal ScaleZ()
		{
			Initialize();
		}
		
		public Object3D Apply()
		{
			Target.scaletransform.ScaleZ *= Factor;
			return Target;
		}
	}
	
	/// <summary>
	/// Вращение объекта - изменение ориентации - вокруг точки начала координат
	/// </summary>
	public class AxisRotation
	{
		public Object3D Target;
		public Vector3D axis;
		public double angle;
		
		public void Initialize()
		{
		}
		
		public AxisRotation(Vector3D _axis, double _angle)
		{
			Initialize();
			axis = _axis;
			angle = _angle;
		}
		
		protected internal AxisRotation()
		{
			Initialize();
		}
		
		public Object3D Apply()
		{
			Matrix3D m = Matrix3D.Identity;
			// WPF quaternions take the angle in degrees about the given axis through the origin.
			m.Rotate(new Quaternion(axis, angle));
			
			// The slot is looked up before the transform is replaced, so the new rotation keeps
			// its place in the group's order.
			int ind = Target.transfgroup.Children.IndexOf(Target.rotatetransform);
	    	
			// WPF multiplies row vectors, so m times the old value applies the new rotation before
			// the rotation built up so far.
			Target.rotatetransform = new MatrixTransform3D(m*Target.rotatetransform.Value);
    		Target.transfgroup.Children[ind] = Target.rotatetransform;
			
			return Target;
		}
	}
	
	/// <summary>
	/// Вращение вокруг заданной точки center
	/// </summary>
	public class AxisRotationAboutPoint
	{
		public Object3D Target;
		public Vector3D axis;
		public double angle;
		public Point3D center;
		
		public void Initialize()
		{
		}
		
		public AxisRotationAboutPoint(Vector3D _axis, double _angle, Point3D _center)
		{
			Initialize();
			axis = _axis;
			angle = _angle;
			center = _center;
		}
		
		protected internal AxisRotationAboutPoint()
		{
			Initialize();
		}
		
		public Object3D Apply()
		{
			Matrix3D m = Matrix3D.Identity;
			// RotateAt keeps center fixed instead of the origin, e.g. rotating about (1,0,0)
			// leaves that point where it is.
			m.RotateAt(new Quaternion(axis, angle),center);

			int ind = Target.transfgroup.Children.IndexOf(Target.rotatetransform);
			
			Target.rotatetransform = new MatrixTransform3D(m*Target.rotatetransform.Value);
    		Target.transfgroup.Children[ind] = Target.rotatetransform;
			
			return Target;
		}
	}		
	
	public class ModelLoader
	{
		public string fname;
		
		public void Initialize()
		{
			// The constructor assigns fname after this runs, so the argument, even null, is what
			// Load uses.
			if (string.IsNullOrEmpty(fname))
			  fname="";
		}
		
		public ModelLoader(string _fname)
		{
			Initialize();
			fname = _fname;
		}   
		
		protected internal ModelLoader()
		{
			Initialize();
		}
		
		public Object3D Load()
		{
			Visual3D v3d;
			// The file is opened read-only and closed once parsing ends. If the root is not a
			// Visual3D, the cast yields null, and null is what Object3D receives.
			using (var stream = new System.IO.FileStream(fname,System.IO.FileMode.Open,System.IO.FileAccess.Read))
			  v3d=System.Windows.Markup.XamlReader.Load(stream) as Visual3D;
	    	return new Object3D(v3d);   
		}
	}
	#endregion
	
	public class NameUnregistrar
	{
		public string ttname;
		
		public void Initialize()
		{
			if (string.IsNullOrEmpty(ttname))
			  ttname="";
		}
		
		public NameUnregistrar( string _ttname)
		{
			Initialize();
			ttname = _ttname;
		}
		
		protected internal NameUnregistrar()
		{
			Initialize();
		}
		
		/// <summary>
		/// Signature matches an (object, EventArgs) event, so it can be attached to an
		/// Unloaded-style handler.
		/// </summary>
		public void HandleUnloaded(object sender, EventArgs e)
		{
			// The name is removed only when FindName still finds it, so an unload after the name
			// is gone skips UnregisterName.
			if (GraphWPFBase.GraphWPFBase.MainWindow.FindName(ttname)!=null) GraphWPFBase.GraphWPFBase.MainWindow.UnregisterName(ttname);
		}
	}
}
