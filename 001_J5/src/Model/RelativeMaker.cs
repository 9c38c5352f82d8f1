/*
 * Turns a text of points into a text that names, for each point, the nearest earlier point lying
 * beyond a margin in each of four directions. Make splits the input into start points, groups of
 * mid points and end points, and parses them with GetCords and GetMidCords. It then walks the
 * lines in order, asking RelsForPoint to compare each point only with points that come before it.
 * The result joins S, A and E labels and their relations, with ';' between points and '|' between
 * lines.
 */
using System.Collections.Generic;
using System.Linq;

namespace J5.Model
{
    public static class RelativeMaker
    {
        /// <summary>
        /// Minimum gap, in coordinate units, before another point counts as lying in a direction;
        /// points within 150 on an axis are ignored for that axis.
        /// </summary>
        const int FudgeFactor = 150;
        public static string Make(string cords)
        {
            var cordArray = cords.Split("],[");
            var starts = GetCords(cordArray[0].Replace("[", "").Split(";"));
            // Mids are indexed by line like starts and ends, so each section must have the same
            // number of ';' entries or mids[i] and ends[i] go out of range.
            var mids = GetMidCords(cordArray[1].Split(";"));
            var ends = GetCords(cordArray[2].Replace("]", "").Split(";"));

            string returnString = "[";
            var isFirstRelSet = true;
            for(var i = 0; i < starts.Count; i++)
            {
                if (!isFirstRelSet) { returnString += "|"; }
                returnString += "S" + (i+1);
                if(i > 0)
                {
                    returnString += RelsForPoint(starts[i], starts.GetRange(0, i), mids.GetRange(0, i), ends.GetRange(0, i));
                }
                returnString += ";";

                // A line whose mid entry was empty has an empty list here and emits no A labels.
                if(mids[i].Count > 0)
                {
                    var midCount = 1;
                    mids[i].ForEach((m) =>
                    {
                        returnString += "A" + (i+1) + midCount + "-" + m.direction;
                        returnString += RelsForPoint(m, starts.GetRange(0, i), mids.GetRange(0, i), ends.GetRange(0, i));
                        returnString += ";";
                        midCount++;
                    });
                }

                returnString += "E" + (i+1);
                // An end also sees its own line's start and mids (range i+1) but only the ends of
                // earlier lines.
                returnString += RelsForPoint(ends[i], starts.GetRange(0, i + 1), mids.GetRange(0, i + 1), ends.GetRange(0, i), true);
                isFirstRelSet = false;
            }

            return returnString + "]";
        }

        /// <summary>
        /// Returns ",north,south,east,west" with empty directions left out, or "" when none is
        /// found. Each direction keeps the closest qualifying point, checking starts, then mids,
        /// then ends; with strict comparisons, a later point replaces an earlier one only if it is
        /// strictly closer.
        /// </summary>
        private static string RelsForPoint(Cord thisCord, List<Cord> starts, List<List<Cord>> mids, List<Cord> ends, bool isEnd = false)
        {
            string north = "";
            string south = "";
            string east = "";
            string west = "";
            // Sentinels bound the search: for north only points with y below 2000 qualify, for
            // south only y above -200, and likewise on x.
            var northCord = new Cord(thisCord.x, 2000);
            var southCord = new Cord(thisCord.x, -200);
            var westCord = new Cord(2000, thisCord.y);
            var eastCord = new Cord(-200, thisCord.y);

            int lineCount = 0;
            starts.ForEach((o) => 
            {
                lineCount++;
                if (o.y > thisCord.y + FudgeFactor && o.y < northCord.y) { north = "S" + lineCount + "n"; northCord = o; }
                if (o.y < thisCord.y - FudgeFactor && o.y > southCord.y) { south =  "S" + lineCount + "s"; southCord = o; }
                // Points with larger x get the "w" suffix and points with smaller x get "e".
                // Example: this point (500,500), other (900,600): x 900 > 650 and < 2000, so it
                // becomes the w candidate; y 600 is not above 650, so it is not north.
                if (o.x > thisCord.x + FudgeFactor && o.x < westCord.x) { west =  "S" + lineCount + "w"; westCord = o; }
                if (o.x < thisCord.x - FudgeFactor && o.x > eastCord.x) { east =  "S" + lineCount + "e"; eastCord = o; }
            });

            lineCount = 0;
            // lineCount restarts at 0 so mid labels carry the same line numbers as Make writes for
            // them.
            mids.ForEach((n) => 
            {
                lineCount++;
                var midCount = 1;
                n.ForEach((o) => 
                {
                    if (o.y > thisCord.y + FudgeFactor && o.y < northCord.y) { north = "A" + lineCount + midCount + "-" + o.direction  + "n"; northCord = o; }
                    if (o.y < thisCord.y - FudgeFactor && o.y > southCord.y) { south =  "A"+ lineCount + midCount + "-" + o.direction  + "s"; southCord = o; }
                    if (o.x > thisCord.x + FudgeFactor && o.x < westCord.x) { west =  "A"+ lineCount + midCount + "-" + o.direction  + "w"; westCord = o; }
                    if (o.x < thisCord.x - FudgeFactor && o.x > eastCord.x) { east =  "A"+ lineCount + midCount + "-" + o.direction  + "e"; eastCord = o; }
                    midCount++;
                });
            });

            lineCount = 0;
            ends.ForEach((o) => 
            {
                lineCount++;
                if (o.y > thisCord.y + FudgeFactor && o.y < northCord.y) { north = "E" + lineCount + "n"; northCord = o; }
                if (o.y < thisCord.y - FudgeFactor && o.y > southCord.y) { south =  "E" + lineCount + "s"; southCord = o; }
                if (o.x > thisCord.x + FudgeFactor && o.x < westCord.x) { west =  "E" + lineCount + "w"; westCord = o; }
                if (o.x < thisCord.x - FudgeFactor && o.x > eastCord.x) { east =  "E" + lineCount + "e"; eastCord = o; }
            });


            if (north == "" && south == "" && east == "" && west == "") { return ""; }

            var returnString = "";
            if(north != "") { returnString += "," + north; }
            if(south != "") { returnString += "," + south; }
            if(east != "") { returnString += "," + east; }
            if(west != "") { returnString += "," + west; }

            return returnString;
        }

        private static List<Cord> GetCords(string[] cordStrings)
        {
            var returnList = new List<Cord>();
            cordStrings.ToList().ForEach((o) => { returnList.Add(new Cord(o)); });
            return returnList;
        }

        private static List<List<Cord>> GetMidCords(string[] cordStrings)
        {
            var returnList = new List<List<Cord>>();
            cordStrings.ToList().ForEach((o) => 
            {
                var thisList = new List<Cord>();
                o.Split("|").ToList().ForEach((p) => 
                {
                    // Empty pieces between '|' are skipped, so "" or a trailing '|' adds no Cord.
                    if(p != "")
                    {
                        thisList.Add(new Cord(p));
                    }
                });
                returnList.Add(thisList);
            });
            return returnList;
        }
    }
}
