/*
 * Exposes the formatted text of one address for display, giving an empty string instead of failing
 * when built with a null address.
 */
using System.ComponentModel;
using DralaVio.Core;

namespace DralaVio.ViewModels
{
    class AddressSummaryViewModel : INotifyPropertyChanged
    {
        private Address mAddress;

        public AddressSummaryViewModel(Address address)
        {
            mAddress = address;
        }

        #region Properties
        public string FormattedAddress { get { return mAddress != null ? mAddress.FormattedAddress : string.Empty; } }
        #endregion
 
        #region INPC

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
