/*
 * Declares marker attributes without members, one of them applied to an empty class, plus an
 * attribute that pairs a count with a namespace name held in public fields.
 */
using System;

namespace PT4ArrObj
{
    public class ArrObjMarkerAttribute : System.Attribute
    {
	    public ArrObjMarkerAttribute()
        {
        }
    }
}

namespace PT4ArrObj_implementation______
{
    [ImplementationMarkerAttribute]
    public class PT4ArrObj_implementation______
    {
    }
    public class ImplementationMarkerAttribute : System.Attribute
    {
    }
}

public class NamespaceCountAttribute : System.Attribute
{
    public string TargetNamespace;
    public int count;

    /// <summary>
    /// The count comes first and the namespace name second, the reverse of the field order above.
    /// </summary>
    public NamespaceCountAttribute(int count, string targetNamespace)
    {
        this.count = count;
        TargetNamespace = targetNamespace;
    }
}
