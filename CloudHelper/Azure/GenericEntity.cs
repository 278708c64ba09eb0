using System;
using System.Collections.Generic;

namespace CloudHelper.Azure
{
    /// <summary>
    /// One table entity: its keys, its timestamp and its other properties by name.
    /// </summary>
    public class GenericEntity
    {
        public GenericEntity()
        {
            Properties = new Dictionary<string, object>();
        }

        public string PartitionKey { get; set; }
        public string RowKey { get; set; }
        public DateTime Timestamp { get; set; }
        public Dictionary<string, object> Properties { get; set; }

        public object this[string key]
        {
            get { return Properties[key]; }
            set { Properties[key] = value; }
        }

        public string Key()
        {
            return PartitionKey + "_" + RowKey;
        }
    }
}
