/*
 * Outcome kinds for persistence calls, with the same members in the same order as
 * EntityOperationResultType.
 */
namespace Talrira.XForms.Persistence
{
	public enum PersistentOperationResultType
	{
		Success,
		NotFound,
		Error,
		Incomplete
	}
}
