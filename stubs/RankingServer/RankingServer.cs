// Stand-in for the game's ranking server (not rebuilt): keeps each name's best score per app and
// ranking in memory, and answers the best first, numbered from 1.
using System;
using System.Collections.Generic;
using System.Linq;

public class RankingServer
{
	private readonly string url;
	private readonly Dictionary<(int, int, string), int> best = new Dictionary<(int, int, string), int>();

	public RankingServer(string url) { this.url = url; }

	public bool Send(int appId, int rankingId, string name, int score)
	{
		Console.WriteLine("[ranking] send to {0}: app {1}, ranking {2}, {3} = {4}", url, appId, rankingId, name, score);
		int old;
		if (!best.TryGetValue((appId, rankingId, name), out old) || score > old) best[(appId, rankingId, name)] = score;
		return true;
	}

	// Only the total term is kept here, so every term answers the all-time list.
	public RankingData[] Receive(int appId, int rankingId, int term, int limit)
	{
		Console.WriteLine("[ranking] receive from {0}: app {1}, ranking {2}, term {3}, limit {4}", url, appId, rankingId, term, limit);
		return best.Where(e => e.Key.Item1 == appId && e.Key.Item2 == rankingId)
			.OrderByDescending(e => e.Value).Take(limit)
			.Select((e, i) => new RankingData { rank = i + 1, name = e.Key.Item3, score = e.Value.ToString() })
			.ToArray();
	}
}
