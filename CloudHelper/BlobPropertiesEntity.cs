/*
 * Holds the display details of one stored blob as plain strings: name, type, modification date,
 * size, web address and security settings. No value is checked or converted.
 * CloudProvider.GetBlobProperty takes this type and returns it.
 */
namespace CloudHelper
{
   public class BlobPropertiesEntity
    {
        string _BlobName;
        string _BlobType;
        /// <summary>
        /// The date and the size are kept as text, so any formatting or parsing is left to the code
        /// that sets or reads them.
        /// </summary>
        string _DateModified;
        string _BlobSize;
        string _WebURL;
        string _SecuritySettings;
        public string BlobName
        {
            get { return _BlobName; }
            set { _BlobName = value; }
        }
        public string BlobType
        {
            get { return _BlobType; }
            set { _BlobType = value; }
        }
       public string DateModified
        {
            get { return _DateModified; }
            set { _DateModified = value; }
        }
       public string BlobSize
        {
            get { return _BlobSize; }
            set { _BlobSize = value; }
        }
       public string WebURL
        {
            get { return _WebURL; }
            set { _WebURL = value; }
        }
       public string SecuritySettings
        {
            get { return _SecuritySettings; }
            set { _SecuritySettings = value; }
        }
    }
}
