/*
 * Four match tolerance levels, Strong, Normal, Weak and Manual, valued 0 to 3.
 */
namespace FuzzyString
{
	public enum FuzzyStringComparisonTolerance
	{
		Strong = 0,
		Normal = 1,
		Weak = 2,
		Manual = 3,
	}
}
