using System;
using System.IO;
using System.Threading.Tasks;
using Zenmelio.Models;
using Talrira.XForms.Database;

namespace Zenmelio.Database
{
    public class DBManager
    {
        static public DBManager Current { get; } = new DBManager();
        public bool IsInitialized { get; set; }
        public async Task Initialize()
        {
           
            // All managers share one SQLite file in the personal documents folder.
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var dbPath = Path.Combine(folder, "zenmelio.sqlite");
           

            // Awaited one by one so each table setup finishes before the next starts; createTable
            // false keeps the stored rows (true would drop every table at each start);
            // IsInitialized turns true only if none throw.
            await SettingsManager.Current.Initialize(dbPath, false).ConfigureAwait(false);
            await Talrira.XForms.Database.EntityManager<User>.Current.Initialize(dbPath, false).ConfigureAwait(false);
            await Talrira.XForms.Database.EntityManager<Gym>.Current.Initialize(dbPath, false).ConfigureAwait(false);
            await GymEventEntityManager.Current.Initialize(dbPath, false).ConfigureAwait(false);
            await UserSessionEntityManager.Current.Initialize(dbPath, false).ConfigureAwait(false);
            await UserLoginEntityManager.Current.Initialize(dbPath, false).ConfigureAwait(false);
            await Talrira.XForms.Database.EntityManager<Payment>.Current.Initialize(dbPath, false).ConfigureAwait(false);
            await SubscriptionEntityManager.Current.Initialize(dbPath, false).ConfigureAwait(false);
            // The messages manager also numbers its own keys (forcePkAutoIncrement), since the
            // server id is not its key.
            await MessagesEntityManager.Current.Initialize(dbPath, false, true).ConfigureAwait(false);

            IsInitialized = true;

        }

    }
}
