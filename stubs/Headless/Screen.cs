// Stand-in for the phone's screen: prints the top page's visible tree as text and takes typed touches (tap, type, draw, back, wait, quit), one command a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using CoreGraphics;
using Foundation;
using J5.Model;
using J5.ViewModels.CustomControls;
using Plugin.Segmented.Control;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.iOS;

namespace Headless
{
	public class Screen
	{
		readonly Application app;
		readonly TextWriter output;

		public Screen(Application app, TextWriter output = null)
		{
			this.app = app;
			this.output = output ?? Console.Out;
			HeadlessDispatcher.MakeCurrentThreadUiThread();
		}

		public Page TopPage => app.MainPage is NavigationPage nav ? nav.CurrentPage : app.MainPage;

		public void Run(TextReader input)
		{
			Settle();
			output.WriteLine(Render());
			string line;
			while ((line = input.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				if (line == "quit")
					break;
				output.WriteLine("> " + line);
				output.WriteLine(Execute(line));
			}
		}

		public string Execute(string command)
		{
			var parts = command.Split(new[] { ' ' }, 2);
			var arg = parts.Length > 1 ? parts[1].Trim() : "";
			string error = null;
			switch (parts[0])
			{
				case "tap": error = Tap(arg); break;
				case "type": error = Type(arg); break;
				case "draw": error = Draw(arg); break;
				case "back": Back(); break;
				case "wait": HeadlessDispatcher.RunFor(int.TryParse(arg, out var ms) ? ms : 500); break;
				default: error = "unknown command: " + parts[0]; break;
			}
			Settle();
			return (error == null ? "" : "! " + error + "\n") + Render();
		}

		public void Settle() => HeadlessDispatcher.RunUntilIdle(150);

		/// <summary>
		/// Unlike a finger, a tap finds its target by shown text or StyleId. Coordinates serve only
		/// to pick the topmost enabled button over that element's centre. A segmented control is
		/// switched by setting SelectedSegment directly, not through its native view.
		/// </summary>
		string Tap(string target)
		{
			var (text, number) = Numbered(target);
			var elements = Visible(TopPage).ToList();
			var segments = elements.OfType<SegmentedControl>().FirstOrDefault(s => s.IsEnabled && s.Children.Any(o => o.Text == text));
			if (segments != null)
			{
				segments.SelectedSegment = segments.Children.Select(o => o.Text).ToList().IndexOf(text);
				return null;
			}
			var touches = Shown(elements, text).Select(e => (object)TopmostButtonAt(elements, Centre(e)) ?? RowOf(e)).Where(o => o != null).Distinct().ToList();
			if (touches.Count == 0)
			{
				var rows = elements.OfType<ListView>().SelectMany(l => l.RealizedCells.Select((c, i) => (list: l, texts: Texts(c).ToList(), index: i))).ToList();
				var found = rows.Where(r => r.texts.Contains(text)).ToList();
				touches.AddRange((found.Count > 0 ? found : rows.Where(r => r.texts.Any(t => t.Contains(text)))).Select(r => (object)(r.list, r.index)));
			}
			if (touches.Count < number)
				return "nothing to tap: " + target;
			switch (touches[number - 1])
			{
				// On a device Pressed comes at touch down and Released and Clicked at lift; here
				// all three are sent at once with no time between.
				case Button b:
					b.SendPressed();
					b.SendReleased();
					b.SendClicked();
					break;
				case ImageButton ib:
					ib.SendClicked();
					break;
				case ValueTuple<ListView, int> row:
					row.Item1.NotifyRowTapped(row.Item2);
					break;
			}
			return null;
		}

		// "text @2": the second of the places that show the text (counted in screen order); "text" alone: the first.
		static (string text, int number) Numbered(string target)
		{
			var at = target.LastIndexOf(" @", StringComparison.Ordinal);
			return at > 0 && int.TryParse(target.Substring(at + 2), out var n) && n > 0 ? (target.Substring(0, at), n) : (target, 1);
		}

		// The visible elements named so or showing the text (whole, else in part), in screen order.
		static IEnumerable<VisualElement> Shown(List<VisualElement> elements, string text)
		{
			var whole = elements.Where(e => e.StyleId == text || Texts(e).Contains(text)).ToList();
			return whole.Count > 0 ? whole : elements.Where(e => Texts(e).Any(t => t.Contains(text)));
		}

		// A touch at the point lands on the last drawn enabled button that holds it.
		static VisualElement TopmostButtonAt(List<VisualElement> elements, (double x, double y) point) =>
			elements.Where(e => (e is Button || e is ImageButton) && Touchable(e) && Holds(AbsoluteBounds(e), point)).LastOrDefault();

		static bool Touchable(Element e)
		{
			for (; e != null; e = e.Parent)
				if (e is VisualElement v && (!v.IsEnabled || v.InputTransparent))
					return false;
			return true;
		}

		static Rectangle AbsoluteBounds(VisualElement e)
		{
			double x = 0, y = 0;
			for (Element p = e; p != null; p = p.Parent)
				if (p is VisualElement v)
				{
					x += v.X + v.TranslationX;
					y += v.Y + v.TranslationY;
				}
			return new Rectangle(x, y, e.Width, e.Height);
		}

		static (double x, double y) Centre(VisualElement e)
		{
			var bounds = AbsoluteBounds(e);
			return (bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
		}

		static bool Holds(Rectangle bounds, (double x, double y) point) =>
			point.x >= bounds.X && point.x <= bounds.X + bounds.Width && point.y >= bounds.Y && point.y <= bounds.Y + bounds.Height;

		static (ListView, int)? RowOf(Element e)
		{
			for (; e?.Parent != null; e = e.Parent)
				if (e is Cell cell && e.Parent is ListView list)
					return (list, list.RealizedCells.ToList().IndexOf(cell));
			return null;
		}

		// "type Name text" or "type Name @2 text": the second entry so named (or of that kind, such as Entry).
		string Type(string arg)
		{
			var parts = arg.Split(new[] { ' ' }, 2);
			var text = parts.Length > 1 ? parts[1] : "";
			var number = 1;
			var words = text.Split(new[] { ' ' }, 2);
			if (words[0].StartsWith("@") && int.TryParse(words[0].Substring(1), out var n) && n > 0)
				(number, text) = (n, words.Length > 1 ? words[1] : "");
			var inputs = Visible(TopPage).Where(e => (e is InputView || e is Slider) && e.IsEnabled).ToList();
			var named = inputs.Where(e => e.StyleId == parts[0]).Concat(inputs.Where(e => e.GetType().Name == parts[0])).ToList();
			var found = named.Count >= number ? named[number - 1] : null;
			if (found is Slider slider)
			{
				if (!double.TryParse(text, out var value))
					return "not a number: " + text;
				slider.Value = value;
				return null;
			}
			if (!(found is InputView input))
				return "no entry named " + parts[0];
			input.Focus();
			input.Text = text;
			(input as Entry)?.SendCompleted();
			return null;
		}

		// Each stroke goes to the drawing box's view as UIKit hands a finger's touches on: began at the first point, moved to each next one, ended at the last.
		string Draw(string arg)
		{
			var parts = arg.Split(new[] { ' ' }, 2);
			var visible = Visible(TopPage).ToList();
			var writeView = visible.Select(e => NameScope.GetNameScope(e)?.FindByName(parts[0])).OfType<VisualElement>().Where(visible.Contains).SelectMany(Visible).OfType<WriteViewModel>().FirstOrDefault();
			if (!(writeView != null && Platform.GetRenderer(writeView)?.NativeView is UIView view))
				return "nothing to draw on named " + parts[0];
			if (!Touchable(writeView))
				return "the drawing box takes no touches now: " + parts[0];
			NFloat x = 0, y = 0;
			for (var v = view; v != null; v = v.Superview)
			{
				x += v.Frame.X;
				y += v.Frame.Y;
			}
			// Real touches arrive over time, but here all of a stroke's events are delivered in
			// one pass, and the dispatcher settles only between strokes.
			foreach (var stroke in (parts.Length > 1 ? parts[1] : "").Split(';'))
			{
				var touches = stroke.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(o => new Cord(o))
					.Select(o => new NSSet(new UITouch(new CGPoint(x + o.x * view.Frame.Width / 1000, y + o.y * view.Frame.Height / 1000), UITouchType.Direct))).ToList();
				if (touches.Count == 0)
					continue;
				view.TouchesBegan(touches[0], new UIEvent());
				touches.Skip(1).ToList().ForEach(o => view.TouchesMoved(o, new UIEvent()));
				view.TouchesEnded(touches[touches.Count - 1], new UIEvent());
				Settle();
			}
			return null;
		}

		void Back()
		{
			if (TopPage != null && !TopPage.SendBackButtonPressed())
				TopPage.Navigation.PopAsync(false);
		}

		static IEnumerable<string> Texts(Element e)
		{
			switch (e)
			{
				case Button b: if (!string.IsNullOrEmpty(b.Text)) yield return b.Text; break;
				case ImageButton ib: if (ib.Source is FileImageSource f) yield return f.File; break;
				case Label l: var text = l.FormattedText?.ToString() ?? l.Text; if (!string.IsNullOrEmpty(text)) yield return text; break;
				case InputView i: if (!string.IsNullOrEmpty(i.Text)) yield return i.Text; break;
				case ViewCell vc: foreach (var t in Visible(vc.View).SelectMany(Texts)) yield return t; break;
				case TextCell tc: yield return tc.Text; if (!string.IsNullOrEmpty(tc.Detail)) yield return tc.Detail; break;
			}
		}

		static IEnumerable<VisualElement> Visible(Element e)
		{
			if (e is VisualElement v)
			{
				if (!v.IsVisible || v.Opacity <= 0)
					yield break;
				yield return v;
			}
			foreach (var child in Children(e))
				foreach (var d in Visible(child))
					yield return d;
		}

		static IEnumerable<Element> Children(Element e)
		{
			switch (e)
			{
				case ContentPage p: return One(p.Content);
				case ContentView c: return One(c.Content);
				case ScrollView s: return One(s.Content);
				case Layout<View> l: return l.Children;
				case ListView lv: return lv.RealizedCells.OfType<ViewCell>().Select(c => c.View).Where(v => v != null);
				default: return Enumerable.Empty<Element>();
			}
		}

		static IEnumerable<Element> One(Element e) => e == null ? Enumerable.Empty<Element>() : new[] { e };

		public string Render()
		{
			var page = TopPage;
			if (page == null)
				return "(no page)";
			var lines = new List<string> { $"== {page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\"")} ==" };
			Render(page, lines);
			return string.Join("\n", lines);
		}

		static void Render(Element e, List<string> lines)
		{
			if (e is VisualElement v && (!v.IsVisible || v.Opacity <= 0))
				return;
			if (e is ListView list)
			{
				lines.Add($"ListView{Name(e)}");
				var cells = list.RealizedCells;
				for (var i = 0; i < cells.Count; i++)
					lines.Add($"  [{i}] " + string.Join(" | ", Texts(cells[i])));
				return;
			}
			if (e is Slider slider)
			{
				lines.Add($"Slider{Name(e)}: {slider.Value} (0 - {slider.Maximum})");
				return;
			}
			if (e is SegmentedControl segments)
			{
				lines.Add($"SegmentedControl{Name(e)}: " + string.Join(" ", segments.Children.Select((o, i) => (i == segments.SelectedSegment ? "[x]" : "[ ]") + " \"" + o.Text + "\"")));
				return;
			}
			var texts = Texts(e).ToList();
			if (texts.Count > 0 || e is Entry || e is Editor || e is CheckBox)
			{
				var state = e is VisualElement ve && !ve.IsEnabled ? " (disabled)" : "";
				var check = e is CheckBox cb ? (cb.IsChecked ? " [x]" : " [ ]") : "";
				lines.Add($"{e.GetType().Name}{Name(e)}{check}{state}: " + string.Join(" ", texts.Select(t => "\"" + t.Replace("\n", "\\n") + "\"")));
			}
			foreach (var child in Children(e))
				Render(child, lines);
		}

		static string Name(Element e) => string.IsNullOrEmpty(e.StyleId) ? "" : " #" + e.StyleId;
	}
}
