/*
 * Three targeting orders, numbered 0 to 2: Closest, Farthest, Random.
 */
namespace MissileBehaviours.Actions 
{
	public enum TargetingPriority
	{
		Closest = 0,
		Farthest = 1,
		Random = 2
	}
}
