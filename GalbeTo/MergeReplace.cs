/*
 * Two modes, merge (0, the default) and replace (1).
 */
namespace GalbeTo
{
	public enum MergeReplace
	{
		merge,
		replace
	}
    
}
