/*
 * Checks a user's drawn strokes against a stroke description string. The constructor parses the
 * string into ordered lines; each line has a start point, optional arch midpoints and an end
 * point, and each point carries requirements that name another point and a compass letter. A view
 * passes touch coordinates to CheckTouchDown, CheckTouchMove and CheckTouchEnd. Each accepted
 * coordinate is stored on the current point, and SetNextPoint then moves a Start, Mid, End cursor
 * through the lines. Later requirements compare against coordinates stored earlier, so points must
 * be drawn in order. Rejections raise Reset or IncorrectStroke with a readable message, and a
 * finished stroke raises LineComplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using J5.EventArguments;
using J5.Model;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace J5.ViewModels.CustomControls
{
    /// <summary>
    /// Derives from Image so it can sit in a layout as a control while holding the stroke-checking
    /// state.
    /// </summary>
    public class WriteViewModel : Image
    {
        /// <summary>
        /// Tolerance, in coordinate units, for a requirement that points at a different line. It
        /// lets the touch miss the reference by up to this amount.
        /// </summary>
        private const int FundgeFactor = 100;
        /// <summary>
        /// Tighter tolerance used when the requirement points at another point on the same line.
        /// </summary>
        private const int SameLineFundgeFactor = 30;

        public bool TestProp;
        public double XOffSet = 0;
        public double YOffSet = 0;

        public event EventHandler<EventArgs> Reset;
        public event EventHandler<EventArgs> LineComplete;
        public event EventHandler<WriteViewIncorrectStrokeEventArgs> IncorrectStroke;
        public Action ClearStrokes;

        /// <summary>
        /// The kind of point the next verified touch must satisfy.
        /// </summary>
        private PointType pointType;
        /// <summary>
        /// The parsed strokes, in drawing order. The Point objects in them also hold the
        /// coordinates recorded so far.
        /// </summary>
        private List<Line> lines = new List<Line>();

        private int lineIndex;
        private int midPointIndex;
        /// <summary>
        /// The point the next accepted coordinate is stored into, and whose requirements are
        /// checked.
        /// </summary>
        private Point currentPoint;

        /// <summary>
        /// The furthest x or y reached so far in the current arch's direction. It is seeded from
        /// the previous point's recorded coordinate.
        /// </summary>
        private int maxInApexDirection = 0;
        /// <summary>
        /// The touch at that furthest position. It stays null until a move goes past the seed
        /// value.
        /// </summary>
        private Cord possibleApex = null;

        public WriteViewModel(string rels)
        {
            App.Output(rels);

            // With an empty string no lines are parsed and the cursor is not initialized.
            if (string.IsNullOrEmpty(rels))
                return;

            ParseRelsString(rels);
            ResetStrokes();
        }


        #region Publics
        /// <summary>
        /// Rewinds the cursor to the first line's start point and clears arch tracking. It needs at
        /// least one parsed line, and coordinates already stored on points are kept.
        /// </summary>
        public void ResetStrokes()
        {
            lineIndex = 0;
            midPointIndex = 0;
            pointType = PointType.Start;
            currentPoint = lines[0].StartPoint;

            maxInApexDirection = 0;
            possibleApex = null;
        }

        public bool CheckTouchDown(Cord cord)
        {
            // A touch-down is accepted only while a start point is expected and its requirements
            // pass. On failure, Reset is raised but the cursor is not rewound here.
            if (pointType != PointType.Start || !VerifyRequirements(cord))
            {
                Reset?.Invoke(this, new EventArgs());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tracks an arch midpoint by finding where the stroke turns back. Direction "3" follows
        /// the largest x, "9" the smallest x, "6" the largest y and "0" the smallest y. Once the
        /// touch moves back past that extreme, the stored candidate is verified. Every path returns
        /// true, so a failed verification shows only through IncorrectStroke.
        /// </summary>
        public bool CheckTouchMove(Cord cord)
        {
            // Moves are not checked while a start or end point is expected.
            if (pointType != PointType.Mid)
                return true;

            if (possibleApex != null)
            {
                App.Output($"y: {cord.y}  possible Apex: {possibleApex.y}  maxInApex: {maxInApexDirection}    including fudge: {FundgeFactor} |  {cord.y} > ");
            }

            bool success = false;

            // Example for "3" with a seed of 120: x 150 sets the maximum and candidate to 150, and
            // a later x 140 is below it, so the candidate at 150 is verified. If no candidate has
            // been recorded yet, VerifyRequirements receives null and fails.
            if (currentPoint.ArchDirection == "3" && cord.x < maxInApexDirection)
                success = VerifyRequirements(possibleApex);
            else if (currentPoint.ArchDirection == "9" && cord.x > maxInApexDirection)
                success = VerifyRequirements(possibleApex);
            else if (currentPoint.ArchDirection == "6" && cord.y < maxInApexDirection)
                success = VerifyRequirements(possibleApex);
            else if (currentPoint.ArchDirection == "0" && cord.y > maxInApexDirection)
                success = VerifyRequirements(possibleApex);

            if (success)
                return true;

            // Comparisons are strict, so a move that equals the current extreme neither verifies
            // nor updates it.
            if (currentPoint.ArchDirection == "3" && cord.x > maxInApexDirection ||
                currentPoint.ArchDirection == "9" && cord.x < maxInApexDirection)
            {
                maxInApexDirection = cord.x;
                possibleApex = cord;
            }
            else if (currentPoint.ArchDirection == "6" && cord.y > maxInApexDirection ||
                     currentPoint.ArchDirection == "0" && cord.y < maxInApexDirection)
            {
                App.Output(cord.y);
                maxInApexDirection = cord.y;
                possibleApex = cord;
            }

            return true;
        }

        public bool CheckTouchEnd(Cord cord)
        {
            // A lift is accepted only while an end point is expected and its requirements pass.
            // Success moves the cursor to the next line's start before LineComplete is raised.
            if (pointType != PointType.End || !VerifyRequirements(cord))
            {
                Reset?.Invoke(this, new EventArgs());
                return false;
            }

            LineComplete?.Invoke(this, new EventArgs());
            return true;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Tests the coordinate against each requirement of currentPoint. Every requirement ends in
        /// n, s, w or e, names a reference point, and uses that point's stored coordinate. Example
        /// for "n" with a reference y of 200 on another line: y 300 passes and y 301 fails, because
        /// the limit is 200 + 100. The first failure raises IncorrectStroke and stops; a letter
        /// outside n, s, w and e imposes no check.
        /// </summary>
        private bool VerifyRequirements(Cord cord)
        {
            if (cord == null)
                return false;

            foreach (string req in currentPoint.Reqs)
            {
                string direction = req.Substring(req.Length - 1, 1);
                Point checkPoint = getPoint(req);

                string currentLineNum = currentPoint.LineNum;
                string checkLineNum = checkPoint.LineNum;
                var fundgeFactor = currentLineNum == checkLineNum ? SameLineFundgeFactor : FundgeFactor;
                switch (direction)
                {
                    case "n":
                        if (cord.y > checkPoint.Cord.y + fundgeFactor)
                        {
                            RaiseErrorMessage(currentPoint, checkPoint, direction);
                            return false;
                        }
                        break;
                    case "s":
                        if (cord.y < checkPoint.Cord.y - fundgeFactor)
                        {
                            RaiseErrorMessage(currentPoint, checkPoint, direction);
                            return false;
                        }
                        break;
                    case "w":
                        if (cord.x > checkPoint.Cord.x + fundgeFactor)
                        {
                            RaiseErrorMessage(currentPoint, checkPoint, direction);
                            return false;
                        }
                        break;
                    case "e":
                        if (cord.x < checkPoint.Cord.x - fundgeFactor)
                        {
                            RaiseErrorMessage(currentPoint, checkPoint, direction);
                            return false;
                        }
                        break;
                }
            }
            // Only a coordinate that passes every requirement is recorded, which makes it the
            // reference for later requirements that name this point. The cursor then advances.
            currentPoint.Cord = cord;
            SetNextPoint();
            return true;
        }

        /// <summary>
        /// Gives suffixes for "1" to "3"; every other string just gets "th", for example "4"
        /// becomes "4th".
        /// </summary>
        private string OrdinalNumberString(string indexString)
        {
            switch (indexString)
            {
                case "1":
                    return "1st";
                case "2":
                    return "2nd";
                case "3":
                    return "3rd";
                default:
                    return indexString + "th";
            }
        }

        /// <summary>
        /// Builds one of three messages. The first covers the end of a stroke checked against that
        /// same stroke's start, and reports the drawing direction, for example "The 2nd stroke
        /// should be drawn from top to bottom." for "s". The second covers other start/end pairs
        /// and reports relative position. Any pairing with an arch point falls to the last branch,
        /// which uses the raw titles.
        /// </summary>
        private void RaiseErrorMessage(Point currentPoint, Point checkPoint, string direction)
        {
            string errorMessage = "";

            if (currentPoint.LineNum == checkPoint.LineNum && currentPoint.PointType == "E" && checkPoint.PointType == "S")
            {
                errorMessage = "The " + OrdinalNumberString(currentPoint.LineNum) + " stroke should be drawn from";

                switch (direction)
                {
                    case "n":
                        errorMessage += " bottom to top.";
                        break;
                    case "s":
                        errorMessage += " top to bottom.";
                        break;
                    case "e":
                        errorMessage += " left to right.";
                        break;
                    case "w":
                        errorMessage += " right to left.";
                        break;
                }
            }
            else if ((currentPoint.PointType == "S" || currentPoint.PointType == "E") &&
                     (checkPoint.PointType == "S" || checkPoint.PointType == "E"))
            {
                string directionName = direction == "n" ? "above" :
                    direction == "s" ? "below" :
                    direction == "e" ? "to the right of" :
                    direction == "w" ? "to the left of" : "";

                errorMessage = "The " + OrdinalNumberString(currentPoint.LineNum) + " stroke should " + currentPoint.PointTypeVerbose + " " + directionName;
                errorMessage += " the " + checkPoint.PointTypeVerbose + " of the " + OrdinalNumberString(checkPoint.LineNum) + " stroke.";
            }
            else
            {
                switch (direction)
                {
                    case "n":
                        errorMessage = "==Not Set==>  " + currentPoint.Title + " was not above of " + checkPoint.Title;
                        break;
                    case "s":
                        errorMessage = "==Not Set==>  " + currentPoint.Title + " was not below of " + checkPoint.Title;
                        break;
                    case "e":
                        errorMessage = "==Not Set==>  " + currentPoint.Title + " was not to the right of " + checkPoint.Title;
                        break;
                    case "w":
                        errorMessage = "==Not Set==>  " + currentPoint.Title + " was not to the left of " + checkPoint.Title;
                        break;
                }
            }

            IncorrectStroke?.Invoke(this, new WriteViewIncorrectStrokeEventArgs(errorMessage));
        }

        private Point getPoint(string pointName)
        {
            string pointType = pointName.Substring(0, 1);
            int lineNum = 0;
            if (pointName.Contains("-"))
            {
                lineNum =
                    int.Parse(pointName.Substring(1, pointName.IndexOf("-") - 2));
            }
            else
            {
                lineNum = int.Parse(pointName.Substring(1, pointName.Length - 2));
            }

            var line = lines[lineNum - 1];

            if (pointType == "S")
                return line.StartPoint;

            if (pointType == "E")
                return line.EndPoint;

            // An arch is matched by the title prefix up to and including the dash. When no
            // midpoint matches, the line's start point is returned.
            string archWithoutDirection = pointName.Substring(0, pointName.IndexOf("-") + 1);

            var archPoint = line.midPoints.Where(o => o.Title.Contains(archWithoutDirection)).FirstOrDefault();
            if (archPoint == null)
                return line.StartPoint;
            else
                return archPoint;
        }

        /// <summary>
        /// Advances the cursor one step: Start goes to Mid when the line has midpoints and to End
        /// otherwise, Mid goes to the next midpoint until all are done and then to End, and End
        /// goes to the next line's Start.
        /// </summary>
        private void SetNextPoint()
        {
            if (pointType == PointType.End)
            {
                pointType = PointType.Start;
                lineIndex++;
            }
            else if (pointType == PointType.Mid)
            {
                midPointIndex++;
                if (lines[lineIndex].midPoints.Count == midPointIndex)
                {
                    pointType = PointType.End;
                }
            }
            else if (pointType == PointType.Start)
            {
                if (lines[lineIndex].midPoints.Count > 0)
                {
                    pointType = PointType.Mid;
                    midPointIndex = 0;
                }
                else
                {
                    pointType = PointType.End;
                }
            }

            // After the last line's end, the cursor stops here and currentPoint still points at
            // that end point.
            if (lineIndex >= lines.Count)
                return;

            var currentLine = lines[lineIndex];

            if (pointType == PointType.Start)
            {
                currentPoint = currentLine.StartPoint;
                return;
            }
            if (pointType == PointType.Mid)
            {
                Point previousPoint = currentPoint;
                currentPoint = currentLine.midPoints[midPointIndex];

                // Seeds the arch extreme from the coordinate just accepted: x for "3" and "9", y
                // otherwise. CheckTouchMove then measures against that.
                maxInApexDirection = currentPoint.ArchDirection == "3" || currentPoint.ArchDirection == "9" ? previousPoint.Cord.x : previousPoint.Cord.y;
                possibleApex = null;
            }
            if (pointType == PointType.End)
            {
                currentPoint = currentLine.EndPoint;
            }
        }

        // Rels come down as such:   [S1,e9-1;S1,s4|E1;E1;A1-3]|[S2;A2-6;S9-1,A6-6;A6-2;S8-1,A2-2;S10-1,A6-1,S10-4,A2-3;E2;E8,A2-2,s7;E9,A6-6]
        //^(Line)                   ^(Point)  ^(Requirement)
        private void ParseRelsString(string rels)
        {
            // Brackets are only delimiters. Removing them leaves '|' as the only line separator.
            rels = rels.Replace("[", string.Empty).Replace("]", string.Empty);

            rels.Split('|').ForEach(o => lines.Add(new Line(o)));
        }

        #endregion
    }

    #region Line Classes

    /// <summary>
    /// One stroke, built from a ';'-separated token list. Tokens starting with S set the start
    /// point, tokens starting with A are added as midpoints in order, tokens starting with E set
    /// the end point, and anything else is ignored.
    /// </summary>
    public class Line
    {
        public Point StartPoint;
        public Point EndPoint;
        public List<Point> midPoints = new List<Point>();

        public Line(string lineString)
        {
            lineString.Split(';').ForEach(o =>
            {
                if (o.StartsWith("S"))
                {
                    // If several S tokens appear, the last one wins; the same holds for E.
                    StartPoint = new Point(o);
                    return;
                }

                if (o.StartsWith("A"))
                {
                    midPoints.Add(new Point(o));
                    return;
                }

                if (o.StartsWith("E"))
                {
                    EndPoint = new Point(o);
                }
            });
        }
    }
    /// <summary>
    /// One checkpoint. The first comma-separated token is its title and the rest are requirement
    /// strings, so "E8,A2-2,s7" gives the title "E8" and the requirements "A2-2" and "s7".
    /// </summary>
    public class Point
    {
        public string Title;
        /// <summary>
        /// Filled only when VerifyRequirements accepts a touch for this point.
        /// </summary>
        public Cord Cord;
        public string ArchDirection;
        public List<string> Reqs = new List<string>();

        public Point(string pointString)
        {
            var data = pointString.Split(',').ToList();
            Title = data[0];

            if (Title.Substring(0, 1) == "A")
                ArchDirection = Title.Substring(Title.Count() - 1, 1);

            if (data.Count > 1)
               Reqs = data.GetRange(1, data.Count - 1);
        }

        /// <summary>
        /// Classifies by the title's first letter, in either case, as "S", "E" or "A", and returns
        /// an empty string for anything else.
        /// </summary>
        public string PointType
        {
            get
            {
                if (Title.StartsWith("S") || Title.StartsWith("s"))
                    return "S";
                if (Title.StartsWith("E") || Title.StartsWith("e"))
                    return "E";
                if (Title.StartsWith("A") || Title.StartsWith("a"))
                    return "A";

                return "";
            }
        }

        /// <summary>
        /// Wording used in error messages: "start" or "end", while arch points keep the bare "A".
        /// </summary>
        public string PointTypeVerbose
        {
            get
            {
                if (Title.StartsWith("S") || Title.StartsWith("s"))
                    return "start";
                if (Title.StartsWith("E") || Title.StartsWith("e"))
                    return "end";
                if (Title.StartsWith("A") || Title.StartsWith("a"))
                    return "A";

                return "";
            }
        }

        public string LineNum => GetLineNum();

        /// <summary>
        /// For start and end titles, everything after the first letter is the line number, so "E12"
        /// gives "12". Arch titles also drop their last three characters.
        /// </summary>
        private string GetLineNum()
        {
            if (Title.StartsWith("A"))
                return Title.Substring(1, Title.Length - 4);
            return Title.Substring(1, Title.Length - 1);
        }
    }
    #endregion
}
