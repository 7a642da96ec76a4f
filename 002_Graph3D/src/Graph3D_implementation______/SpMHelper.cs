/*
 * Holds a color and a specular power and turns them into a WPF SpecularMaterial, with a new solid
 * brush on each call.
 */
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows;
using GraphWPFBase;

namespace Graph3D_implementation______
{
	public class SpMHelper
	{
		internal Color color; internal double specularpower;
		public void Initialize(){
		}
		public SpMHelper(Color fc, double fspecularpower)
		{
			Initialize();
			color = fc; specularpower = fspecularpower;
		}
		public SpecularMaterial SpecularMaterial()
		{
			SpecularMaterial res;
			// In WPF lighting, a higher specular power gives a smaller, sharper highlight.
			res = new SpecularMaterial(new SolidColorBrush( color ), specularpower );
			return res;
		}
		public void Deconstruct(out Color fc, out double fspecularpower)
		{
			fc = color; fspecularpower = specularpower;
		}
		public override string ToString()
		{
			var s = "";
			// For white at power 20, this prints (#FFFFFFFF,20).
			s = "(" + (color != null? color.ToString() : "nil") + "," + (specularpower != null? specularpower.ToString() : "nil") + ")";
			return s;
		}
		protected internal SpMHelper() { Initialize(); } 
	}
}
