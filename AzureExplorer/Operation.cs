namespace AzureExplorer
{
    /// <summary>
    /// Kind of finished operation that Statusmonitor counts in its StatusCount event.
    /// </summary>
    public enum Operation
    {
        Upload,
        Download,
        Deleted
    }
}
