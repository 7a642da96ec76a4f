using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Graph3D
{
	public delegate void CompletedHandler();
	public delegate void CompletedPointHandler();
	public delegate void CompletedTrajectoryHandler();
	public delegate void CompletedMoveHandler();
	public delegate void CompletedVectorMoveHandler();
	public delegate void CompletedMoveXHandler();
	public delegate void CompletedMoveYHandler();
	public delegate void CompletedMoveZHandler();
	public delegate void CompletedScaleHandler();
	public delegate void CompletedScaleXHandler();
	public delegate void CompletedScaleYHandler();
	public delegate void CompletedScaleZHandler();
	public delegate void CompletedRotateHandler();
	public delegate void CompletedRotateVectorHandler();
	public delegate void CompletedRotateAtHandler();

	public delegate void CompletedAction();
	public delegate void TrajectoryCompletedAction();
	public delegate void ScaleCompletedAction();
	public delegate void ScaleFactorCompletedAction();
	public delegate void RotateCompletedAction();

	public delegate void SaveAction(string fname);
	public delegate void SetColorAction(Color c);
	public delegate void SetVisibleAction(bool v);
	public delegate void SetMaterialAction(Material m);
	public delegate void SetBackMaterialAction(Material m);

	/// <summary>
	/// An animation of one object. It starts when it is made: on every frame of the scene it sets
	/// the object to the share of the way that the elapsed time gives, and after the given seconds
	/// it sets the end state and calls its completion delegate, if there is one.
	/// </summary>
	public abstract class AnimationBase
	{
		internal Object3D Target;
		internal double Seconds;
		internal double Elapsed;
		internal Action Completed;

		internal AnimationBase(Object3D o, double seconds, Action completed)
		{
			Target = o;
			Seconds = seconds;
			Completed = completed;
		}

		/// <summary>
		/// Called last by each constructor, once the animation's own fields are set.
		/// </summary>
		internal void Start()
		{
			Graph3D.Invoke(() =>
			{
				Begin();
				Graph3D.OnDrawFrame += Frame;
			});
		}

		internal void Frame(double dt)
		{
			Elapsed += dt;
			var t = Seconds > 0 ? Math.Min(Elapsed / Seconds, 1) : 1;
			Apply(t);
			if (t < 1)
				return;
			Graph3D.OnDrawFrame -= Frame;
			Completed?.Invoke();
		}

		/// <summary>
		/// Reads the start state of the object.
		/// </summary>
		internal abstract void Begin();

		/// <summary>
		/// Sets the object to the state at share t (0..1) of the animation.
		/// </summary>
		internal abstract void Apply(double t);
	}

	/// <summary>
	/// Moves the object to the point (x, y, z): the translation changes by the gap between the
	/// point and the object's position, as in Object3D.MoveTo.
	/// </summary>
	public class OffsetAnimation : AnimationBase
	{
		internal Vector3D Move;
		internal Vector3D From;

		public OffsetAnimation(Object3D o, double seconds, double x, double y, double z, CompletedAction completed)
			: base(o, seconds, completed == null ? null : completed.Invoke)
		{
			Move = new Vector3D(x, y, z);
			Start();
		}

		internal OffsetAnimation(Object3D o, double seconds, Action completed) : base(o, seconds, completed)
		{
		}

		internal override void Begin()
		{
			var t = Target.transltransform;
			From = new Vector3D(t.OffsetX, t.OffsetY, t.OffsetZ);
			Move -= new Vector3D(Target.X, Target.Y, Target.Z);
		}

		internal override void Apply(double t)
		{
			var p = From + Move * t;
			Target.transltransform.OffsetX = p.X;
			Target.transltransform.OffsetY = p.Y;
			Target.transltransform.OffsetZ = p.Z;
		}
	}

	/// <summary>
	/// Moves the object by (dx, dy, dz).
	/// </summary>
	public class OffsetAnimationOn : OffsetAnimation
	{
		public OffsetAnimationOn(Object3D o, double seconds, double dx, double dy, double dz, CompletedAction completed)
			: base(o, seconds, completed == null ? null : completed.Invoke)
		{
			Move = new Vector3D(dx, dy, dz);
			Start();
		}

		internal override void Begin()
		{
			var t = Target.transltransform;
			From = new Vector3D(t.OffsetX, t.OffsetY, t.OffsetZ);
		}
	}

	/// <summary>
	/// Moves the object through the points of the trajectory in turn, each leg taking an equal
	/// share of the time.
	/// </summary>
	public class OffsetAnimationUsingKeyframes : AnimationBase
	{
		internal List<Point3D> Points;
		internal Vector3D[] Keys;

		public OffsetAnimationUsingKeyframes(Object3D o, double seconds, IEnumerable<Point3D> trajectory, TrajectoryCompletedAction completed)
			: base(o, seconds, completed == null ? null : completed.Invoke)
		{
			Points = trajectory.ToList();
			Start();
		}

		internal override void Begin()
		{
			var t = Target.transltransform;
			var from = new Vector3D(t.OffsetX, t.OffsetY, t.OffsetZ);
			var pos = new Point3D(Target.X, Target.Y, Target.Z);
			Keys = new Vector3D[Points.Count + 1];
			Keys[0] = from;
			for (int i = 0; i < Points.Count; i++)
				Keys[i + 1] = from + (Points[i] - pos);
		}

		internal override void Apply(double t)
		{
			var legs = Keys.Length - 1;
			if (legs == 0)
				return;
			var s = t * legs;
			var i = Math.Min((int)s, legs - 1);
			var p = Keys[i] + (Keys[i + 1] - Keys[i]) * (s - i);
			Target.transltransform.OffsetX = p.X;
			Target.transltransform.OffsetY = p.Y;
			Target.transltransform.OffsetZ = p.Z;
		}
	}

	/// <summary>
	/// Multiplies the scale factors by f, as Object3D.Scale does; ScaleX/Y/ZAnimation scale one axis.
	/// </summary>
	public class ScaleAnimation : AnimationBase
	{
		internal Vector3D Factors;
		internal Vector3D From;

		public ScaleAnimation(Object3D o, double seconds, double f, ScaleCompletedAction completed)
			: this(o, seconds, new Vector3D(f, f, f), completed == null ? null : completed.Invoke)
		{
		}

		internal ScaleAnimation(Object3D o, double seconds, Vector3D factors, Action completed) : base(o, seconds, completed)
		{
			Factors = factors;
			Start();
		}

		internal override void Begin()
		{
			var s = Target.scaletransform;
			From = new Vector3D(s.ScaleX, s.ScaleY, s.ScaleZ);
		}

		internal override void Apply(double t)
		{
			Target.scaletransform.ScaleX = From.X * (1 + (Factors.X - 1) * t);
			Target.scaletransform.ScaleY = From.Y * (1 + (Factors.Y - 1) * t);
			Target.scaletransform.ScaleZ = From.Z * (1 + (Factors.Z - 1) * t);
		}
	}

	public class ScaleXAnimation : ScaleAnimation
	{
		public ScaleXAnimation(Object3D o, double seconds, double f, ScaleFactorCompletedAction completed)
			: base(o, seconds, new Vector3D(f, 1, 1), completed == null ? null : completed.Invoke)
		{
		}
	}

	public class ScaleYAnimation : ScaleAnimation
	{
		public ScaleYAnimation(Object3D o, double seconds, double f, ScaleFactorCompletedAction completed)
			: base(o, seconds, new Vector3D(1, f, 1), completed == null ? null : completed.Invoke)
		{
		}
	}

	public class ScaleZAnimation : ScaleAnimation
	{
		public ScaleZAnimation(Object3D o, double seconds, double f, ScaleFactorCompletedAction completed)
			: base(o, seconds, new Vector3D(1, 1, f), completed == null ? null : completed.Invoke)
		{
		}
	}

	/// <summary>
	/// Turns the object by angle degrees around the axis (vx, vy, vz) through center, added on top
	/// of its rotation as in Object3D.RotateAt.
	/// </summary>
	public class RotateAtAnimation : AnimationBase
	{
		internal Vector3D Axis;
		internal double Angle;
		internal Point3D Center;
		internal Matrix3D From;

		public RotateAtAnimation(Object3D o, double seconds, double vx, double vy, double vz, double angle, Point3D center, RotateCompletedAction completed)
			: base(o, seconds, completed == null ? null : completed.Invoke)
		{
			Axis = new Vector3D(vx, vy, vz);
			Angle = angle;
			Center = center;
			Start();
		}

		internal override void Begin()
		{
			From = Target.rotatetransform.Matrix;
		}

		internal override void Apply(double t)
		{
			var m = From;
			m.RotateAt(new Quaternion(Axis, Angle * t), Center);
			Target.rotatetransform.Matrix = m;
		}
	}
}
