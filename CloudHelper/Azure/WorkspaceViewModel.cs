using System;
using System.Linq;

namespace CloudHelper.Azure
{
    /// <summary>
    /// A ViewModel that represents any workspace.
    /// </summary>
    public abstract class WorkspaceViewModel : ViewModelBase
    {
        #region Constructor

        protected WorkspaceViewModel()
        {
        }

        #endregion // Constructor

        #region RequestClose [event]

        /// <summary>
        /// Raised when this workspace should be removed from the UI.
        /// </summary>
        public event EventHandler RequestClose;
        
        /// <summary>
        /// Raises the RequestClose event.
        /// </summary>
        void OnRequestClose()
        {
            // The handler is copied to a local first, so a subscriber that unsubscribes on another
            // thread between the null check and the call cannot cause a null invocation.
            EventHandler handler = this.RequestClose;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion // RequestClose [event]
    }
}
