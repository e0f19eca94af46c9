using System.ComponentModel;

namespace DralaVio.ViewModels
{
    /// <summary>
    /// Base for view models: change notification, busy and idle flags, and error state.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool mIsBusy;

        private bool mIsIdle;

        /// <summary>
        /// IsBusy and IsIdle are always opposites; each setter updates both fields and notifies
        /// both names.
        /// </summary>
        public bool IsBusy {
            get { return mIsBusy; }
            protected set
            {
                mIsIdle = !value;
                mIsBusy = value;
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("IsIdle");
            }
        }

        public bool IsIdle {
            get { return mIsIdle; }
            protected set
            {
                mIsBusy = !value;
                mIsIdle = value;
                OnPropertyChanged("IsIdle");
                OnPropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Backing member for InErrorState property
        /// </summary>
        private bool mInErrorState;
        /// <summary>
        /// Gets or sets if this control is in an error state
        /// </summary>
        public bool InErrorState
        {
            get { return mInErrorState; }
            protected set
            {
                mInErrorState = value;
                OnPropertyChanged("InErrorState");
            }
        }

        /// <summary>
        /// Backing member for ErrorMessage
        /// </summary>
        private string mError;
        /// <summary>
        /// Gets or sets the current error message
        /// </summary>
        public string ErrorMessage
        {
            get { return mError; }
            protected set
            {
                mError = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        public ViewModelBase()
        {
            IsBusy = false;
        }

        /// <summary>
        /// Copying the handler to a local before testing it would avoid a race if the last
        /// subscriber detaches between the check and the call.
        /// </summary>
        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// Puts this view into an error state
        /// </summary>
        protected void SetErrorState()
        {
            ErrorMessage = string.Empty;
            InErrorState = true;
        }

        /// <summary>
        /// Puts this view into an error state with a custom error message
        /// </summary>
        /// <param name="error">Error string</param>
        protected void SetErrorState(string error)
        {
            ErrorMessage = error;
            InErrorState = true;
        }

        /// <summary>
        /// Resets the error state for this view
        /// </summary>
        protected void ResetErrorState()
        {
            ErrorMessage = string.Empty;
            InErrorState = false;
        }
    }

}
