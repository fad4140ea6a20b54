/*
 * Holds small extension helpers for action sheets, PCLExt files and folders, tasks, and lists. The
 * Try methods log failures and return null. WaitAsync lets a caller stop waiting on a task when a
 * token is cancelled, and AddSorted inserts into a list that is already sorted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PCLExt.FileStorage;
using PCLExt.FileStorage.Folders;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Extensions
{
	public static class ExtensionMethods
	{
		public static void Add(this ActionSheetConfig config, MenuFlyoutItem item)
		{
			config.Add(item.Text, item.Click, item.Icon);
		}

		public static string GetExtension(this IFile file)
		{
			// The returned extension includes its leading dot, for example ".mp3".
			return Path.GetExtension(file.Name);
		}

		public static Task<Stream> OpenReadAsync(this IFile file)
		{
			return file.OpenAsync(PCLExt.FileStorage.FileAccess.Read);
		}

		public static Task<Stream> OpenReadWriteAsync(this IFile file)
		{
			return file.OpenAsync(PCLExt.FileStorage.FileAccess.ReadAndWrite);
		}

		public static async Task<IFile> TryGetFile(this IFolder directory, string fileName)
		{
			try
			{
				// Returns the first matching file, or null when nothing matches or the lookup
				// throws.
				return (await directory.GetFilesAsync(fileName).ConfigureAwait(false)).FirstOrDefault();
			}
			catch (Exception ex)
			{
				DebugHelper.Log(ex);
			}
			return null;
		}

		public static IFolder TryGetParent(this IFolder directory)
		{
			try
			{
				// Splits on both separator characters and drops the last segment. For example,
				// "a/b/c" gives the segments "a" and "b". A path with fewer than two segments
				// returns null.
				var pathStrings = directory.Path.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).ToArray();

				if (pathStrings.Length >= 2)
					return new FolderFromPath(pathStrings.Take(pathStrings.Length - 1).ToArray());
			}
			catch (Exception ex)
			{
				DebugHelper.Log(ex);
			}
			return null;
		}

		public static async Task WriteTextAsync(this IFile file, string content)
		{
			// Opening for read/write does not truncate, so the old content is cut off first.
			using (var fileStream = await file.OpenReadWriteAsync())
			using (var streamWriter = new StreamWriter(fileStream))
			{
				fileStream.SetLength(0);
				await streamWriter.WriteAsync(content);
			}
		}
		public static Task<TResult> WaitAsync<TResult>(this Task<TResult> @this, CancellationToken cancellationToken)
		{
			// A token that can never be cancelled needs no race, so the original task is returned
			// unchanged.
			if (!cancellationToken.CanBeCanceled)
				return @this;
			if (cancellationToken.IsCancellationRequested)
				return Task.FromCanceled<TResult>(cancellationToken);

			return DoWaitAsync(@this, cancellationToken);
		}
		static async Task<TResult> DoWaitAsync<TResult>(Task<TResult> task, CancellationToken cancellationToken)
		{
			using (var cancelTaskSource = new CancellationTokenTaskSource<TResult>(cancellationToken))
				return await await Task.WhenAny(task, cancelTaskSource.Task).ConfigureAwait(false);
		}

		public static IEnumerable<List<T>> InChunks<T>(this List<T> list, int chunkSize)
		{
			// Each chunk is a new list copied with GetRange. For example, 5 items in chunks of 2
			// give lists of 2, 2 and 1.
			for (int i = 0; i < list.Count; i += chunkSize)
				yield return list.GetRange(i, Math.Min(chunkSize, list.Count - i));
		}

		/// <summary>
		/// Expects the list to be sorted already in ascending order by the comparer. An item equal
		/// to the last element goes after it, and an item equal to the first element goes before
		/// it.
		/// </summary>
		public static void AddSorted<TSource>(this IList<TSource> source, TSource item, IComparer<object> comparer)
		{
			try
			{
				if (source == null)
				{
					return;
				}
				if (source.Count == 0)
				{
					source.Add(item);
					return;
				}
				if (comparer.Compare(source[source.Count - 1], item) <= 0)
				{
					source.Add(item);
					return;
				}
				if (comparer.Compare(source[0], item) >= 0)
				{
					source.Insert(0, item);
					return;
				}
				int index = 0;
				// Linear scan to the first element that is not smaller than the item. For example,
				// inserting 4 into [1,3,5] stops at index 2, which gives [1,3,4,5].
				while (index < source.Count && comparer.Compare(source[index], item) < 0)
				{
					index++;
				}
				try
				{
					source.Insert(index, item);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
