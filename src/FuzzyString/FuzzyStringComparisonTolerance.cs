namespace FuzzyString
{
	/// <summary>
	/// Explicit ints keep serialised values stable.
	/// </summary>
	public enum FuzzyStringComparisonTolerance : int
	{
		Strong = 0,  // 0
		Normal = 1,  // 1
		Weak = 2,  // 2
		Manual = 3,  // 3
	}
}
