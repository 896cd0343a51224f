// Stands in for Google's Calendar server (Calendar API v3: calendar list; events list, get, insert,
// update, delete; the connectivity probe at "/") and for the product's outside services: FreshDesk
// tickets, exception telemetry, the licence server (always refuses), the startup/update server with
// its downloads, and Trello cards.
// Usage: StubServer <port> <data.json>. Listens on http://127.0.0.1:<port> only. All state lives in
// the JSON data file: read at start, written back after every change.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using NodaTime;

if (args.Length < 2)
{
	Console.Error.WriteLine("Usage: StubServer <port> <data.json>");
	return 1;
}

string dataPath = Path.GetFullPath(args[1]);
var data = JsonNode.Parse(File.ReadAllText(dataPath)).AsObject();
var gate = new object();
var inv = CultureInfo.InvariantCulture;
var fileOptions = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
var wireOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
string[] roles = { "freeBusyReader", "reader", "writer", "owner" };
long etagSeq = DateTime.UtcNow.Ticks;

var builder = WebApplication.CreateBuilder();
builder.WebHost.UseUrls($"http://127.0.0.1:{args[0]}");
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();

// ---- Google Calendar API v3 ----

app.MapMethods("/", new[] { "GET", "HEAD" }, () => Results.Text("OK"));

// No route here checks an Authorization header. Google's Calendar API refuses calls that lack an
// OAuth token, while this stub answers all of them.
app.MapGet("/calendar/v3/users/me/calendarList", (HttpRequest req) =>
{
	lock (gate)
	{
		string minRole = req.Query["minAccessRole"];
		int rank = string.IsNullOrEmpty(minRole) ? 0 : Array.IndexOf(roles, minRole);
		if (rank < 0)
			return Error(400, "invalid", "Invalid value for: minAccessRole");
		var items = List("calendars").Where(c => Array.IndexOf(roles, (string)c["accessRole"]) >= rank).Select(c =>
		{
			var entry = new JsonObject { ["kind"] = "calendar#calendarListEntry" };
			foreach (var field in c.AsObject())
				entry[field.Key] = field.Value?.DeepClone();
			return entry;
		}).ToList();
		return Json(Page(new JsonObject { ["kind"] = "calendar#calendarList" }, items, req, 100, 250));
	}
});

app.MapGet("/calendar/v3/calendars/{calendarId}/events", (string calendarId, HttpRequest req) =>
{
	lock (gate)
	{
		var cal = FindCalendar(calendarId);
		if (cal == null)
			return NotFound();
		var query = req.Query;
		if (!TryTime(query["timeMin"], out var min) || !TryTime(query["timeMax"], out var max))
			return Error(400, "badRequest", "Bad Request");
		bool single = query["singleEvents"] == "true", byStart = query["orderBy"] == "startTime";
		if (byStart && !single)
			return Error(400, "invalid", "The requested ordering is not available for the particular query.");
		string tz = (string)cal["timeZone"];
		var events = Events(cal).Select(e => e.AsObject()).ToList();
		var stored = events.Select(e => (string)e["id"]).ToHashSet();
		var items = new List<JsonObject>();
		// Cancelled events are left out whatever the query says, and showDeleted, syncToken and
		// updatedMin are ignored. Google lists cancelled events when showDeleted=true and returns
		// a nextSyncToken on the last page; this stub never does either.
		foreach (var e in events.Where(e => (string)e["status"] != "cancelled"))
		{
			if (e["recurrence"] == null)
			{
				if (InRange(e, tz, min, max))
					items.Add(e);
			}
			else if (single)
				items.AddRange(Instances(e, cal, max, stored).Where(i => InRange(i, tz, min, max)));
			else if (Instances(e, cal, max, stored).Any(i => InRange(i, tz, min, max)))
				items.Add(e);
		}
		// Only summary, description and location are searched, and every space-separated word must
		// match case-insensitively. Google's q also searches attendee and organizer names and
		// emails.
		items = items.Where(e => Matches(e, query["q"])).ToList();
		if (byStart)
			items = items.OrderBy(e => ToUtc(e["start"], tz)).ToList();
		var result = new JsonObject
		{
			["kind"] = "calendar#events",
			["summary"] = cal["summary"]?.DeepClone(),
			["updated"] = Now(),
			["timeZone"] = tz,
			["accessRole"] = cal["accessRole"]?.DeepClone(),
			["defaultReminders"] = cal["defaultReminders"]?.DeepClone() ?? new JsonArray(),
		};
		return Json(Page(result, items, req, 250, 2500));
	}
});

app.MapGet("/calendar/v3/calendars/{calendarId}/events/{eventId}", (string calendarId, string eventId) =>
{
	lock (gate)
	{
		var cal = FindCalendar(calendarId);
		var e = cal == null ? null : Find(cal, eventId);
		return e == null ? NotFound() : Json(e.DeepClone());
	}
});

app.MapPost("/calendar/v3/calendars/{calendarId}/events", async (string calendarId, HttpRequest req) =>
{
	var body = await ReadObject(req);
	lock (gate)
	{
		var cal = FindCalendar(calendarId);
		if (cal == null)
			return NotFound();
		if (!CanWrite(cal))
			return Forbidden();
		if (body?["start"] == null || body["end"] == null)
			return Error(400, "required", "Missing start or end time.");
		string id = (string)body["id"];
		// Any non-empty id is accepted. Google answers 400 to ids that are not 5 to 1024
		// characters of lowercase a–v and digits.
		if (string.IsNullOrEmpty(id))
			id = Guid.NewGuid().ToString("N");
		else if (Find(cal, id) != null)
			return Error(409, "duplicate", "The requested identifier already exists.");
		body["id"] = id;
		if (string.IsNullOrEmpty((string)body["iCalUID"]))
			body["iCalUID"] = id + "@google.com";
		body["created"] = Now();
		Touch(body, req, null);
		Events(cal).Add(body);
		Save();
		return Json(body.DeepClone());
	}
});

app.MapPut("/calendar/v3/calendars/{calendarId}/events/{eventId}", async (string calendarId, string eventId, HttpRequest req) =>
{
	var body = await ReadObject(req);
	lock (gate)
	{
		var cal = FindCalendar(calendarId);
		var old = cal == null ? null : Find(cal, eventId);
		if (old == null)
			return NotFound();
		if (!CanWrite(cal))
			return Forbidden();
		if (Stale(req, old))
			return Error(412, "conditionNotMet", "Precondition Failed");
		if (body?["start"] == null || body["end"] == null)
			return Error(400, "required", "Missing start or end time.");
		body["id"] = eventId;
		foreach (var key in new[] { "created", "iCalUID", "recurringEventId", "originalStartTime" })
			if (old[key] != null)
				body[key] = old[key].DeepClone();
		if (!string.IsNullOrEmpty((string)old["recurringEventId"]))
			body.Remove("recurrence");
		Touch(body, req, old);
		// An instance of a recurring event is stored from now on as that instance's exception.
		var events = Events(cal);
		int index = events.ToList().FindIndex(e => (string)e["id"] == eventId);
		if (index < 0)
			events.Add(body);
		else
			events[index] = body;
		Save();
		return Json(body.DeepClone());
	}
});

app.MapDelete("/calendar/v3/calendars/{calendarId}/events/{eventId}", (string calendarId, string eventId, HttpRequest req) =>
{
	lock (gate)
	{
		var cal = FindCalendar(calendarId);
		var old = cal == null ? null : Find(cal, eventId);
		if (old == null)
			return NotFound();
		if ((string)old["status"] == "cancelled")
			return Error(410, "deleted", "Resource has been deleted");
		if (!CanWrite(cal))
			return Forbidden();
		if (Stale(req, old))
			return Error(412, "conditionNotMet", "Precondition Failed");
		// As at Google, a deleted event stays, cancelled (GET still returns it; lists leave it out).
		// A series goes with its exceptions; one instance is kept as a cancelled exception.
		var events = Events(cal);
		bool instance = !string.IsNullOrEmpty((string)old["recurringEventId"]);
		foreach (var e in events.Where(e => (string)e["recurringEventId"] == eventId || (instance && (string)e["id"] == eventId)).ToList())
			events.Remove(e);
		if (!instance)
		{
			old["status"] = "cancelled";
			old["etag"] = NewEtag();
		}
		else
			events.Add(new JsonObject
			{
				["kind"] = "calendar#event",
				["etag"] = NewEtag(),
				["id"] = eventId,
				["status"] = "cancelled",
				["recurringEventId"] = old["recurringEventId"].DeepClone(),
				["originalStartTime"] = old["originalStartTime"]?.DeepClone(),
			});
		Save();
		return Results.NoContent();
	}
});

// ---- The product's outside services ----

app.MapPost("/api/v2/tickets", async (HttpRequest req) =>
{
	// Freshdesk's ticket API also takes JSON bodies and needs an API key. This stub takes only
	// form posts, checks no key and answers with the id alone rather than the whole ticket.
	if (!req.HasFormContentType)
		return Error(400, "invalid_content_type", "Content-Type must be multipart/form-data");
	var form = await req.ReadFormAsync();
	var ticket = new JsonObject { ["id"] = 0 };
	foreach (var key in new[] { "name", "email", "subject", "description", "status", "priority", "type" })
		if (form.ContainsKey(key))
			ticket[key] = form[key].ToString();
	var attachments = new JsonArray();
	foreach (var file in form.Files.GetFiles("attachments[]"))
	{
		using var buffer = new MemoryStream();
		await file.CopyToAsync(buffer);
		attachments.Add(new JsonObject { ["name"] = file.FileName, ["contentType"] = file.ContentType, ["content"] = Convert.ToBase64String(buffer.ToArray()) });
	}
	ticket["attachments"] = attachments;
	lock (gate)
	{
		var tickets = List("tickets");
		int id = tickets.Select(t => (int?)t["id"] ?? 0).DefaultIfEmpty(0).Max() + 1;
		ticket["id"] = id;
		ticket["createdAt"] = Now();
		tickets.Add(ticket);
		Save();
		return Json(new JsonObject { ["id"] = id }, 201);
	}
});

app.MapPost("/macros/s/{scriptId}/exec", async (string scriptId, HttpRequest req) =>
{
	string text = await new StreamReader(req.Body).ReadToEndAsync();
	JsonNode body;
	try
	{
		body = JsonNode.Parse(text);
	}
	catch (JsonException)
	{
		body = text;
	}
	lock (gate)
	{
		List("telemetry").Add(new JsonObject { ["scriptId"] = scriptId, ["receivedAt"] = Now(), ["body"] = body });
		Save();
	}
	// The reply is always this fixed object, whatever the Apps Script itself would return.
	return Json(new JsonObject { ["result"] = "success" });
});

app.MapPost("/api/license", () => Json(new JsonObject { ["valid"] = false, ["message"] = "License key not recognised" }, 403));

app.MapGet("/api/startup", () =>
{
	lock (gate)
		return Json(new JsonObject
		{
			["latestVersion"] = data["latestVersion"]?.DeepClone(),
			["downloadUrl"] = data["downloadUrl"]?.DeepClone(),
			["announcement"] = data["announcement"]?.DeepClone(),
		});
});

app.MapGet("/downloads/{file}", (string file) =>
{
	lock (gate)
	{
		var download = List("downloads").FirstOrDefault(d => (string)d["name"] == file);
		return download == null ? Results.NotFound() : Results.File(Convert.FromBase64String((string)download["content"]), "application/octet-stream", file);
	}
});

app.MapPost("/1/cards", async (HttpRequest req) =>
{
	// No Trello key or token is checked, and the reply holds only the fields stored here, not a
	// full card.
	var form = await req.ReadFormAsync();
	var card = new JsonObject { ["id"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(12)).ToLowerInvariant() };
	foreach (var key in new[] { "name", "desc", "idList" })
		if (form.ContainsKey(key))
			card[key] = form[key].ToString();
	card["createdAt"] = Now();
	lock (gate)
	{
		List("cards").Add(card);
		Save();
		return Json(card.DeepClone());
	}
});

app.Run();
return 0;

// ---- Helpers (callers hold the lock) ----

void Save()
{
	File.WriteAllText(dataPath + ".tmp", data.ToJsonString(fileOptions));
	File.Move(dataPath + ".tmp", dataPath, true);
}

IResult Json(JsonNode node, int status = 200) => Results.Content(node.ToJsonString(wireOptions), "application/json", Encoding.UTF8, status);

IResult Error(int code, string reason, string message) => Json(new JsonObject
{
	["error"] = new JsonObject
	{
		["errors"] = new JsonArray(new JsonObject { ["domain"] = "global", ["reason"] = reason, ["message"] = message }),
		["code"] = code,
		["message"] = message,
	},
}, code);

IResult NotFound() => Error(404, "notFound", "Not Found");

IResult Forbidden() => Error(403, "requiredAccessLevel", "You need to have writer access to this calendar.");

string Now() => DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", inv);

string NewEtag() => $"\"{++etagSeq}\"";

JsonArray List(string name) => (data[name] ??= new JsonArray()).AsArray();

JsonObject FindCalendar(string id) => List("calendars").Select(c => c.AsObject())
	.FirstOrDefault(c => id == "primary" ? (bool?)c["primary"] == true : (string)c["id"] == id);

JsonArray Events(JsonObject cal) => ((data["events"] ??= new JsonObject()).AsObject()[(string)cal["id"]] ??= new JsonArray()).AsArray();

bool CanWrite(JsonObject cal) => Array.IndexOf(roles, (string)cal["accessRole"]) >= Array.IndexOf(roles, "writer");

bool Stale(HttpRequest req, JsonObject e)
{
	string ifMatch = req.Headers.IfMatch;
	return !string.IsNullOrEmpty(ifMatch) && ifMatch != "*" && ifMatch.Trim().Trim('"') != ((string)e["etag"] ?? "").Trim('"');
}

async Task<JsonObject> ReadObject(HttpRequest req)
{
	try
	{
		return JsonNode.Parse(await new StreamReader(req.Body).ReadToEndAsync()) as JsonObject;
	}
	catch (JsonException)
	{
		return null;
	}
}

JsonObject Page(JsonObject result, List<JsonObject> items, HttpRequest req, int size, int largest)
{
	if (int.TryParse(req.Query["maxResults"], out int wanted) && wanted > 0)
		size = Math.Min(wanted, largest);
	// The page token is a plain decimal offset into the list, where Google's are opaque strings. A
	// token that does not parse is read as 0, so paging starts again from the first item.
	int.TryParse(req.Query["pageToken"], out int from);
	result["items"] = new JsonArray(items.Skip(from).Take(size).Select(i => (JsonNode)i.DeepClone()).ToArray());
	if (from + size < items.Count)
		result["nextPageToken"] = (from + size).ToString(inv);
	return result;
}

// An event's fields set by the server on insert and update.
void Touch(JsonObject e, HttpRequest req, JsonObject old)
{
	e["kind"] = "calendar#event";
	e["etag"] = NewEtag();
	e["updated"] = Now();
	if (string.IsNullOrEmpty((string)e["status"]))
		e["status"] = "confirmed";
	var reminders = (e["reminders"] ??= new JsonObject()).AsObject();
	reminders["useDefault"] ??= reminders["overrides"] == null;
	// As at Google, conferenceData is only read with conferenceDataVersion=1; otherwise it stays as it was.
	if (!int.TryParse(req.Query["conferenceDataVersion"], out int version) || version < 1)
	{
		e.Remove("conferenceData");
		if (old?["conferenceData"] != null)
			e["conferenceData"] = old["conferenceData"].DeepClone();
	}
	else if (e["conferenceData"]?["createRequest"] is JsonObject create && create["status"] == null)
	{
		string type = (string)create["conferenceSolutionKey"]?["type"] ?? "hangoutsMeet";
		// The Meet code is random letters in a 3-4-3 form and names no real meeting. The request
		// is marked success at once, while Google may first answer pending.
		string code = string.Join("-", new[] { 3, 4, 3 }.Select(n => new string(Enumerable.Range(0, n).Select(_ => (char)('a' + Random.Shared.Next(26))).ToArray())));
		string uri = "https://meet.google.com/" + code;
		create["status"] = new JsonObject { ["statusCode"] = "success" };
		var conference = e["conferenceData"].AsObject();
		conference["conferenceId"] = code;
		conference["conferenceSolution"] = new JsonObject { ["key"] = new JsonObject { ["type"] = type }, ["name"] = type == "hangoutsMeet" ? "Google Meet" : "Hangouts" };
		conference["entryPoints"] = new JsonArray(new JsonObject { ["entryPointType"] = "video", ["uri"] = uri, ["label"] = uri.Substring(8) });
		e["hangoutLink"] = uri;
	}
	if (e["conferenceData"] == null)
		e.Remove("hangoutLink");
}

bool TryTime(string text, out DateTime? utc)
{
	utc = null;
	if (string.IsNullOrEmpty(text))
		return true;
	if (!DateTimeOffset.TryParse(text, inv, DateTimeStyles.AssumeUniversal, out var time))
		return false;
	utc = time.UtcDateTime;
	return true;
}

DateTimeZone Zone(string tz) => DateTimeZoneProviders.Tzdb.GetZoneOrNull(tz ?? "UTC") ?? DateTimeZone.Utc;

DateTime FromLocal(DateTime local, string tz) => LocalDateTime.FromDateTime(local).InZoneLeniently(Zone(tz)).ToDateTimeUtc();

// An EventDateTime as UTC: its own offset, else its timeZone, else the given zone (all-day dates at midnight).
DateTime ToUtc(JsonNode when, string tz)
{
	string text = (string)when["dateTime"] ?? (string)when["date"];
	if (Regex.IsMatch(text, @"(Z|[+-]\d\d:?\d\d)$", RegexOptions.IgnoreCase))
		return DateTimeOffset.Parse(text, inv).UtcDateTime;
	return FromLocal(DateTime.Parse(text, inv), (string)when["timeZone"] ?? tz);
}

// Google's time filter: the event ends after timeMin and starts before timeMax.
bool InRange(JsonObject e, string tz, DateTime? min, DateTime? max) =>
	(min == null || ToUtc(e["end"] ?? e["start"], tz) > min) && (max == null || ToUtc(e["start"], tz) < max);

bool Matches(JsonObject e, string q)
{
	if (string.IsNullOrWhiteSpace(q))
		return true;
	string text = string.Join("\n", new[] { "summary", "description", "location" }.Select(k => (string)e[k]));
	return q.Split(' ', StringSplitOptions.RemoveEmptyEntries).All(word => text.Contains(word, StringComparison.OrdinalIgnoreCase));
}

JsonObject Find(JsonObject cal, string id)
{
	var events = Events(cal);
	var found = events.FirstOrDefault(e => (string)e["id"] == id)?.AsObject();
	int cut = id.LastIndexOf('_');
	if (found != null || cut < 0)
		return found;
	var master = events.FirstOrDefault(e => (string)e["id"] == id.Substring(0, cut) && e["recurrence"] != null)?.AsObject();
	if (master == null || !DateTime.TryParseExact(id.Substring(cut + 1), new[] { "yyyyMMdd'T'HHmmss'Z'", "yyyyMMdd" }, inv,
		DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var at))
		return null;
	return Instances(master, cal, at.AddDays(2), new HashSet<string>()).FirstOrDefault(i => (string)i["id"] == id);
}

// The instances of a recurring event that start before `until` (RRULE and EXDATE lines), leaving
// out those stored as exceptions. Instance ids are "<id>_<UTC start yyyyMMddTHHmmssZ>" or "<id>_<yyyyMMdd>".
IEnumerable<JsonObject> Instances(JsonObject master, JsonObject cal, DateTime? until, ISet<string> stored)
{
	var start = master["start"];
	bool allDay = start["date"] != null;
	string tz = (string)start["timeZone"] ?? (string)cal["timeZone"] ?? "UTC";
	CalDateTime At(JsonNode when) => allDay
		? new CalDateTime(DateOnly.ParseExact((string)when["date"], "yyyy-MM-dd", inv))
		: new CalDateTime(Instant.FromDateTimeUtc(ToUtc(when, tz)).InZone(Zone(tz)).LocalDateTime.ToDateTimeUnspecified(), tz, true);
	JsonObject When(CalDateTime t) => allDay
		? new JsonObject { ["date"] = t.Date.ToString("yyyy-MM-dd", inv) }
		: new JsonObject { ["dateTime"] = Instant.FromDateTimeUtc(t.AsUtc).InZone(Zone(tz)).ToDateTimeOffset().ToString("yyyy-MM-dd'T'HH:mm:sszzz", inv), ["timeZone"] = tz };
	string Stamp(DateTime utc) => utc.ToString("yyyyMMdd'T'HHmmss'Z'", inv);

	var series = new CalendarEvent { DtStart = At(start), DtEnd = At(master["end"]) };
	var lines = master["recurrence"].AsArray().Select(l => (string)l).ToList();
	var excluded = new HashSet<string>();
	foreach (var line in lines)
	{
		int colon = line.IndexOf(':');
		if (line.StartsWith("RRULE:", StringComparison.OrdinalIgnoreCase))
#pragma warning disable CS0618 // one RRULE per event, as Google keeps it
			series.RecurrenceRules.Add(new RecurrencePattern(line.Substring(colon + 1)));
#pragma warning restore CS0618
		else if (line.StartsWith("EXDATE", StringComparison.OrdinalIgnoreCase))
		{
			string zone = Regex.Match(line, "TZID=([^;:]+)").Groups[1].Value;
			foreach (var value in line.Substring(colon + 1).Split(','))
				excluded.Add(value.Length == 8 || value.EndsWith("Z") ? value
					: Stamp(FromLocal(DateTime.ParseExact(value, "yyyyMMdd'T'HHmmss", inv), zone == "" ? tz : zone)));
		}
	}
	var occurrences = series.GetOccurrences(null, null);
	if (until != null)
		occurrences = occurrences.TakeWhileBefore(new CalDateTime(until.Value, "UTC", true));
	foreach (var occurrence in occurrences.Take(2500))
	{
		var from = occurrence.Period.StartTime;
		string stamp = allDay ? from.Date.ToString("yyyyMMdd", inv) : Stamp(from.AsUtc);
		string id = (string)master["id"] + "_" + stamp;
		if (excluded.Contains(stamp) || stored.Contains(id))
			continue;
		var instance = master.DeepClone().AsObject();
		instance.Remove("recurrence");
		instance["id"] = id;
		instance["recurringEventId"] = master["id"].DeepClone();
		instance["originalStartTime"] = When(from);
		instance["start"] = When(from);
		instance["end"] = When(occurrence.Period.EffectiveEndTime);
		yield return instance;
	}
}
