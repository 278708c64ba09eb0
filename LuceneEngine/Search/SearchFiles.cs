using System;
using System.Data;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;

namespace LuceneEngine.Search
{
    /// <summary>
    /// Finds indexed entries whose file name holds the searched text.
    /// </summary>
    public class SearchFiles
    {
        /// <summary>
        /// Folder holding the index files
        /// </summary>
        public string IndexLocation;
        /// <summary>
        /// Text to find in file names, any case
        /// </summary>
        public string SearchFor;
        /// <summary>
        /// Cloud path the hits must lie under; "" searches every container
        /// </summary>
        public string SearchPath;
        public string Error = "";
        public int NumHitsRequested;
        public int NumHitsFound;
        /// <summary>
        /// Hits as rows with FileName, Path, LastUpdated and Type
        /// </summary>
        public DataView ResultsDataView;

        #region SearchFiles Methods
        /// <summary>
        /// Runs the search; a missing or empty index gives no hits.
        /// </summary>
        /// <returns>true/false depending on the status of the operation, Error tells why</returns>
        public bool StartSearch()
        {
            try
            {
                DataTable table = new DataTable("Results");
                foreach (string column in new[] { "FileName", "Path", "LastUpdated", "Type" })
                    table.Columns.Add(column);
                if (System.IO.Directory.Exists(IndexLocation))
                {
                    using (FSDirectory dir = FSDirectory.Open(IndexLocation))
                    {
                        if (DirectoryReader.IndexExists(dir))
                        {
                            using (DirectoryReader reader = DirectoryReader.Open(dir))
                            {
                                BooleanQuery query = new BooleanQuery();
                                query.Add(new WildcardQuery(new Term("Name", "*" + SearchFor.ToLowerInvariant() + "*")), Occur.MUST);
                                if (SearchPath != "")
                                    query.Add(new PrefixQuery(new Term("Path", SearchPath + "\\")), Occur.MUST);
                                IndexSearcher searcher = new IndexSearcher(reader);
                                foreach (ScoreDoc hit in searcher.Search(query, NumHitsRequested).ScoreDocs)
                                {
                                    Document doc = searcher.Doc(hit.Doc);
                                    table.Rows.Add(doc.Get("FileName"), doc.Get("Path"), doc.Get("LastUpdated"), doc.Get("Type"));
                                }
                            }
                        }
                    }
                }
                NumHitsFound = table.Rows.Count;
                ResultsDataView = table.DefaultView;
                return true;
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return false;
            }
        }
        #endregion
    }
}
