// Stand-in for AndroidX.DocumentFile: DocumentFile over the folders of a granted storage tree (Android.Provider.DocumentsContract ids).
using System;
using System.IO;
using Android.Content;
using Android.Provider;
using Android.Runtime;

namespace AndroidX.DocumentFile.Provider
{
    [Register("androidx/documentfile/provider/DocumentFile", DoNotGenerateAcw = true)]
    public class DocumentFile : Java.Lang.Object
    {
        readonly string _path;

        DocumentFile(DocumentFile parent, Android.Net.Uri uri)
        {
            ParentFile = parent;
            Uri = uri;
            _path = DocumentsContract.GetPath(DocumentsContract.GetDocumentId(uri));
        }

        public static DocumentFile FromTreeUri(Context context, Android.Net.Uri treeUri)
        {
            // The context argument is ignored in this stub; AndroidX keeps it for its later
            // provider queries.
            return new DocumentFile(null, DocumentsContract.BuildDocumentUriUsingTree(treeUri, DocumentsContract.GetDocumentId(treeUri)));
        }

        public Android.Net.Uri Uri { get; }

        public DocumentFile ParentFile { get; }

        public string Name => Path.GetFileName(_path);

        public bool IsFile => File.Exists(_path);

        public bool IsDirectory => Directory.Exists(_path);

        public DocumentFile FindFile(string displayName)
        {
            var path = Path.Combine(_path, displayName);
            return File.Exists(path) || Directory.Exists(path) ? Child(path) : null;
        }

        /// <summary>Creates an empty file; a name already taken gets " (n)" before its extension, as the provider does.</summary>
        public DocumentFile CreateFile(string mimeType, string displayName)
        {
            // mimeType is ignored in this stub, unlike AndroidX, which hands it to the provider
            // when it creates the document.
            var path = Path.Combine(_path, displayName);
            for (var n = 1; File.Exists(path) || Directory.Exists(path); n++)
                path = Path.Combine(_path, $"{Path.GetFileNameWithoutExtension(displayName)} ({n}){Path.GetExtension(displayName)}");
            File.Create(path).Dispose();
            return Child(path);
        }

        public bool Delete()
        {
            try
            {
                if (IsDirectory)
                    Directory.Delete(_path, true);
                else
                    File.Delete(_path);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        DocumentFile Child(string path)
        {
            return new DocumentFile(this, DocumentsContract.BuildDocumentUriUsingTree(Uri, DocumentsContract.GetDocumentIdOfPath(path)));
        }
    }
}
