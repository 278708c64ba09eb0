using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.WindowsAzure.Storage.Table;
using CloudHelper;

namespace CloudHelper.Azure
{
    /// <summary>
    /// Wraps one table client. InitializeProvider must run before any other method, or tableClient
    /// is null and every call throws.
    /// </summary>
    public class AzureTable
    {
        CloudTableClient tableClient;
        // Static, so that every instance sees the columns of the last query.
        static Dictionary<string, Column> tableColumnNames = new Dictionary<string, Column>();

        /// <summary>
        /// The property columns, by name, of the entities the last ViewEntities call returned.
        /// </summary>
        public Dictionary<string, Column> TableColumnNames
        {
            get { return tableColumnNames; }
        }

        //Initialize the Table Provider
        public bool InitializeProvider(CloudAccount cloudAccount)
        {
            if (CloudAccount.DevStorage)
            {
                tableClient = AzureAccount.GetDevelopmentStorageAccount().CreateCloudTableClient();
            }
            else
            {
                tableClient = AzureAccount.GetStorageAccount().CreateCloudTableClient();
            }
            return true;
        }

        //Return the names of the tables in the Cloud
        public List<string> LoadTables()
        {
            return tableClient.ListTables().Select(t => t.Name).ToList();
        }

        //Create a table with the specified name; an existing table is left untouched
        public void NewTable(string tableName)
        {
            tableClient.GetTableReference(tableName).CreateIfNotExists();
        }

        //Delete the table with the specified name; a missing table is not an error
        public void DeleteTable(string tableName)
        {
            tableClient.GetTableReference(tableName).DeleteIfExists();
        }

        /// <summary>
        /// Returns the entities that match the filter (OData filter text, or null for all), at most
        /// maxRecords of them when maxRecords is above zero, and records their columns.
        /// </summary>
        public List<GenericEntity> ViewEntities(string tableName, string filter, int maxRecords)
        {
            TableQuery<DynamicTableEntity> query = new TableQuery<DynamicTableEntity>();
            if (filter != null)
                query = query.Where(filter);
            if (maxRecords > 0)
                query = query.Take(maxRecords);

            List<GenericEntity> entities = new List<GenericEntity>();
            tableColumnNames.Clear();
            foreach (DynamicTableEntity tableEntity in tableClient.GetTableReference(tableName).ExecuteQuery(query))
            {
                GenericEntity entity = new GenericEntity();
                entity.PartitionKey = tableEntity.PartitionKey;
                entity.RowKey = tableEntity.RowKey;
                entity.Timestamp = tableEntity.Timestamp.UtcDateTime;
                foreach (KeyValuePair<string, EntityProperty> property in tableEntity.Properties)
                {
                    entity[property.Key] = property.Value.PropertyAsObject;
                    if (!tableColumnNames.ContainsKey(property.Key))
                        tableColumnNames.Add(property.Key, new Column { Name = property.Key, Type = Column.StandardType(entity[property.Key]) });
                }
                entities.Add(entity);
            }
            return entities;
        }

        //Insert an entity; an entity with the same keys makes this throw
        public void NewEntity(string tableName, GenericEntity entity)
        {
            tableClient.GetTableReference(tableName).Execute(TableOperation.Insert(ToTableEntity(entity)));
        }

        /// <summary>
        /// Replaces oldEntity by newEntity. With changed keys the new entity is inserted first, so
        /// the old one is deleted only when the insert succeeded.
        /// </summary>
        public void UpdateEntity(string tableName, GenericEntity oldEntity, GenericEntity newEntity)
        {
            CloudTable table = tableClient.GetTableReference(tableName);
            if (oldEntity.PartitionKey == newEntity.PartitionKey && oldEntity.RowKey == newEntity.RowKey)
            {
                table.Execute(TableOperation.InsertOrReplace(ToTableEntity(newEntity)));
            }
            else
            {
                table.Execute(TableOperation.Insert(ToTableEntity(newEntity)));
                DeleteEntity(tableName, oldEntity);
            }
        }

        //Delete the entity with the keys of the given entity, whatever its current version
        public void DeleteEntity(string tableName, GenericEntity entity)
        {
            DynamicTableEntity tableEntity = new DynamicTableEntity(entity.PartitionKey, entity.RowKey);
            tableEntity.ETag = "*";
            tableClient.GetTableReference(tableName).Execute(TableOperation.Delete(tableEntity));
        }

        // Null values stand for columns the entity does not have, so they are not stored.
        private static DynamicTableEntity ToTableEntity(GenericEntity entity)
        {
            DynamicTableEntity tableEntity = new DynamicTableEntity(entity.PartitionKey, entity.RowKey);
            foreach (KeyValuePair<string, object> property in entity.Properties)
            {
                if (property.Value != null)
                    tableEntity.Properties.Add(property.Key, EntityProperty.CreateEntityPropertyFromObject(property.Value));
            }
            return tableEntity;
        }
    }
}
