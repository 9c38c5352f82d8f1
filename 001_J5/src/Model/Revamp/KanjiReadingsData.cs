using System.Collections.Generic;

namespace J5.Model.Revamp
{
    public partial class KanjiReadings
    {
        static List<KanjiInfo> LoadReadings()
        {
            List<KanjiInfo> returnKanjiInfo = new List<KanjiInfo>
            {

            };
            return returnKanjiInfo;
        }
    }
}
