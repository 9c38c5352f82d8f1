/*
 * Parses comma-separated text into grid coordinates and into point records that list which named
 * points lie north, south, east or west of a point. Cord reads an "x,y" pair as two integers,
 * while RelativeData reads a title followed by direction-tagged neighbour entries and formats them
 * back into summary strings. Line only groups start, arc and end Cords.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace J5.Views.ForMe
{
    public class Cord{
        public int X;
        public int Y;
        public string title;
        public Cord(string inString, string title)
        {
            this.title = title;
            App.Output("new cord: "+inString);
            // For "3,7" this gives X=3 and Y=7; pieces after the second are ignored, fewer than
            // two or non-numeric pieces throw.
            var pieces = inString.Split(',').ToList();
            this.X = int.Parse(pieces[0]);
            this.Y = int.Parse(pieces[1]);
        }
    }

    public class Line{

        public Cord Start;

        public List<Cord> Arcs;

        public Cord End;
    }

    public class RelativeData{

        public string title;

        public int lineNum;

        public string pointType;
        public int archNum=-1;

        public string northOfPoint;
        public string southOfPoint;
        public string eastOfPoint;
        public string westOfPoint;

        public string pointDirection="";

        public bool hasNorthOfPoint => !string.IsNullOrEmpty(northOfPoint);
        public bool hasSouthOfPoint => !string.IsNullOrEmpty(southOfPoint);
        public bool hasEastOfPoint => !string.IsNullOrEmpty(eastOfPoint);
        public bool hasWestOfPoint => !string.IsNullOrEmpty(westOfPoint);

        public string Summary(){
            var eString = hasEastOfPoint ? eastOfPoint+"e" : "";
            var wString = hasWestOfPoint ? westOfPoint+"w" : "";
            var sString = hasSouthOfPoint ? southOfPoint+"s" : "";
            var nString = hasNorthOfPoint ? northOfPoint+"n" : "";
            // Absent directions are dropped but their separators stay, so pointType "P", lineNum 4
            // and only eastOfPoint "Q2" give "P4   Q2e |  |  | ".
            return pointType+lineNum+"   "+eString+" | "+sString+" | "+wString+" | "+nString;
        }

        public string QuickSummary{
            get{
            // Unlike Summary, every suffix is printed even when its neighbour is empty.
            return title+"   "+eastOfPoint+"e | "+southOfPoint+"s | "+westOfPoint+"w | "+northOfPoint+"n";
            }
        }

        public RelativeData(string dataString, int lastLineNum){
            App.Output(dataString);
            var pieces = dataString.Split(',').ToList();
            var titlePiece = pieces[0];
            title = titlePiece;

            pointType = titlePiece.Substring(0,1);
            // Replace strips every occurrence of the type character, not only the leading one.
            titlePiece=titlePiece.Replace(pointType,"");

            // For lastLineNum 12 and title "A123-n", the leftover "123" loses the two digits of
            // 12, giving archNum 3 and pointDirection "n"; unparsable digits leave archNum at -1.
            if(titlePiece.Contains("-")){
                lineNum = lastLineNum;
                var biggerLineNum=lastLineNum.ToString();
                var subPieces = titlePiece.Split('-').ToList();
                int i;
                if(int.TryParse(subPieces[0].Substring(biggerLineNum.Length),out i)){
                    archNum = i;
                }
                pointDirection=subPieces[1];
            }else{
                lineNum = int.Parse(titlePiece);
            }

            bool firstPart = true;
            pieces.ForEach(p=>{
                if(!firstPart){
                    // Letters are tested in n, s, e, w order, so the first match claims the entry
                    // and a repeated direction overwrites the earlier one.
                    if(p.Contains("n")){
                        northOfPoint = p.Replace("n","");
                    }else if(p.Contains("s")){
                        southOfPoint = p.Replace("s","");
                    }else if(p.Contains("e")){
                        eastOfPoint = p.Replace("e","");
                    }else if(p.Contains("w")){
                        westOfPoint = p.Replace("w","");
                    }
                }
                firstPart=false;
            });

        }

        /// <summary>
        /// S takes priority over E, and E over A.
        /// </summary>
        string GetPoint(string inString){
            if(inString.Contains("S")){
                return "S";
            }else if(inString.Contains("E")){
                return "E";
            }else if(inString.Contains("A")){
                return "A";
            }else{
                return "";
            }
        }
    }
}
