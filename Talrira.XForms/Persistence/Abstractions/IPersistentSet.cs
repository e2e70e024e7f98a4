/*
 * Contract for a set initialized from a database path that adds one or many entities, each call
 * returning a bool result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talrira.XForms.Persistence.Abstractions
{
	public interface IPersistentSet<TEntity>
	{
		Task<PersistentOperationResult<bool>> Initialize(string databasePath);
		
		Task<PersistentOperationResult<bool>> Add(TEntity entity);
		Task<PersistentOperationResult<bool>> Add(IEnumerable<TEntity> entities);
	}
}
