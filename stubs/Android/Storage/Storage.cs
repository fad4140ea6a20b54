// Stand-in for Mono.Android: the device's shared storage. Environment.StorageRoot (the host sets it; default "storage" under the current
// directory) plays Android's /storage: "emulated/0" in it is the primary volume, each folder named like "1A2B-3C4D" a removable one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Runtime;

namespace Android.OS
{
    /// <summary>
    /// Maps Android's storage APIs onto folders under StorageRoot: content URIs are parsed back to
    /// document ids and then to file paths, and ContentResolver streams open only for documents
    /// under a tree URI the app has persisted.
    /// </summary>
    public static class Environment
    {
        public static string StorageRoot { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "storage");

        internal static string PrimaryPath => Directory.CreateDirectory(Path.Combine(StorageRoot, "emulated", "0")).FullName;

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(PrimaryPath);
    }
}

namespace Android.OS.Storage
{
    [Register("android/os/storage/StorageManager", DoNotGenerateAcw = true)]
    public sealed class StorageManager : Java.Lang.Object
    {
        internal static StorageManager Instance { get; } = new StorageManager();

        /// <summary>The primary volume, then the removable ones found in the storage root.</summary>
        public IList<StorageVolume> StorageVolumes
        {
            get
            {
                var volumes = new List<StorageVolume> { new StorageVolume(Environment.PrimaryPath, null) };
                volumes.AddRange(Directory.GetDirectories(Environment.StorageRoot)
                    .Where(d => Regex.IsMatch(Path.GetFileName(d), "^[0-9A-F]{4}-[0-9A-F]{4}$"))
                    .Select(d => new StorageVolume(d, Path.GetFileName(d))));
                return volumes;
            }
        }
    }

    [Register("android/os/storage/StorageVolume", DoNotGenerateAcw = true)]
    public sealed class StorageVolume : Java.Lang.Object
    {
        readonly string _path;

        internal StorageVolume(string path, string uuid)
        {
            _path = path;
            Uuid = uuid;
        }

        public string Uuid { get; }

        /// <summary>The hidden Java getter, reached through reflection.</summary>
        [Register("getPath", "()Ljava/lang/String;", "")]
        string GetPath() => _path;

        /// <summary>The folder picker, opening at this volume.</summary>
        public Intent CreateOpenDocumentTreeIntent()
        {
            return new Intent(Intent.ActionOpenDocumentTree) { Data = Provider.DocumentsContract.BuildTreeDocumentUri(Provider.DocumentsContract.ExternalStorageAuthority, (Uuid ?? "primary") + ":") };
        }

        public Intent CreateAccessIntent(string directoryName)
        {
            // Ignores directoryName and returns the folder picker, whereas on Android this call
            // asks for access to the named directory.
            return CreateOpenDocumentTreeIntent();
        }
    }
}

namespace Android.Provider
{
    /// <summary>Document and tree URIs of the external-storage provider: document ids are "volume:relative/path" (volume "primary" or its UUID).</summary>
    public static class DocumentsContract
    {
        internal const string ExternalStorageAuthority = "com.android.externalstorage.documents";

        public static Android.Net.Uri BuildTreeDocumentUri(string authority, string documentId)
        {
            return Android.Net.Uri.Parse($"content://{authority}/tree/{System.Uri.EscapeDataString(documentId)}");
        }

        /// <summary>For the host: the tree URI the folder picker returns when the user picks this folder.</summary>
        public static Android.Net.Uri BuildTreeDocumentUriForPath(string folderPath)
        {
            return BuildTreeDocumentUri(ExternalStorageAuthority, GetDocumentIdOfPath(folderPath));
        }

        internal static Android.Net.Uri BuildDocumentUriUsingTree(Android.Net.Uri treeUri, string documentId)
        {
            return Android.Net.Uri.Parse(TreeOf(treeUri) + "/document/" + System.Uri.EscapeDataString(documentId));
        }

        /// <summary>The tree part of a tree or document URI.</summary>
        internal static string TreeOf(Android.Net.Uri uri)
        {
            var text = uri.ToString();
            var document = text.IndexOf("/document/", StringComparison.Ordinal);
            return document < 0 ? text : text.Substring(0, document);
        }

        /// <summary>The document id of a document URI (or of the tree's root for a tree URI).</summary>
        internal static string GetDocumentId(Android.Net.Uri uri)
        {
            var text = uri.ToString();
            var document = text.IndexOf("/document/", StringComparison.Ordinal);
            var tree = text.IndexOf("/tree/", StringComparison.Ordinal);
            if (!text.StartsWith("content://" + ExternalStorageAuthority + "/") || (document < 0 && tree < 0))
                throw new Java.IO.FileNotFoundException("No document for " + text);
            var id = document >= 0 ? text.Substring(document + 10) : text.Substring(tree + 6);
            return System.Uri.UnescapeDataString(id);
        }

        internal static string GetPath(string documentId)
        {
            var colon = documentId.IndexOf(':');
            var volume = documentId.Substring(0, colon);
            var root = volume == "primary" ? Android.OS.Environment.PrimaryPath : Path.Combine(Android.OS.Environment.StorageRoot, volume);
            return Path.GetFullPath(Path.Combine(root, documentId.Substring(colon + 1)));
        }

        internal static string GetDocumentIdOfPath(string path)
        {
            path = Path.GetFullPath(path);
            var primary = Android.OS.Environment.PrimaryPath;
            if (path == primary || path.StartsWith(primary + Path.DirectorySeparatorChar))
                return "primary:" + Path.GetRelativePath(primary, path).Replace('\\', '/').TrimStart('.');
            var relative = Path.GetRelativePath(Android.OS.Environment.StorageRoot, path).Replace('\\', '/');
            var slash = relative.IndexOf('/');
            return slash < 0 ? relative + ":" : relative.Substring(0, slash) + ":" + relative.Substring(slash + 1);
        }

        public static Android.Net.Uri MoveDocument(ContentResolver content, Android.Net.Uri sourceDocumentUri, Android.Net.Uri sourceParentDocumentUri, Android.Net.Uri targetParentDocumentUri)
        {
            // The content resolver and sourceParentDocumentUri are not used; the document keeps
            // its file name under the target's folder.
            var source = GetPath(GetDocumentId(sourceDocumentUri));
            var target = Path.Combine(GetPath(GetDocumentId(targetParentDocumentUri)), Path.GetFileName(source));
            File.Move(source, target);
            return BuildDocumentUriUsingTree(targetParentDocumentUri, GetDocumentIdOfPath(target));
        }

        public static Android.Net.Uri RenameDocument(ContentResolver content, Android.Net.Uri documentUri, string displayName)
        {
            var source = GetPath(GetDocumentId(documentUri));
            var target = Path.Combine(Path.GetDirectoryName(source), displayName);
            File.Move(source, target);
            return BuildDocumentUriUsingTree(documentUri, GetDocumentIdOfPath(target));
        }
    }
}

namespace Android.Content
{
    /// <summary>Streams on the document URIs the storage provider hands out, and persistable grants of its tree URIs.</summary>
    [Register("android/content/ContentResolver", DoNotGenerateAcw = true)]
    public partial class ContentResolver : Java.Lang.Object
    {
        readonly HashSet<string> _persistedGrants = new HashSet<string>();

        internal static ContentResolver Instance { get; } = new ContentResolver();

        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            return File.OpenRead(GrantedPath(uri));
        }

        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            return File.Create(GrantedPath(uri));
        }

        /// <summary>The file of a document whose tree the app holds a grant for.</summary>
        string GrantedPath(Android.Net.Uri uri)
        {
            lock (_persistedGrants)
            {
                // Only trees persisted through TakePersistableUriPermission open here; on Android
                // the URI returned by the picker is usable at once, before any grant is persisted.
                if (!_persistedGrants.Contains(Provider.DocumentsContract.TreeOf(uri)))
                    throw new Java.Lang.SecurityException("Permission Denial: no grant for " + uri);
            }
            return Provider.DocumentsContract.GetPath(Provider.DocumentsContract.GetDocumentId(uri));
        }

        public void TakePersistableUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags)
        {
            // Accepts any tree URI of any authority, while Android throws unless the URI came with
            // a persistable grant, as from the folder picker.
            if (!uri.ToString().Contains("/tree/"))
                throw new Java.Lang.SecurityException("No persistable permission grants found for " + uri);
            lock (_persistedGrants)
                _persistedGrants.Add(uri.ToString());
        }
    }
}

namespace Java.IO
{
    [Register("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
    public class FileNotFoundException : Java.Lang.Exception
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace Java.Lang
{
    [Register("java/lang/SecurityException", DoNotGenerateAcw = true)]
    public class SecurityException : Exception
    {
        public SecurityException(string message) : base(message)
        {
        }
    }
}
