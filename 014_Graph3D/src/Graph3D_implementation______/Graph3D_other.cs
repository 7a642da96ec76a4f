/*
 * Wraps the arguments for building Graph3D groups and shapes in small holder classes, each storing
 * its constructor arguments in public fields and turning them into a Graph3D object on request.
 * Every class follows one pattern: a constructor calls Initialize and then copies its parameters
 * into fields, and the To method passes those fields unchanged to the matching Graph3D
 * constructor. Each To call builds a new object from the current field values, so fields changed
 * between calls take effect on the next call.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Controls;
using HelixToolkit.Wpf;
using PascalABCCompiler;
using Graph3D;
namespace Graph3D_implementation______
{
	/// <summary>
	/// Holds integer coordinates; ToGroup hands them to the Group3D constructor that takes three
	/// coordinates and passes no child objects.
	/// </summary>
	public class GroupFromIntPoint
	{
		public int x;
		
		public int y;
		
		public int z;
		
		/// <summary>
		/// Initialize is empty here and in every class but BillboardTextFactory; any setup added to
		/// it runs before the public constructor assigns fields and is the only setup the
		/// parameterless constructor does.
		/// </summary>
		public void Initialize()
		{
			
		}
		
		public GroupFromIntPoint(int _x,int _y,int _z)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
		}
		
		public Graph3D.Group3D ToGroup()
		{
			return new Graph3D.Group3D(  x,   y,   z);
		}
		
		/// <summary>
		/// Reachable only from this assembly or derived types; it leaves x, y and z at 0, so
		/// ToGroup then yields a group at 0, 0, 0.
		/// </summary>
		protected internal GroupFromIntPoint()
		{
			 Initialize();
		}
	}	
	public class GroupFromPoint3D
	{
		/// <summary>
		/// Point3D is a struct, so this field holds its own copy of the point, and later changes to
		/// the caller's variable do not reach it.
		/// </summary>
		public Point3D Position;
		
		public void Initialize()
		{
			
		}
		
		public GroupFromPoint3D(Point3D _p)
		{
			 Initialize();
			Position = _p;
		}
		
		public Graph3D.Group3D ToGroup()
		{
			return new Graph3D.Group3D(Position.X,Position.Y,Position.Z);
		}
		
		protected internal GroupFromPoint3D()
		{
			 Initialize();
		}
	}	
	public class GroupFromObjects
	{
		/// <summary>
		/// Holds the caller's array reference rather than a copy, so elements the caller replaces
		/// before ToGroup is called are the ones passed on.
		/// </summary>
		public Graph3D.Object3D[] Objects;
		
		public void Initialize()
		{
			
		}
		
		public GroupFromObjects(Graph3D.Object3D[] _lst)
		{
			 Initialize();
			Objects = _lst;
		}
		
		public Graph3D.Group3D ToGroup()
		{
			// The group position is fixed at 0, 0, 0; only the objects vary between calls.
			return new Graph3D.Group3D(  0,  0,  0,  Objects);
		}
		
		protected internal GroupFromObjects()
		{
			 Initialize();
		}
	}	
	public class GroupFromEnumerable
	{
		/// <summary>
		/// Stored as given; this class never enumerates the sequence itself.
		/// </summary>
		public IEnumerable<Graph3D.Object3D> Items;
		
		public void Initialize()
		{
			
		}
		
		public GroupFromEnumerable(IEnumerable<Graph3D.Object3D> _en)
		{
			 Initialize();
			Items = _en;
		}
		
		public Graph3D.Group3D ToGroup()
		{
			return new Graph3D.Group3D(0,0,0,Items);
		}
		
		protected internal GroupFromEnumerable()
		{
			 Initialize();
		}
	}	
	public class SphereFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public double Radius;
		
		/// <summary>
		/// Passed to SphereT as is; the parameterless constructor leaves it null.
		/// </summary>
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public SphereFactory(double _x,double _y,double _z,double _Radius,Material _m)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			Radius = _Radius;
			Material = _m;
		}
		
		public Graph3D.SphereT ToSphere()
		{
			return new Graph3D.SphereT(x,y,z,Radius,Material);
		}
		
		/// <summary>
		/// Leaves every field at its default (coordinates and Radius 0, Material null), so ToSphere
		/// called right after passes those defaults.
		/// </summary>
		protected internal SphereFactory()
		{
			 Initialize();
		}
	}	
	public class EllipsoidFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public double RadiusX;
		
		public double RadiusY;
		
		public double RadiusZ;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public EllipsoidFactory(double _x,double _y,double _z,double _RadiusX,double _RadiusY,double _RadiusZ,Material _m)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			RadiusX = _RadiusX;
			RadiusY = _RadiusY;
			RadiusZ = _RadiusZ;
			Material = _m;
		}
		
		public Graph3D.EllipsoidT ToEllipsoid()
		{
			// Argument order matches the field order: three coordinates, then RadiusX, RadiusY and
			// RadiusZ, then Material.
			return new Graph3D.EllipsoidT(x,y,z,RadiusX,RadiusY,RadiusZ,Material);
		}
		
		protected internal EllipsoidFactory()
		{
			 Initialize();
		}
	}	
	public class CubeFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public double SideLength;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public CubeFactory(double _x,double _y,double _z,double _SideLength,Material _m)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			SideLength = _SideLength;
			Material = _m;
		}
		
		public Graph3D.CubeT ToCube()
		{
			// SideLength is one value for all sides, where BoxFactory takes separate SizeX, SizeY
			// and SizeZ.
			return new Graph3D.CubeT(x,y,z,SideLength,Material);
		}
		
		protected internal CubeFactory()
		{
			 Initialize();
		}
	}	
	public class BoxFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public double SizeX;
		
		public double SizeY;
		
		public double SizeZ;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public BoxFactory(double _x,double _y,double _z,double _SizeX,double _SizeY,double _SizeZ,Material _m)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			SizeX = _SizeX;
			SizeY = _SizeY;
			SizeZ = _SizeZ;
			Material = _m;
		}
		
		public Graph3D.BoxT ToBox()
		{
			return new Graph3D.BoxT(x,y,z,SizeX,SizeY,SizeZ,Material);
		}
		
		protected internal BoxFactory()
		{
			 Initialize();
		}
	}	
	public class BoxFromCenterSize
	{
		public Point3D center;
		
		public Size3D Size;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public BoxFromCenterSize(Point3D _center,Size3D _sz,Material _m)
		{
			 Initialize();
			center = _center;
			Size = _sz;
			Material = _m;
		}
		
		public Graph3D.BoxT ToBox()
		{
			// Unpacks the Point3D and Size3D into the same six numbers plus Material that
			// BoxFactory.ToBox passes, so both classes reach the same BoxT constructor.
			return new Graph3D.BoxT(center.X,center.Y,center.Z,Size.X,Size.Y,Size.Z,Material);
		}
		
		protected internal BoxFromCenterSize()
		{
			 Initialize();
		}
	}	
	public class ArrowFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public double vx;
		
		public double vy;
		
		public double vz;
		
		public double Diameter;
		
		public double HeadLength;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public ArrowFactory(double _x,double _y,double _z,double _vx,double _vy,double _vz,double _Diameter,double _HeadLength,Material _m)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			vx = _vx;
			vy = _vy;
			vz = _vz;
			Diameter = _Diameter;
			HeadLength = _HeadLength;
			Material = _m;
		}
		
		public Graph3D.ArrowT ToArrow()
		{
			// Passes all nine fields in declaration order; the first triple is x, y, z and the
			// second vx, vy, vz, exactly as the constructor received them.
			return new Graph3D.ArrowT(x,y,z,vx,vy,vz,Diameter,HeadLength,Material);
		}
		
		protected internal ArrowFactory()
		{
			 Initialize();
		}
	}	
	public class TruncatedConeFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public double Height;
		
		public double Radius;
		
		public double TopRadius;
		
		/// <summary>
		/// Only this factory lets the caller choose this value; CylinderFactory passes a fixed one
		/// in the same argument position.
		/// </summary>
		public int sides;
		
		public bool topcap;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public TruncatedConeFactory(double _x,double _y,double _z,double _Height,double _Radius,double _TopRadius,int _sides,bool _topcap,Material _c)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			Height = _Height;
			Radius = _Radius;
			TopRadius = _TopRadius;
			sides = _sides;
			topcap = _topcap;
			Material = _c;
		}
		
		public Graph3D.TruncatedConeT ToTruncatedCone()
		{
			return new Graph3D.TruncatedConeT(x,y,z,Height,Radius,TopRadius,sides,topcap,Material);
		}
		
		protected internal TruncatedConeFactory()
		{
			 Initialize();
		}
	}	
	public class CylinderFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public double Height;
		
		public double Radius;
		
		public bool topcap;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public CylinderFactory(double _x,double _y,double _z,double _Height,double _Radius,bool _topcap,Material _m)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			Height = _Height;
			Radius = _Radius;
			topcap = _topcap;
			Material = _m;
		}
		
		public Graph3D.CylinderT ToCylinder()
		{
			// Passes the literal 37 where TruncatedConeFactory passes its sides field;
			// CylinderFactory has no sides field, so every cylinder made here gets that same
			// value.
			return new Graph3D.CylinderT(x,y,z,Height,Radius,37,topcap,Material);
		}
		
		protected internal CylinderFactory()
		{
			 Initialize();
		}
	}	
	public class PipeFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public double Height;
		
		public double Radius;
		
		public double InnerRadius;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public PipeFactory(double _x,double _y,double _z,double _Height,double _Radius,double _InnerRadius,Material _m)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			Height = _Height;
			Radius = _Radius;
			InnerRadius = _InnerRadius;
			Material = _m;
		}
		
		public Graph3D.PipeT ToPipe()
		{
			// Forwards Height, Radius and InnerRadius in that order, matching the field and
			// constructor order.
			return new Graph3D.PipeT(x,y,z,Height,Radius,InnerRadius,Material);
		}
		
		protected internal PipeFactory()
		{
			 Initialize();
		}
	}	
	public class TeapotFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public Material Material;
		
		public void Initialize()
		{
			
		}
		
		public TeapotFactory(double _x,double _y,double _z,Material _c)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			Material = _c;
		}
		
		public Graph3D.TeapotT ToTeapot()
		{
			// Only the position and Material are forwarded; TeapotFactory has no size field.
			return new Graph3D.TeapotT(x,y,z,Material);
		}
		
		protected internal TeapotFactory()
		{
			 Initialize();
		}
	}	
	public class BillboardTextFactory
	{
		public double x;
		
		public double y;
		
		public double z;
		
		public string Text;
		
		/// <summary>
		/// There is no Material field; BillboardTextT receives only the position, Text and
		/// Fontsize.
		/// </summary>
		public double Fontsize;
		
		public void Initialize()
		{
			// Turns a null Text into an empty string; for the parameterless constructor, which
			// sets no other field, this leaves Text as "" rather than null.
			if (string.IsNullOrEmpty(Text)) Text="";
		}
		
		public BillboardTextFactory(double _x,double _y,double _z,string _Text,double _Fontsize)
		{
			 Initialize();
			x = _x;
			y = _y;
			z = _z;
			Text = _Text;
			Fontsize = _Fontsize;
		}
		
		public Graph3D.BillboardTextT ToBillboardText()
		{
			return new Graph3D.BillboardTextT(x,y,z,Text,Fontsize);
		}
		
		/// <summary>
		/// Through Initialize, an object made here has Text set to "" with the coordinates and
		/// Fontsize at 0.
		/// </summary>
		protected internal BillboardTextFactory()
		{
			 Initialize();
		}
	}
}
