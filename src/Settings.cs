using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using norletro.Classes.Analyser;
using norletro.Classes.MVVM;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.AnalyserEvents;
using norletro.EBus.Events.GeneralEvents;

namespace norletro
{
    /// <summary>
    /// Oxygen analyser settings: searches the analyser boards, starts their ports, shows the device
    /// id and O2 read on the chosen port and stores that device as the main chamber's analyser
    /// (MCANALYSERID). The controls are bound to SettingsFormViewModel, whose Update methods come
    /// back here through the static Update methods below.
    /// </summary>
    public partial class Settings : Form
    {
        public static Settings Instance { get; private set; }

        private SettingsFormViewModel _settingsFormVModel = new SettingsFormViewModel();

        string word_searching = "";
        string word_notFound = "";

        public Settings()
        {
            InitializeComponent();
            Instance = this;
            BindUIElements();
            setLanguage(null);
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
            EventBus.Instance.Subscribe<AnalyserRawValueReadedEvent>(EventBus.EventBusChannelKeys.ANALYSER_CHANNEL, onAnalyserValueReaded);
        }

        private void BindUIElements()
        {
            DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged;
            searchAnalyserBtn.DataBindings.Add("Text", _settingsFormVModel, "SearchAnalyserBtnTxt", false, updateMode);
            searchingAnalyserLbl.DataBindings.Add("Text", _settingsFormVModel, "SearchingAnalyserLblTxt", false, updateMode);
            portsComboBox.DataBindings.Add("SelectedValue", _settingsFormVModel, "PortsComboBoxSelectedItem", false, updateMode);
            currentDeviceIdLbl.DataBindings.Add("Text", _settingsFormVModel, "CurrentDeviceIdLblTxt", false, updateMode);
            currentDeviceO2Lbl.DataBindings.Add("Text", _settingsFormVModel, "CurrentDeviceO2LblTxt", false, updateMode);
            applyMCAnalyserBtn.DataBindings.Add("Text", _settingsFormVModel, "ApplyMCAnalyserBtnTxt", false, updateMode);
            applyMCAnalyserBtn.DataBindings.Add("Enabled", _settingsFormVModel, "ApplyMCAnalyserBtnEnableStatus", false, updateMode);
            _settingsFormVModel.PropertyChanged += settingsFormVModel_PropertyChanged;
        }

        /// <summary>
        /// A list is not a bindable property of the combo box, so a new port list becomes its
        /// DataSource here. Mono's bindings do not follow PropertyChanged on their own, so the
        /// controls that only show the view model read the changed property again (the port box
        /// writes its choice to the view model itself).
        /// </summary>
        private void settingsFormVModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SettingsFormViewModel.PortList))
            {
                portsComboBox.DataSource = _settingsFormVModel.PortList;
            }
            foreach (Control control in new Control[] { searchAnalyserBtn, searchingAnalyserLbl, currentDeviceIdLbl, currentDeviceO2Lbl, applyMCAnalyserBtn })
            {
                foreach (Binding binding in control.DataBindings)
                {
                    if (binding.BindingMemberInfo.BindingField == e.PropertyName)
                        binding.ReadValue();
                }
            }
        }

        private void setLanguage(LanguageChangeEvent v)
        {
            this.Text = MonoResourceManager.Instance.Rm.GetString("Settings");
            groupBox1.Text = MonoResourceManager.Instance.Rm.GetString("Oxygen");
            word_searching = MonoResourceManager.Instance.Rm.GetString("Searching");
            word_notFound = MonoResourceManager.Instance.Rm.GetString("NotFound");
            _settingsFormVModel.UpdateSearchBtnTxt(MonoResourceManager.Instance.Rm.GetString("Search"));
            _settingsFormVModel.UpdateApplyMCAnalyserBtnTxt(MonoResourceManager.Instance.Rm.GetString("Main") + " " + MonoResourceManager.Instance.Rm.GetString("Chamber"));
        }

        private void searchAnalyserBtn_Click(object sender, EventArgs e)
        {
            _settingsFormVModel.UpdateSearchingLblTxt(word_searching);
            Task.Run(() => searchAnalysers());
        }

        private void searchAnalysers()
        {
            List<string> ports = null;
            try
            {
                AnalyserManager.Instance.DetectPort(out ports);
            }
            catch (NotImplementedException)
            {
                // No WMI (Mono): nothing can be found.
            }
            if (ports == null)
            {
                _settingsFormVModel.UpdateSearchingLblTxt(word_notFound);
                return;
            }
            _settingsFormVModel.UpdatePortsComboBoxValues(ports);
            _settingsFormVModel.UpdateSearchingLblTxt(string.Join(", ", ports));
            AnalyserManager.Instance.StartComPorts();
        }

        /// <summary>
        /// Shows the readings of the port chosen in the list; its device id can then be stored.
        /// </summary>
        private void onAnalyserValueReaded(AnalyserRawValueReadedEvent value)
        {
            if (IsDisposed || value.ComPort != _settingsFormVModel.PortsComboBoxSelectedItem)
                return;
            _settingsFormVModel.UpdateCurrentDeviceIdLblTxt(value.DeviceId);
            _settingsFormVModel.UpdateCurrentDeviceO2LblTxt(value.ReadedRawValues.percent.ToString("0.0") + " %");
            // FindDeviceID gives "-1" when it could not find the port's device.
            _settingsFormVModel.UpdateApplyMCAnalyserBtnEnableStatus(value.DeviceId != "-1");
        }

        private void applyMCAnalyserBtn_Click(object sender, EventArgs e)
        {
            RegistryUtiliy.WriteToRegistry("MCANALYSERID", _settingsFormVModel.CurrentDeviceIdLblTxt);
        }

        private void Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainForm.Instance.disableSpaceEnter = false;
        }

        #region UI thread updates
        /// <summary>
        /// Runs action on the thread of the control, as MainForm's Update methods do: the view
        /// model is also updated from the search task and the analyser reader threads.
        /// </summary>
        private static void runOnUIThread(Control control, System.Action action)
        {
            if (control != null && !control.IsDisposed && control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public static void UpdateApplyMCAnalyserButtonEnableStatus(System.Action action) { runOnUIThread(Instance.applyMCAnalyserBtn, action); }
        public static void UpdateApplyMCAnalyserButtonText(System.Action action) { runOnUIThread(Instance.applyMCAnalyserBtn, action); }
        public static void UpdateDeviceIdLblText(System.Action action) { runOnUIThread(Instance.currentDeviceIdLbl, action); }
        public static void UpdateDeviceO2LblText(System.Action action) { runOnUIThread(Instance.currentDeviceO2Lbl, action); }
        public static void UpdateSearchAnalyserBtnText(System.Action action) { runOnUIThread(Instance.searchAnalyserBtn, action); }
        public static void UpdateSearchingLabelTextField(System.Action action) { runOnUIThread(Instance.searchingAnalyserLbl, action); }
        public static void UpdatePortsComboBoxList(System.Action action) { runOnUIThread(Instance.portsComboBox, action); }
        #endregion
    }
}
