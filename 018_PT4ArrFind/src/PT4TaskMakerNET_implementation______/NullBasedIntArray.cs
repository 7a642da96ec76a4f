/*
 * Wraps a fixed 205-element int array behind a 1-based indexer. Clone copies the whole array,
 * enumeration yields the raw elements, and == compares arrays by value. Enumeration and equality
 * both cover all 205 slots, including slots never assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PT4TaskMakerNET_implementation______ {
  
  // Class necessary for correct functioning of array types
  public sealed partial class NullBasedIntArray: IEnumerable<int> {
	public NullBasedIntArray() : base() {
		NullBasedArray = new int[205];
	}

	public NullBasedIntArray Clone()
	{
	    NullBasedIntArray result = new NullBasedIntArray();
	    System.Array.Copy(NullBasedArray, result.NullBasedArray, 205);
	    return result;
	}
	
	[System.Runtime.CompilerServices.IndexerName("index")]
	public int this[int param]
    {
      get { return NullBasedArray[param - 1]; }
      set { NullBasedArray[param - 1] = value; }
    }

	public System.Collections.IEnumerator GetEnumerator()
	{
		return ((System.Collections.IEnumerable)NullBasedArray).GetEnumerator();
	}

	IEnumerator<int> IEnumerable<int>.GetEnumerator()
	{
		return ((IEnumerable<int>)NullBasedArray).GetEnumerator();
	}

	public static bool operator ==(NullBasedIntArray a, NullBasedIntArray b)
	{
	    // Two nulls are equal and one null makes the arrays unequal; otherwise all 205 elements
	    // must match in order.
	    if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return ReferenceEquals(a, b);
	    for (int i = 0; i < 205; i++)
	        if (a.NullBasedArray[i] != b.NullBasedArray[i])
	            return false;
	    return true;
	}
	
	public static bool operator !=(NullBasedIntArray a, NullBasedIntArray b)
	{
	    if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return !ReferenceEquals(a, b);
	    for (int i = 0; i < 205; i++)
	        if (a.NullBasedArray[i] != b.NullBasedArray[i])
	            return true;
	    return false;
	}
  }
}
