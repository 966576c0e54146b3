// Stand-in for the game engine's web request (WWW, WWWForm: a real HTTP POST) and the platform's leaderboard service (Social).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		public Hashtable headers = new Hashtable();
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		internal Task request;
		public string error;
		public string text;

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			var message = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
			foreach (DictionaryEntry header in headers)
				message.Headers.TryAddWithoutValidation((string)header.Key, (string)header.Value);
			request = send(message);
		}

		async Task send(HttpRequestMessage message)
		{
			try
			{
				HttpResponseMessage response = await client.SendAsync(message);
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
	}

	/// <summary>The platform's leaderboards: the best score of each board is kept.</summary>
	public static class Social
	{
		public static Dictionary<string, long> bestScores = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!bestScores.TryGetValue(board, out long best) || score > best)
				bestScores[board] = score;
			callback?.Invoke(true);
		}
	}
}
