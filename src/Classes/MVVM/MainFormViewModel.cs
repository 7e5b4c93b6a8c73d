/*
 * Holds the main form's display values (readings, timer texts, button captions and colours, and
 * enable or visibility flags) as properties that raise PropertyChanged with their own name on
 * every set. Each Update...UI method wraps one property assignment in a lambda and hands it to a
 * matching static method on MainForm. The assignment, and the notification that follows it, happen
 * only when and where MainForm runs that lambda. Values are stored exactly as given; nothing is
 * parsed or checked here.
 */
using System;
using System.ComponentModel;

namespace norletro.Classes.MVVM
{
    /// <summary>
    /// Listeners on PropertyChanged receive only the property name, not the new value, so they must
    /// read the property back after the event.
    /// </summary>
    class MainFormViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until something subscribes; OnPropertyChanged checks for that, so setting a
        /// property with no listener only stores the value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged on whichever thread runs the setter and passes the name string
        /// through unchanged. A name that matches no property is still sent, so each literal below
        /// must match its property's exact spelling for name-based listeners to react.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call reads the event delegate once, so a listener removed
            // between the check and the call cannot cause a null dereference.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// String readings are null until their first Update call; setters store whatever string
        /// they receive, including null or empty, without trimming or parsing.
        /// </summary>
        private String mc_pressure;
        public String Mc_pressure
        {
            get { return mc_pressure; }
            // Raises PropertyChanged on every assignment, even when the new value equals the old
            // one, so repeating the same reading still notifies listeners.
            set
            {
                mc_pressure = value;
                // The literal must stay equal to the property name; renaming Mc_pressure without
                // changing this string leaves name-based bindings stale.
                OnPropertyChanged("Mc_pressure");
            }
        }

        private String mc_temperature;
        public String Mc_temperature
        {
            get { return mc_temperature; }
            set
            {
                mc_temperature = value;
                OnPropertyChanged("Mc_temperature");
            }
        }

        private String mc_humidity;
        public String Mc_humidity
        {
            get { return mc_humidity; }
            set
            {
                mc_humidity = value;
                OnPropertyChanged("Mc_humidity");
            }
        }

        private String mc_o2;
        public String Mc_o2
        {
            get { return mc_o2; }
            set
            {
                mc_o2 = value;
                OnPropertyChanged("Mc_o2");
            }
        }

        private String mc_co2;
        public String Mc_co2
        {
            get { return mc_co2; }
            set
            {
                mc_co2 = value;
                OnPropertyChanged("Mc_co2");
            }
        }

        /// <summary>
        /// Set point and difference values have their own MainForm methods, separate from the
        /// measured pressure field, so each is updated independently.
        /// </summary>
        private String mc_setPressure;
        public String Mc_setPressure
        {
            get { return mc_setPressure; }
            set
            {
                mc_setPressure = value;
                OnPropertyChanged("Mc_setPressure");
            }
        }

        /// <summary>
        /// The property and its notification string both use the spelling Mc_differencePessure, and
        /// a binding must use that same spelling.
        /// </summary>
        private String mc_differencePessure;
        public String Mc_differencePessure
        {
            get { return mc_differencePessure; }
            set
            {
                mc_differencePessure = value;
                OnPropertyChanged("Mc_differencePessure");
            }
        }

        /// <summary>
        /// The Fc_ group mirrors the Mc_ readings but has no set point or difference value. Its
        /// updates go through MainForm's OB-named methods, while the Mc_ group uses the AB-named
        /// ones.
        /// </summary>
        private String fc_pressure;
        public String Fc_pressure
        {
            get { return fc_pressure; }
            set
            {
                fc_pressure = value;
                OnPropertyChanged("Fc_pressure");
            }
        }

        private String fc_temperature;
        public String Fc_temperature
        {
            get { return fc_temperature; }
            set
            {
                fc_temperature = value;
                OnPropertyChanged("Fc_temperature");
            }
        }

        private String fc_humidity;
        public String Fc_humidity
        {
            get { return fc_humidity; }
            set
            {
                fc_humidity = value;
                OnPropertyChanged("Fc_humidity");
            }
        }

        private String fc_o2;
        public String Fc_o2
        {
            get { return fc_o2; }
            set
            {
                fc_o2 = value;
                OnPropertyChanged("Fc_o2");
            }
        }

        private String fc_co2;
        public String Fc_co2
        {
            get { return fc_co2; }
            set
            {
                fc_co2 = value;
                OnPropertyChanged("Fc_co2");
            }
        }

        /// <summary>
        /// FireExtinguishPressure and the status and time strings that follow are free text; this
        /// class never formats durations or clock values itself.
        /// </summary>
        private String fireExtinguishPressure;
        public String FireExtinguishPressure
        {
            get { return fireExtinguishPressure; }
            set
            {
                fireExtinguishPressure = value;
                OnPropertyChanged("FireExtinguishPressure");
            }
        }

        private String systemStatus;
        public String SystemStatus
        {
            get { return systemStatus; }
            set
            {
                systemStatus = value;
                OnPropertyChanged("SystemStatus");
            }
        }

        private String missionTime;
        public String MissionTime
        {
            get { return missionTime; }
            set
            {
                missionTime = value;
                OnPropertyChanged("MissionTime");
            }
        }

        private String remainingTime;
        public String RemainingTime
        {
            get { return remainingTime; }
            set
            {
                remainingTime = value;
                OnPropertyChanged("RemainingTime");
            }
        }

        private String clockTime;
        public String ClockTime
        {
            get { return clockTime; }
            set
            {
                clockTime = value;
                OnPropertyChanged("ClockTime");
            }
        }

        /// <summary>
        /// HighDeviationTxt and HighOxygenTxt hold message text only; whether the high-oxygen label
        /// shows is a separate flag, HighO2labelVisibleStatus.
        /// </summary>
        private String highDeviationTxt;
        public String HighDeviationTxt
        {
            get { return highDeviationTxt; }
            set
            {
                highDeviationTxt = value;
                OnPropertyChanged("HighDeviationTxt");
            }
        }

        private String highOxygenTxt;
        public String HighOxygenTxt
        {
            get { return highOxygenTxt; }
            set
            {
                highOxygenTxt = value;
                OnPropertyChanged("HighOxygenTxt");
            }
        }

        private string startBtnTxt;
        public string StartBtnTxt
        {
            get { return startBtnTxt; }
            set
            {
                startBtnTxt = value;
                OnPropertyChanged("StartBtnTxt");
            }
        }

        private string stopBtnTxt;
        public string StopBtnTxt
        {
            get { return stopBtnTxt; }
            set
            {
                stopBtnTxt = value;
                OnPropertyChanged("StopBtnTxt");
            }
        }

        private string fireLblTxt;
        public string FireLblTxt
        {
            get { return fireLblTxt; }
            set
            {
                fireLblTxt = value;
                OnPropertyChanged("FireLblTxt");
            }
        }


        /// <summary>
        /// Colours are System.Drawing.Color structs, which default to Color.Empty before the first
        /// set; the setter stores the value as given, including that empty value.
        /// </summary>
        private System.Drawing.Color manuelBtnBGColor;
        public System.Drawing.Color ManuelBtnBGColor
        {
            get { return manuelBtnBGColor; }
            set
            {
                manuelBtnBGColor = value;
                OnPropertyChanged("ManuelBtnBGColor");
            }
        }

        private System.Drawing.Color automaticBtnBGColor;
        public System.Drawing.Color AutomaticBtnBGColor
        {
            get { return automaticBtnBGColor; }
            set
            {
                automaticBtnBGColor = value;
                OnPropertyChanged("AutomaticBtnBGColor");
            }
        }

        private System.Drawing.Color startBtnBGColor;
        public System.Drawing.Color StartBtnBGColor
        {
            get { return startBtnBGColor; }
            set
            {
                startBtnBGColor = value;
                OnPropertyChanged("StartBtnBGColor");
            }
        }

        private System.Drawing.Color stopBtnBGColor;
        public System.Drawing.Color StopBtnBGColor
        {
            get { return stopBtnBGColor; }
            set
            {
                stopBtnBGColor = value;
                OnPropertyChanged("StopBtnBGColor");
            }
        }
        private System.Drawing.Color panel3BGColor;
        public System.Drawing.Color Panel3BGColor
        {
            get { return panel3BGColor; }
            set
            {
                panel3BGColor = value;
                OnPropertyChanged("Panel3BGColor");
            }
        }

        /// <summary>
        /// Flags default to false, so before their first Update call the high-oxygen label reads as
        /// hidden and both Start and Stop read as disabled.
        /// </summary>
        private bool highO2labelVisibleStatus;
        public bool HighO2labelVisibleStatus
        {
            get { return highO2labelVisibleStatus; }
            set
            {
                highO2labelVisibleStatus = value;
                OnPropertyChanged("HighO2labelVisibleStatus");
            }
        }

        private bool startBtnEnableStatus;
        public bool StartBtnEnableStatus
        {
            get { return startBtnEnableStatus; }
            set
            {
                startBtnEnableStatus = value;
                OnPropertyChanged("StartBtnEnableStatus");
            }
        }

        private bool stopBtnEnableStatus;
        public bool StopBtnEnableStatus
        {
            get { return stopBtnEnableStatus; }
            set
            {
                stopBtnEnableStatus = value;
                OnPropertyChanged("StopBtnEnableStatus");
            }
        }

        /// <summary>
        /// Does not assign Mc_pressure directly. The lambda captures mcPressure and is passed to
        /// MainForm.UpdateABPressureTextField, and the property and its event change only if and
        /// when that method invokes the lambda.
        /// </summary>
        public void UpdateMCPressureUI(string mcPressure)
        {
            MainForm.UpdateABPressureTextField(() => {
                Mc_pressure = mcPressure;
            });
        }

        /// <summary>
        /// Follows the same pattern; the lambda captures the parameter, so the value assigned is
        /// the one passed in this call even if the lambda runs later.
        /// </summary>
        public void UpdateMCTemperatureUI(string mcTemprature)
        {
            MainForm.UpdateABTemperatureTextField(() => {
                Mc_temperature = mcTemprature;
            });
        }

        public void UpdateMCO2UI(string o2val)
        {
            MainForm.UpdateABO2TextField(() =>
            {
                Mc_o2 = o2val;
            });
        }

        public void UpdateMCCO2UI(string co2val)
        {
            MainForm.UpdateABCO2TextField(() =>
            {
                Mc_co2 = co2val;
            });
        }

        public void UpdateMCHumidityUI(string humidityVal)
        {
            MainForm.UpdateABHumidityTextField(() =>
            {
                Mc_humidity = humidityVal;
            });
        }

        public void UpdateMCSetPressureUI(string setPressureVal)
        {
            MainForm.UpdateABSetTextField(() => {
                Mc_setPressure = setPressureVal;
            });
        }

        public void UpdateMCDifferencePressureUI(string differencePressureVal)
        {
            MainForm.UpdateABDifferencePressureTextField(() => {
                Mc_differencePessure = differencePressureVal;
            });
        }

        /// <summary>
        /// Uses the same deferred assignment as the Mc_ methods, routed to the OB-named MainForm
        /// method instead of the AB one.
        /// </summary>
        public void UpdateFCPressureUI(string fcPressure)
        {
            MainForm.UpdateOBPressureTextField(() => {
                Fc_pressure = fcPressure;
            });
        }

        public void UpdateFCTemperatureUI(string fcTemprature)
        {
            MainForm.UpdateOBTemperatureTextField(() => {
                Fc_temperature = fcTemprature;
            });
        }

        public void UpdateFCO2UI(string o2val)
        {
            MainForm.UpdateOBO2TextField(() =>
            {
                Fc_o2 = o2val;
            });
        }

        public void UpdateFCCO2UI(string co2val)
        {
            MainForm.UpdateOBCO2TextField(() =>
            {
                Fc_co2 = co2val;
            });
        }

        public void UpdateFCHumidityUI(string fcHumidityVal)
        {
            MainForm.UpdateOBHumidityTextField(() =>
            {
                Fc_humidity = fcHumidityVal;
            });
        }

        public void UpdateFireExtinguisherPressureUI(string fireExtinguisherPressureVal)
        {
            MainForm.UpdateFireExtinguisherPressureTextField(() => {
                FireExtinguishPressure = fireExtinguisherPressureVal;
            });
        }

        /// <summary>
        /// Status, time and message updates follow the same pattern; callers pass a ready-made
        /// string, and this class never builds one.
        /// </summary>
        public void UpdateSystemStatusUI(string systemStatus)
        {
            MainForm.UpdateStatusTextField(() => {
                SystemStatus = systemStatus;
            });
        }

        public void UpdateMissionTimeUI(string missionTime)
        {
            MainForm.UpdateMissionTimeTextField(() => {
                MissionTime = missionTime;
            });
        }

        public void UpdateRemainingTimeUI(string remainingTime)
        {
            MainForm.UpdateRemainingTimeTextField(() => {
                RemainingTime = remainingTime;
            });
        }

        public void UpdateClockTimeUI(string clockTime)
        {
            MainForm.UpdateClockTimeTextField(() =>
            {
                ClockTime = clockTime;
            });
        }

        public void UpdateHighDeviationUI(string highDeviationTxt)
        {
            MainForm.UpdateHighDeviationTextField(() =>
            {
                HighDeviationTxt = highDeviationTxt;
            });
        }

        /// <summary>
        /// Callers must use the method name as spelled, UpdateHighOxtgenTextFieldUI; it changes
        /// only the label text, not whether the label is visible.
        /// </summary>
        public void UpdateHighOxtgenTextFieldUI(string highOxygenTxt)
        {
            MainForm.UpdateHighOxygenLblTextField(() =>
            {
                HighOxygenTxt = highOxygenTxt;
            });
        }

        public void UpdateStartBtnTextFieldUI(string startBtnTxt)
        {
            MainForm.UpdateStartBtnTextField(() => {
                StartBtnTxt = startBtnTxt;
            });
        }

        public void UpdateStopBtnTextFieldUI(string stopBtnTxt)
        {
            MainForm.UpdateStopBtnTextField(() => {
                StopBtnTxt = stopBtnTxt;
            });
        }

        public void UpdateFireLblTxtUI(string fireLblTxt)
        {
            MainForm.UpdateFireLblTxt(() => {
                FireLblTxt = fireLblTxt;
            });
        }

        /// <summary>
        /// Colour updates use the same deferred assignment; passing Color.Empty stores it like any
        /// other value.
        /// </summary>
        public void UpdateManuelBtnBGColorUI(System.Drawing.Color manuelBtnBGColor)
        {
            MainForm.UpdateManuelBtnBGColor(() => {
                ManuelBtnBGColor = manuelBtnBGColor;
            });
        }

        public void UpdateAutomaticBtnBGColorUI(System.Drawing.Color automaticBtnBGColor)
        {
            MainForm.UpdateAutomaticBtnBGColor(() => {
                AutomaticBtnBGColor = automaticBtnBGColor;
            });
        }

        public void UpdateStartBtnBGColorUI(System.Drawing.Color startBtnBGColor)
        {
            MainForm.UpdateStartBtnBGColor(() => {
                StartBtnBGColor = startBtnBGColor;
            });
        }

        public void UpdateStopBtnBGColorUI(System.Drawing.Color stopBtnBGColor)
        {
            MainForm.UpdateStopBtnBGColor(() => {
                StopBtnBGColor = stopBtnBGColor;
            });
        }

        public void UpdatePanel3BGColorUI(System.Drawing.Color panel3BGColor)
        {
            MainForm.UpdatePanel3BGColor(() => {
                Panel3BGColor = panel3BGColor;
            });
        }

        /// <summary>
        /// Visibility and enable flags are independent of one another. Nothing here enables Stop
        /// when Start is disabled, so callers must set each flag themselves.
        /// </summary>
        public void UpdateHighO2LabelVisibilityUI(bool visibility)
        {
            MainForm.UpdateHighOxygenVisibility(() => {
                HighO2labelVisibleStatus = visibility;
            });
        }

        public void UpdateStartBtnEnableStatusUI(bool enableStatus)
        {
            MainForm.UpdateStartBtnEnableStatus(() => {
                StartBtnEnableStatus = enableStatus;
            });
        }

        public void UpdateStopBtnEnableStatusUI(bool enableStatus)
        {
            MainForm.UpdateStopBtnEnableStatus(() => {
                StopBtnEnableStatus = enableStatus;
            });
        }
    }
}
