/*
 * Holds the strokes of one character, parsed from a bracketed coordinate string, and steps through
 * them. A stroke index picks the current stroke and a coordinate index picks its start, middle or
 * end point. LineDone advances strokes until Done is set. Cord parses one "x,y" point with an
 * optional one-letter direction.
 */
using System;
using System.Collections.Generic;

namespace J5.Model
{
    public class DrawModel
    {
        private string character;
        private List<Stroke> strokes = new List<Stroke>();
        private int currentStrokeIndex;
        private int currentCordIndex;
        public bool Done;
        public CordType CordType;
        public DrawModel(string character, string cords)
        {
            this.character = character;
            this.ParseCords(cords);
            this.currentStrokeIndex = 0;
            this.currentCordIndex = 0;
        }
        /// <summary>
        /// Once the index reaches the stroke count, Done is set and the index is past the end, so
        /// GetCurrentStroke must not be called afterwards.
        /// </summary>
        public void LineDone()
        {
            this.currentStrokeIndex++;
            if (this.currentStrokeIndex >= this.strokes.Count)
            {
                this.Done = true;
            }
        }
        public Stroke GetCurrentStroke()
        {
            return this.strokes[this.currentStrokeIndex];
        }
        /// <summary>
        /// Index 0 gives the start point and index MidCords.Count + 1 the end point; anything
        /// between gives the middle point at index - 1. With two middle points, indices 0, 1, 2 and
        /// 3 give start, mid 0, mid 1 and end. CordType records which kind was returned.
        /// </summary>
        public Cord GetCurrentCord()
        {
            var strokeTemp = strokes[this.currentStrokeIndex];
            if (currentCordIndex == 0)
            {
                CordType = CordType.Start;
                return strokeTemp.StartCord;
            }
            if (currentCordIndex == strokeTemp.MidCords.Count+1)
            {
                CordType = CordType.End;
                return strokeTemp.EndCord;
            }
            CordType = CordType.Mid;
            return strokeTemp.MidCords[currentCordIndex-1];
        }
        public void Reset()
        {
            this.currentCordIndex = 0;
            this.currentStrokeIndex = 0;
        }
        /// <summary>
        /// Splitting "[s1;s2],[m1;m2],[e1;e2]" on "],[" gives the start, middle and end groups. The
        /// i-th entries of each group form stroke i, so the start group sets the stroke count. A
        /// null or empty string leaves no strokes.
        /// </summary>
        private void ParseCords(string cordsString)
        {
            if (!string.IsNullOrEmpty(cordsString))
            {
                var split = cordsString.Split(new string[] { "],[" }, StringSplitOptions.None);
                var startCords = split[0].TrimStart(new char[] { '[' }).Split(new char[] { ';' });
                var midCords = split[1].TrimStart(new char[] { '[' }).Split(new char[] { ';' });
                var endCords = split[2].TrimEnd(new char[] { ']' }).Split(new char[] { ';' });
                for (int i = 0; i < startCords.Length; i++)
                {
                    strokes.Add(new Stroke(startCords[i], midCords[i], endCords[i]));
                }
            }
        }
    }
    public class Cord
    {
        public int x;
        public int y;
        public string direction;
        public Cord(string cordString)
        {
            // For "3,4(U)" the "(" is at index 3. Removing both parentheses gives "3,4U", whose
            // character at index 3 is the direction "U". Cutting the last character then leaves
            // "3,4".
            int index = cordString.IndexOf("(");
            if (index > -1)
            {
                cordString = cordString.Replace("(", "").Replace(")", "");
                direction = cordString[index].ToString();
                cordString = cordString.Substring(0, cordString.Length - 1);
            }
            var temp = cordString.Split(new char[] { ',' });
            x = int.Parse(temp[0]);
            y = int.Parse(temp[1]);
        }
        public Cord(double x, double y)
        {
            this.x = (int)x;
            this.y = (int)y;
        }
    }
    public class Stroke
    {
        public Cord StartCord;
        public List<Cord> MidCords;
        public Cord EndCord;
        public Stroke(string startCordString, string midCordsString, string endCordString)
        {
            StartCord = new Cord(startCordString);
            EndCord = new Cord(endCordString);
        }
    }
}
