/*
 * Declares an attribute with no properties, so applying it only marks the target.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace PABCSystem
{
    public class MarkerAttribute: System.Attribute
    {
      public MarkerAttribute()
      {
      }
    }
}
