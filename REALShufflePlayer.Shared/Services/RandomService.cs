/*
 * Produces random integers from 0 to maximumValue, either from a cryptographic generator or from a
 * cache of 16-bit values downloaded from the ANU quantum random number API. GetTrueRandomNumber
 * starts a refill when the cache is empty and uses two cached values per result. It falls back to
 * the cryptographic generator when fewer than two values are cached or when anything throws. An
 * interlocked flag keeps downloads from overlapping, and the single instance is shared through
 * Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Shared.Services
{
    [Localizable(false)]
    public sealed class RandomService
    {
        public static RandomService Instance { get; } = new RandomService();

        private readonly RandomNumberGenerator _secureRandomNumberGenerator;
        private readonly Random _random;
        /// <summary>
        /// Filled by the download task while callers dequeue on other threads, which is why a
        /// concurrent queue is used.
        /// </summary>
        private readonly ConcurrentQueue<ushort> _cachedTrueRandomNumbers;
        /// <summary>
        /// Holds 1 while a download is running and 0 otherwise; it is changed only through
        /// Interlocked.
        /// </summary>
        private int _isFetching;

        private RandomService()
        {
            _random = new Random();
            _secureRandomNumberGenerator = RandomNumberGenerator.Create();
            _cachedTrueRandomNumbers = new ConcurrentQueue<ushort>();
        }

        /// <summary>
        /// The four random bytes become an unsigned 32-bit value, reduced modulo maximumValue + 1;
        /// for maximumValue 5 the result is one of 0 to 5, both ends included.
        /// </summary>
        public int GetSecureRandomNumber(int maximumValue)
        {
            byte[] randomNumber = new byte[4];
            _secureRandomNumberGenerator.GetBytes(randomNumber);
            return (int)(BitConverter.ToUInt32(randomNumber, 0) % (maximumValue + 1));
        }

        public async Task<int> GetTrueRandomNumber(int maximumValue)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The refill is started without being awaited, so on an empty cache this call
                    // goes on at once and takes the fallback, and later calls find the queue
                    // filled.
                    FetchTrueRandomNumbersIfNeeded().ConfigureAwait(false);

                    // Both values must be dequeued to form a result; for example high 1 and low 2
                    // give 65538, which is 8 for maximumValue 9.
                    if (_cachedTrueRandomNumbers.TryDequeue(out var high) && _cachedTrueRandomNumbers.TryDequeue(out var low))
                    {
                        // Two cached unsigned 16-bit values make one 32-bit value, reduced modulo
                        // maximumValue + 1 as the secure generator does.
                        return (int)((((uint)high << 16) | low) % (uint)(maximumValue + 1));
                    }

                    return GetSecureRandomNumber(maximumValue);
                }
                catch (Exception)
                {
                    return GetSecureRandomNumber(maximumValue);
                }
            });
        }

        public async Task FetchTrueRandomNumbersIfNeeded()
        {
            // A refill asks for 100 values, which is enough for 50 results.
            if (_cachedTrueRandomNumbers.Count == 0)
            {
                await FetchTrueRandomNumbers(100);
            }
        }

        private async Task FetchTrueRandomNumbers(int count)
        {
            // Only the caller that changes the flag from 0 to 1 downloads; concurrent callers
            // return at once, and the finally block resets the flag.
            if (Interlocked.Exchange(ref _isFetching, 1) == 1)
            {
                return;
            }

            await Task.Run(async () =>
            {
                try
                {
                    int tries = 0;
                    // Makes at most three attempts and stops early once the queue holds the
                    // requested count; each attempt is cancelled after three seconds.
                    while (tries < 3 && _cachedTrueRandomNumbers.Count < count)
                    {
                        tries++;
                        using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(3)))
                        {
                            CancellationToken token = cts.Token;
                            try
                            {
                                string response = await DownloadService.Instance.GetRestResponse("https://qrng.anu.edu.au/API/jsonI.php", new Dictionary<string, string>
                                {
                                    { "length", count.ToString() },
                                    { "type", "uint16" }
                                }, null, token);

                                if (!string.IsNullOrEmpty(response))
                                {
                                    JObject responseObject = JObject.Parse(response);
                                    var data = responseObject["data"];

                                    // Each element of the response's data array is read as an
                                    // unsigned 16-bit value and queued.
                                    foreach (JToken number in data)
                                    {
                                        _cachedTrueRandomNumbers.Enqueue(number.Value<ushort>());
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // Cancellations, timeouts and HTTP failures are only logged; any
                                // other exception is reported. Either way, the loop goes on to the
                                // next attempt.
                                if (!(e is TaskCanceledException || e is OperationCanceledException || e is HttpRequestException))
                                {
                                    DebugHelper.Report(e);
                                }
                                else
                                {
                                    DebugHelper.Log("Couldn't get number from QRNG ANU: " + e);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Interlocked.Exchange(ref _isFetching, 0);
                }
            });
        }
    }
}
