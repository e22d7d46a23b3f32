// Stand-in for the Game Jolt trophy and score service: an in-process record, for each username
// and token, of the trophies achieved and the best score added to each table. Each call prints a
// line that answers from what it holds.
using System;
using System.Collections.Generic;

namespace GameJolt {
	public static class GameJoltService {
		static readonly Dictionary<string, HashSet<int>> trophies = new Dictionary<string, HashSet<int>>();
		static readonly Dictionary<string, int> bestScores = new Dictionary<string, int>();

		public static void AchieveTrophy(string username, string token, int trophyId) {
			string user = username + "/" + token;
			if (!trophies.ContainsKey(user)) trophies[user] = new HashSet<int>();
			bool added = trophies[user].Add(trophyId);
			Console.WriteLine("GameJolt: trophy " + trophyId + " for " + username + (added ? " achieved" : " already achieved"));
		}

		public static void AddScore(string username, string token, int tableId, int sort) {
			string key = username + "/" + token + "#" + tableId;
			int best = bestScores.TryGetValue(key, out int held) ? Math.Max(held, sort) : sort;
			bestScores[key] = best;
			Console.WriteLine("GameJolt: score " + sort + " added to table " + tableId + " for " + username + ", best " + best);
		}
	}
}
