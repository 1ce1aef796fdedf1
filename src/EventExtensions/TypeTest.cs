/*
 * Declares event delegates taking zero to three typed parameters. The TypeTest enum that follows
 * sits outside this namespace and lists object categories such as gate, keeper, boxes and shields.
 */
namespace EventExtensions
{
	public delegate void EventDelegate();
	public delegate void EventDelegate<T>(T param);
	public delegate void EventDelegate<T,U>(T param1, U param2);
	public delegate void EventDelegate<T,U,V>(T param1, U param2, V param3);
}

public enum TypeTest
{
	Miss,
	Gate,
	GateBack,
	Keeper,
	Goal,
	Trash,
	BoxSmall,
	BoxMedium,
	BoxBig,
	Blocker,
	Baloon,
	ShieldSmall,
	ShieldMedium,
	ShieldBig,
	BoxTNTSmall,
	BoxTNTMedium,
	BoxTNTBig
}
