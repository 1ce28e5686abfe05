// Stand-in for the foundation's web portal, which can't be had here: its web API on the given
// loopback address, with the data in memory and today's question read from question.json.
// Usage: Portal <address, e.g. http://127.0.0.1:5080>; the app's Constants.RestUrl is <address>/api/{0}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public class Portal
{
	public readonly List<JsonObject> Users = new List<JsonObject>();
	public readonly List<JsonObject> Opinions = new List<JsonObject>();
	public readonly List<JsonObject> Suggestions = new List<JsonObject>();
	public readonly WebApplication App;

	public static void Main(string[] args)
	{
		new Portal(args[0]).App.WaitForShutdown();
	}

	public Portal(string address)
	{
		var question = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "question.json")));
		var builder = WebApplication.CreateBuilder();
		builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
		App = builder.Build();
		App.Urls.Add(address);

		App.MapGet("/api/users", () => Users);
		App.MapPost("/api/users", (JsonObject user) =>
		{
			user["JallatixRegistrationNo"] = (1001 + Users.Count).ToString();
			Users.Add(user);
			return user;
		});

		App.MapGet("/api/question", () => question);
		App.MapGet("/api/opinions/{questionId}", (int questionId) => Opinions.Where(o => (int)o["QuestionID"] == questionId));
		App.MapPost("/api/opinions", (JsonObject opinion) =>
		{
			Opinions.Add(opinion);
			return opinion;
		});

		App.MapPost("/api/suggestions", (JsonObject suggestion) =>
		{
			Suggestions.Add(suggestion);
			Console.WriteLine("suggestion received: " + suggestion.ToJsonString());
			return suggestion;
		});
		App.Start();
	}
}
