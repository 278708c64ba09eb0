namespace CloudHelper.Azure
{
    /// <summary>
    /// One editable row of an entity: name, type name (see Column) and value as text.
    /// </summary>
    public class Property
    {
        public Property(string name, string value)
            : this(name, Column.StandardType(value), value)
        {
        }

        public Property(string name, string type, string value)
        {
            PropertyName = name;
            PropertyType = type;
            PropertyValue = value;
        }

        public string PropertyName { get; set; }
        public string PropertyType { get; set; }
        public string PropertyValue { get; set; }
    }
}
