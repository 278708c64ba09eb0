/*
 * Adds, removes and searches entries for files in a per-account index folder on this machine,
 * using the LuceneEngine classes. IndexFile, Delete and Search share one static busy flag: each
 * loops, sleeping five seconds while the flag is set, then sets it, works through a new engine
 * object and clears the flag before returning. The index folder path is built from APP_DATA_PATH
 * and AccountName, so AccountName should be set before any call, and changing it points later
 * calls at another account's index. Errors are logged through ErrorHandler; IndexFile returns
 * false and Search returns null for most of them, while Delete rethrows.
 */
using System;
using LuceneEngine.Search;
using LuceneEngine.Delete;
using System.IO;
using System.Data;
using LuceneEngine.Index;
using System.Reflection;
using System.Threading;
using System.Diagnostics;

namespace CloudHelper
{
    public static class CloudIndexer
    {
        /// <summary>
        /// Backing field for AccountName, which names the index folder: account "demo" gives
        /// APP_DATA_PATH\demo_Index.
        /// </summary>
        private static string account;
         

        /// <summary>
        /// Cloud storage account name for which the application will operate
        /// </summary>
        public static string AccountName
        {
            get { return CloudIndexer.account; }
            set { CloudIndexer.account = value; }
        }

        /// <summary>
        /// Busy flag set while one of the three operations is using the index and polled by the
        /// others before they start.
        /// </summary>
        private static bool operationInProgress;

        public static bool OperationInProgress
        {
            get { return operationInProgress; }
            set { operationInProgress = value; }
        }

        /// <summary>
        /// Root folder for local index data, a fixed two-level path under the shared public
        /// Documents folder. Each account's index is a subfolder named after the account with an
        /// "_Index" suffix. The field is public and not readonly, so it can be reassigned at run
        /// time.
        /// </summary>
        public static string APP_DATA_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "GarneNix"+"\\" + "Cloud Crawler");

        #region CloudIndexer Methods
        /// <summary>
        /// IndexFile method will start the process of indexing a single file
        /// </summary>
        /// <param name="filename">Name of the file/directory</param>
        /// <param name="toRemovePath">Part of file path to remove while indexing</param>
        /// <param name="indexedlocation">Part of the file path that will be indexed</param>
        /// <returns>true/false depending on the status of the operation</returns>
        public static bool IndexFile(string filename, string toRemovePath, string indexedlocation)
        {
            try
            {
                while (true)
                {
                    // Waits in five-second steps until no other operation holds the index. The
                    // wait has no timeout.
                    if (OperationInProgress)
                    {
                        Thread.Sleep(5000);
                    }
                    else
                    {
                        OperationInProgress = true;
                        IndexFiles objIndex_File = new IndexFiles();
                        try
                        {
                            objIndex_File.FilesLocation = filename;
                            // The index folder is created on first use, so the first indexing run
                            // for an account also sets up its folder.
                            if (!Directory.Exists(APP_DATA_PATH+"\\" + AccountName + "_Index"))
                                Directory.CreateDirectory(APP_DATA_PATH+"\\" + AccountName + "_Index");
                            objIndex_File.IndexLocation = APP_DATA_PATH+"\\" + AccountName + "_Index";
                            // indexedlocation is passed on with a trailing backslash appended,
                            // while toRemovePath is passed unchanged.
                            objIndex_File.TargetLocation = indexedlocation + "\\";
                            objIndex_File.RemoveLocation = toRemovePath;
                            if (objIndex_File.StartIndexing())
                            {
                            }
                            else
                            {
                                // A false result from StartIndexing becomes an exception carrying
                                // the indexer's Error text, which the catch below logs and turns
                                // into a false return.
                                throw (new System.Exception(objIndex_File.Error));
                            }
                            // The success path clears the flag before returning true, and the
                            // catch below clears it before returning false.
                            OperationInProgress = false;
                            return true;
                        }
                        catch (System.Exception exc)
                        {
                            // The frame at index 0 is this method, so the error is logged under
                            // the name IndexFile.
                            ErrorHandler.HandleException(exc, new StackTrace().GetFrame(0).GetMethod().Name);
                            OperationInProgress = false;
                            return false;
                        }
                        finally
                        {
                            objIndex_File = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only by exceptions raised outside the inner try, such as one from the
                // IndexFiles constructor. These are logged and then rethrown to the caller.
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Delete the indexed local file path
        /// </summary>
        /// <param name="FileFullName">local file path</param>
        /// <returns>true/false depending on the status of the operation</returns>
        public static bool Delete(string FileFullName)
        {
            try
            {
                while (true)
                {
                    if (OperationInProgress)
                    {
                        Thread.Sleep(5000);
                    }
                    else
                    {
                        OperationInProgress = true;
                        // There is no inner catch here. An exception from the delete engine passes
                        // through the finally, which clears the flag, and is then logged and
                        // rethrown by the outer catch.
                        DeleteFileIndex objDelete_File = new DeleteFileIndex();
                        objDelete_File.IndexLocation = APP_DATA_PATH+"\\" + AccountName + "_Index";
                        objDelete_File.FileFullPath = FileFullName;
                        // The flag is cleared only once Delete has finished with the index.
                        try
                        {
                            return objDelete_File.Delete();
                        }
                        finally
                        {
                            OperationInProgress = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Start the search operation and returns the result as DataView
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="searchPath"></param>
        /// <returns></returns>
        public static DataView Search(string searchCriteria,string searchPath)
        {
            while (true)
            {
                if (OperationInProgress)
                {
                    Thread.Sleep(5000);
                }
                else
                {
                    OperationInProgress = true;
                    SearchFiles objSearch_File = new SearchFiles();
                    string indexLocation = APP_DATA_PATH+"\\" + AccountName + "_Index";
                    try
                    {
                        objSearch_File.IndexLocation = indexLocation;
                        // A search asks the engine for at most ten hits.
                        objSearch_File.NumHitsRequested = 10;
                        objSearch_File.SearchFor = searchCriteria;
                        objSearch_File.SearchPath = searchPath;
                        // Every outcome except a non-empty result returns null: no hits, a failed
                        // search with Error text, a failed search without it, and any exception.
                        // The return value alone does not tell the caller whether nothing matched
                        // or the search failed.
                        if (objSearch_File.StartSearch())
                        {
                            if (objSearch_File.NumHitsFound > 0)
                            {
                                OperationInProgress = false;
                                return objSearch_File.ResultsDataView;
                            }
                            else
                            {
                                OperationInProgress = false;
                                return null;
                            }
                        }
                        else if (objSearch_File.Error.Length > 0)
                        {
                            OperationInProgress = false;
                            return null;
                        }
                        else
                        {
                            OperationInProgress = false;
                            return null;
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                        OperationInProgress = false;
                        return null;
                    }
                    finally
                    {
                        // Clears the flag on every way out, including the paths where a branch
                        // above has already cleared it.
                        OperationInProgress = false;
                        objSearch_File = null;
                    }
                }
            }
        }
        #endregion
    }
}
