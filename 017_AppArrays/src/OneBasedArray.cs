/*
 * Stores UpperIndex ints behind a one-based indexer; cloning, enumeration and the equality
 * operators all work on the same zero-based backing array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

#nullable enable

namespace App.Arrays;

public sealed partial class OneBasedArray : IEnumerable, IEnumerable<int>
{
    public OneBasedArray() => NullBasedArray = new int[UpperIndex];

    public OneBasedArray Clone()
    {
        var instance = new OneBasedArray();
        // Copies every element, so later writes to the clone do not change this instance.
        Array.Copy(NullBasedArray, instance.NullBasedArray, UpperIndex);
        return instance;
    }

    [IndexerName("index")]
    public int this[int param]
    {
        // Shifts by one: index 1 reads element 0, and index 0 gives -1, which throws
        // IndexOutOfRangeException.
        get => NullBasedArray[param - 1];
        set => NullBasedArray[param - 1] = value;
    }

    IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)NullBasedArray).GetEnumerator();

    public IEnumerator<int> GetEnumerator() => ((IEnumerable<int>)NullBasedArray).GetEnumerator();

    public static bool operator ==(OneBasedArray a, OneBasedArray b)
    {
        // Compares contents position by position and stops at the first difference, so two
        // separate instances with equal elements count as equal.
        for (int i = 0; i < UpperIndex; i++) if (a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
        return true;
    }

    public static bool operator !=(OneBasedArray a, OneBasedArray b)
    {
        for (int i = 0; i < UpperIndex; i++) if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
        return false;
    }
}
