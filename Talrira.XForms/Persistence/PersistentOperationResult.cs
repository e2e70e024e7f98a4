/*
 * Carries a persistence call's outcome, its data and any caught exception. Incomplete counts as an
 * error, the same as Error.
 */
using System;
using Talrira.XForms.Persistence.Abstractions;

namespace Talrira.XForms.Persistence
{
    public class PersistentOperationResult<TData>
    {
        public PersistentOperationResultType Type { get; set; }
        public TData Data { get; set; }
        public System.Exception Exception { get; set; }
        public bool ResultIsError => Type != PersistentOperationResultType.Success;
    }
}
