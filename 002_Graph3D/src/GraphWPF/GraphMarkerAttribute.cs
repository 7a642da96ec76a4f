/*
 * Declares an empty attribute that carries no data, so it only marks what it decorates.
 */
using HelixToolkit.Wpf;
using System;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using static System.Windows.Media.Brushes;

namespace GraphWPF
{
	public class GraphMarkerAttribute : System.Attribute
    {
        public GraphMarkerAttribute()
        {
        }
    }
}
