/*
 * Small command objects that carry one property value to the HelixToolkit particle model of a
 * ParticleSystemT. Each is built with the value alone, and Owner must be assigned before Apply,
 * which reads Owner.Model() and writes that one property. A null Owner makes Apply throw.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace Graph3D
{
	/// <summary>
	/// The setters of ParticleSystemT: each holds one value and its Owner, and Apply, run on the
	/// window's thread, puts the value into the owner's particle system.
	/// </summary>
	public class TextureNameSetter
	{
		/// <summary>
		/// The constructor does not set this; it stays null until the creator assigns it.
		/// </summary>
		public ParticleSystemT Owner;
		/// <summary>
		/// A public field, so a change to it before Apply is what gets loaded.
		/// </summary>
		public string name;

		public TextureNameSetter(string _name)
		{
			name = _name;
		}

		public void Apply()
		{
			// Each Apply builds a new BitmapImage from name as a relative Uri, so the file is
			// looked up again every time and an unusable name fails here rather than when the
			// setter is made.
			Owner.Model().Texture = new ImageBrush(new BitmapImage(new Uri(name, UriKind.Relative)));
		}
	}

	public class LifeTimeSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public LifeTimeSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			// Writes the value straight into the model, with no range check, so zero or negative
			// values pass through as given.
			Owner.Model().LifeTime = value;
		}
	}

	public class FadeOutTimeSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public FadeOutTimeSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().FadeOutTime = value;
		}
	}

	public class VelocityDampingSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public VelocityDampingSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().VelocityDamping = value;
		}
	}

	public class AngularVelocitySetter
	{
		public ParticleSystemT Owner;
		public double value;

		public AngularVelocitySetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().AngularVelocity = value;
		}
	}

	public class SizeRateSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public SizeRateSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().SizeRate = value;
		}
	}

	public class AccelerationDirectionSetter
	{
		public ParticleSystemT Owner;
		/// <summary>
		/// Vector3D is a struct, so the setter keeps its own copy of the vector given to the
		/// constructor.
		/// </summary>
		public Vector3D value;

		public AccelerationDirectionSetter(Vector3D _value)
		{
			value = _value;
		}

		public void Apply()
		{
			// The direction goes in as given; it is not normalized here.
			Owner.Model().AccelerationDirection = value;
		}
	}

	public class AccelerationSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public AccelerationSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().Acceleration = value;
		}
	}

	public class AccelerationSpreadingSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public AccelerationSpreadingSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().AccelerationSpreading = value;
		}
	}

	public class EmitRateSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public EmitRateSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			// Like every setter here, one Apply writes one property; applying the same setter
			// twice writes the same value again.
			Owner.Model().EmitRate = value;
		}
	}

	public class StartRadiusSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public StartRadiusSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().StartRadius = value;
		}
	}

	public class StartSizeSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public StartSizeSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().StartSize = value;
		}
	}

	public class StartDirectionSetter
	{
		public ParticleSystemT Owner;
		/// <summary>
		/// Also a struct copy, which later changes to the caller's vector do not reach.
		/// </summary>
		public Vector3D value;

		public StartDirectionSetter(Vector3D _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().StartDirection = value;
		}
	}

	public class StartSpreadingSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public StartSpreadingSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().StartSpreading = value;
		}
	}

	public class StartVelocitySetter
	{
		public ParticleSystemT Owner;
		public double value;

		public StartVelocitySetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			Owner.Model().StartVelocity = value;
		}
	}

	public class StartVelocityRandomnessSetter
	{
		public ParticleSystemT Owner;
		public double value;

		public StartVelocityRandomnessSetter(double _value)
		{
			value = _value;
		}

		public void Apply()
		{
			// The value is read at Apply time, not at construction, so it reflects any change made
			// to the field in between.
			Owner.Model().StartVelocityRandomness = value;
		}
	}
}
