/*
 * Drives the app end to end through the text screen that Phone returns. Each test starts the app
 * with the portal's address, finds an element by its bracketed number, types or taps, then checks
 * three things: the screen text, the local database through DatabaseBuilder, and what the portal
 * recorded in Users, Opinions and Suggestions. The constructor gives each test a fresh HOME, so
 * the database starts empty, and Dispose stops the portal. Parallel runs are turned off because
 * HOME, Application.Current and Phone are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Firebase.Iid;
using MELVAVAN;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs as a user runs them: each test is a new install (its own HOME) with its own portal
/// stand-in, and the app starts through MainActivity on the phone stand-in.
/// </summary>
public class JobsTests : IDisposable
{
	/// <summary>
	/// Port 0 asks for any free port, and Start reads the bound address back from App.Urls.
	/// </summary>
	Portal portal = new Portal("http://127.0.0.1:0");

	public JobsTests()
	{
		// xUnit builds a new instance for each test, so every test begins as a new install with no
		// stored member.
		Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
	}

	public void Dispose()
	{
		StopPortal();
	}

	/// <summary>
	/// Off the phone's main thread, which waits here and so can't run what the stop posts to it.
	/// </summary>
	void StopPortal()
	{
		Task.Run(() => portal.App.StopAsync()).Wait();
	}

	void Start()
	{
		// Tests call this again to relaunch the app, which reads the database afresh and picks its
		// first page from it.
		Phone.Start(portal.App.Urls.First());
	}

	/// <summary>
	/// Taps the numbered element on the first line of the screen that holds the text.
	/// </summary>
	static void Tap(string text)
	{
		Phone.Do("tap " + Number(text));
	}

	static void Type(string text, string value)
	{
		Phone.Do("type " + Number(text) + " " + value);
	}

	static string Number(string text)
	{
		var screen = Phone.Screen();
		// A line such as "[7] button Register" gives "7" for the text "button Register". Elements
		// shown without a bracketed number never match, so disabled controls fail the assertion
		// instead of being tapped.
		var match = Regex.Match(screen, @"\[(\d+)\] [^\n]*" + Regex.Escape(text));
		Assert.True(match.Success, text + " is not on the screen:\n" + screen);
		return match.Groups[1].Value;
	}

	static Page Shown(Page page)
	{
		// Unwraps navigation and master-detail containers recursively. A NavigationPage whose
		// current page is UserRegister yields UserRegister.
		return page is NavigationPage navigation ? Shown(navigation.CurrentPage) : page is MasterDetailPage master ? Shown(master.Detail) : page;
	}

	void Register(string name, string mobile)
	{
		Start();
		Type("entry (Name)", name);
		Type("entry (Email)", name + "@example.org");
		Type("entry (Mobile)", mobile);
		Type("entry (City)", "Patna");
		Type("entry (State)", "Bihar");
		Type("entry (Nationality)", "Indian");
		Tap("button Register");
	}

	void RegisterAndAccept(string name)
	{
		Register(name, "5550001111");
		// Ticks the unticked checkbox on the terms page, which makes Next tappable.
		Tap("[ ]");
		Tap("button Next");
	}

	[Fact]
	public void Start_OpensRegisterOnNewInstall_TermsBeforeAcceptance_RootPageAfter()
	{
		Start();
		Assert.IsType<UserRegister>(Shown(Application.Current.MainPage));

		// A stored member who has not accepted the terms is sent to TermsCondition on the next
		// start.
		DatabaseBuilder.SaveRegisterInfo(new Users { UserName = "Ravi", JallatixRegistrationNo = "1001" });
		Start();
		Assert.IsType<TermsCondition>(Application.Current.MainPage);

		DatabaseBuilder.UpdateLoginInfo("true");
		Start();
		Assert.IsType<RootPage>(Application.Current.MainPage);
	}

	[Fact]
	public void Register_StoresTheMemberUnderThePortalsNumber_AndOpensTheTerms()
	{
		Register("Ravi", "5550001111");

		var member = DatabaseBuilder.GetLogedinInfo();
		// The registration number is the one the portal issued, not anything typed on the form.
		Assert.Equal((string)portal.Users.Single()["JallatixRegistrationNo"], member.JallatixRegistrationNo);
		Assert.Equal(new[] { "Ravi", "Ravi@example.org", "5550001111", "Patna", "Bihar", "Indian" }, new[] { member.UserName, member.EmailID, member.ContactNo1, member.City, member.State, member.Nationality });
		Assert.IsType<TermsCondition>(Shown(Application.Current.MainPage));
	}

	[Fact]
	public void Register_WithoutNameOrWithThePortalDown_AlertsAndStoresNothing()
	{
		// The empty name is rejected in the app, so neither the portal nor the database receives
		// anything.
		Register("", "5550001111");
		Assert.Contains("* alert: Please enter Name and Mobile", Phone.Screen());
		Assert.Empty(portal.Users);
		Assert.Null(DatabaseBuilder.GetLogedinInfo());

		// The form is still on screen, so only the name needs typing before the failing request.
		StopPortal();
		Type("entry (Name)", "Ravi");
		Tap("button Register");
		Assert.Contains("* alert: Error: ", Phone.Screen());
		Assert.Null(DatabaseBuilder.GetLogedinInfo());
		Assert.IsType<UserRegister>(Shown(Application.Current.MainPage));
	}

	[Fact]
	public void Terms_NextStaysDisabledUntilTicked_AndAcceptingOpensRootPageOnEveryStart()
	{
		Register("Ravi", "5550001111");
		var screen = Phone.Screen();
		Assert.Contains("सदस्यता के नियम\n1. ", screen);
		Assert.Contains("button Next (disabled)", screen);
		// While disabled, Next has no bracketed number and so cannot be tapped.
		Assert.DoesNotMatch(@"\[\d+\] button Next", screen);

		Tap("[ ]");
		Tap("button Next");
		Assert.IsType<RootPage>(Application.Current.MainPage);
		Assert.Equal("true", DatabaseBuilder.GetLogedinInfo().AcceptTermsConditions);

		Start();
		Assert.IsType<RootPage>(Application.Current.MainPage);
	}

	[Fact]
	public void Home_ShowsTheSixTabsAndName_MenuShowsTheNumberOpensAddressesAndAFreshHome()
	{
		RegisterAndAccept("Ravi");
		var screen = Phone.Screen();
		Assert.Contains("== Ravi ==", screen);
		// The tabs must appear exactly in this order, and there must be six of them.
		Assert.Equal(new[] { "संदेश", "परिचर्चा", "मदद", "सुझाव", "शिकायत", "नोटिस" }, Regex.Matches(screen, @"\] tab (\S+)").Select(m => m.Groups[1].Value));

		Phone.Do("menu");
		// The first member registered on a fresh portal is expected to receive number 1001.
		Assert.Contains("\n1001\n", Phone.Screen());
		Tap("row: भारत : एक परिचय");
		Assert.Contains("* browser opens http://portal.example/Home/India_1st_JALLATIX_INDIAN_SANSAD/", Phone.Screen());

		var root = (RootPage)Application.Current.MainPage;
		var home = root.Detail;
		Phone.Do("menu");
		Tap("row: वैशाली डायरी");
		// Choosing the menu row replaces Detail with a new page instance instead of reusing the
		// old one.
		Assert.NotSame(home, root.Detail);
		Assert.IsType<JALLATIXHomePage>(Shown(root.Detail));
	}

	[Fact]
	public void Discussion_ShowsTheQuestion_AndASentOpinionComesBackLastWithTheMembersNumber()
	{
		// Seeds another member's opinion, so the one sent here must show up after it.
		portal.Opinions.Add(new System.Text.Json.Nodes.JsonObject { ["QuestionID"] = 1, ["JallatixRegistrationNo"] = "0999", ["PublicOpinion"] = "Sadak" });
		RegisterAndAccept("Ravi");
		Tap("tab परिचर्चा");
		Type("entry ()", "Pani");
		Tap("button send");

		var screen = Phone.Screen();
		Assert.Contains("आपके शहर की सबसे बड़ी समस्या क्या है?", screen);
		Assert.Matches(@"row: 0999 \| Sadak\n\[\d+\] row: 1001 \| Pani\n", screen);
		Assert.Contains("entry (): \n", screen);
	}

	[Fact]
	public void Message_SendsThroughOpinionSubmit_AndAnEmptyOpinionOnlyAlerts()
	{
		RegisterAndAccept("Ravi");
		Tap("button भेजे");
		Assert.Contains("* alert: Please enter your opinion", Phone.Screen());
		// An empty opinion only raises an alert and never reaches the portal.
		Assert.Empty(portal.Opinions);

		Type("editor:", "Bijli");
		Tap("button भेजे");
		Assert.Contains("row: Bijli | 1001\n", Phone.Screen());
		Assert.Equal("1001", (string)portal.Opinions.Single()["JallatixRegistrationNo"]);
	}

	[Fact]
	public void Suggestion_ReachesThePortalWithTypeTextAndNumber_AndClearsTheFields()
	{
		RegisterAndAccept("Ravi");
		Tap("tab सुझाव");
		Type("entry (Help Type)", "Shiksha");
		Type("editor:", "Naya school");
		Tap("button भेजे");

		var suggestion = portal.Suggestions.Single();
		Assert.Equal(new[] { "Shiksha", "Naya school", "1001" }, new[] { (string)suggestion["SuggestionType"], (string)suggestion["SuggestionText"], (string)suggestion["JallatixRegistrationNo"] });
		var screen = Phone.Screen();
		Assert.Contains("* alert: Thank you", screen);
		Assert.Contains("entry (Help Type): \n", screen);
		Tap("image File: quabevik");
		Assert.Contains("* browser opens http://www.devstudio.example/", Phone.Screen());
	}

	[Fact]
	public void SettingsPopup_OpensFromTheToolbar_ClosesOnTheToolbarOrThePage()
	{
		RegisterAndAccept("Ravi");
		// Repeats the same popup checks on each tab that carries the toolbar.
		foreach (var tab in new[] { "सुझाव", "शिकायत", "नोटिस" })
		{
			Tap("tab " + tab);
			Tap("toolbar Invite");
			Assert.Contains("-- popup --\n[", Phone.Screen());
			Tap("button Log Out");
			// Log Out shows the loading indicator and hides it again.
			Assert.Contains("* loading shown\n* loading hidden\n", Phone.Screen());
			Tap("(the page)");
			Assert.DoesNotContain("-- popup --", Phone.Screen());
			// A second tap on Invite closes the popup that the first tap opened.
			Tap("toolbar Invite");
			Tap("toolbar Invite");
			Assert.DoesNotContain("-- popup --", Phone.Screen());
		}
	}

	[Fact]
	public void Push_StoresTheTokenTheStandInIssued_OneRowOverStarts()
	{
		Start();
		Assert.Contains("* push: subscribed to topic all", Phone.Screen());
		Start();
		// The second start reuses the stored row instead of adding another.
		Assert.Equal(FirebaseInstanceId.Instance.Token, DatabaseBuilder.GetPushNotificationInfo().ResistrationToken);
		Assert.Single(DatabaseBuilder.GetDbConnection().Table<PushNotificationModel>().ToList());
	}

	[Fact]
	public void RefreshData_ListsTheRegisteredMembers()
	{
		Register("Ravi", "5550001111");
		// A new HOME is a second install against the same portal, so the numbering continues to
		// 1002.
		Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
		Register("Sita", "5550002222");

		// Reads the members back from the portal outside the phone's main thread, the same way
		// StopPortal does.
		var users = Task.Run(() => new RestService().RefreshDataAsync()).Result;
		Assert.Equal(new[] { "1001 Ravi", "1002 Sita" }, users.Select(u => u.JallatixRegistrationNo + " " + u.UserName));
	}
}
