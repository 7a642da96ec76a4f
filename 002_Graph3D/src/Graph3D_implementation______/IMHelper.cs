/*
 * Builds a diffuse material from an image file, optionally tiled, using a file name and two tile
 * values.
 */
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.Imaging;
using System.Windows;
using System;
using GraphWPFBase;
using Graph3D;

namespace Graph3D_implementation______
{
	public class IMHelper
	{
		internal string fname; internal double tilesX; internal double tilesY;
		public void InitializeFields(){
			if (string.IsNullOrEmpty(fname)) fname = ""; 
		}
		public IMHelper(string ffname, double fm, double fn)
		{
			InitializeFields();
			fname = ffname; tilesX = fm; tilesY = fn;
		}
		public Material ImageMaterial()
		{
			Material res;
			var bmp = new BitmapImage();
			bmp.BeginInit();
			// The file name is taken as a relative URI. UriSource is set between BeginInit and
			// EndInit, as BitmapImage requires for loading.
			bmp.UriSource = new System.Uri(fname, UriKind.Relative);
			bmp.EndInit();

			ImageBrush imgbrush = new ImageBrush(bmp);
			imgbrush.Viewport = Graph3D.Graph3D.Rect(0, 0, tilesX, tilesY);
			// Tiling is switched on only when either value differs from 1. With 1 and 1, the brush
			// keeps its default TileMode of None and draws the image once.
			if (tilesX != 1 || tilesY != 1)
				imgbrush.TileMode = TileMode.Tile;
			res = new DiffuseMaterial(imgbrush);
			return res;
		}
		public void Deconstruct(out string ffname, out double fM, out double fN)
		{
			ffname = fname; fM = tilesX; fN = tilesY;
		}
		public override string ToString()
		{
			var s = "";
			// Prints the three fields in parentheses, for example (wood.png,2,3).
			s = "(" + (fname != null? fname.ToString() : "nil") + "," 
					+ (tilesX != null? tilesX.ToString() : "nil") + "," + (tilesY != null? tilesY.ToString() : "nil") + ")";
			return s;
		}
		
		protected internal IMHelper() { InitializeFields(); } 
	}
}
