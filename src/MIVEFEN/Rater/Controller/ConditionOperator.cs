/*
 * Six comparison operators: equality, inequality, and the four orderings.
 */
namespace MIVEFEN.Rater.Controller
{
	public enum ConditionOperator
	{
		Equal,
		NotEqual,
		LessThan,
		LEqualThan,
		GreaterThan,
		GEqualThan
	}
}
