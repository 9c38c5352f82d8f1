/*
 * Maps PROG table rows, each holding two parallel sets of level, pass time, next-review time and
 * dirty flag, prefixed ETOK_ and KTOE_, plus a CLOUDUNID key. ConvertToProg packs the record into
 * a WebModels Progress using identifiers from SETTINGS, and GetProgType classifies the record
 * purely from the text of CLOUDUNID.
 */
using System;
using SQLite;
using WebModels;

namespace J5.Model.SQLEntities
{
    [Table("PROG")]
    public class Prog : ISqlEntity
    {
        [PrimaryKey, AutoIncrement]
        public int id { get; set; }
        public string CLOUDUNID { get; set; }
        public int ETOK_LEVEL { get; set; }
        public DateTime ETOK_PASS { get; set; }
        public DateTime ETOK_NEXTR { get; set; }
        public int ETOK_DIRTY { get; set; }
        public int KTOE_LEVEL { get; set; }
        public DateTime KTOE_PASS { get; set; }
        public DateTime KTOE_NEXTR { get; set; }
        public int KTOE_DIRTY { get; set; }
        public DateTime LASTMODIFIED { get; set; }

        /// <summary>
        /// Copies both level, pass and next-review sets into a Progress tagged with the settings'
        /// server user ID (cast to uint), sync version and App.AppIdNum; the dirty flags and
        /// LASTMODIFIED are not passed on.
        /// </summary>
        public Progress ConvertToProg(SETTINGS settings)
        {
            return new Progress((uint)settings.ServerUserID, App.AppIdNum, CLOUDUNID, settings.ServerSyncVersion,
                ETOK_LEVEL, ETOK_PASS, ETOK_NEXTR, KTOE_LEVEL, KTOE_PASS, KTOE_NEXTR);
        }

        /// <summary>
        /// Rules are tested in order with ordinal comparison, so the first match wins: "g_" prefix
        /// or "_G" suffix is gram, then "_C" suffix is conj, then a leading "k" is kana, else voc;
        /// e.g. "k3_C" gives conj, while "k3" gives kana.
        /// </summary>
        public ProgType GetProgType()
        {
            if (CLOUDUNID.StartsWith("g_", StringComparison.Ordinal) || CLOUDUNID.EndsWith("_G", StringComparison.Ordinal))
                return ProgType.gram;
            if (CLOUDUNID.EndsWith("_C", StringComparison.Ordinal))
                return ProgType.conj;
            if (CLOUDUNID.StartsWith("k", StringComparison.Ordinal))
                return ProgType.kana;
            return ProgType.voc;
        }
    }
}
