/*
 * Loads the cord entries once at construction, fills each entry's Rels from its cords, then
 * answers lookups by Kj.
 */
using System.Collections.Generic;
using System.Linq;

namespace J5.Model.Loader
{
    public partial class CordLoader
    {
        private List<CordData> data = new List<CordData>();
        public CordLoader()
        {
            this.data = GetCordDatas();

            this.data.ForEach(o =>
            {
                o.Rels = RelativeMaker.Make(o.Cords);
            });
        }

        public CordData CordDataForWord(string kj)
        {
            // Returns the first entry whose Kj matches exactly, or null if none matches.
            return this.data.Where(o => o.Kj == kj).FirstOrDefault();
        }
    }
}
