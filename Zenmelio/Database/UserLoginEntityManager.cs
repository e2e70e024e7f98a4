using System;
using System.Threading.Tasks;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Talrira.XForms.Database;

namespace Zenmelio.Database {
	public class UserLoginEntityManager : EntityManager<UserLogin> {
		public async Task<EntityOperationResult<UserLogin>> LogoutCurrentUser() {
			var result = new EntityOperationResult<UserLogin>();
			// Starts as Error, so it is returned unchanged when no user is signed in.
			result.Type = EntityOperationResultType.Error;

			if (GlobalsHelper.Current.User == null) {
				return result;
			}

			// Marks the newest login as logged out by writing it back, then clears the in-memory
			// user and gym whether or not the write worked.
			result = await GetLatestLogin();
			if (!result.ResultIsError) {
				UserLogin logged = result.Data;
				logged.IsLogged = false;
				var insertResult = await Insert(logged);
				GlobalsHelper.Current.User = null;
				GlobalsHelper.Current.Gym = null;

				if (insertResult.ResultIsError) {
					result.Type = EntityOperationResultType.Error;
					result.Data = null;
					return result;
				}
			}
			
			return result;
		}

		public async Task<EntityOperationResult<UserLogin>> GetLatestLogin() {
			var result = await this.Select().ConfigureAwait(false);
			// The last row returned by Select counts as the newest login; an empty table gives
			// Error.
			if (result.Data.Count > 0) {
				return new EntityOperationResult<UserLogin>() {
					Data = result.Data[result.Data.Count - 1],
					Type = EntityOperationResultType.Success
				};
			}
			else {
				return new EntityOperationResult<UserLogin>() { 
					Type = EntityOperationResultType.Error
				};
			}

		}

		public async Task<EntityOperationResult<bool>> HideBookingMessage() { 
			var operationResult = new EntityOperationResult<bool>();
			var loginOperationResult = await this.GetLatestLogin();
			
			// The returned result carries the Type of the update.
			if( loginOperationResult.Type == EntityOperationResultType.Success) {
				UserLogin login = loginOperationResult.Data;
				login.HideBookingMessage = true;
				var updateOperation = await this.Update( login);
				operationResult.Type = updateOperation.Type;
			}
			else {
				operationResult.Type = loginOperationResult.Type;
			}

			return operationResult;
		}

		public async Task<EntityOperationResult<bool>> UserHasHiddenBookingMessage() { 
			var operationResult = new EntityOperationResult<bool> ();
			var loginOperationResult = await this.GetLatestLogin();

			if( loginOperationResult.Type == EntityOperationResultType.Success){
				var login = loginOperationResult.Data;
				// With no login stored, Data stays false and Type carries the lookup's Error.
				operationResult.Data = login.HideBookingMessage;
			}else{
				operationResult.Type = loginOperationResult.Type;
			}

			return operationResult;
		}

		public static UserLoginEntityManager Current {
			get {
				instance = instance ?? new UserLoginEntityManager();
				return instance as UserLoginEntityManager;
			}
		}
	}
}
