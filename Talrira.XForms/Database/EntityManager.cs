/*
 * Wraps sqlite-net table access for one entity type behind a per-type shared instance from
 * Current. Initialize must run first: it stores the database path that every later call uses to
 * open its own SQLiteAsyncConnection, and it prepares the table. Query and write methods catch
 * exceptions and report them in an EntityOperationResult instead of throwing, and single-row
 * writes pass through RowAffectingOperation. When key auto-increment is forced, maxPK is seeded
 * from the table and then advanced by Insert and InsertAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using SQLite;

namespace Talrira.XForms.Database
{
	public class EntityManager<TEntity>
		where TEntity : IEntity, new()
	{
		protected static EntityManager<TEntity> instance;

		#region Protected Properties

		protected string databasePath;
		protected long maxPK;

		protected bool forcePkAutoIncrement;

		#endregion

		#region Interaction

		public async Task Initialize(string databasePath, bool createTable = true, bool forcePkAutoIncrement = false)
		{
			this.databasePath = databasePath;
			this.forcePkAutoIncrement = forcePkAutoIncrement;

			var conn = new SQLiteAsyncConnection(databasePath);

			// True drops and recreates the table through Clear, so any existing rows are lost;
			// false only creates the table when it does not exist yet.
			if(createTable)
			{
				await this.Clear();
			}
			else
			{
				await conn.CreateTableAsync<TEntity>();
			}

			// Seeding maxPK after the table is ready lets Insert hand out keys above the highest
			// stored one.
			if(this.forcePkAutoIncrement)
			{
				await this.InitializeMaxPK();
			}
		}
				
		private async Task InitializeMaxPK()
		{
			// maxPK stays 0 when the select fails or the table is empty, so the first generated
			// key is 1.
			this.maxPK = 0;

			var selectResult = await this.Select();

			if(!selectResult.ResultIsError && selectResult.Data.Count > 0)
			{
				this.maxPK = selectResult.Data.Max(entity => entity.PK);
			}
		}

		#endregion

		#region Database

		public async Task Drop()
		{
			var conn = new SQLiteAsyncConnection(this.databasePath);

			await conn.DropTableAsync<TEntity>();
		}
		public async Task Clear()
		{
			var conn = new SQLiteAsyncConnection(this.databasePath);

			// Dropping and then recreating empties the table and rebuilds it from the current
			// TEntity mapping.
			await conn.DropTableAsync<TEntity>();
			await conn.CreateTableAsync<TEntity>();
		}

		#endregion

		#region CRUD

		#region Query

		public virtual async Task<EntityOperationResult<List<TEntity>>> Select()
		{
			// Type is never set on success, so it keeps the enum default Success; Data stays null
			// on error.
			var result = new EntityOperationResult<List<TEntity>>();

			var conn = new SQLiteAsyncConnection(this.databasePath);

			try
			{
				result.Data = await conn.Table<TEntity>().ToListAsync();
			}
			catch (Exception ex)
			{
				result.Exception = ex;
				result.Type = EntityOperationResultType.Error;

				return result;
			}

			return result;
		}
		public virtual async Task<EntityOperationResult<TEntity>> Select(long PK)
		{
			var result = new EntityOperationResult<TEntity>();

			var conn = new SQLiteAsyncConnection(databasePath);

			try
			{
				// The whole table is loaded and filtered in memory; FirstOrDefault returns null
				// when no row has this key, which maps to NotFound.
				var matchEntity = (await conn.Table<TEntity>().ToListAsync()).FirstOrDefault(e => e.PK == PK);

				if(matchEntity != null)
				{
					result.Type = EntityOperationResultType.Success;
					result.Data = matchEntity;

					return result;
				}

				result.Type = EntityOperationResultType.NotFound;
			}
			catch(Exception ex)
			{
				result.Exception = ex;
				result.Type = EntityOperationResultType.Error;

				return result;
			}

			return result;
		}

		#endregion

		#region Insert
		public virtual async Task<EntityOperationResult<bool>> Insert(TEntity entity)
		{
			var conn = new SQLiteAsyncConnection(databasePath);

			// Only a zero key is replaced: with maxPK at 5 the entity gets 6, while an entity with
			// key 9 keeps it.
			if(this.forcePkAutoIncrement && entity.PK == 0)
			{
				entity.PK = ++this.maxPK;
			}
			// A given key above maxPK raises it, so later generated keys do not reach it.
			this.maxPK = Math.Max(this.maxPK, entity.PK);

			// InsertOrReplaceAsync overwrites a row that already has the same primary key instead
			// of failing.
			return await this.RowAffectingOperation(entity, conn.InsertOrReplaceAsync);
		}

		public virtual async Task<EntityOperationResult<bool>> InsertAll(IEnumerable<TEntity> entities)
		{
			var conn = new SQLiteAsyncConnection(databasePath);

			Exception exception = null;
			var type = EntityOperationResultType.Success;

			// Each entity is written separately; a failure does not stop the loop, and only the
			// last failing result's exception and Type are kept.
			foreach(TEntity entity in entities)
			{
				if(this.forcePkAutoIncrement && entity.PK == 0)
				{
					entity.PK = ++this.maxPK;
				}
				this.maxPK = Math.Max(this.maxPK, entity.PK);

				var operationResult = await this.RowAffectingOperation(entity, conn.InsertOrReplaceAsync);

				// ResultIsError is also true for Incomplete, whose Exception is null.
				if(operationResult.ResultIsError)
				{
					exception = operationResult.Exception;
					type = operationResult.Type;
				}
			}

			var result = new EntityOperationResult<bool>()
			{
				Type = type,
				Data = (type == EntityOperationResultType.Success),
				Exception = exception
			};

			return result;
		}

		#endregion
		
		#region Update

		public virtual async Task<EntityOperationResult<bool>> Update(TEntity entity)
		{
			var conn = new SQLiteAsyncConnection(databasePath);

			// Zero rows changed, as for an entity whose key has no row, gives Incomplete rather
			// than Error.
			return await this.RowAffectingOperation(entity, conn.UpdateAsync);
		}

		public virtual async Task<EntityOperationResult<bool>> UpdateAll(IEnumerable<object> entities)
		{
			var conn = new SQLiteAsyncConnection(databasePath);

			return await this.RowsAffectingOperation(entities, conn.UpdateAllAsync);
		}

		#endregion

		#region Delete

		public virtual async Task<EntityOperationResult<bool>> Delete(TEntity entity)
		{
			var conn = new SQLiteAsyncConnection(databasePath);

			return await this.RowAffectingOperation(entity, conn.DeleteAsync);
		}

		#endregion

		#region Helpers

		protected virtual async Task<EntityOperationResult<bool>> RowAffectingOperation(
			TEntity entity,
			Func<object, Task<int>> operation)
		{
			var result = new EntityOperationResult<bool>();

			try
			{
				var rowAffected = await operation(entity);

				// The row count decides the outcome: 1 gives Success with Data true, 0 gives
				// Incomplete with Data false, and a thrown exception gives Error with Data false.
				result.Type = (rowAffected > 0) ? EntityOperationResultType.Success : EntityOperationResultType.Incomplete;
				result.Data = (rowAffected > 0);
			}
			catch(Exception ex)
			{
				result.Exception = ex;
				result.Type = EntityOperationResultType.Error;

				return result;
			}

			return result;
		}

		protected virtual async Task<EntityOperationResult<bool>> RowsAffectingOperation(
			IEnumerable<object> entities,
			Func<IEnumerable<object>, bool, Task<int>> operation)
		{
			var result = new EntityOperationResult<bool>();

			try
			{
				// The second argument is true, which for UpdateAllAsync is its runInTransaction
				// flag.
				var rowAffected = await operation(entities, true);

				result.Type = (rowAffected > 0) ? EntityOperationResultType.Success : EntityOperationResultType.Incomplete;
				result.Data = (rowAffected > 0);
			}
			catch(Exception ex)
			{
				result.Exception = ex;
				result.Type = EntityOperationResultType.Error;

				return result;
			}

			return result;
		}

		#endregion;

		#endregion

		public virtual async Task<string> PrintableData()
		{
			var conn = new SQLiteAsyncConnection(this.databasePath);

			var list = await conn.Table<TEntity>().ToListAsync();
			// The header's Capacity figure is the number of rows read, and one ToString line per
			// entity follows it.
			var builder = new StringBuilder(string.Format("Printing {0} - Capacity:{1}{2}",
				typeof(TEntity),
				list.Count,
				Environment.NewLine));

			list.ForEach(entity =>
			{
				builder.Append(entity.ToString());
				builder.Append(Environment.NewLine);
			});

			return builder.ToString();
		}

		public static EntityManager<TEntity> Current
		{
			get
			{
				// Created on first access; each closed TEntity type has its own static field, so
				// every entity type gets a separate manager that still needs Initialize.
				instance = instance ?? new EntityManager<TEntity>();

				return instance;
			}
		}
	}
}
