/*
 * Wraps a set or an integer array and answers membership queries through a Contains method,
 * converting the queried value to the element type first. Each set-based class keeps the same
 * order: the constructor calls Initialize, which calls dr on Elements, and only then op_Assign
 * puts the supplied set into Elements. Several classes range-check the argument before a narrowing
 * cast, so a value that would not fit returns false without a lookup.
 */
using PABCSystem;
using System;
using PABCExtensions;

//code
namespace PABCExtensions
{
/// <summary>
/// Long-valued set queried with an int; the int widens to long without loss, so any int value can
/// match.
/// </summary>
public class LongSetFilter 
{
    public NewSet<long> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    /// <summary>
    /// Initialize runs before op_Assign so that dr is called on Elements before the supplied set is
    /// assigned into it; every set-based constructor here uses this same order.
    /// </summary>
    public LongSetFilter(NewSet<long> _a)
    {
        Initialize();
        NewSet<long>.op_Assign(ref Elements, _a);
    }
    public bool Contains(Int32 b)
    {
        var res = NewSet<long>.@in(b, Elements);
        return res;
    }
}
public class ULongSetFilter 
{
    public NewSet<ulong> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public ULongSetFilter(NewSet<ulong> _b)
    {
        Initialize();
        NewSet<ulong>.op_Assign(ref Elements, _b);
    }
    /// <summary>
    /// The int is cast to uint and then widened to ulong, so a negative argument maps to a large
    /// value: -1 becomes 4294967295 before the lookup.
    /// </summary>
    public bool Contains(Int32 a)
    {
        var res = NewSet<ulong>.@in((uint)a, Elements);
        return res;
    }
}
public class IntSetFilter 
{
    public NewSet<Int32> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public IntSetFilter(NewSet<Int32> _b)
    {
        Initialize();
        NewSet<Int32>.op_Assign(ref Elements, _b);
    }
    public bool Contains(Int32 a)
    {
        var res = NewSet<Int32>.@in(a, Elements);
        return res;
    }
}
public class ByteRangeSetFilter 
{
    public NewSet<byte> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public ByteRangeSetFilter(NewSet<byte> _b)
    {
        Initialize();
        NewSet<byte>.op_Assign(ref Elements, _b);
    }
    /// <summary>
    /// The 0..255 test comes first and short-circuits, so the byte cast only sees values that fit;
    /// 300 returns false rather than being cast to 44.
    /// </summary>
    public bool Contains(Int32 a)
    {
        var i = true;
        var res = a >= 0 && a <= 255 && i && NewSet<byte>.@in((byte)a, Elements);
        return res;
    }
}
public class IntSetByteFilter 
{
    public NewSet<Int32> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public IntSetByteFilter(NewSet<Int32> _b)
    {
        Initialize();
        NewSet<Int32>.op_Assign(ref Elements, _b);
    }
    /// <summary>
    /// A byte always fits in an int, so no range check is needed before the lookup.
    /// </summary>
    public bool Contains(byte a)
    {
        var res = NewSet<Int32>.@in(a, Elements);
        return res;
    }
}
public class LongSetIntFilter 
{
    public NewSet<long> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public LongSetIntFilter(NewSet<long> _b)
    {
        Initialize();
        NewSet<long>.op_Assign(ref Elements, _b);
    }
    public bool Contains(Int32 a)
    {
        var res = NewSet<long>.@in(a, Elements);
        return res;
    }
}
public class IntSetLongFilter 
{
    public NewSet<Int32> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public IntSetLongFilter(NewSet<Int32> _b)
    {
        Initialize();
        NewSet<Int32>.op_Assign(ref Elements, _b);
    }
    /// <summary>
    /// Values outside the Int32 range return false without a lookup; values inside it survive the
    /// cast to Int32 unchanged.
    /// </summary>
    public bool Contains(long a)
    {
        var i = true;
        var res = a >= Int32.MinValue && a <= Int32.MaxValue && i && NewSet<Int32>.@in((Int32)a, Elements);
        return res;
    }
}
public class IntSetValueFilter 
{
    public NewSet<Int32> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public IntSetValueFilter(NewSet<Int32> _b)
    {
        Initialize();
        NewSet<Int32>.op_Assign(ref Elements, _b);
    }
    public bool Contains(Int32 a)
    {
        var res = NewSet<Int32>.@in(a, Elements);
        return res;
    }
}
/// <summary>
/// Keeps a reference to the given array, not a copy, so later changes to that array change what
/// Contains finds.
/// </summary>
public class IntArrayFilter 
{
    public Int32[] Values;
    public IntArrayFilter(Int32[] _b)
    {
        Values = _b;
    }
    public bool Contains(Int32 a)
    {
        var res = PABCSystem_implementation______.PABCSystem_implementation______.@in<Int32>(a, Values);
        return res;
    }
}
public class ByteSetIntFilter 
{
    public NewSet<byte> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public ByteSetIntFilter(NewSet<byte> _b)
    {
        Initialize();
        NewSet<byte>.op_Assign(ref Elements, _b);
    }
    /// <summary>
    /// Same guard as ByteRangeSetFilter: for example -1 or 256 returns false before the byte cast.
    /// </summary>
    public bool Contains(Int32 a)
    {
        var i = true;
        var res = a >= 0 && a <= 255 && i && NewSet<byte>.@in((byte)a, Elements);
        return res;
    }
}
public class IntSetByteValueFilter 
{
    public NewSet<Int32> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public IntSetByteValueFilter(NewSet<Int32> _b)
    {
        Initialize();
        NewSet<Int32>.op_Assign(ref Elements, _b);
    }
    public bool Contains(byte a)
    {
        var res = NewSet<Int32>.@in(a, Elements);
        return res;
    }
}
public class IntSetLongValueFilter 
{
    public NewSet<Int32> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public IntSetLongValueFilter(NewSet<Int32> _b)
    {
        Initialize();
        NewSet<Int32>.op_Assign(ref Elements, _b);
    }
    /// <summary>
    /// Longs outside the Int32 range return false; any other value is cast to Int32 and looked up.
    /// </summary>
    public bool Contains(long a)
    {
        var res = a >= Int32.MinValue && a <= Int32.MaxValue && NewSet<Int32>.@in((Int32)a, Elements);
        return res;
    }
}
public class LongSetRangeFilter 
{
    public NewSet<long> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public LongSetRangeFilter(NewSet<long> _b)
    {
        Initialize();
        NewSet<long>.op_Assign(ref Elements, _b);
    }
    /// <summary>
    /// The set holds longs, but only arguments from 0 to 255 can match: 300 returns false even if
    /// the set contains 300.
    /// </summary>
    public bool Contains(Int32 a)
    {
        var i = true;
        var res = a >= 0 && a <= 255 && i && NewSet<long>.@in(a, Elements);
        return res;
    }
}
public class IntSetMemberFilter 
{
    public NewSet<Int32> Elements;
    public void Initialize()
    {
        Elements.dr();
    }
    public IntSetMemberFilter(NewSet<Int32> _b)
    {
        Initialize();
        NewSet<Int32>.op_Assign(ref Elements, _b);
    }
    public bool Contains(Int32 a)
    {
        var res = NewSet<Int32>.@in(a, Elements);
        return res;
    }
}
public class IntArrayMemberFilter 
{
    public Int32[] Values;
    public IntArrayMemberFilter(Int32[] _b)
    {
        Values = _b;
    }
    public bool Contains(Int32 a)
    {
        var res = PABCSystem_implementation______.PABCSystem_implementation______.@in<Int32>(a, Values);
        return res;
    }
}
}
//end
