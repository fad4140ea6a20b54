/*
 * Shares one local file with cast receivers over plain HTTP. ServeAudioFile records the path in a
 * static field and, on first use, starts a listener whose accept loop hands each connection to
 * Answer. Answer reads the request line, skips the headers and writes a single response built from
 * OpenBody. Stop closes the listener, which ends the loop, and the next ServeAudioFile starts a
 * new one.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.Droid.Services
{
    /// <summary>
    /// A small HTTP server on the phone's network address, so cast receivers can fetch the local
    /// file being cast (/audio) and its embedded cover (/cover). Only the last file served is
    /// reachable.
    /// </summary>
    public static class LocalAudioFileServer
    {
        private static TcpListener s_listener;
        private static string s_filePath;

        public static Task<(string url, string coverUrl)> ServeAudioFile(string fileUrlOrPath, bool isEmbeddedPicture)
        {
            s_filePath = fileUrlOrPath.StartsWith("file://") ? new Uri(fileUrlOrPath).LocalPath : fileUrlOrPath;

            if (s_listener == null)
            {
                // Port 0 lets the system pick a free port, which is read back from LocalEndpoint
                // below.
                s_listener = new TcpListener(IPAddress.Any, 0);
                s_listener.Start();
                Task.Run(() => Listen(s_listener));
            }

            var baseUrl = $"http://{GetLocalAddress()}:{((IPEndPoint)s_listener.LocalEndpoint).Port}/";
            // The name is escaped for the URL, so a b.mp3 becomes a%20b.mp3.
            var name = Uri.EscapeDataString(Path.GetFileName(s_filePath));

            return Task.FromResult((baseUrl + "audio/" + name, isEmbeddedPicture ? baseUrl + "cover/" + name : null));
        }

        public static void Stop()
        {
            s_listener?.Stop();
            s_listener = null;
        }

        /// <summary>
        /// The first IPv4 address of an interface that is up and not loopback, which is the one
        /// the receivers on the same network reach.
        /// </summary>
        private static string GetLocalAddress()
        {
            var address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(a => a.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);

            // Without such an address, loopback is used, which receivers on other devices cannot
            // reach.
            return (address ?? IPAddress.Loopback).ToString();
        }

        private static async Task Listen(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    var client = await listener.AcceptTcpClientAsync();
                    // Each client is answered on its own task that is not awaited, so a long file
                    // copy does not hold up the next accept.
                    _ = Task.Run(() => Answer(client));
                }
            }
            catch (Exception e) when (e is ObjectDisposedException || e is SocketException)
            {
                // Stop closed the listener.
            }
        }

        private static async Task Answer(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var requestLine = await reader.ReadLineAsync() ?? string.Empty;
                    // Header lines are read and dropped up to the blank line that ends them, or
                    // the end of the stream.
                    while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
                    {
                    }

                    // The target is the second space-separated token, so GET /audio/x.mp3 HTTP/1.1
                    // gives /audio/x.mp3.
                    var path = requestLine.Split(' ').ElementAtOrDefault(1) ?? string.Empty;
                    using (var body = OpenBody(path, out var contentType))
                    {
                        var header = body == null
                            ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
                            : $"HTTP/1.1 200 OK\r\nContent-Type: {contentType}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";

                        var headerBytes = Encoding.ASCII.GetBytes(header);
                        await stream.WriteAsync(headerBytes, 0, headerBytes.Length);
                        // A HEAD request gets the same headers, including the length, but no body.
                        if (body != null && !requestLine.StartsWith("HEAD"))
                            await body.CopyToAsync(stream);
                    }
                }
                catch (Exception e)
                {
                    DebugHelper.Log(e);
                }
            }
        }

        private static Stream OpenBody(string path, out string contentType)
        {
            // The type comes from the served file's extension; for a cover it is replaced by the
            // picture's own MIME type.
            contentType = FileNameParser.GetContentType(Path.GetExtension(s_filePath ?? string.Empty));

            if (s_filePath == null || !File.Exists(s_filePath))
                return null;

            // Only the path prefix selects what is sent; any other path gets a 404.
            if (path.StartsWith("/audio/"))
                return File.OpenRead(s_filePath);

            if (path.StartsWith("/cover/"))
            {
                using (var tagFile = TagLib.File.Create(s_filePath))
                {
                    var picture = tagFile.Tag.Pictures.FirstOrDefault();
                    contentType = picture?.MimeType;
                    return picture == null ? null : new MemoryStream(picture.Data.Data);
                }
            }

            return null;
        }
    }
}
