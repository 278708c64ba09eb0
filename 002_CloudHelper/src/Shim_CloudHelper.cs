// TEMPORARY COMPILE SHIM (issue 4): replaced by the real classes, then deleted.
using System;
using System.Collections.Generic;
namespace CloudHelper
{
    public static class CloudEncryption
    {
        public static string Key { get { return "12345678"; } }
        public static string Encrypt(string s) { return s; }
        public static string Decrypt(string s) { return s; }
        public static void DecryptFile(string source, string dest) { System.IO.File.Copy(source, dest, true); }
    }
}
namespace CloudHelper.Azure
{
    public abstract class ViewModelBase { public virtual string DisplayName { get; set; } }
    public class GenericEntity
    {
        public string PartitionKey { get; set; }
        public string RowKey { get; set; }
        public DateTime Timestamp { get; set; }
        public Dictionary<string, object> Properties = new Dictionary<string, object>();
        public object this[string key] { get { return Properties[key]; } set { Properties[key] = value; } }
        public string Key() { return PartitionKey + "_" + RowKey; }
    }
    public class Column
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public static string StandardType(object o) { return "string"; }
        public static object ConvertToStandardType(string value, string type) { return value; }
    }
    public class Property
    {
        public Property(string name, string value) { PropertyName = name; PropertyValue = value; }
        public Property(string name, string type, string value) { PropertyName = name; PropertyType = type; PropertyValue = value; }
        public string PropertyName { get; set; }
        public string PropertyType { get; set; }
        public string PropertyValue { get; set; }
    }
    public class AzureTable
    {
        public Dictionary<string, Column> TableColumnNames { get { return null; } }
        public bool InitializeProvider(CloudAccount cloudAccount) { return true; }
        public List<string> LoadTables() { return new List<string>(); }
        public void NewTable(string name) { }
        public void DeleteTable(string name) { }
        public List<GenericEntity> ViewEntities(string table, string filter, int max) { return new List<GenericEntity>(); }
        public void NewEntity(string table, GenericEntity e) { }
        public void UpdateEntity(string table, GenericEntity oldEntity, GenericEntity newEntity) { }
        public void DeleteEntity(string table, GenericEntity e) { }
    }
}
