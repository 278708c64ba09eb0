using System;
using System.Collections.Generic;

namespace CloudHelper
{
    /// <summary>
    /// Describes what the CloudEntity is : Container/Blob/Queue etc
    /// </summary>
    public class CloudEntity
    {
        /// <summary>
        /// Absolute URI of Cloud - Could be Container/Blobl/Path/File etc
        /// </summary>
        public string CloudURI;
        /// <summary>
        /// Container/Blob/Path
        /// </summary>
        public string URIType;
        /// <summary>
        /// Whether Encrypted or not - Yes/No
        /// </summary>
        public string Encrypted;
        /// <summary>
        /// Compression Type - zlib. gzip
        /// </summary>
        public string Compress;
        /// <summary>
        /// Whether indexed or not - Yes/No
        /// </summary>
        public string Indexed;

        /// <summary>
        /// Only the URI and its type are set here; Encrypted, Compress and Indexed stay null until
        /// something assigns them.
        /// </summary>
        public CloudEntity(string uri, string type)
        {
            this.CloudURI = uri;
            this.URIType = type;            
        }
    }
}
