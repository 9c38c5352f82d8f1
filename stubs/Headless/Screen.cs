// Stand-in for the phone's screen: prints the top page's visible tree as text and takes typed touches (tap, type, draw, back, wait, quit), one command a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using J5.Model;
using J5.ViewModels.CustomControls;
using Plugin.Segmented.Control;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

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
				case "wait": Thread.Sleep(int.TryParse(arg, out var ms) ? ms : 500); break;
				default: error = "unknown command: " + parts[0]; break;
			}
			Settle();
			return (error == null ? "" : "! " + error + "\n") + Render();
		}

		public void Settle() => HeadlessDispatcher.RunUntilIdle(150);

		string Tap(string target)
		{
			var elements = Visible(TopPage).ToList();
			var segments = elements.OfType<SegmentedControl>().FirstOrDefault(s => s.IsEnabled && s.Children.Any(o => o.Text == target));
			if (segments != null)
			{
				segments.SelectedSegment = segments.Children.Select(o => o.Text).ToList().IndexOf(target);
				return null;
			}
			var button = Find(elements.Where(e => e is Button || e is ImageButton), target);
			if (button is Button b)
				b.SendClicked();
			else if (button is ImageButton ib)
				ib.SendClicked();
			else
			{
				var rows = elements.OfType<ListView>().SelectMany(l => l.RealizedCells.Select((c, i) => (list: l, texts: Texts(c).ToList(), index: i))).ToList();
				var row = rows.FirstOrDefault(r => r.texts.Contains(target));
				if (row.list == null)
					row = rows.FirstOrDefault(r => r.texts.Any(t => t.Contains(target)));
				if (row.list == null)
					return "nothing to tap: " + target;
				row.list.NotifyRowTapped(row.index);
			}
			return null;
		}

		string Type(string arg)
		{
			var parts = arg.Split(new[] { ' ' }, 2);
			var inputs = Visible(TopPage).Where(e => e is InputView).ToList();
			if (!((Find(inputs, parts[0]) ?? inputs.FirstOrDefault(e => e.GetType().Name == parts[0])) is InputView input))
				return "no entry named " + parts[0];
			input.Focus();
			input.Text = parts.Length > 1 ? parts[1] : "";
			(input as Entry)?.SendCompleted();
			return null;
		}

		string Draw(string arg)
		{
			var parts = arg.Split(new[] { ' ' }, 2);
			var visible = Visible(TopPage).ToList();
			var writeView = visible.Select(e => NameScope.GetNameScope(e)?.FindByName(parts[0])).OfType<VisualElement>().Where(visible.Contains).SelectMany(Visible).OfType<WriteViewModel>().FirstOrDefault();
			if (writeView == null)
				return "nothing to draw on named " + parts[0];
			foreach (var stroke in (parts.Length > 1 ? parts[1] : "").Split(';'))
			{
				var cords = stroke.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(o => new Cord(o)).ToList();
				if (cords.Count == 0)
					continue;
				writeView.CheckTouchDown(cords[0]);
				cords.Skip(1).ToList().ForEach(o => writeView.CheckTouchMove(o));
				writeView.CheckTouchEnd(cords[cords.Count - 1]);
				Settle();
			}
			return null;
		}

		void Back()
		{
			if (TopPage != null && !TopPage.SendBackButtonPressed())
				TopPage.Navigation.PopAsync(false);
		}

		static VisualElement Find(IEnumerable<VisualElement> candidates, string target)
		{
			var list = candidates.Where(e => e.IsEnabled).ToList();
			return list.FirstOrDefault(e => e.StyleId == target)
				?? list.FirstOrDefault(e => Texts(e).Any(t => t == target))
				?? list.FirstOrDefault(e => Texts(e).Any(t => t.Contains(target)));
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
