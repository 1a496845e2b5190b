// Stand-in for the game server: an in-process HttpListener on 127.0.0.1 that keeps one player's
// state (JSON, from a file or built by a test) and answers each route the game's tasks call from
// that state and the request. Requests and replies are MessagePack maps keyed by field name; a
// logical error is status 400 with {code}. With no player (the state "null") every reply is nil.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MessagePack;
using MessagePack.Resolvers;

public partial class GameServer : IDisposable
{
	/// <summary>Codes of the logical errors.</summary>
	public const int NotFound = 1, ShortOfCurrency = 2, SoldOut = 3, EventNotHeld = 4;

	private static readonly MessagePackSerializerOptions options = ContractlessStandardResolver.Options;

	/// <summary>The player's state: JSON objects as dictionaries, arrays as lists, numbers as long or double, ISO times as UTC DateTime.</summary>
	public readonly Dictionary<string, object> player;

	/// <summary>The base of the routes, for the GAME_SERVER_URL setting.</summary>
	public readonly string url;

	private readonly HttpListener listener = new HttpListener();
	private readonly Dictionary<string, Func<Dictionary<string, object>, object>> routes;

	public GameServer(string playerJson)
	{
		using (JsonDocument document = JsonDocument.Parse(playerJson))
		{
			player = (Dictionary<string, object>)FromJson(document.RootElement);
		}
		routes = Routes();
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener.Prefixes.Add(url + "/");
		listener.Start();
		Task.Run(Serve);
	}

	public void Dispose()
	{
		listener.Close();
	}

	private void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			Answer(context);
		}
	}

	private void Answer(HttpListenerContext context)
	{
		Func<Dictionary<string, object>, object> route;
		if (!routes.TryGetValue(context.Request.Url.AbsolutePath, out route))
		{
			context.Response.StatusCode = 404;
			context.Response.Close();
			return;
		}
		MemoryStream body = new MemoryStream();
		context.Request.InputStream.CopyTo(body);
		object reply = null;
		try
		{
			Dictionary<string, object> request = MessagePackSerializer.Deserialize<Dictionary<string, object>>(body.ToArray(), options);
			lock (this)
			{
				reply = player == null ? null : route(request);
			}
		}
		catch (LogicalError e)
		{
			context.Response.StatusCode = 400;
			reply = Map("code", e.code);
		}
		catch (Exception e)
		{
			context.Response.StatusCode = 500;
			Console.Error.WriteLine(e);
		}
		context.Response.Close(MessagePackSerializer.Serialize(reply, options), false);
	}

	private class LogicalError : Exception
	{
		public readonly int code;

		public LogicalError(int code) { this.code = code; }
	}

	private static object FromJson(JsonElement value)
	{
		switch (value.ValueKind)
		{
			case JsonValueKind.Object:
				return value.EnumerateObject().ToDictionary(p => p.Name, p => FromJson(p.Value));
			case JsonValueKind.Array:
				return value.EnumerateArray().Select(FromJson).ToList();
			case JsonValueKind.Number:
				long integer;
				return value.TryGetInt64(out integer) ? integer : (object)value.GetDouble();
			case JsonValueKind.String:
				string text = value.GetString();
				return Regex.IsMatch(text, @"^\d{4}-\d\d-\d\dT\d\d:\d\d") ? DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal) : (object)text;
			case JsonValueKind.True:
			case JsonValueKind.False:
				return value.GetBoolean();
			default:
				return null;
		}
	}

	private static Dictionary<string, object> Map(params object[] pairs)
	{
		Dictionary<string, object> map = new Dictionary<string, object>();
		for (int i = 0; i < pairs.Length; i += 2)
		{
			map[(string)pairs[i]] = pairs[i + 1];
		}
		return map;
	}

	private static long Number(object value)
	{
		return Convert.ToInt64(value, CultureInfo.InvariantCulture);
	}

	/// <summary>A number field of a map; a missing one is 0.</summary>
	private static long Get(object map, string field)
	{
		return Number(((Dictionary<string, object>)map).GetValueOrDefault(field));
	}

	/// <summary>The list under key in the player's state, made empty if missing.</summary>
	private List<object> List(string key)
	{
		object list;
		if (!player.TryGetValue(key, out list) || list == null)
		{
			player[key] = list = new List<object>();
		}
		return (List<object>)list;
	}

	/// <summary>The entries of a list whose field equals the value.</summary>
	private List<object> Where(string key, string field, object value)
	{
		return List(key).Where(x => Get(x, field) == Number(value)).ToList();
	}

	private Dictionary<string, object> Find(string key, string field, object value)
	{
		return (Dictionary<string, object>)Where(key, field, value).FirstOrDefault();
	}

	/// <summary>A reply holding the state's values under the given keys.</summary>
	private Dictionary<string, object> Copy(params string[] keys)
	{
		return keys.ToDictionary(k => k, k => player.GetValueOrDefault(k));
	}
}
