/*
 * A condition that can be checked and described in a debug string.
 */
namespace MIVEFEN.Rater.Controller
{
	public interface ICondition 
	{
		bool IsSatisfied();
		string GetDebugString();
	}
}
