/*
 * A Xamarin.Forms page for viewing and editing the directional constraints stored for each point
 * of a looked-up entry's strokes. Entering a search text loads that entry's relation string and
 * coordinate string, parses them into RelativeData items and Line objects, and resets the
 * selection to the first relation. The page draws the points on a 370-unit square, scaling from a
 * 0–1000 coordinate space. It also draws a translucent box for the area the current relation
 * allows. Direction buttons clear one bound and arm tapping, and BuildOutputRelString serialises
 * the relations back into bracketed text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using J5.Model;
using J5.Model.SQLEntities;
using J5.Views.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FormsApp = Xamarin.Forms.Application;
using J5.ViewModels.CustomControls;

namespace J5.Views.ForMe
{
	public partial class RelativesFixerPage : ContentPage
	{
		/// <summary>
		/// Replaced on each ShowHint call, so only one hint label sits in the layout at a time.
		/// </summary>
		private CustomLabel hintLabel;
		/// <summary>
		/// Stays empty until a direction button is released, and Tapped does nothing while it is
		/// empty.
		/// </summary>
		private string SelectedPoint = "";
		List<RelativeData> rels;
		List<Line> lines;
		List<BoxView> currentDots;
		List<BoxView> currentSafeAreas;
		List<Cord> shownCords;
		/// <summary>
		/// Read cursor into rels used only while ParseCords assigns titles to coordinates.
		/// </summary>
		int relIndex;
		/// <summary>
		/// -1 means nothing is loaded yet, and the direction buttons check this before indexing
		/// rels.
		/// </summary>
		int currentRelIndex = -1;
		public RelativesFixerPage()
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);//

			AddTouchesView();

		}

		private void AddTouchesView()
		{
			// The tap overlay is given the same 370 by 370 square the points are drawn in, so its
			// tap positions share the drawing's scale.
			var tapView = new TapViewModel(this);
			var squareBound = new Rectangle(0, 0, 370, 370);
			AbsoluteLayout.SetLayoutBounds(tapView, squareBound);
			TapAbsoluteLayoutView.Children.Add(tapView);
		}

		private void SendButton_Pressed(object sender, EventArgs e)
		{
			BuildOutputRelString();
		}

		/// <summary>
		/// Start entries are separated by '|', and each end entry is appended after its start with
		/// ';'. This follows rels order, so an end keeps its place after the start that precedes
		/// it.
		/// </summary>
		private string BuildOutputRelString() //EXAMPLE: [S1,-100w,-100s,-100n|S2,-100n|S3]
		{
			var firstStart = true;
			string outString = "[";
			rels.ForEach(o => {
				if (o.pointType == "S")
				{
					if (!firstStart)
					{
						outString += "|";
					}
					outString += $"S{o.lineNum}" + MakeRelsOutputString(o);
					firstStart = false;
				}
				if (o.pointType == "E")
				{
					outString += $";E{o.lineNum}" + MakeRelsOutputString(o);
				}


			});
			outString += "]";
			return outString;

		}


		/// <summary>
		/// Constraints are always written in n, s, e, w order, each as a comma, the point name and
		/// a direction letter, and any unset direction is skipped.
		/// </summary>
		string MakeRelsOutputString(RelativeData rels)
		{
			var outString = "";
			if (rels.hasNorthOfPoint)
			{
				outString += "," + rels.northOfPoint + "n";
			}
			if (rels.hasSouthOfPoint)
			{
				outString += "," + rels.southOfPoint + "s";
			}
			if (rels.hasEastOfPoint)
			{
				outString += "," + rels.eastOfPoint + "e";
			}
			if (rels.hasWestOfPoint)
			{
				outString += "," + rels.westOfPoint + "w";
			}
			return outString;
		}


		/// <summary>
		/// A tap counts only when it lands within the margin of a drawn point; if it does, the
		/// current relation's safe area is redrawn.
		/// </summary>
		public void Tapped(double x, double y)
		{
			if (!string.IsNullOrEmpty(SelectedPoint))
			{
				var point = shownCords
					.Where(o => CloseEnoughTo(o, x, y))
					.FirstOrDefault();

				if (point != null)
				{
					var currentRel = rels[currentRelIndex];

					DrawSafeAreas(currentRel);
				}
			}
		}


		/// <summary>
		/// The tap is first scaled back into the 0–1000 space, so a tap at 185 becomes 500. The
		/// margin of 10 there is about 3.7 screen units each way, and both bounds are strict.
		/// </summary>
		bool CloseEnoughTo(Cord checkPoint, double tapPointX, double tapPointY)
		{
			var localTapPointX = ConvertLocationBack ((int)tapPointX);
			var localTapPointY = ConvertLocationBack ((int)tapPointY);

			var margin = 10;
			return localTapPointX > checkPoint.X - margin && localTapPointX < checkPoint.X + margin
				&&
				localTapPointY > checkPoint.Y - margin && localTapPointY < checkPoint.Y + margin;
		}

		double ConvertLocationBack(double inLocation) => (1000 * inLocation / 370);


		void SelectedKjEntry_Completed(object sender, EventArgs e)
		{
			var search = SelectedKjEntry.Text;
			lines = new List<Line>();
			rels = new List<RelativeData>();
			ClearPoints();
			ClearSafeAreas();
			// Waits on the database call synchronously, so the page blocks until the lookup
			// returns.
			var query = DB.GetWordWithKjData(search).GetAwaiter().GetResult();
			// Both strings are needed, because ParseCords takes point titles from the relations
			// that ParseRels builds. When either string is missing, "#" is shown as the hint and
			// nothing is drawn.
			if (query != null && !string.IsNullOrEmpty(query.RELS) && !string.IsNullOrEmpty(query.CORDS))
			{
				ParseRels(query.RELS);
				ParseCords(query.CORDS);
				ShowHint(search);
				currentRelIndex = 0;
				ShowRel();
			}
			else
			{
				ShowHint("#");
			}

		}


		private void ShowRel()
		{
			var rel = rels[currentRelIndex];

			CurrentDataLabel.Text = rel.Summary();
			DrawPoints();
			DrawSafeAreas(rel);
		}


		/// <summary>
		/// The current relation's lineNum is 1-based here. Earlier lines show start, arc and end
		/// points, and the current line shows its start, plus its end only when the relation is an
		/// end point. Later lines are not drawn.
		/// </summary>
		void DrawPoints()
		{
			ClearPoints();
			var thisRel = rels[currentRelIndex];
			int lineNum = 1;
			lines.ForEach(o =>
					{
						if (lineNum < thisRel.lineNum)
						{
							DrawPoint(o.Start, "S");
							if (o.Arcs.Count > 0)
							{
								o.Arcs.ForEach(oo =>
								{
									DrawPoint(oo, "A");
								});
							}
							DrawPoint(o.End, "E");
						}
						else if (lineNum == thisRel.lineNum)
						{
							DrawPoint(o.Start, "S");

							if (thisRel.pointType == "E")
							{
								DrawPoint(o.End, "E");
							}
						}
						lineNum++;

					});

		}
		/// <summary>
		/// Begins as the whole 370 square, and each set constraint moves one edge. A west point at
		/// X 600 sets right to 222, and an east point at X 200 sets left to 74, giving a width of
		/// 148. North and south set top and bottom from Y in the same way.
		/// </summary>
		void DrawSafeAreas(RelativeData rels)
		{
			double left = 0;
			double bottom = 0;
			double right = 370;
			double top = 370;
			ClearSafeAreas();
			if (rels.hasWestOfPoint)
			{
				var point = GetCordsFor(rels.westOfPoint);
				right = ConvertLocation(point.X);
			}
			if (rels.hasEastOfPoint)
			{
				var point = GetCordsFor(rels.eastOfPoint);
				left = ConvertLocation(point.X);
			}
			if (rels.hasNorthOfPoint)
			{
				var point = GetCordsFor(rels.northOfPoint);
				top = ConvertLocation(point.Y);
			}

			if (rels.hasSouthOfPoint)
			{
				var point = GetCordsFor(rels.southOfPoint);
				bottom = ConvertLocation(point.Y);
			}

			var box = new BoxView();
			box.BackgroundColor = Color.White;
			box.Opacity = .05;
			var squareBound = new Rectangle(left, bottom, right - left, top - bottom);
			currentSafeAreas.Add(box);
			AbsoluteLayout.SetLayoutBounds(box, squareBound);
			HintAbsoluteLayoutView.Children.Add(box);
			CurrentDataLabel.Text = rels.Summary();

		}

		/// <summary>
		/// The first match wins, checking start, end and arcs of each line in order. An unknown
		/// name gives a cord built from "0,0", so the bound falls at the origin.
		/// </summary>
		Cord GetCordsFor(string pointName)
		{
			bool found = false;
			Cord returnCord = new Cord("0,0", "S0");
			lines.ForEach(o =>
							{
								if (!found && o.Start.title == pointName)
								{
									returnCord = o.Start;
									found = true;
								}
								if (!found && o.End.title == pointName)
								{
									returnCord = o.End;
									found = true;
								}
								if (!found && o.Arcs != null && o.Arcs.Count > 0)
								{
									Cord arc = o.Arcs.Where(a => a.title == pointName).FirstOrDefault();
									if (arc != null)
									{
										returnCord = arc;
										found = true;
									}
								}

							});
			return returnCord;
		}

		void ClearPoints()
		{
			if (currentDots != null)
			{
				currentDots.ForEach(o =>
				{
					HintAbsoluteLayoutView.Children.Remove(o);
				});
			}

			// shownCords is rebuilt with the dots, so tap matching only considers points currently
			// on screen.
			shownCords = new List<Cord>();
			currentDots = new List<BoxView>();
		}

		void ClearSafeAreas()
		{
			if (currentSafeAreas != null)
			{
				currentSafeAreas.ForEach(o =>
				{
					HintAbsoluteLayoutView.Children.Remove(o);
				});
			}

			currentSafeAreas = new List<BoxView>();
		}

		void DrawPoint(Cord cord, string pointType)
		{
			var pointX = ConvertLocation(cord.X);
			var pointY = ConvertLocation(cord.Y);

			var box = new BoxView();
			box.BackgroundColor = pointType == "S" ?
				Color.Green :
				(pointType == "E") ?
				Color.Red :
				Color.Orange;
			// A 6-unit square centred on the scaled position, green for starts, red for ends and
			// orange for arcs.
			var squareBound = new Rectangle(pointX - 3, pointY - 3, 6, 6);
			shownCords.Add(cord);
			currentDots.Add(box);

			AbsoluteLayout.SetLayoutBounds(box, squareBound);
			HintAbsoluteLayoutView.Children.Add(box);
		}

		/// <summary>
		/// Maps the 0–1000 stored space onto the 370 square, so 500 becomes 185.
		/// </summary>
		double ConvertLocation(int i) => (i * 370d / 1000d);


		string GetNextRelTitle()
		{
			var p = rels[relIndex];
			relIndex++;
			return p.title;
		}

		void ParseCords(string inString)
		{
			App.Output(inString);
			// The string is expected to hold three bracketed groups joined by "],[": starts, arcs
			// and ends, each split on ';' and matched by index. A single placeholder character is
			// used to split on the three-character separator.
			var parts = inString.Replace("],[", "ń")
				.Split("ń").ToList();
			var startParts = parts[0].Replace("[", "").Replace("]", "").Split(';').ToList();
			var archParts = parts[1].Replace("[", "").Replace("]", "").Split(';').ToList();
			var endParts = parts[2].Replace("[", "").Replace("]", "").Split(';').ToList();
			relIndex = 0;
			var currIndex = 0;
			startParts.ForEach(o => {
				var line = new Line();
				// Titles are taken from rels in the order start, arc if present, end for each
				// line, so rels must list points in exactly that order.
				line.Start = new Cord(o, GetNextRelTitle());
				line.Arcs = ParseArcs(archParts[currIndex]);
				line.End = new Cord(endParts[currIndex], GetNextRelTitle());
				lines.Add(line);
				currIndex++;
			});
		}

		List<Cord> ParseArcs(string arcString)
		{
			var returnList = new List<Cord>();
			if (!string.IsNullOrEmpty(arcString))
			{
				// Keeps only the text before "(" and adds at most one arc per line. A non-empty
				// entry without "(" makes IndexOf return -1, and Substring then throws.
				var data = arcString.Substring(0, arcString.IndexOf("("));
				returnList.Add(new Cord(data, GetNextRelTitle()));
			}
			return returnList;
		}

		void ParseRels(string inString)
		{
			// Each '|' group begins with a point whose own line number becomes lastLineNum. The
			// rest of that group's ';' parts are created with that number passed in.
			var bigParts = inString.Replace("[", "").Replace("]", "").Split('|').ToList();
			rels = new List<RelativeData>();
			int lastLineNum = -1;
			bigParts.ForEach(o => {

				var parts = o.Split(';').ToList();
				var pointIndex = 0;
				parts.ForEach(p =>
				{
					if (pointIndex == 0)
					{
						var rel = new RelativeData(parts[0], lastLineNum);
						rels.Add(rel);
						lastLineNum = rel.lineNum;
					}
					else if (pointIndex < parts.Count - 1)
					{
						var rel = new RelativeData(parts[pointIndex], lastLineNum);
						rels.Add(rel);
					}
					else if (pointIndex == parts.Count - 1)
					{
						var rel = new RelativeData(parts[pointIndex], lastLineNum);
						rels.Add(rel);
					}
					pointIndex++;

				});

			});
		}

		private void UpButton_Released(object sender, EventArgs e)
		{
			if (rels == null || currentRelIndex < 0 || currentRelIndex >= rels.Count) return;
			// Clears the south constraint of the current relation and arms taps. The other three
			// direction handlers below do the same for east, north and west.
			SelectedPoint = "S";
			var currentRel = rels[currentRelIndex];
			if (currentRel.hasSouthOfPoint)
			{
				currentRel.southOfPoint = "";
				DrawSafeAreas(currentRel);
			}
			CurrentDataLabel.Text = currentRel.Summary();
		}

		private void LeftButton_Released(object sender, EventArgs e)
		{
			if (rels == null || currentRelIndex < 0 || currentRelIndex >= rels.Count) return;
			SelectedPoint = "E";
			var currentRel = rels[currentRelIndex];
			if (currentRel.hasEastOfPoint)
			{
				currentRel.eastOfPoint = "";
				DrawSafeAreas(currentRel);
			}
			CurrentDataLabel.Text = currentRel.Summary();
		}

		private void BottomButton_Released(object sender, EventArgs e)
		{
			if (rels == null || currentRelIndex < 0 || currentRelIndex >= rels.Count) return;
			SelectedPoint = "N";
			var currentRel = rels[currentRelIndex];
			if (currentRel.hasNorthOfPoint)
			{
				currentRel.northOfPoint = "";
				DrawSafeAreas(currentRel);
			}
			CurrentDataLabel.Text = currentRel.Summary();
		}

		private void RightButton_Released(object sender, EventArgs e)
		{
			if (rels == null || currentRelIndex < 0 || currentRelIndex >= rels.Count) return;
			SelectedPoint = "W";
			var currentRel = rels[currentRelIndex];
			if (currentRel.hasWestOfPoint)
			{
				currentRel.westOfPoint = "";
				DrawSafeAreas(currentRel);
			}
			CurrentDataLabel.Text = currentRel.Summary();
		}

		private void LastButton_Released(object sender, EventArgs e)
		{
			// Previous and next stay within rels and redraw points and area through ShowRel.
			if (currentRelIndex > 0)
			{
				currentRelIndex--;
				ShowRel();
			}
		}

		private void NextButton_Released(object sender, EventArgs e)
		{
			if (rels != null && rels.Count > currentRelIndex + 1)
			{
				currentRelIndex++;
				ShowRel();
			}
		}

		void ShowHint(string hintChar)
		{
			int ScreenSize = 370;
			int xLocation = 0;
			int yLocation = 0;
			//This is for adjusting the offset on iPhone; the 'Hint' images are actuall too large.
			var hintFactor = ((int)App.DeviceType == 0 ? 1.06 : 1.065);
			var phoneOffsetX = ((int)App.DeviceType == 0 ? 1.0 : 0.8);
			var phoneOffsetY = ((int)App.DeviceType == 0 ? 1.0 : 1.0);


			// When the page is fully transparent, the previous hint label is kept and no new one
			// is made.
			if (Opacity == 0)
			{
				return;
			}
			if (hintLabel != null)
			{
				HintAbsoluteLayoutView.Children.Remove(hintLabel);
			}

			hintLabel = new CustomLabel();
			hintLabel.TextColor = Color.White;
			hintLabel.Opacity = .2;
			hintLabel.Text = hintChar;
			hintLabel.FontFamily = $"UD Digi Kyokasho N-R";
			hintLabel.HorizontalTextAlignment = TextAlignment.Center;
			// With a factor of 1.06, 370 grows to 392.2, so the label is shifted by 11.1 to keep
			// it centred. On devices where DeviceType is not 0, the X shift is scaled by 0.8.
			var offset = ((hintFactor * ScreenSize) - ScreenSize) / 2;
			var squareBound = new Rectangle(xLocation - (offset * phoneOffsetX), yLocation - (offset * phoneOffsetY), ScreenSize * hintFactor, ScreenSize * hintFactor);
			AbsoluteLayout.SetLayoutBounds(hintLabel, squareBound);
			HintAbsoluteLayoutView.Children.Add(hintLabel);
		}
	}
}
