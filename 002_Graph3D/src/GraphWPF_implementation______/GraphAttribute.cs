/*
 * Defines an attribute with no data; applying it only marks its target.
 */
using System;

namespace GraphWPF_implementation______
{
	public class GraphAttribute : Attribute
	{
		public GraphAttribute()
		{
		}
	}
}
