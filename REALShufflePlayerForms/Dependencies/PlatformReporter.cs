/*
 * Sends caught exceptions to App Center Crashes and named events to App Center Analytics. Each
 * text detail about the caller is split into properties of at most 125 characters before the
 * exception is tracked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Forms.Dependencies
{
	public class PlatformReporter : IPlatformReporter
	{
		[Localizable(false)]
		public void Report(Exception exception, string extraMessage, string file, string member, int line)
		{
			#region TrackError
			var props = new Dictionary<string, string>();
			if (!string.IsNullOrEmpty(extraMessage))
				AddChunkyfied(props, nameof(extraMessage), extraMessage);

			if (!string.IsNullOrEmpty(file))
				AddChunkyfied(props, nameof(file), file);

			if (!string.IsNullOrEmpty(member))
				AddChunkyfied(props, nameof(member), member);

			// The line number is always added, even when every text detail was empty.
			props[nameof(line)] = line.ToString();

			Crashes.TrackError(exception, props);

			#endregion
		}

		public void Track(string member, IDictionary<string, string> extraData)
		{
			Analytics.TrackEvent(member, extraData);
		}

		[Localizable(false)]
		private static void AddChunkyfied(Dictionary<string, string> props, string key, string content)
		{
			if (!string.IsNullOrEmpty(content))
			{
				var chunks = ChunksUpTo(content, 125);
				var i = -1;
				foreach (var chunk in chunks)
				{
					props[$"{key}_{++i}"] = chunk;
				}
			}
		}
		private static IEnumerable<string> ChunksUpTo(string str, int maxChunkSize)
		{
			// The last chunk holds whatever is left, so it can be shorter than maxChunkSize.
			for (int i = 0; i < str.Length; i += maxChunkSize)
				yield return str.Substring(i, Math.Min(maxChunkSize, str.Length - i));
		}
	}
}
