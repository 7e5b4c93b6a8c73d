/*
 * Holds the text and state shown by the analyser part of a settings form and raises
 * PropertyChanged whenever a property is set, so bound controls refresh. The Update methods do not
 * set their property directly. Each one wraps the assignment in a lambda and passes it to a static
 * Settings method, and the property changes only when that method invokes the delegate. Every
 * setter raises the event, even when the new value equals the old one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace norletro.Classes.MVVM
{
    internal class SettingsFormViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _searchAnalyserBtnTxt;
        private string _searchingAnalyserLblTxt;
        private string _currentDeviceIDLblTxt;
        private string _currentDeviceO2LblTxt;
        private string _applyMCAnalyserBtnTxt;
        private bool _applyMCAnalyserBtnEnableStatus;
        private string _portsComboBoxSelectedItem;

        /// <summary>
        /// Backing store for PortList; writing this public field directly raises no PropertyChanged
        /// for PortList.
        /// </summary>
        public ObservableCollection<string> _portsList;

        public bool ApplyMCAnalyserBtnEnableStatus
        {
            get { return _applyMCAnalyserBtnEnableStatus; }
            set { _applyMCAnalyserBtnEnableStatus = value; OnPropertyChanged(nameof(ApplyMCAnalyserBtnEnableStatus)); }
        }

        public string ApplyMCAnalyserBtnTxt
        {
            get { return _applyMCAnalyserBtnTxt; }
            set { _applyMCAnalyserBtnTxt = value; OnPropertyChanged(nameof(ApplyMCAnalyserBtnTxt)); }
        }
        public string CurrentDeviceIdLblTxt
        {
            get { return _currentDeviceIDLblTxt; }
            set { _currentDeviceIDLblTxt = value; OnPropertyChanged(nameof(CurrentDeviceIdLblTxt)); }
        }
        public string CurrentDeviceO2LblTxt
        {
            get { return _currentDeviceO2LblTxt; }
            set { _currentDeviceO2LblTxt = value; OnPropertyChanged(nameof(CurrentDeviceO2LblTxt)); }
        }
        public string SearchAnalyserBtnTxt
        {
            get { return _searchAnalyserBtnTxt; }
            set { _searchAnalyserBtnTxt = value; OnPropertyChanged(nameof(SearchAnalyserBtnTxt)); }
        }
        public string SearchingAnalyserLblTxt
        {
            get { return _searchingAnalyserLblTxt; }
            set { _searchingAnalyserLblTxt = value; OnPropertyChanged(nameof(SearchingAnalyserLblTxt)); }
        }

        public string PortsComboBoxSelectedItem
        {
            get { return _portsComboBoxSelectedItem; }
            set { _portsComboBoxSelectedItem = value; OnPropertyChanged(nameof(PortsComboBoxSelectedItem)); }

        }

        /// <summary>
        /// Returns a fresh copy on each read, or an empty list before any value was set. Adding to
        /// the returned list never changes the view model, so assign a whole list instead.
        /// </summary>
        public List<string> PortList
        {
            get
            {
                if (_portsList == null)
                {
                    return new List<string>();
                }
                else
                {
                    return _portsList.ToList();
                }
            }
            set 
            {
                // Copies the given list into a new collection and then notifies, so later edits to
                // the caller's list are not seen.
                _portsList = new ObservableCollection<string>(value);
                OnPropertyChanged(nameof(PortList));
            }
        }


        /// <summary>
        /// The flag changes only when Settings.UpdateApplyMCAnalyserButtonEnableStatus runs the
        /// delegate, which has captured enabled.
        /// </summary>
        public void UpdateApplyMCAnalyserBtnEnableStatus(bool enabled)
        {
            Settings.UpdateApplyMCAnalyserButtonEnableStatus(() => ApplyMCAnalyserBtnEnableStatus = enabled);
        }
        public void UpdateApplyMCAnalyserBtnTxt(string txt)
        {
            Settings.UpdateApplyMCAnalyserButtonText(() => ApplyMCAnalyserBtnTxt = txt);
        }

        public void UpdateCurrentDeviceIdLblTxt(string deviceId)
        {
            Settings.UpdateDeviceIdLblText(() => CurrentDeviceIdLblTxt = deviceId);
        }
        public void UpdateCurrentDeviceO2LblTxt(string o2val)
        {
            Settings.UpdateDeviceO2LblText(() => CurrentDeviceO2LblTxt = o2val);
        }

        public void UpdateSearchBtnTxt(string text)
        {
            Settings.UpdateSearchAnalyserBtnText(() => SearchAnalyserBtnTxt = text);

        }
        public void UpdateSearchingLblTxt(string text)
        {
            Settings.UpdateSearchingLabelTextField(() => SearchingAnalyserLblTxt = text);
        }

        /// <summary>
        /// PortList's setter copies portValues when the delegate runs, not when this method is
        /// called.
        /// </summary>
        public void UpdatePortsComboBoxValues(List<string> portValues)
        {
            Settings.UpdatePortsComboBoxList(() => PortList = portValues);
        }
    }
}
