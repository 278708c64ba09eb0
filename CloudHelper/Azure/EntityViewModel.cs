/*
 * Presents a table entity as an editable list of name, type and value rows, and rebuilds an entity
 * from that list. Setting Entity fills Properties with PartitionKey, RowKey and Timestamp rows,
 * then one row per entity property, then a "null" placeholder for each known column the entity
 * lacks. UpdatedEntity walks the rows back, converting each value string to its row's type,
 * skipping Timestamp and turning "null" text into a null value. The constructor must create the
 * collection and fill ColumnNames before assigning Entity, because the setter clears one and reads
 * the other.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CloudHelper.Azure
{
    public class EntityViewModel : ViewModelBase
    {
        #region Private Members

        GenericEntity entity;
        /// <summary>
        /// Created in the constructor; the Entity setter assumes it is non-null.
        /// </summary>
        ObservableCollection<Property> properties;
        /// <summary>
        /// Columns known for the table, used to pad an entity with the properties it lacks.
        /// </summary>
        private List<Column> ColumnNames=null;
        #endregion

        #region Public Properties

        public GenericEntity Entity
        {
            get { return entity; }
            set
            {
                entity = value;

                // Clearing keeps the same collection instance, so any bound view is notified of
                // the refill instead of losing its binding.
                properties.Clear();

                properties.Add(new Property("PartitionKey", Entity.PartitionKey));
                properties.Add(new Property("RowKey", Entity.RowKey));
                // Timestamp appears here only as a short date string for display; UpdatedEntity
                // ignores this row.
                properties.Add(new Property("Timestamp", Entity.Timestamp.ToShortDateString()));

                if (entity.Properties != null)
                {
                    foreach (KeyValuePair<string, object> keyValuePair in entity.Properties)
                    {
                        // A null property value shows as empty text.
                        string propValue = keyValuePair.Value == null ? string.Empty : keyValuePair.Value.ToString();

                        properties.Add(new Property(keyValuePair.Key, Column.StandardType(keyValuePair.Value), propValue));
                    }


                    

                    // Placeholders are added only inside the Properties != null branch, so an
                    // entity with no property dictionary shows just the three fixed rows.
                    if (ColumnNames != null)
                    {
                        foreach (Column column in ColumnNames)
                        {
                            bool isCol = false;
                            // A column named PartitionKey, RowKey or Timestamp matches a fixed row
                            // here, so it is not added a second time.
                            foreach (Property property in properties)
                            {
                                if (property.PropertyName == column.Name)
                                {
                                    isCol = true;
                                    break;
                                }
                            }
                            if (!isCol)
                            {
                                // UpdatedEntity reads the literal "null" as no value, so an
                                // untouched placeholder round-trips to a null property rather than
                                // to that text.
                                properties.Add(new Property(column.Name, column.Type,"null"));
                            }

                        }
                    }

                }
            }
        }

        public GenericEntity UpdatedEntity
        {
            get
            {
                // Built afresh on every read, so each read returns a separate object reflecting
                // the current edits.
                GenericEntity updated = new GenericEntity();

                foreach (Property property in Properties)
                {
                   
                    switch (property.PropertyName)
                    {
                        case "PartitionKey":
                            string pValue = property.PropertyValue;
                            // Key values are never null in the result; a missing value becomes an
                            // empty string.
                            if (pValue == null) pValue = string.Empty;
                            updated.PartitionKey = pValue;
                            break;

                        case "RowKey":
                            string rValue = property.PropertyValue;
                            if (rValue == null) rValue = string.Empty;
                            updated.RowKey = rValue;
                            break;
                        case "Timestamp":
                            break;

                        default:
                            // Rows with a blank name are skipped, so a row added without a name
                            // does not reach the entity.
                            if (!string.IsNullOrEmpty(property.PropertyName))
                            {
                                string value = property.PropertyValue;
                                // A real null and the text "null" both become null, so a string
                                // property whose value is literally "null" cannot be kept as text.
                                if (value == null || value == "null")
                                {
                                    updated[property.PropertyName] = null;
                                }
                                else
                                {
                                    updated[property.PropertyName] = Column.ConvertToStandardType(value, property.PropertyType);
                                }
                            }
                            break;
                    }
                }


                return updated;
            }
        }

        public ObservableCollection<Property> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        #endregion

        #region Constructor

        public EntityViewModel(GenericEntity entity, Dictionary<string,Column> columnNames)
        {
            Properties = new ObservableCollection<Property>();
            // Only entries with a non-empty dictionary key are kept, and their Column values are
            // added in the dictionary's enumeration order.
            ColumnNames = new List<Column>();
            if (columnNames != null)
            {
                foreach (KeyValuePair<string, Column> key in columnNames)
                {

                    if (!string.IsNullOrEmpty(key.Key))
                    {
                        ColumnNames.Add(key.Value);
                    }

                }
            }
            // Runs the setter above, which fills Properties; a null entity throws inside that
            // setter before DisplayName is set.
            Entity = entity;
            DisplayName = entity.Key();
        }

        #endregion

        #region overriden members

        public override string ToString()
        {
            // Uses the same Key() text as the DisplayName assigned at construction.
            return Entity.Key();
        }

        #endregion
    }
}
