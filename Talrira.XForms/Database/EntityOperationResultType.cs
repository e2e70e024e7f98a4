/*
 * Outcome kinds; Success comes first, so it is the default of an unset Type.
 */
namespace Talrira.XForms.Database
{
	public enum EntityOperationResultType
	{
		Success,
		NotFound,
		Error,
		Incomplete
	}
}
