/*
 * Defines small filter objects whose public int fields hold the limits that their Pupil predicates
 * test, so callers set those fields first and then pass methods such as IsInTargetClass to LINQ
 * calls. Until assigned, every field is 0, so a fresh filter matches class 0 or a height bound of
 * 0. Each class's static constructor calls PABCSystem.PABCSystem.gh() once before the class is
 * first used. The last two classes also aggregate a group of pupils: one counts the pupils in a
 * height band, and one averages their heights.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using PT4ArrObj;
using ABCDatabases;
using System.IO;

namespace PT4ArrObj
{
	public class ClassHeightAboveFilter
	{
		public int TargetClass;
		public int MinHeight;
		
		/// <summary>
		/// The body is empty and the constructor calls it, so nothing is set up here and all limits
		/// keep their default of 0 until the caller assigns them.
		/// </summary>
		public void Initialize()
{
}
		
		public bool IsAboveMinHeightInClass(Pupil pupil)
{
var p = pupil;
// Both tests must hold, and the height test is strict. With TargetClass 9 and MinHeight 170, a
// class-9 pupil of height 170 fails and one of height 171 passes.
return p.Cls == TargetClass && p.Height > MinHeight;
}
		
		
		public ClassHeightAboveFilter()
		{
			Initialize();
		}
		
		static ClassHeightAboveFilter()
		{
			// The runtime runs this once per class, before the first instance is created or a
			// static member is used, not once per object.
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassAndHeightBoundsFilter
	{
		public int FirstClass;
		public int SecondClass;
		public int MinHeight;
		public int MaxHeight;
		
		public void Initialize()
{
}
		
		/// <summary>
		/// Each of the four predicates tests a single condition, so the caller combines them, for
		/// example class and lower height bound, in separate Where calls or one lambda.
		/// </summary>
		public bool IsInFirstClass(Pupil pupil)
{
var p = pupil;
return p.Cls == FirstClass;
}
		
		public bool IsInSecondClass(Pupil pupil)
{
var p = pupil;
return p.Cls == SecondClass;
}
		
		public bool IsTallerThanMin(Pupil pupil)
{
var p = pupil;
return p.Height > MinHeight;
}
		
		public bool IsShorterThanMax(Pupil pupil)
{
var p = pupil;
// This upper bound is strict: with MaxHeight 160, a pupil of height 160 is rejected and one of 159
// is accepted.
return p.Height < MaxHeight;
}
		
		
		public ClassAndHeightBoundsFilter()
		{
			Initialize();
		}
		
		static ClassAndHeightBoundsFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassHeightPairFilter
	{
		public int TargetClass;
		public int OtherClass;
		public int MinHeight;
		public int MaxHeight;
		
		public void Initialize()
{
}
		
		public bool IsInTargetClassTallerThanMin(Pupil pupil)
{
var p = pupil;
// Class and lower bound are tested together here, unlike the separate predicates above, so one
// call is enough for the TargetClass side.
return p.Cls == TargetClass && p.Height > MinHeight;
}
		
		public bool IsInOtherClassShorterThanMax(Pupil pupil)
{
var p = pupil;
// A pupil in TargetClass always gets false here, however short, because only OtherClass is tested
// against MaxHeight.
return p.Cls == OtherClass && p.Height < MaxHeight;
}
		
		
		public ClassHeightPairFilter()
		{
			Initialize();
		}
		
		static ClassHeightPairFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassHeightPairAltFilter
	{
		public int TargetClass;
		public int OtherClass;
		public int MinHeight;
		public int MaxHeight;
		
		public void Initialize()
{
}
		
		public bool IsInTargetClassTallerThanMin(Pupil pupil)
{
var p = pupil;
return p.Cls == TargetClass && p.Height > MinHeight;
}
		
		public bool IsInOtherClassShorterThanMax(Pupil pupil)
{
var p = pupil;
return p.Cls == OtherClass && p.Height < MaxHeight;
}
		
		
		public ClassHeightPairAltFilter()
		{
			Initialize();
		}
		
		static ClassHeightPairAltFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class TwoClassFilter
	{
		public int FirstClass;
		public int SecondClass;
		
		public void Initialize()
{
}
		
		public bool IsInFirstClass(Pupil pupil)
{
var p = pupil;
// Only an exact class match counts. If FirstClass equals SecondClass, both predicates accept the
// same pupils.
return p.Cls == FirstClass;
}
		
		public bool IsInSecondClass(Pupil pupil)
{
var p = pupil;
return p.Cls == SecondClass;
}
		
		
		public TwoClassFilter()
		{
			Initialize();
		}
		
		static TwoClassFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassHeightPairSecondFilter
	{
		public int TargetClass;
		public int OtherClass;
		public int MinHeight;
		public int MaxHeight;
		
		public void Initialize()
{
}
		
		public bool IsInTargetClassTallerThanMin(Pupil pupil)
{
var p = pupil;
return p.Cls == TargetClass && p.Height > MinHeight;
}
		
		public bool IsInOtherClassShorterThanMax(Pupil pupil)
{
var p = pupil;
return p.Cls == OtherClass && p.Height < MaxHeight;
}
		
		
		public ClassHeightPairSecondFilter()
		{
			Initialize();
		}
		
		static ClassHeightPairSecondFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassOnlyFilter
	{
		public int TargetClass;
		
		public void Initialize()
{
}
		
		public bool IsInTargetClass(Pupil pupil)
{
var p = pupil;
return p.Cls == TargetClass;
}
		
		
		public ClassOnlyFilter()
		{
			Initialize();
		}
		
		static ClassOnlyFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class MaleInClassFilter
	{
		public int TargetClass;
		
		public void Initialize()
{
}
		
		public bool IsMaleInTargetClass(Pupil pupil)
{
var p = pupil;
// Gender must equal the enum member ТипПола.Муж, and the class must match exactly.
return p.Cls == TargetClass && p.Gender == ТипПола.Муж;
}
		
		
		public MaleInClassFilter()
		{
			Initialize();
		}
		
		static MaleInClassFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassRangeFilter
	{
		public int MinClass;
		public int MaxClass;
		
		public void Initialize()
{
}
		
		public bool IsInClassRange(Pupil pupil)
{
var p = pupil;
// Both ends are inclusive: MinClass 5 and MaxClass 7 accept classes 5, 6 and 7. If MinClass is
// greater than MaxClass, no pupil passes.
return p.Cls >= MinClass && p.Cls <= MaxClass;
}
		
		
		public ClassRangeFilter()
		{
			Initialize();
		}
		
		static ClassRangeFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassRangeSunSchoolFilter
	{
		public int MinClass;
		public int MaxClass;
		
		public void Initialize()
{
}
		
		public bool IsInClassRangeAndSunSchool(Pupil pupil)
{
var p = pupil;
// This is the same inclusive class range as above, and the InSunSchool flag must also be true.
return p.Cls >= MinClass && p.Cls <= MaxClass && p.InSunSchool;
}
		
		
		public ClassRangeSunSchoolFilter()
		{
			Initialize();
		}
		
		static ClassRangeSunSchoolFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassEqualFilter
	{
		public int TargetClass;
		
		public void Initialize()
{
}
		
		public bool IsInTargetClass(Pupil pupil)
{
var p = pupil;
return p.Cls == TargetClass;
}
		
		
		public ClassEqualFilter()
		{
			Initialize();
		}
		
		static ClassEqualFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassSunSchoolFilter
	{
		public int TargetClass;
		
		public void Initialize()
{
}
		
		public bool IsInTargetClassAndSunSchool(Pupil pupil)
{
var p = pupil;
// A pupil of TargetClass whose InSunSchool is false is rejected.
return p.Cls == TargetClass && p.InSunSchool;
}
		
		
		public ClassSunSchoolFilter()
		{
			Initialize();
		}
		
		static ClassSunSchoolFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassGenderPairFilter
	{
		public int TargetClass;
		public int OtherClass;
		
		public void Initialize()
{
}
		
		public bool IsMaleInTargetClass(Pupil pupil)
{
var p = pupil;
return p.Cls == TargetClass && p.Gender == ТипПола.Муж;
}
		
		public bool IsFemaleInOtherClass(Pupil pupil)
{
var p = pupil;
// This side checks ТипПола.Жен in OtherClass. When TargetClass equals OtherClass, the two
// predicates split that one class by gender.
return p.Cls == OtherClass && p.Gender == ТипПола.Жен;
}
		
		
		public ClassGenderPairFilter()
		{
			Initialize();
		}
		
		static ClassGenderPairFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class ClassGenderPairAltFilter
	{
		public int TargetClass;
		public int OtherClass;
		
		public void Initialize()
{
}
		
		public bool IsMaleInTargetClass(Pupil pupil)
{
var p = pupil;
return p.Cls == TargetClass && p.Gender == ТипПола.Муж;
}
		
		public bool IsFemaleInOtherClass(Pupil pupil)
{
var p = pupil;
return p.Cls == OtherClass && p.Gender == ТипПола.Жен;
}
		
		
		public ClassGenderPairAltFilter()
		{
			Initialize();
		}
		
		static ClassGenderPairAltFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class HeightBandCountByGender
	{
		public int MinHeight;
		public int MaxHeight;
		
		public void Initialize()
{
}
		
		public bool IsInHeightBand(Pupil pupil)
{
var p = pupil;
// The band is inclusive at both ends, unlike the strict bounds in the earlier filters: with
// 150..160, heights 150 and 160 both count.
return p.Height >= MinHeight && p.Height <= MaxHeight;
}
		
		public Tuple<ТипПола, int> CountByGender(ТипПола gender, IEnumerable<Pupil> pupils)
{
var g = gender;
var group = pupils;
// The gender argument is only copied into the result and the count tests height alone, so the
// group passed in decides which pupils are counted. For heights 148, 155 and 162 with band
// 150..160, the result is (gender, 1).
return Tuple.Create(g, group.Count(IsInHeightBand));
}
		
		
		public HeightBandCountByGender()
		{
			Initialize();
		}
		
		static HeightBandCountByGender()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}

namespace PT4ArrObj
{
	public class HeightBandAverageFilter
	{
		public int MinHeight;
		public int MaxHeight;
		
		public void Initialize()
{
}
		
		public bool IsInHeightBand(Pupil pupil)
{
var p = pupil;
return p.Height >= MinHeight && p.Height <= MaxHeight;
}
		
		public int GetHeight(Pupil pupil)
{
var p = pupil;
return p.Height;
}
		
		public Tuple<int, double> AverageHeightInBand(int key, IEnumerable<Pupil> pupils)
{
var k = key;
var group = pupils;
return Tuple.Create(k, group.Where(IsInHeightBand).Select(GetHeight).DefaultIfEmpty().Average());
}
		
		
		public HeightBandAverageFilter()
		{
			Initialize();
		}
		
		static HeightBandAverageFilter()
		{
			PABCSystem.PABCSystem.gh();
		}
	}
}
