/*
 * Internal contract for a service whose Initialize reports success as a bool.
 */
using System.Threading.Tasks;

namespace Talrira.XForms.Persistence.Abstractions
{
	interface IPersistenceService
	{
		Task<bool> Initialize();
	}
}
