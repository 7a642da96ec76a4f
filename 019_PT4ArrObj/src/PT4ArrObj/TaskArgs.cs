/*
 * Plain parameter holders. Every class has only public fields, which stay at 0 or null until a
 * caller sets them. Nothing here checks them, so nothing keeps n1 at or below n2 or c1 at or below
 * c2.
 */
namespace PT4ArrObj
{
	// Parameters of the country and pupil tasks, shared by each task's query.

	public class PopulationLimitArgs { public int n; }

	public class ContinentPopulationArgs { public string s; public int n; }

	public class ContinentRangeArgs { public string s; public int n1, n2; }

	public class CapitalLengthArgs { public int n1; }

	public class RangeGroupArgs { public int n1, n2; }

	public class RangeSumArgs { public int n1, n2; }

	public class RangeAverageArgs { public int n1, n2; }

	public class MinimumPerContinentArgs { public int n1; }

	public class HeightThresholdArgs { public int h; }

	public class ShortGirlsArgs { public int h; }

	public class ClassRangeArgs { public int c1, c2; }

	public class ClassRangeComputerArgs { public int c1, c2; }
}
