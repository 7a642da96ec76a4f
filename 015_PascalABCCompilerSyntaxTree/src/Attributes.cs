/*
 * Attribute bit flags for syntax tree elements, combinable with bitwise OR.
 */
using System;

namespace PascalABCCompiler.SyntaxTree
{
    [Flags]
    public enum Attributes
    { 
        class_attr = 1, 
        varparam_attr = 2 
    }
}
