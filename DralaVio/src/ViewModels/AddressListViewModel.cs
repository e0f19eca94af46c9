/*
 * Holds the address list shown to the user and the address selected in it. Construction loads the
 * list at once through Addresses.Current with the current filter text, IsEmpty and HasAddresses
 * are derived from each new list, and RefreshSelectedAddress reloads one entry in place from the
 * id kept in UserInterface.SelectedPropertyId.
 */
using DralaVio.Common;
using DralaVio.Core;
using DralaVio.Core.Modules;
using System.Collections.Generic;

namespace DralaVio.ViewModels
{
    class AddressListViewModel : ViewModelBase
    {
        private IList<Address> _allAddresses;
        private Address _selectedAddress;
        private bool _hasAddresses;
        private bool _isEmpty;

        private string mFilterText;

        public AddressListViewModel()
        {
            // Set before Refresh so the first load never passes a null filter.
            mFilterText = string.Empty;
            Refresh();
        }

        #region Properties
        public string FilterText
        {
            get { return mFilterText; }
            set
            {
                // Setting the filter only stores it; the list changes only when Refresh is called
                // afterwards.
                mFilterText = value;
                OnPropertyChanged("FilterText");
            }
        }

        public bool IsEmpty
        {
            get { return _isEmpty; }
            set
            {
                _isEmpty = value;
                OnPropertyChanged("IsEmpty");
            }   
        }

        public bool HasAddresses
        {
            get { return _hasAddresses; }
            set
            {
                _hasAddresses = value;
                OnPropertyChanged("HasAddresses");
            }   
        }

        public IList<Address> AllAddresses
        {
            get { return _allAddresses; }
            set
            {
                _allAddresses = value;
                OnPropertyChanged("AllAddresses");

                // Null and an empty list are treated alike, giving HasAddresses false and IsEmpty
                // true; one or more items flips both, so through this setter the two stay
                // opposite.
                if (_allAddresses == null || _allAddresses.Count < 1)
                {
                    HasAddresses = false;
                    IsEmpty = true;
                }
                else
                {
                    HasAddresses = true;
                    IsEmpty = false;
                }
            }
        }
        public Address SelectedAddress
        {
            get { return _selectedAddress; }
            set
            {
                _selectedAddress = value;
                OnPropertyChanged("SelectedAddress");
            }
        }
        #endregion

        public void Refresh()
        {
            AllAddresses = Addresses.Current.GetAll(mFilterText);
        }

        public void RefreshSelectedAddress()
        {
            Address sAddress;
            int iIndex = UserInterface.SelectedPropertyId;
            string sUPRN;
            bool bFound = false;


            // Ids of zero or below mean nothing is selected; they skip the lookup and end with the
            // id reset to 0.
            if (iIndex > 0)
            {
                sAddress = Addresses.Current.GetSelected(iIndex);

                if (sAddress != null)
                { 
                    // The fresh copy's fields are written onto the instance already in
                    // AllAddresses instead of replacing it, so the list keeps the same object and
                    // SelectedAddress refers to that list member.
                    foreach(Address srcAddress in AllAddresses)
                    { 
                        if(srcAddress.Id == iIndex)
                        {
                            bFound = true;
                            sUPRN = sAddress.UPRN;

                            srcAddress.UPRN = sAddress.UPRN;
                            srcAddress.Address1 = sAddress.Address1;
                            srcAddress.Address2 = sAddress.Address2;
                            srcAddress.Address3 = sAddress.Address3;
                            srcAddress.Address4 = sAddress.Address4;
                            srcAddress.Postcode = sAddress.Postcode;
                            srcAddress.FormattedAddress = sAddress.FormattedAddress;

                            // The settings flags decide whether the derived texts are computed or
                            // blanked; blanking clears values left over from an earlier refresh.
                            if (General.AddressListShowStats)
                            { 
                                srcAddress.Statistics = Addresses.Current.ComputeStatistics(iIndex, sUPRN);
                            }
                            else
                            { 
                                srcAddress.Statistics = "";
                            }

                            if (General.AddressListShowAppointments || General.AddressListShowSchedule)
                            {
                                srcAddress.AppointmentTime_Scheduled = Addresses.Current.ComputeAppointmentTime_Scheduled(iIndex);
                                srcAddress.AppointmentTime_NotScheduled = Addresses.Current.ComputeAppointmentTime_NotScheduled(iIndex);
                                srcAddress.Visited = Addresses.Current.ComputeVisited(iIndex);
                                srcAddress.NotVisited = Addresses.Current.ComputeNotVisited(iIndex);
                            }
                            else
                            {
                                srcAddress.AppointmentTime_Scheduled = "";
                                srcAddress.AppointmentTime_NotScheduled = "";
                                srcAddress.Visited = "";
                                srcAddress.NotVisited = "";

                            }

                            SelectedAddress = srcAddress;
                            break;
                        }
                    }
                }
            }   
            
            // Any miss resets the shared id: for example id 42 with GetSelected returning null, or
            // with no entry of Id 42 in the filtered list, leaves SelectedPropertyId at 0 and
            // SelectedAddress unchanged.
            if (!bFound)
            { 
                UserInterface.SelectedPropertyId = 0;
            }
        }
    }
}
