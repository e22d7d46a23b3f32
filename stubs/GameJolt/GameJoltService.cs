// Stand-in for the Game Jolt trophy and score service: an in-process record, for each username
// and token, of the trophies achieved and the scores added to each table. Each call prints a line
// and answers from what it holds.
using System;
using System.Collections.Generic;

namespace GameJolt {
	public static class GameJoltService {
		static readonly Dictionary<string, HashSet<int>> trophies = new Dictionary<string, HashSet<int>>();
		static readonly Dictionary<string, List<int>> scores = new Dictionary<string, List<int>>();

		/// <summary>Returns false when the trophy was already achieved by this user.</summary>
		public static bool AchieveTrophy(string username, string token, int trophyId) {
			string user = username + "/" + token;
			if (!trophies.ContainsKey(user)) trophies[user] = new HashSet<int>();
			bool added = trophies[user].Add(trophyId);
			Console.WriteLine("GameJolt: trophy " + trophyId + " for " + username + (added ? " achieved" : " already achieved"));
			return added;
		}

		public static void AddScore(string username, string token, int tableId, int sort) {
			string key = username + "/" + token + "#" + tableId;
			if (!scores.ContainsKey(key)) scores[key] = new List<int>();
			scores[key].Add(sort);
			Console.WriteLine("GameJolt: score " + sort + " added to table " + tableId + " for " + username);
		}

		public static IReadOnlyCollection<int> GetTrophies(string username, string token) {
			return trophies.TryGetValue(username + "/" + token, out HashSet<int> found) ? found : new HashSet<int>();
		}

		public static IReadOnlyList<int> GetScores(string username, string token, int tableId) {
			return scores.TryGetValue(username + "/" + token + "#" + tableId, out List<int> found) ? found : new List<int>();
		}

		public static void Clear() {
			trophies.Clear();
			scores.Clear();
		}
	}
}
