/*
 * Outcome of an EntityManager call; Type starts as Success, and ResultIsError is true for any
 * other value.
 */
using System;

namespace Talrira.XForms.Database
{
	public class EntityOperationResult<TData>
	{
		public EntityOperationResultType Type { get; set; }
		public TData Data { get; set; }
		public Exception Exception { get; set; }

		public bool ResultIsError
		{
			get
			{
				return this.Type != EntityOperationResultType.Success;
			}
		}
	}
}
