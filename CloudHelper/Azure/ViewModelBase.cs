namespace CloudHelper.Azure
{
    /// <summary>
    /// Base class for all ViewModel classes.
    /// </summary>
    public abstract class ViewModelBase
    {
        /// <summary>
        /// Returns the user-friendly name of this object.
        /// </summary>
        public virtual string DisplayName { get; protected set; }
    }
}
