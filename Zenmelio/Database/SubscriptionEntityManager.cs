/*
 * Stores a user's subscriptions together with their payments, which live in the separate payment
 * manager and are linked by SubscriptionId. InsertNewSubscriptions clears the current user's
 * stored subscriptions and payments, then calls the InsertAll override, which writes the payments
 * before the subscriptions. GetUserSubscriptions reattaches payments to their subscriptions on
 * read. GlobalsHelper.Current.User must be set for inserts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Talrira.XForms.Database;

namespace Zenmelio.Database {
	public class SubscriptionEntityManager : EntityManager<Subscription> {
		public override async Task<EntityOperationResult<bool>> InsertAll(IEnumerable<Subscription> entities) {
			foreach (var subscription in entities) {
				subscription.UserId = GlobalsHelper.Current.User.PK;
				// Payments are sorted by DueDate and numbered from 1. For example, due dates 300,
				// 100, 200 give Order 1 to 100, Order 2 to 200 and Order 3 to 300.
				subscription.Payments = subscription.Payments.OrderBy((payment) => payment.DueDate).ToList();
				for (var i = 0; i < subscription.Payments.Count; i++) {
					// The link uses the subscription's PK as it stands before base.InsertAll runs.
					subscription.Payments[i].SubscriptionId = subscription.PK;
					subscription.Payments[i].Order = i + 1;

					var insertResult = await PaymentEntityManager.Current.Insert(subscription.Payments[i]);
					// A failed payment insert is logged and the loop goes on; it does not change
					// the returned result.
					if (insertResult.ResultIsError) {
						Log.M(insertResult.Exception);
					}
				}
			}

			return await base.InsertAll(entities);
		}

		public async Task<EntityOperationResult<bool>> InsertNewSubscriptions(List<Subscription> subscriptions) {
			var allSubscriptions = await Select();
			var allPayments = await PaymentEntityManager.Current.Select();

			// If either select fails, nothing is deleted, yet the new list is still inserted.
			if (!allSubscriptions.ResultIsError && !allPayments.ResultIsError) {
				var currentUserSubscriptions = allSubscriptions.Data
					.Where((s) => s.UserId == GlobalsHelper.Current.User.PK)
					.ToList();

				for (var i = 0; i < currentUserSubscriptions.Count; i++) {
					for (var j = 0; j < allPayments.Data.Count; j++) {
						if (allPayments.Data[j].SubscriptionId == currentUserSubscriptions[i].PK) {
							// Deletes run one at a time, and their results are not checked.
							await PaymentEntityManager.Current.Delete(allPayments.Data[j]);
						}
					}

					await Delete(currentUserSubscriptions[i]);
				}
			}

			return await InsertAll(subscriptions);
		}

		public async Task<EntityOperationResult<List<Subscription>>> GetUserSubscriptions(long userId) {
			var allSubscriptions = await Select();
			var userSubscriptions = new EntityOperationResult<List<Subscription>>();

			// If either select fails, Data is empty and Type carries the failure.
			if (!allSubscriptions.ResultIsError) {
				var allPayments = await PaymentEntityManager.Current.Select();
				if (!allPayments.ResultIsError) {
					userSubscriptions.Data = allSubscriptions.Data
						.Where((subscription) => subscription.UserId == userId)
						.ToList();

					// Each subscription's Payments list is replaced, keeping the order Select
					// returns rather than the Order value.
					userSubscriptions.Data.ForEach((subscription) => {
						subscription.Payments = allPayments.Data
							.Where((payment) => payment.SubscriptionId == subscription.PK)
							.ToList();
					});
				}
				else {
					Log.M(allPayments.Exception);
					userSubscriptions.Type = allPayments.Type;
					userSubscriptions.Data = new List<Subscription>();
				}
			}
			else {
				Log.M(allSubscriptions.Exception);
				userSubscriptions.Type = allSubscriptions.Type;
				userSubscriptions.Data = new List<Subscription>();
			}

			return userSubscriptions;
		}

		public static SubscriptionEntityManager Current {
			get {
				instance = instance ?? new SubscriptionEntityManager();
				return instance as SubscriptionEntityManager;
			}
		}
	}
}
