// Stand-in for the phone, which can't be had here: it starts MainActivity as Android does, prints
// what the screen shows and takes a user's typing and taps, one command a line on standard input:
//   type N text   types text into entry or editor N
//   tap N         taps element N: a button, toolbar item, tappable view, list row, check box or tab
//   menu          opens or closes the side menu
//   back          goes back
// Usage: Device <portal address, e.g. http://127.0.0.1:5080> [MessageText [MID]]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.OS;
using MELVAVAN;
using MELVAVAN.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

public static class Phone
{
	static List<Action<string>> controls = new List<Action<string>>();
	static StringBuilder screen;

	public static void Main(string[] args)
	{
		Start(args[0], args.Skip(1).ToArray());
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Do(line);
			Console.Write(Screen());
		}
	}

	/// <summary>
	/// Starts MainActivity with the given extras (MessageText, MID), its portal at the address.
	/// </summary>
	public static void Start(string portal, params string[] extras)
	{
		Constants.RestUrl = portal.TrimEnd('/') + "/api/{0}";
		var intent = new Intent();
		if (extras.Length > 0)
		{
			intent.Extras = new Bundle();
			intent.Extras.PutString("MessageText", extras[0]);
			intent.Extras.PutString("MID", extras.ElementAtOrDefault(1));
		}
		var activity = new MainActivity { Intent = intent };
		activity.PerformCreate(null);
		activity.PerformStart();
		PhoneServices.Instance.RunUntilIdle();
	}

	/// <summary>
	/// Runs one command, and all that it starts, on the main thread.
	/// </summary>
	public static void Do(string command)
	{
		var words = command.Trim().Split(new[] { ' ' }, 3);
		var main = Application.Current.MainPage;
		int number;
		if (words[0] == "menu" && main is MasterDetailPage master)
		{
			master.IsPresented = !master.IsPresented;
		}
		else if (words[0] == "back" && (main is MasterDetailPage root ? root.Detail : main) is NavigationPage navigation)
		{
			navigation.PopAsync();
		}
		else if ((words[0] == "tap" || words[0] == "type") && words.Length > 1 && int.TryParse(words[1], out number) && number > 0 && number <= controls.Count)
		{
			controls[number - 1](words.ElementAtOrDefault(2));
		}
		else
		{
			PhoneServices.Show("unknown command: " + command);
		}
		PhoneServices.Instance.RunUntilIdle();
	}

	/// <summary>
	/// The screen: the page, then the lines shown since the last screen. Numbers what can be
	/// typed into or tapped.
	/// </summary>
	public static string Screen()
	{
		controls.Clear();
		screen = new StringBuilder();
		Render(Application.Current.MainPage);
		lock (PhoneServices.Shown)
		{
			PhoneServices.Shown.ForEach(line => screen.AppendLine("* " + line));
			PhoneServices.Shown.Clear();
		}
		return screen.AppendLine().ToString();
	}

	static void Line(string text, Action<string> control = null)
	{
		if (control != null)
		{
			controls.Add(control);
			text = "[" + controls.Count + "] " + text;
		}
		screen.AppendLine(text);
	}

	static void Render(Element element)
	{
		// A view sized 0 by 0 is there but can't be seen.
		if (element is VisualElement visual && (!visual.IsVisible || visual.WidthRequest == 0 && visual.HeightRequest == 0))
		{
			return;
		}
		var view = element as View;
		var taps = view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
		Action<string> tap = null;
		if (view != null && view.IsEnabled && taps.Count > 0)
		{
			tap = text => taps.ForEach(t => t.SendTapped(view));
		}
		switch (element)
		{
			case MasterDetailPage master:
				if (master.IsPresented)
				{
					Line("-- menu --");
					Render(master.Master);
					Line("-- end of menu --");
				}
				Render(master.Detail);
				break;
			case NavigationPage navigation:
				Render(navigation.CurrentPage);
				break;
			case TabbedPage tabs:
				Line("== " + tabs.Title + " ==");
				foreach (var page in tabs.Children)
				{
					Line("tab " + page.Title + (page == tabs.CurrentPage ? " (current)" : ""), text => tabs.CurrentPage = page);
				}
				Render(tabs.CurrentPage);
				break;
			case ContentPage content:
				Line("== " + content.Title + " ==");
				foreach (var item in content.ToolbarItems)
				{
					Line("toolbar " + item.Text + " (" + item.IconImageSource + ")", text => ((IMenuItemController)item).Activate());
				}
				Render(content.Content);
				break;
			case Label label:
				Line(label.Text, tap);
				break;
			case Entry entry:
				Line("entry (" + entry.Placeholder + "): " + entry.Text, text => entry.Text = text);
				break;
			case Editor editor:
				Line("editor: " + editor.Text, text => editor.Text = text);
				break;
			case Button button:
				Line("button " + button.Text + (button.IsEnabled ? "" : " (disabled)"), button.IsEnabled ? text => ((IButtonController)button).SendClicked() : (Action<string>)null);
				break;
			case CheckBox check:
				Line(check.IsChecked ? "[x]" : "[ ]", text => check.IsChecked = !check.IsChecked);
				break;
			case Image image:
				if (tap != null)
				{
					Line("image " + image.Source, tap);
				}
				break;
			case ListView list:
				if (list.Header is View header)
				{
					Render(header);
				}
				foreach (var item in (list.ItemsSource as IEnumerable) ?? new object[0])
				{
					var cell = (ViewCell)list.ItemTemplate.CreateContent();
					cell.BindingContext = item;
					Line("row: " + string.Join(" | ", Labels(cell.View)), text => list.SelectedItem = item);
				}
				break;
			case PopupLayout popup:
				Line("(the page)", tap);
				Render(popup.Content);
				foreach (var child in popup.Children.Where(child => child != popup.Content))
				{
					Line("-- popup --");
					Render(child);
					Line("-- end of popup --");
				}
				break;
			default:
				if (tap != null)
				{
					Line("(tap " + element.GetType().Name + ")", tap);
				}
				foreach (var child in ((IElementController)element).LogicalChildren)
				{
					Render(child);
				}
				break;
		}
	}

	static IEnumerable<string> Labels(Element element)
	{
		var texts = ((IElementController)element).LogicalChildren.SelectMany(Labels);
		return element is Label label ? texts.Prepend(label.Text) : texts;
	}
}
