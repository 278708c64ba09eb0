// TEMPORARY COMPILE SHIM (issue 5): replaced by the real classes, then deleted.
using System.Data;
namespace LuceneEngine.Index
{
    public class IndexFiles
    {
        public string FilesLocation, IndexLocation, TargetLocation, RemoveLocation, Error = "";
        public bool StartIndexing() { return true; }
    }
}
namespace LuceneEngine.Search
{
    public class SearchFiles
    {
        public string IndexLocation, SearchFor, SearchPath, Error = "";
        public int NumHitsRequested, NumHitsFound;
        public DataView ResultsDataView;
        public bool StartSearch() { return false; }
    }
}
namespace LuceneEngine.Delete
{
    public class DeleteFileIndex
    {
        public string IndexLocation, FileFullPath;
        public bool Delete() { return true; }
    }
}
