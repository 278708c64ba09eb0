using System;
using System.IO;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;

namespace LuceneEngine.Index
{
    /// <summary>
    /// Adds a local file, or a folder with every file and folder under it, to the index as the
    /// cloud paths they were uploaded to.
    /// </summary>
    public class IndexFiles
    {
        /// <summary>
        /// Local file or folder to index
        /// </summary>
        public string FilesLocation;
        /// <summary>
        /// Folder holding the index files
        /// </summary>
        public string IndexLocation;
        /// <summary>
        /// Cloud path plus "\\" that the entries are put under
        /// </summary>
        public string TargetLocation;
        /// <summary>
        /// Part of the local path cut off before it is added to TargetLocation
        /// </summary>
        public string RemoveLocation;
        public string Error = "";

        #region IndexFiles Methods
        /// <summary>
        /// Indexes FilesLocation; an entry already held for the same Path is replaced.
        /// </summary>
        /// <returns>true/false depending on the status of the operation, Error tells why</returns>
        public bool StartIndexing()
        {
            try
            {
                using (FSDirectory dir = FSDirectory.Open(IndexLocation))
                using (IndexWriter writer = new IndexWriter(dir, new IndexWriterConfig(LuceneVersion.LUCENE_48, new KeywordAnalyzer())))
                {
                    if (System.IO.Directory.Exists(FilesLocation))
                        IndexFolder(writer, new DirectoryInfo(FilesLocation));
                    else
                        IndexEntry(writer, new FileInfo(FilesLocation), "File");
                    writer.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return false;
            }
        }

        private void IndexFolder(IndexWriter writer, DirectoryInfo folder)
        {
            IndexEntry(writer, folder, "Folder");
            foreach (FileInfo file in folder.EnumerateFiles())
                IndexEntry(writer, file, "File");
            foreach (DirectoryInfo sub in folder.EnumerateDirectories())
                IndexFolder(writer, sub);
        }

        private void IndexEntry(IndexWriter writer, FileSystemInfo item, string type)
        {
            // Blob names join the parts with backslashes, so local separators are turned into them.
            string path = TargetLocation + item.FullName.Substring(RemoveLocation.Length).Replace('/', '\\').TrimStart('\\');
            Document doc = new Document();
            doc.Add(new StringField("FileName", item.Name, Field.Store.YES));
            doc.Add(new StringField("Name", item.Name.ToLowerInvariant(), Field.Store.NO));
            doc.Add(new StringField("Path", path, Field.Store.YES));
            doc.Add(new StoredField("LastUpdated", item.LastWriteTime.ToString()));
            doc.Add(new StoredField("Type", type));
            writer.UpdateDocument(new Term("Path", path), doc);
        }
        #endregion
    }
}
