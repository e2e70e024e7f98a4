/*
 * Stores entities of one type in a SQLite database through sqlite-net, and reports each outcome as
 * a PersistentOperationResult instead of throwing. Initialize must run first: it records the
 * database path, which every Add reuses to open a fresh async connection, and it creates the
 * entity's table. Single and batch adds both go through RowAffectingOperation, which turns the
 * affected-row count or a caught exception into a result type.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talrira.XForms.Persistence.Abstractions;

namespace Talrira.XForms.Persistence
{
    public class SQLiteSet<TEntity> : Abstractions.IPersistentSet<TEntity>
        where TEntity : SQLiteEntity, new()
    {
        /// <summary>
        /// Null until Initialize sets it.
        /// </summary>
        protected string databasePath;

        public async Task<PersistentOperationResult<bool>> Initialize(string databasePath)
        {
            this.databasePath = databasePath;

            var asyncConnection = new SQLiteAsyncConnection(databasePath);

            var result = new PersistentOperationResult<bool>
            {
                Type = PersistentOperationResultType.Success,
                Data = true
            };

            try
            {
                await asyncConnection.CreateTableAsync<TEntity>();
            }
            catch(Exception ex)
            {
                // The path stays set even when table creation fails, so later calls still target
                // this database.
                result.Type = PersistentOperationResultType.Error;
                result.Exception = ex;
                result.Data = false;
            }

            return result;
        }

        public async Task<PersistentOperationResult<bool>> Add(TEntity entity)
        {
            // The async methods queue a task for the main sqlite-net thread, hence ensuring synchronized access
            // Since the Insert and InsertOrReplace methods are thread safe, we should be fine
            var asyncConnection = new SQLiteAsyncConnection(databasePath);
            // Because this is InsertOrReplace, an entity whose PK already exists overwrites that
            // row instead of failing.
            return await RowAffectingOperation(entity, (arg) => asyncConnection.InsertOrReplaceAsync(arg));
        }
        public async Task<PersistentOperationResult<bool>> Add(IEnumerable<TEntity> entities)
        {
            var asyncConnection = new SQLiteAsyncConnection(databasePath);

            Exception exception = null;
            var type = PersistentOperationResultType.Success;

            // Entities are written one at a time, and an error does not stop the loop. An empty
            // sequence gives Success with Data true.
            foreach (var entity in entities)
            {
                var result = await RowAffectingOperation(entity, (arg) => asyncConnection.InsertOrReplaceAsync(arg));

                if (result.ResultIsError)
                {
                    exception = result.Exception;
                    // A later failure overwrites an earlier one. For example, the sequence
                    // Error(ex), Success, Incomplete ends as Incomplete with a null exception,
                    // because Incomplete results carry no exception.
                    type = result.Type;
                }
            }

            // NOTE: Only the last error is reported

            return new PersistentOperationResult<bool>
            {
                Type = type,
                Data = type == PersistentOperationResultType.Success,
                Exception = exception
            };
        }

        protected virtual async Task<PersistentOperationResult<bool>> RowAffectingOperation(TEntity entity, Func<object, Task<int>> operation)
        {
            var result = new PersistentOperationResult<bool>();

            try
            {
                var rowsAffected = await operation(entity);

                // Zero affected rows is reported as Incomplete, not Success.
                if (rowsAffected > 0)
                {
                    result.Type = PersistentOperationResultType.Success;
                    result.Data = true;
                }
                else
                {
                    result.Type = PersistentOperationResultType.Incomplete;
                    result.Data = false;
                }
            }
            catch (Exception exception)
            {
                // Data stays at its default of false on Error.
                result.Exception = exception;
                result.Type = PersistentOperationResultType.Error;
            }


            return result;
        }

        protected virtual async Task<PersistentOperationResult<bool>> RowsAffectingOperation(IEnumerable<object> entities, Func<IEnumerable<object>, bool, Task<int>> operation)
        {
            var result = new PersistentOperationResult<bool>();

            try
            {
                // The operation always receives true as its second argument.
                var rowsAffected = await operation(entities, true);

                if (rowsAffected > 0)
                {
                    result.Type = PersistentOperationResultType.Success;
                    result.Data = true;
                }
                else
                {
                    // Data keeps its default of false here.
                    result.Type = PersistentOperationResultType.Incomplete;
                }
            }
            catch (Exception exception)
            {
                result.Exception = exception;
                result.Type = PersistentOperationResultType.Error;
            }

            return result;
        }
    }
}
