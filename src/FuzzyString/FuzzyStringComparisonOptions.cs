/*
 * Twelve string similarity measures plus a CaseSensitive entry. All values are consecutive
 * integers from 0 to 12, not powers of two.
 */
namespace FuzzyString
{
	public enum FuzzyStringComparisonOptions
	{
		UseHammingDistance = 0,
		UseJaccardDistance = 1,
		UseJaroDistance = 2,
		UseJaroWinklerDistance = 3,
		UseLevenshteinDistance = 4,
		UseLongestCommonSubsequence = 5,
		UseLongestCommonSubstring = 6,
		UseNormalizedLevenshteinDistance = 7,
		UseOverlapCoefficient = 8,
		UseRatcliffObershelpSimilarity = 9,
		UseSorensenDiceDistance = 10,
		UseTanimotoCoefficient = 11,
		CaseSensitive = 12,
	}
}
