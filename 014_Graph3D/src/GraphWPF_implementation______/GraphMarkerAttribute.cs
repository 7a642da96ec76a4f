/*
 * Declares an attribute with no data, so only its presence conveys information.
 */
using System;
using System.Windows;

namespace GraphWPF_implementation______{
    public class GraphMarkerAttribute:Attribute
    {
        public GraphMarkerAttribute():base()
        {
        }
    }
}
