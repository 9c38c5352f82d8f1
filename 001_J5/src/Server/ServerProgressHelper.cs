/*
 * Runs a background two-way sync of progress records between the local database and the server.
 * SyncFireAndForget starts a task that waits for the database and a server user id, and checks
 * that the device has a usable account. It then calls Pull, which applies newer server progress
 * and advances the stored sync version, and then Push, which sends locally dirty records. The
 * static syncing flag makes later calls return early while a task runs. Each phase collects log
 * lines and prints them with PrintSummary.
 */
using System;
using System.Threading.Tasks;
using J5.Model;
using System.Collections.Generic;
using J5.Model.SQLEntities;
using J5.Utilities;
using J5.Extensions;
using System.Linq;
using WebModels;

namespace J5.Server
{
    public static class ServerProgressHelper
    {
		#region properties
		/// <summary>
		/// True while a sync task runs; a call that sees it set returns without doing anything.
		/// </summary>
		static bool syncing;

		#endregion

		public static void SyncFireAndForget()
        {
			// On Android no task is started at all.
			if (App.IsAndroid)
			{
				return;
			}

			Task.Run(async () =>
			{
				if (syncing)
				{
					//already syncing
					return;
				}
				syncing = true;
				var timeoutCount = 0;

				// Polls up to 100 times at 100 ms, about 10 seconds, for the database to load, and
				// carries on even if it never does.
				while (!DB.loaded && timeoutCount < 100)
				{
					await Task.Delay(100).ConfigureAwait(false);
					timeoutCount++;
				}

				var settings = await DB.GetSettingsAsync().ConfigureAwait(false);

				timeoutCount = 0;

				// A second wait of about 10 seconds re-reads settings until a server user id of at
				// least 1 appears; after the timeout the latest settings are used as they are.
				while ((settings == null || settings.ServerUserID < 1) && timeoutCount < 100)
				{
					await Task.Delay(100).ConfigureAwait(false);
					settings = await DB.GetSettingsAsync().ConfigureAwait(false);
					timeoutCount++;
				}

				// Stops without syncing when there are no settings, or when the account fields
				// still hold the "NA" marker written by ServerUserHelper.
				if (settings == null || 
					(App.DeviceType == DeviceType.iOS && 
						(settings.iCloudUnid == null || 
						settings.iCloudUnid.Contains("NA"))) ||
					(App.DeviceType == DeviceType.And &&
						settings.USERID == "NA"))
				{
					syncing = false;
					return; 
				}

                if (App.DeviceType == DeviceType.And &&
                    settings.USERID != "NA" &&
                    settings.ServerUserID == 0)
                {
					settings.ServerUserID = (int)(await ServerHelper.GetUserIdWithGoogleAccountOrAdd(settings.USERID).ConfigureAwait(false));
                }

				// Sync needs a server user id above 1 and an iCloud id that is set, has no "NA"
				// and is not "NULL". Pull runs before Push, so local records take newer server
				// passes before dirty ones are sent.
				if (settings != null && settings.ServerUserID != 0 && settings.ServerUserID > 1 && settings.iCloudUnid != null && !settings.iCloudUnid.Contains("NA") && settings.iCloudUnid != "NULL")
				{
					try
					{
						await Pull(settings).ConfigureAwait(false);
						await Push(settings).ConfigureAwait(false);
					}
					finally
					{
						// The finally block clears the flag even when Pull or Push throws.
						syncing = false;
					}
				}

				syncing = false;
			});
        }

        /// <summary>
        /// Fetches server records newer than the local sync version only when the server version is
        /// ahead. Each record is matched to a local Prog, and its two directions are merged
        /// independently. The highest UpdateVersion among the matched records becomes the new local
        /// version; for example, local 10 with records at 12 and 15 gives 15.
        /// </summary>
        static async Task Pull(J5.Model.SQLEntities.SETTINGS settings)
        {
			List<string> summary = new List<string>();
			summary.Add("=============================================");
			summary.Add("== Sync Pull                               ==");
			summary.Add("==  User: " + settings.iCloudUnid);
			summary.Add("=============================================");
			var serverVersion = await ServerHelper.GetServerUpdateVersion().ConfigureAwait(false);

			summary.Add($"Current Server Version: {serverVersion}");
			summary.Add($"Current Local Version: {settings.ServerSyncVersion}");

			if (serverVersion > settings.ServerSyncVersion)
			{
                var progresses = await ServerHelper.GetUpdatedProgresses(settings.ServerSyncVersion).ConfigureAwait(false);

                var highestSyncVersion = (uint)settings.ServerSyncVersion;
                var updatedLocalProgs = new List<Prog>();

				if (progresses != null)
				{
					summary.Add($"Updated Prog Count: {progresses.Count}");

					await progresses.ForEachAsync(async o =>
					{
                        Prog prog;
                        // An unid containing "|" is looked up as given, and any other unid goes
                        // through the lookup without the bar.
                        if (o.ProgUnid.Contains("|"))
                        {
                            prog = await DB.GetProg(o.ProgUnid).ConfigureAwait(false);
                        }
                        else
                        {
                            prog = await DB.GetProgWithoutBarInUnid(o.ProgUnid).ConfigureAwait(false);
                        }

                        if (prog != null)
                        {
							var updated = false;
                            // A direction is copied only when the server pass count is higher.
                            // Equal or lower counts leave the local level, pass and next review
                            // unchanged.
                            if (o.EToKPass > prog.ETOK_PASS)
                            {
                                prog.ETOK_LEVEL = o.EToKLevel;
                                prog.ETOK_PASS = o.EToKPass;
                                prog.ETOK_NEXTR = o.EToKNextR;
								updated = true;
                            }
                            if (o.KToEPass > prog.KTOE_PASS)
                            {
                                prog.KTOE_LEVEL = o.KToELevel;
                                prog.KTOE_PASS = o.KToEPass;
                                prog.KTOE_NEXTR = o.KToENextR;
								updated = true;
                            }

							if (updated)
							{
								updatedLocalProgs.Add(prog);
							}
							
                            if (updated)
                            {
                                summary.Add("   Pulling " + o.ProgUnid);
                            }
                            // Records with no local match are skipped and do not advance the
                            // version.
                            if (o.UpdateVersion > highestSyncVersion)
                            {
                                highestSyncVersion = o.UpdateVersion;
                            }
                        }
					}).ConfigureAwait(false);

                    // All changed progs are written in one batch after the loop.
                    await DB.UpdateAllAsync(updatedLocalProgs).ConfigureAwait(false);

					settings.ServerSyncVersion = highestSyncVersion;
					await DB.UpdateAsync(settings).ConfigureAwait(false);
					summary.Add($"New Local Version: {settings.ServerSyncVersion}");
				}
			}
			else
			{
				// The server is not ahead, so there is nothing to pull.
				syncing = false;
                summary.Add("=============================================");
				PrintSummary(summary);
				return;
			}

			summary.Add("=============================================");
			PrintSummary(summary);
        }

		static void PrintSummary (List<string> summary)
		{
			foreach(var line in summary)
			{
				App.Output(line);
			}
		}

        /// <summary>
        /// Converts every dirty prog and sends them together. The server's returned version
        /// replaces the local one. Dirty flags are cleared only when that version rises: previous
        /// 15 and returned 16 clears them, while a returned 15 leaves them dirty for the next run.
        /// Settings are saved in either case.
        /// </summary>
        static async Task Push(J5.Model.SQLEntities.SETTINGS settings)
        {
			List<string> summary = new List<string>();
			summary.Add("=============================================");
			summary.Add("== Sync Push                               ==");
			summary.Add($"==  ServerUserID: {settings.ServerUserID}");
			summary.Add("=============================================");

            var dirtyProgs = await DB.GetDirtyProgs().ConfigureAwait(false);
			summary.Add($"Dirty Prog Count: {dirtyProgs.Count}");

            if (dirtyProgs.Any())
            {
                var dirtyProgresses = new List<WebModels.Progress>();
                dirtyProgs.ForEach(o =>
                {
                    dirtyProgresses.Add(o.ConvertToProg(settings));
					summary.Add("  Sending " + o.CLOUDUNID);
                });

				// Kept because the next line overwrites the version.
				var previousSyncVersion = settings.ServerSyncVersion;
				settings.ServerSyncVersion = await ServerHelper.SendDirtyProgs(dirtyProgresses).ConfigureAwait(false);

                if (settings.ServerSyncVersion > previousSyncVersion)
                {
                    dirtyProgs.ForEach(o => {
                        o.ETOK_DIRTY = 0;
                        o.KTOE_DIRTY = 0;
                    });
                    await DB.UpdateAllAsync(dirtyProgs).ConfigureAwait(false);
                }
                await DB.UpdateAsync(settings).ConfigureAwait(false);
            }

			summary.Add("=============================================");
			PrintSummary(summary);
        }
    }
}
