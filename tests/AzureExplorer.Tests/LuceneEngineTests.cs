/*
 * Indexes a small local folder tree under a fresh account name per test, then checks
 * CloudIndexer's search and delete. The tests cover matching on any part of a name in any case,
 * limiting hits to a path, dropping entries below a path, and an index that still works after its
 * files are copied. The constructor builds the tree, and each test picks an account so its index
 * lives in its own folder. Dispose removes the tree and every index folder a test made.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CloudHelper;
using Xunit;

namespace AzureExplorer.Tests
{
    // The search index through CloudIndexer, as Main.Blobs.cs and Main.Commands.cs call it: a folder
    // "photosLx" with sub/myPhoto.jpg uploaded from a local folder into container "lxdocs".
    public class LuceneEngineTests : IDisposable
    {
        readonly string local = Path.Combine(Path.GetTempPath(), "lx" + Guid.NewGuid().ToString("N"));

        public LuceneEngineTests()
        {
            Directory.CreateDirectory(Path.Combine(local, "photosLx", "sub"));
            File.WriteAllText(Path.Combine(local, "photosLx", "sub", "myPhoto.jpg"), "x");
            File.WriteAllText(Path.Combine(local, "photosLx", "notes.txt"), "x");
        }

        readonly List<string> accounts = new List<string>();

        public void Dispose()
        {
            Directory.Delete(local, true);
            foreach (string a in accounts)
                if (Directory.Exists(IndexOf(a))) Directory.Delete(IndexOf(a), true);
        }

        /// <summary>
        /// Index folders sit under the indexer's data path, one per account, named after the
        /// account with "_Index" appended.
        /// </summary>
        static string IndexOf(string account) { return CloudIndexer.APP_DATA_PATH + "\\" + account + "_Index"; }

        string NewAccount()
        {
            // AccountName is static on CloudIndexer, so setting it switches every later call to
            // this account's index. The name is recorded so Dispose can delete the folder.
            accounts.Add(CloudIndexer.AccountName = "lx" + Guid.NewGuid().ToString("N"));
            return CloudIndexer.AccountName;
        }

        /// <summary>
        /// The local root is cut from each path and the container is put in front, giving entries
        /// such as lxdocs\photosLx\notes.txt.
        /// </summary>
        bool IndexTree() { return CloudIndexer.IndexFile(Path.Combine(local, "photosLx"), local, "lxdocs"); }

        static string[] Rows(DataView view)
        {
            // Sorted Type:FileName:Path strings make the checks independent of hit order. A null
            // view, meaning no hits, becomes an empty array.
            return view == null ? new string[0] : view.Table.Rows.Cast<DataRow>()
                .Select(r => r["Type"] + ":" + r["FileName"] + ":" + r["Path"]).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void IndexedTreeIsFoundOnPartOfNameAnyCase()
        {
            NewAccount();
            Assert.True(IndexTree());
            // Indexing the same tree twice still leaves one entry per item.
            Assert.True(IndexTree());
            Assert.Equal(new[] { "File:myPhoto.jpg:lxdocs\\photosLx\\sub\\myPhoto.jpg", "Folder:photosLx:lxdocs\\photosLx" },
                Rows(CloudIndexer.Search("PHOTO", "lxdocs")));
            // With a path, only items below it are returned, so searching "su" in photosLx finds
            // just the sub folder.
            Assert.Equal(new[] { "Folder:sub:lxdocs\\photosLx\\sub" }, Rows(CloudIndexer.Search("su", "lxdocs\\photosLx")));
        }

        [Fact]
        public void SearchPathLimitsHitsWhileContainerListSearchesAll()
        {
            NewAccount();
            IndexTree();
            Assert.Null(CloudIndexer.Search("notes", "lxother"));
            // The path matches by whole segments, so lxdoc finds nothing inside lxdocs. An empty
            // path searches every container.
            Assert.Null(CloudIndexer.Search("notes", "lxdoc"));
            Assert.Equal(new[] { "File:notes.txt:lxdocs\\photosLx\\notes.txt" }, Rows(CloudIndexer.Search("notes", "")));
        }

        [Fact]
        public void DeleteOfContainerRemovesItsEntriesOnly()
        {
            NewAccount();
            IndexTree();
            // Deleting a path that only shares a prefix still reports true but removes nothing;
            // both photo hits remain.
            Assert.True(CloudIndexer.Delete("lxdoc"));
            Assert.Equal(2, Rows(CloudIndexer.Search("photo", "")).Length);
            Assert.True(CloudIndexer.Delete("lxdocs\\photosLx\\sub"));
            Assert.Equal(new[] { "Folder:photosLx:lxdocs\\photosLx" }, Rows(CloudIndexer.Search("photo", "")));
            Assert.True(CloudIndexer.Delete("lxdocs"));
            // With everything deleted, even an empty query finds nothing.
            Assert.Null(CloudIndexer.Search("", ""));
        }

        [Fact]
        public void IndexFilesCopiedIntoEmptyFolderStillSearch()
        {
            string from = IndexOf(NewAccount());
            IndexTree();
            string to = IndexOf(NewAccount());
            // The second account has no index folder yet, so its search gives null until the files
            // are copied in.
            Assert.Null(CloudIndexer.Search("notes", ""));
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            Assert.Equal(new[] { "File:notes.txt:lxdocs\\photosLx\\notes.txt" }, Rows(CloudIndexer.Search("notes", "")));
        }
    }
}
