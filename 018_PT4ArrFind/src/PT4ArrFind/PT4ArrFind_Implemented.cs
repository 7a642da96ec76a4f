/*
 * Declares three attributes: NamespaceCountAttribute stores a count and a namespace string,
 * TaskGroupAttribute marks the task class, and ImplementationAttribute marks the implementation
 * class.
 */
using System;

public class NamespaceCountAttribute : System.Attribute
{
  public string Namespace;
  public int count;

  public NamespaceCountAttribute(int i, string s)
  {
    count = i;
    Namespace = s;
  }
}

namespace PT4ArrFind
{
  public class TaskGroupAttribute : System.Attribute
  {
    public TaskGroupAttribute()
    {
    }
  }

}

namespace PT4ArrFind_implementation______
{
  public class ImplementationAttribute : System.Attribute
  {
    public ImplementationAttribute()
    {
    }
  }

}
