/*
 * Finds the server user id for this device and stores it in the shared settings record.
 * GetServerUser picks a path by platform. On iOS without an iCloud id, it subscribes to the
 * unique-id provider and requests an id; the callback saves the id and looks up the server user,
 * or writes "NA" markers when none arrives. On Android it writes the markers straight away.
 * SyncFireAndForget later skips any device whose settings hold these markers.
 */
using System;
using System.Threading.Tasks;
using J5.InjectedInterfaces;
using J5.Model;
using J5.Model.SQLEntities;
using J5.Utilities;
using J5.EventArguments;
using WebModels;
using SQLite;

namespace J5.Server
{
    public class ServerUserHelper
    {
		#region properties
		/// <summary>
		/// One settings instance, changed in place by every method and saved after each change.
		/// </summary>
		readonly SETTINGS settings;
		readonly IUniqueID uniqueID;
        readonly SQLiteAsyncConnection db;

        #endregion
        public ServerUserHelper(SETTINGS settings, 
                                SQLiteAsyncConnection db,
                                IUniqueID uniqueID)
        {
            this.settings = settings;
            this.db = db;
            this.uniqueID = uniqueID;
        }

		/// <summary>
		/// In debug mode a fixed placeholder string is stored instead of a null iCloud id.
		/// </summary>
		public async Task ClearServerUser()
        {
            settings.ServerUserID = 0;
			settings.iCloudUnid = null;

            if (App.Debug)
            {
                settings.iCloudUnid = "_DEBUG_ICLOUD_UNID_PLACEHOLDER";
            }

			await db.UpdateAsync(settings).ConfigureAwait(false);
        }

        public void GetServerUser()
        {
			// A positive id means the user is already resolved.
			if (settings.ServerUserID > 0)
			{
				return;
			}
            if (App.DeviceType == DeviceType.iOS)
            {
				if (string.IsNullOrEmpty(settings.iCloudUnid))
				{
					// The id arrives later through ReceivedEvent, so the handler is attached
					// before the request is made.
					uniqueID.ReceivedEvent += async (object s, UniqueIDReceivedEventArgs e) => await UniqueIDRecieved(s, e).ConfigureAwait(false);
					uniqueID.Request();
				}
				else
				{
                    GetUserFromiCloudUserFromServerFireAndForget().Forget();
				}
            } else if (App.DeviceType == DeviceType.And)
            {
                AddGenericUserToServerFireAndForget().Forget();
            }
        }

        async Task UniqueIDRecieved(object sender, UniqueIDReceivedEventArgs args)
        {
			if (App.DeviceType != DeviceType.iOS)
			{
				return;
			}
            
            if (args.UniqueID != null)
            {
                settings.iCloudUnid = args.UniqueID;
                await db.UpdateAsync(settings).ConfigureAwait(false);
				GetUserFromiCloudUserFromServerFireAndForget().Forget();
            }
            else
            {
                // With no unique id, the device falls back to the marker values, which turns sync
                // off.
                AddGenericUserToServerFireAndForget().Forget();
            }
        }

        async Task GetUserFromiCloudUserFromServerFireAndForget()
        {
            var user = await ServerHelper.AddOrGetICloudUser(settings.iCloudUnid).ConfigureAwait(false);
            settings.ServerUserID = (int)user.id;

            // Migration 1005 runs only once, guarded by MYMIGRATIONNUM, and is saved together with
            // the user id.
            if (settings.MYMIGRATIONNUM < 1005)
            {
                await Migration.FixUnlearnedWordsInReview(settings).ConfigureAwait(false);
                settings.MYMIGRATIONNUM = 1005;
            }

            await DB.UpdateAsync(settings).ConfigureAwait(false);
        }

        async Task AddGenericUserToServerFireAndForget()
        {
            var settingsUserID = "";
            var settingsUnid = "";

            // iOS gets an "NA" iCloud id and an empty user id. Other platforms get an "NA" user id
            // and an empty iCloud id.
            if (App.DeviceType == DeviceType.iOS)
            {
                if (App.Debug)
                {
                    settingsUnid = "NA";
                }
                else
                {
                    settingsUnid = "NA";
                }
            }
            else
			{
                settingsUserID = "NA";
			}

            settings.USERID = settingsUserID;
            settings.iCloudUnid = settingsUnid;

            await DB.UpdateAsync(settings).ConfigureAwait(false);
        }
    }
}
