/*
 * Holds one color and turns it into WPF materials: Diffuse gives a diffuse surface and Emissive a
 * self-lit one, each built on a new SolidColorBrush per call.
 */
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows;
using GraphWPFBase;

namespace Graph3D_implementation______
{
	public class DEMHelper
	{
		internal Color color;
		public void Initialize(){
		}
		public DEMHelper(Color fc)
		{
			Initialize();
			color = fc;
		}
		public DiffuseMaterial Diffuse()
		{
			DiffuseMaterial res;
			res = new DiffuseMaterial(new SolidColorBrush( color ));
			return res;
		}
		public EmissiveMaterial Emissive()
		{
			EmissiveMaterial res;
			res = new EmissiveMaterial(new SolidColorBrush( color ));
			return res;
		}
		public void Deconstruct(out Color fc)
		{
			fc = color;
		}
		public override string ToString()
		{
			var s = "";
			// Color.ToString gives the hex form, so red prints as (#FFFF0000).
			s = "(" + (color != null? color.ToString() : "nil") + ")";
			return s;
		}
		protected internal DEMHelper() { Initialize(); } 
	}
}
