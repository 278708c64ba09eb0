/*
 * Holds six string settings for one account entry, each exposed as a read-write property over its
 * own private field, with no validation or conversion.
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using System.Data.Services.Common;
using System.IO.Compression;

namespace CloudHelper
{
    public class CloudXMLEntity
    {
        /// <summary>
        /// Every backing field starts as null until its property is assigned.
        /// </summary>
        private string _DisplayName;
        private string _ProviderName;
        private string _AccountName;
        private string _AccountKey;
        /// <summary>
        /// Stored as text rather than a bool, so any caller must interpret the value itself.
        /// </summary>
        private string _SSL;
        /// <summary>
        /// Stored as text, like SSL.
        /// </summary>
        private string _Dev;

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        public string ProviderName
        {
            get { return _ProviderName; }
            set { _ProviderName = value; }
        }
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }
        public string AccountKey
        {
            get { return _AccountKey; }
            set { _AccountKey = value; }
        }
        public string SSL
        {
            get { return _SSL; }
            set { _SSL = value; }
        }
        public string Dev
        {
            get { return _Dev; }
            set { _Dev = value; }
        }
    }
}
