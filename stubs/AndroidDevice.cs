// Stand-in for the game's Android side (the activity that UnityPlayer.currentActivity names) and
// for the leaderboard server behind it. Payments answer unpaid: no gold arrives and no callback
// is made. E-mail, the exit prompt and tips are device UI: recorded in the log. The leaderboard
// keeps what was submitted and answers through the game's callbacks GetScore, GetUser and
// updateUserResult, as the device would with UnitySendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class AndroidDevice
	{
		public class Entry
		{
			public string playerName;
			public int score;
			public string level = "0", deadtimes = "0";
		}

		// Each mode's board ("0" levels, "1" blood trial), by player id.
		public static Dictionary<string, Dictionary<string, Entry>> boards = new Dictionary<string, Dictionary<string, Entry>>();
		static Dictionary<string, int> pages = new Dictionary<string, int>();
		public static string playerId { get { return SystemInfo.deviceUniqueIdentifier; } }
		public static string playerName = "";
		const int pageLength = 5;

		public static void Reset() { boards.Clear(); pages.Clear(); playerName = ""; }

		static string Text(object[] args)
		{
			return string.Join(", ", args.Select(a => a == null ? "null" : a.ToString().Replace("\n", "\\n")));
		}

		internal static object Call(string method, object[] args)
		{
			Player.Log("android " + method + "(" + Text(args) + ")");
			switch (method)
			{
				case "SubmitScore":
					Submit(playerId, Name(), (string)args[1], (string)args[0], (string)args[2], (string)args[3]);
					break;
				case "getScore":
					Player.SendToScripts("GetScore", Page((string)args[0], (string)args[1]));
					break;
				case "getUser":
					Player.SendToScripts("GetUser", User((string)args[0]));
					break;
				case "updateUser":
					string n = (string)args[0];
					bool ok = !string.IsNullOrEmpty(n);
					if (ok) { playerName = n; foreach (var b in boards.Values) if (b.ContainsKey(playerId)) b[playerId].playerName = n; }
					Player.SendToScripts("updateUserResult", ok ? "success" : "fail");
					break;
			}
			return null;
		}

		static string Name() { return playerName != "" ? playerName : "玩家" + playerId.Substring(0, 4); }

		// A player's best score stays on the board.
		public static void Submit(string id, string name, string mode, string score, string level, string deadtimes)
		{
			Dictionary<string, Entry> b;
			if (!boards.TryGetValue(mode, out b)) boards[mode] = b = new Dictionary<string, Entry>();
			int s = int.Parse(score);
			Entry e;
			if (b.TryGetValue(id, out e) && e.score > s) return;
			b[id] = new Entry { playerName = name, score = s, level = level, deadtimes = deadtimes };
		}

		static List<KeyValuePair<string, Entry>> Ranked(string mode)
		{
			Dictionary<string, Entry> b;
			if (!boards.TryGetValue(mode, out b)) return new List<KeyValuePair<string, Entry>>();
			return b.OrderByDescending(p => p.Value.score).ThenBy(p => p.Value.playerName, StringComparer.Ordinal).ToList();
		}

		// index "0" the first page, "1" the one before, "2" the one after.
		static string Page(string mode, string index)
		{
			int page;
			pages.TryGetValue(mode, out page);
			page = index == "1" ? Math.Max(1, page - 1) : index == "2" ? page + 1 : 1;
			pages[mode] = page;
			var ranked = Ranked(mode);
			var rows = new List<Dictionary<string, string>>();
			for (int i = (page - 1) * pageLength; i < ranked.Count && i < page * pageLength; i++)
			{
				Entry e = ranked[i].Value;
				rows.Add(new Dictionary<string, string> {
					{ "rank", (i + 1).ToString() }, { "playerName", e.playerName }, { "score", e.score.ToString() },
					{ "level", e.level }, { "deadtimes", e.deadtimes } });
			}
			return JsonSerializer.Serialize(rows);
		}

		static string User(string mode)
		{
			var ranked = Ranked(mode);
			int rank = ranked.FindIndex(p => p.Key == playerId);
			if (rank < 0) return "GetFail";
			Entry e = ranked[rank].Value;
			Entry trial = null;
			if (boards.ContainsKey("1")) boards["1"].TryGetValue(playerId, out trial);
			return JsonSerializer.Serialize(new Dictionary<string, string> {
				{ "userName", e.playerName }, { "ranking", (rank + 1).ToString() }, { "score", e.score.ToString() },
				{ "level", e.level }, { "deadTimes", e.deadtimes },
				{ "bossKills", trial != null ? trial.level : "0" }, { "killMonsterNum", trial != null ? trial.deadtimes : "0" } });
		}
	}
}
