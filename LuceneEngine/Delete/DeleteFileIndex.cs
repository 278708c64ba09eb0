using System;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;

namespace LuceneEngine.Delete
{
    /// <summary>
    /// Removes a cloud path and everything under it from the index.
    /// </summary>
    public class DeleteFileIndex
    {
        /// <summary>
        /// Folder holding the index files
        /// </summary>
        public string IndexLocation;
        /// <summary>
        /// Deleted cloud path, a container or container\\item
        /// </summary>
        public string FileFullPath;

        #region DeleteFileIndex Methods
        /// <summary>
        /// Deletes the entries; with no index there is nothing to delete.
        /// </summary>
        /// <returns>true/false depending on the status of the operation</returns>
        public bool Delete()
        {
            try
            {
                if (!System.IO.Directory.Exists(IndexLocation))
                    return true;
                using (FSDirectory dir = FSDirectory.Open(IndexLocation))
                {
                    if (!DirectoryReader.IndexExists(dir))
                        return true;
                    using (IndexWriter writer = new IndexWriter(dir, new IndexWriterConfig(LuceneVersion.LUCENE_48, new KeywordAnalyzer())))
                    {
                        writer.DeleteDocuments(new TermQuery(new Term("Path", FileFullPath)), new PrefixQuery(new Term("Path", FileFullPath + "\\")));
                        writer.Commit();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
