using CristiPotlog.ChartControl;
using norletro.Classes;
using norletro.Classes.Utilities;
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace norletro
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs on every tick of the chart timer, but new points go onto the trend only on ticks
        /// where display_sayac has reached 3. The axis window below still moves on every tick.
        /// </summary>
        private void charTimerTick(object sender, EventArgs e)
        {
            double factor = getFactor();
            // Shifted five minutes ahead. Points are stamped with now.AddMinutes(-5), which is the
            // real current time, so the axis ends five minutes past the newest point. Example: at
            // 10:00:00 with visiblePointCount = 600, points are stamped 10:00:00 and the axis
            // spans 09:55:00 to 10:05:00.
            DateTime now = DateTime.Now.AddMinutes(5);

            // Moved on every tick, even when no point is added, so the window keeps sliding
            // smoothly between samples.
            chartTrend.XAxis.Scale.Minimum = now.AddSeconds(-visiblePointCount);
            chartTrend.XAxis.Scale.Maximum = now;

            // The counter is reset to 0 here and then incremented at the end of the method. After
            // the first sample it reads 1, 2, 3, so a new sample is added every third tick.
            if (display_sayac >= 3)
            {
                display_sayac = 0;

                ChartSeriesValue msdk_mc_oksijen = null; ChartSeriesValue msdk_mc_sicaklik = null; ChartSeriesValue msdk_mc_basinc = null;
                ChartSeriesValue msdk_fc_oksijen = null; ChartSeriesValue msdk_fc_sicaklik = null; ChartSeriesValue msdk_fc_basinc = null;
                ChartSeriesValue msdk_yangin = null; ChartSeriesValue msdk_vakit = null;

                // All points in one pass share the same timestamp, so the series stay aligned on
                // the X axis.
                msdk_mc_oksijen = new ChartSeriesValue(now.AddMinutes(-5), (decimal)plcReadedDatas.mainChamberO2Level);
                msdk_mc_sicaklik = new ChartSeriesValue(now.AddMinutes(-5), (decimal)plcReadedDatas.mainChamberTemperature);
                // The raw pressure is divided by the unit factor before charting. A factor of zero
                // gives infinity, or NaN if the pressure is also zero, and the decimal cast then
                // throws OverflowException. The factor must therefore be nonzero.
                msdk_mc_basinc = new ChartSeriesValue(now.AddMinutes(-5), (decimal)(plcReadedDatas.mainChamberPressure / factor));

                msdk_fc_oksijen = new ChartSeriesValue(now.AddMinutes(-5), (decimal)plcReadedDatas.frontChamberO2Level);
                msdk_fc_sicaklik = new ChartSeriesValue(now.AddMinutes(-5), (decimal)plcReadedDatas.frontChamberTemperature);
                msdk_fc_basinc = new ChartSeriesValue(now.AddMinutes(-5), (decimal)(plcReadedDatas.frontChamberPressure / factor));

                msdk_yangin = new ChartSeriesValue(now.AddMinutes(-5), 1);

                msdk_vakit = new ChartSeriesValue(now.AddMinutes(-5), 70);

                // Trimming runs before the add, and at most one value is removed per series per
                // pass. A series therefore holds at most visiblePointCount + 1 values. A longer
                // series shrinks by only one value per sample.
                if (chartTrend.Series[0].Values.Count > visiblePointCount) chartTrend.Series[0].Values.RemoveAt(0);
                if (chartTrend.Series[1].Values.Count > visiblePointCount) chartTrend.Series[1].Values.RemoveAt(0);
                if (chartTrend.Series[2].Values.Count > visiblePointCount) chartTrend.Series[2].Values.RemoveAt(0);
                if (chartTrend.Series[3].Values.Count > visiblePointCount) chartTrend.Series[3].Values.RemoveAt(0);
                if (chartTrend.Series[4].Values.Count > visiblePointCount) chartTrend.Series[4].Values.RemoveAt(0);
                if (chartTrend.Series[5].Values.Count > visiblePointCount) chartTrend.Series[5].Values.RemoveAt(0);

                // Series 6 is not a rolling history. It is emptied and refilled with the same two
                // constant values on every sample, so it always holds exactly two points.
                chartTrend.Series[6].Values.Clear();

                // Repeats the window set at the top of the method with the same now, so both
                // settings agree.
                chartTrend.XAxis.Scale.Minimum = now.AddSeconds(-visiblePointCount);
                chartTrend.XAxis.Scale.Maximum = now;
                chartTrend.Series[0].Values.Add(msdk_mc_sicaklik);
                chartTrend.Series[1].Values.Add(msdk_mc_oksijen);
                chartTrend.Series[2].Values.Add(msdk_mc_basinc);

                chartTrend.Series[3].Values.Add(msdk_fc_sicaklik);
                chartTrend.Series[4].Values.Add(msdk_fc_oksijen);
                chartTrend.Series[5].Values.Add(msdk_fc_basinc);

                chartTrend.Series[6].Values.Add(msdk_yangin);
                chartTrend.Series[6].Values.Add(msdk_vakit);

                // Redraws only after every series has been updated, so one repaint shows a
                // consistent set of values.
                UpdateChartTrendOnUIThread();
            }

            display_sayac++;

        }

        /// <summary>
        /// Binds each control property to a view model property with no formatting. The text is
        /// shown exactly as the view model's value converts to a string. The property names must
        /// match the view model exactly as written, because the view model raises change
        /// notifications by those names. Calling this method twice would add a second binding to
        /// the same control property, and WinForms rejects that with an ArgumentException.
        /// </summary>
        private void BindUIElements()
        {

            // OnPropertyChanged pushes control edits back to the view model at once. Updates in
            // the other direction still depend on the view model raising PropertyChanged.
            DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged;

            //Binding for labels
            alertLbl.DataBindings.Add("Text", _mainFormVModel, "SystemStatus", false, updateMode);
            AB_basinc.DataBindings.Add("Text", _mainFormVModel, "Mc_pressure", false, updateMode);
            AB_setbasinc.DataBindings.Add("Text", _mainFormVModel, "Mc_setPressure", false, updateMode);
            AB_fark.DataBindings.Add("Text", _mainFormVModel, "Mc_differencePessure", false, updateMode);
            AB_oksijen.DataBindings.Add("Text", _mainFormVModel, "Mc_o2", false, updateMode);
            AB_sicaklik.DataBindings.Add("Text", _mainFormVModel, "Mc_temperature", false, updateMode);
            AB_nem.DataBindings.Add("Text", _mainFormVModel, "Mc_humidity", false, updateMode);
            AB_co2.DataBindings.Add("Text", _mainFormVModel, "Mc_co2", false, updateMode);

            OB_basinc.DataBindings.Add("Text", _mainFormVModel, "Fc_pressure", false, updateMode);
            OB_sicaklik.DataBindings.Add("Text", _mainFormVModel, "Fc_temperature", false, updateMode);
            OB_nem.DataBindings.Add("Text", _mainFormVModel, "Fc_humidity", false, updateMode);
            OB_co2.DataBindings.Add("Text", _mainFormVModel, "Fc_co2", false, updateMode);
            OB_oksijen.DataBindings.Add("Text", _mainFormVModel, "Fc_o2", false, updateMode);

            lblMissionTime.DataBindings.Add("Text", _mainFormVModel, "MissionTime", false, updateMode);
            FireExairPressureLbl.DataBindings.Add("Text", _mainFormVModel, "FireExtinguishPressure", false, updateMode);
            kalanSureLbl.DataBindings.Add("Text", _mainFormVModel, "RemainingTime", false, updateMode);
            saatlbl.DataBindings.Add("Text", _mainFormVModel, "ClockTime", false, updateMode);
            manuel_btn.DataBindings.Add("BackColor", _mainFormVModel, "ManuelBtnBGColor", false, updateMode);
            otomatik_btn.DataBindings.Add("BackColor", _mainFormVModel, "AutomaticBtnBGColor", false, updateMode);
            HighOxygenLbl.DataBindings.Add("Visible", _mainFormVModel, "HighO2labelVisibleStatus", false, updateMode);
            HighOxygenLbl.DataBindings.Add("Text", _mainFormVModel, "HighOxygenTxt", false, updateMode);
            baslat_btn.DataBindings.Add("BackColor", _mainFormVModel, "StartBtnBGColor", false, updateMode);
            stop_btn.DataBindings.Add("BackColor", _mainFormVModel, "StopBtnBGColor", false, updateMode);
            // baslat_btn and stop_btn each carry three bindings (BackColor, Enabled, Text). Each
            // binding must target a different property of the control. Only the view model sets
            // Enabled: under Mono a modal box disables the form, which must not be written back.
            baslat_btn.DataBindings.Add("Enabled", _mainFormVModel, "StartBtnEnableStatus", false, DataSourceUpdateMode.Never);
            stop_btn.DataBindings.Add("Enabled", _mainFormVModel, "StopBtnEnableStatus", false, DataSourceUpdateMode.Never);
            baslat_btn.DataBindings.Add("Text", _mainFormVModel, "StartBtnTxt", false, updateMode);
            stop_btn.DataBindings.Add("Text", _mainFormVModel, "StopBtnTxt", false, updateMode);
            YANGIN_lbl.DataBindings.Add("Text", _mainFormVModel, "FireLblTxt", false, updateMode);
            panel3.DataBindings.Add("BackColor", _mainFormVModel, "Panel3BGColor", false, updateMode);


            lblError.DataBindings.Add("Text", _mainFormVModel, "HighDeviationTxt", false, updateMode);

            // Mono's bindings follow only "<Property>Changed" events, not INotifyPropertyChanged, so
            // each change is read into the controls bound to that property.
            _mainFormVModel.PropertyChanged += (s, e) =>
            {
                foreach (Binding b in BindingContext[_mainFormVModel].Bindings)
                    if (b.BindingMemberInfo.BindingField == e.PropertyName) b.ReadValue();
            };
        }
        /// <summary>
        /// Marshals an action onto the UI thread that owns AB_basinc. Invoke is synchronous: the
        /// calling thread waits until the UI thread has run the action. If the UI thread is itself
        /// blocked waiting on the caller, neither thread can continue. Instance must be set before
        /// any of these helpers is called, or the Instance access throws NullReferenceException. If
        /// the control is null, disposed, or already on its own thread, the action runs directly on
        /// the calling thread.
        /// </summary>
        public static void UpdateABPressureTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.AB_basinc != null && !Instance.AB_basinc.IsDisposed && Instance.AB_basinc.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.AB_basinc.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule as the helper above, keyed on AB_co2's thread.
        /// </summary>
        public static void UpdateABCO2TextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.AB_co2 != null && !Instance.AB_co2.IsDisposed && Instance.AB_co2.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.AB_co2.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on AB_oksijen.
        /// </summary>
        public static void UpdateABO2TextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.AB_oksijen != null && !Instance.AB_oksijen.IsDisposed && Instance.AB_oksijen.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.AB_oksijen.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on AB_nem.
        /// </summary>
        public static void UpdateABHumidityTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.AB_nem != null && !Instance.AB_nem.IsDisposed && Instance.AB_nem.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.AB_nem.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on AB_sicaklik.
        /// </summary>
        public static void UpdateABTemperatureTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.AB_sicaklik != null && !Instance.AB_sicaklik.IsDisposed && Instance.AB_sicaklik.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.AB_sicaklik.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on AB_fark.
        /// </summary>
        public static void UpdateABDifferencePressureTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.AB_fark != null && !Instance.AB_fark.IsDisposed && Instance.AB_fark.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.AB_fark.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on AB_setbasinc.
        /// </summary>
        public static void UpdateABSetTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.AB_setbasinc != null && !Instance.AB_setbasinc.IsDisposed && Instance.AB_setbasinc.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.AB_setbasinc.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on OB_basinc.
        /// </summary>
        public static void UpdateOBPressureTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.OB_basinc != null && !Instance.OB_basinc.IsDisposed && Instance.OB_basinc.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.OB_basinc.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on OB_oksijen.
        /// </summary>
        public static void UpdateOBO2TextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.OB_oksijen != null && !Instance.OB_oksijen.IsDisposed && Instance.OB_oksijen.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.OB_oksijen.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on OB_sicaklik.
        /// </summary>
        public static void UpdateOBTemperatureTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.OB_sicaklik != null && !Instance.OB_sicaklik.IsDisposed && Instance.OB_sicaklik.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.OB_sicaklik.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on OB_nem.
        /// </summary>
        public static void UpdateOBHumidityTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.OB_nem != null && !Instance.OB_nem.IsDisposed && Instance.OB_nem.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.OB_nem.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on OB_co2.
        /// </summary>
        public static void UpdateOBCO2TextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.OB_co2 != null && !Instance.OB_co2.IsDisposed && Instance.OB_co2.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.OB_co2.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on FireExairPressureLbl.
        /// </summary>
        public static void UpdateFireExtinguisherPressureTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.FireExairPressureLbl != null && !Instance.FireExairPressureLbl.IsDisposed && Instance.FireExairPressureLbl.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.FireExairPressureLbl.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on kalanSureLbl.
        /// </summary>
        public static void UpdateRemainingTimeTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.kalanSureLbl != null && !Instance.kalanSureLbl.IsDisposed && Instance.kalanSureLbl.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.kalanSureLbl.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on saatlbl.
        /// </summary>
        public static void UpdateClockTimeTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.saatlbl != null && !Instance.saatlbl.IsDisposed && Instance.saatlbl.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.saatlbl.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on lblMissionTime.
        /// </summary>
        public static void UpdateMissionTimeTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.lblMissionTime != null && !Instance.lblMissionTime.IsDisposed && Instance.lblMissionTime.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.lblMissionTime.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on alertLbl.
        /// </summary>
        public static void UpdateStatusTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.alertLbl != null && !Instance.alertLbl.IsDisposed && Instance.alertLbl.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.alertLbl.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on lblError.
        /// </summary>
        public static void UpdateHighDeviationTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.lblError != null && !Instance.lblError.IsDisposed && Instance.lblError.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.lblError.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on manuel_btn.
        /// </summary>
        public static void UpdateManuelBtnBGColor(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.manuel_btn != null && !Instance.manuel_btn.IsDisposed && Instance.manuel_btn.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.manuel_btn.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on baslat_btn. Three helpers share this button, so their
        /// actions queue on the same thread.
        /// </summary>
        public static void UpdateStartBtnBGColor(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.baslat_btn != null && !Instance.baslat_btn.IsDisposed && Instance.baslat_btn.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.baslat_btn.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on stop_btn.
        /// </summary>
        public static void UpdateStopBtnBGColor(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.stop_btn != null && !Instance.stop_btn.IsDisposed && Instance.stop_btn.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.stop_btn.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on otomatik_btn.
        /// </summary>
        public static void UpdateAutomaticBtnBGColor(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.otomatik_btn != null && !Instance.otomatik_btn.IsDisposed && Instance.otomatik_btn.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.otomatik_btn.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on panel3.
        /// </summary>
        public static void UpdatePanel3BGColor(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.panel3 != null && !Instance.panel3.IsDisposed && Instance.panel3.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.panel3.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on HighOxygenLbl. Shared with UpdateHighOxygenVisibility.
        /// </summary>
        public static void UpdateHighOxygenLblTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.HighOxygenLbl != null && !Instance.HighOxygenLbl.IsDisposed && Instance.HighOxygenLbl.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.HighOxygenLbl.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on baslat_btn.
        /// </summary>
        public static void UpdateStartBtnTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.baslat_btn != null && !Instance.baslat_btn.IsDisposed && Instance.baslat_btn.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.baslat_btn.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on stop_btn.
        /// </summary>
        public static void UpdateStopBtnTextField(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.stop_btn != null && !Instance.stop_btn.IsDisposed && Instance.stop_btn.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.stop_btn.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on YANGIN_lbl.
        /// </summary>
        public static void UpdateFireLblTxt(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.YANGIN_lbl != null && !Instance.YANGIN_lbl.IsDisposed && Instance.YANGIN_lbl.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.YANGIN_lbl.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on HighOxygenLbl.
        /// </summary>
        public static void UpdateHighOxygenVisibility(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.HighOxygenLbl != null && !Instance.HighOxygenLbl.IsDisposed && Instance.HighOxygenLbl.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.HighOxygenLbl.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on baslat_btn.
        /// </summary>
        public static void UpdateStartBtnEnableStatus(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.baslat_btn != null && !Instance.baslat_btn.IsDisposed && Instance.baslat_btn.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.baslat_btn.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Same marshalling rule, keyed on stop_btn.
        /// </summary>
        public static void UpdateStopBtnEnableStatus(System.Action action)
        {
            // If the TextBox is valid and we are not on the UI thread
            if (Instance.stop_btn != null && !Instance.stop_btn.IsDisposed && Instance.stop_btn.InvokeRequired)
            {
                // Use invoke to have the action() run on the UI thread
                Instance.stop_btn.Invoke(action);
            }
            else
            {
                // Otherwise run action() on the current thread
                action();
            }
        }

        /// <summary>
        /// Increments a counter stored as plain text in yapi.txt next to the executable. The file
        /// must already exist, or ReadAllText throws FileNotFoundException.
        /// </summary>
        private void yapiSayaci()
        {
            // BaseDirectory normally ends with a separator, so the path contains a doubled
            // backslash, which Windows accepts.
            string txt = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"\yapi.txt");

            // The file must hold only an integer. Empty or non-numeric text throws
            // FormatException, and surrounding whitespace is allowed.
            int sayac = int.Parse(txt);
            // Runs in the default unchecked context, so int.MaxValue wraps to int.MinValue.
            sayac++;

            // The read and the write are separate steps, so two instances running at once can both
            // write the same value.
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"\yapi.txt", sayac.ToString());

        }

        /// <summary>
        /// Reapplies every user-visible string from the current resource set. GetString returns
        /// null for a missing key, and concatenating null yields an empty piece, so a missing key
        /// leaves a gap instead of throwing.
        /// </summary>
        public void SetLanguage(EBus.Events.GeneralEvents.LanguageChangeEvent v)
        {
            // Both chambers share the same "Actuel" caption.
            AB_basincLbl.Text = MonoResourceManager.Instance.Rm.GetString("Actuel");
            OB_basinclbl.Text = MonoResourceManager.Instance.Rm.GetString("Actuel");

            AB_bsetlbl.Text = MonoResourceManager.Instance.Rm.GetString("DesiredShort");
            AB_farklbl.Text = MonoResourceManager.Instance.Rm.GetString("Deviation");

            // Phrases are built word by word with single spaces. The word order is fixed here, not
            // by the language resources.
            word_modeChangeToAutomation = MonoResourceManager.Instance.Rm.GetString("Automation") + " " + MonoResourceManager.Instance.Rm.GetString("Mode");
            word_modeChangeToManuel = MonoResourceManager.Instance.Rm.GetString("Manuel") + " " + MonoResourceManager.Instance.Rm.GetString("Mode");
            word_modeError = MonoResourceManager.Instance.Rm.GetString("Error");

            lblStatus_sistem_duruyor = MonoResourceManager.Instance.Rm.GetString("System") + " " + MonoResourceManager.Instance.Rm.GetString("Idle");
            lblStatus_sistem_calisiyor = MonoResourceManager.Instance.Rm.GetString("System") + " " + MonoResourceManager.Instance.Rm.GetString("Running");
            lblStatus_plcconnectionerror = MonoResourceManager.Instance.Rm.GetString("PLC") + " " + MonoResourceManager.Instance.Rm.GetString("Connection") + " " + MonoResourceManager.Instance.Rm.GetString("Error");

            // Changing the language always resets the status line to the idle text, whatever the
            // system is currently doing.
            _mainFormVModel.UpdateSystemStatusUI(lblStatus_sistem_duruyor);

            // Set after the status update above, so only later uses of the waiting text see the
            // new language.
            lblStatus_sistem_bekliyor = MonoResourceManager.Instance.Rm.GetString("Waiting");

            notification_profileLoaded_caption = MonoResourceManager.Instance.Rm.GetString("New") + " " + MonoResourceManager.Instance.Rm.GetString("Profile");
            notification_profileLoaded_message = MonoResourceManager.Instance.Rm.GetString("New") + " " + MonoResourceManager.Instance.Rm.GetString("Profile") + " " + MonoResourceManager.Instance.Rm.GetString("Loaded");
            groupBox2.Text = MonoResourceManager.Instance.Rm.GetString("Main") + " " + MonoResourceManager.Instance.Rm.GetString("Chamber");
            groupBox1.Text = MonoResourceManager.Instance.Rm.GetString("Ante") + " " + MonoResourceManager.Instance.Rm.GetString("Chamber");

            AB_sicakliklbl.Text = MonoResourceManager.Instance.Rm.GetString("Temperature");
            OB_sicakliklbl.Text = MonoResourceManager.Instance.Rm.GetString("Temperature");
            AB_nemlbl.Text = MonoResourceManager.Instance.Rm.GetString("HumidityShort");
            OB_nemlbl.Text = MonoResourceManager.Instance.Rm.GetString("HumidityShort");
            word_pressure = MonoResourceManager.Instance.Rm.GetString("Pressure");
            word_time = MonoResourceManager.Instance.Rm.GetString("Time");
            word_daytime = MonoResourceManager.Instance.Rm.GetString("Hours");
            word_switchToOxygen = MonoResourceManager.Instance.Rm.GetString("SwitchToOxygen");
            word_warning = MonoResourceManager.Instance.Rm.GetString("Warning");
            word_highDeviation = MonoResourceManager.Instance.Rm.GetString("High") + " " + MonoResourceManager.Instance.Rm.GetString("Deviation");
            word_missionTime = MonoResourceManager.Instance.Rm.GetString("Mission") + " " + MonoResourceManager.Instance.Rm.GetString("Time");
            HighOxygenLbl.Text = MonoResourceManager.Instance.Rm.GetString("High") + " " + MonoResourceManager.Instance.Rm.GetString("Oxygen");
            word_diveStarted = MonoResourceManager.Instance.Rm.GetString("Dive") + " " + MonoResourceManager.Instance.Rm.GetString("Started");

            word_graphicUnitsChanged = MonoResourceManager.Instance.Rm.GetString("GraphicUnitsChanged");
            // Reuses the phrase just built, so the mission time label and its message text always
            // match.
            missionTimelbl.Text = word_missionTime;

            word_windowCloseMsgBoxCaption = MonoResourceManager.Instance.Rm.GetString("Forbidden") + " " + MonoResourceManager.Instance.Rm.GetString("Process");
            word_windowCloseMsgBoxMessage = MonoResourceManager.Instance.Rm.GetString("WindowCloseMessage");

            word_dalisSonaErdiMsgBoxCaption = MonoResourceManager.Instance.Rm.GetString("Dive") + " " + MonoResourceManager.Instance.Rm.GetString("Finished");
            word_dalisSonaErdiMsgBoxMessage = MonoResourceManager.Instance.Rm.GetString("WindowDiveFinishedMessage");

            word_licensed = MonoResourceManager.Instance.Rm.GetString("License") + " " + MonoResourceManager.Instance.Rm.GetString("Activated");
            // word_keyInvalid and word_unlicensed resolve to the same text.
            word_keyInvalid = MonoResourceManager.Instance.Rm.GetString("Certificate") + " " + MonoResourceManager.Instance.Rm.GetString("Expired");
            word_unlicensed = MonoResourceManager.Instance.Rm.GetString("Certificate") + " " + MonoResourceManager.Instance.Rm.GetString("Expired");

            profilToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Profile");
            girişToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Enter");
            değiştirToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Modify");
            iptalToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Cancel");

            kişiAtaToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Participants");
            kişilerToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Persons");
            kişiEkleToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("New") + " " + MonoResourceManager.Instance.Rm.GetString("Person");
            kişiListesiToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Persons");

            veriToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Data");
            olayToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Event");

            ayarlarToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Settings");
            bilgiToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Info");
            hakkındaToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("About");
            yardımToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("Help");
            lisansToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("License");

            durumlbl.Text = MonoResourceManager.Instance.Rm.GetString("Status");
            // The start and stop captions go through the view model, because their Text is
            // data-bound. Setting the controls directly would be overwritten on the next change
            // notification.
            _mainFormVModel.UpdateStopBtnTextFieldUI(MonoResourceManager.Instance.Rm.GetString("Stop"));
            _mainFormVModel.UpdateStartBtnTextFieldUI(MonoResourceManager.Instance.Rm.GetString("Start"));
            otomatik_btn.Text = MonoResourceManager.Instance.Rm.GetString("Automatic");
            manuel_btn.Text = MonoResourceManager.Instance.Rm.GetString("Manuel");
            yanginSondurmelbl.Text = MonoResourceManager.Instance.Rm.GetString("Fire") + " " + MonoResourceManager.Instance.Rm.GetString("Extinguishing") + " " + MonoResourceManager.Instance.Rm.GetString("System") + " " + MonoResourceManager.Instance.Rm.GetString("Air") + " " + MonoResourceManager.Instance.Rm.GetString("Pressure");
            label12.Text = MonoResourceManager.Instance.Rm.GetString("PressureShort");

            // Units come from Settings, not from the language resources, so they stay the same in
            // every language.
            pressureUnitLbl1.Text = BooUtil.Settings.PressureUnit;
            pressureUnitLbl2.Text = BooUtil.Settings.PressureUnit;
            pressureUnitLbl3.Text = BooUtil.Settings.PressureUnit;
            pressureUnitLbl4.Text = BooUtil.Settings.PressureUnit;
        }

        /// <summary>
        /// done_profileID of -1 means no profile session is active. A session that has started goes
        /// to waiting mode, as Space does (the stopwatch holds too), unless it is already waiting;
        /// anything else stops.
        /// </summary>
        private void stop_btn_Click(object sender, EventArgs e)
        {
            if (done_profileID != -1 && basladimi)
            {
                if (!beklemeModuAktifMi)
                    EBus.EventBus.Instance.Publish(EBus.EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, new EBus.Events.UserInputEvents.SpaceEvent());
            }
            else
            {
                stopp();
            }
            // Returns focus to the form after the button click.
            this.Focus();
        }

        /// <summary>
        /// Counts the people linked to the current session. A session with no rows returns 0.
        /// </summary>
        private int getAllPatientsFromDbForThisTreatment()
        {
            // Reuses the conn field. The using block disposes it at the end, so the field
            // afterwards refers to a closed connection.
            using (conn = new OleDbConnection(connectionString))
            {
                // A freshly created connection is never open, so this always calls Open.
                if (conn.State != System.Data.ConnectionState.Open) { conn.Open(); };
                string queryString = "SELECT COUNT(ID) FROM doneprofile_patients WHERE doneprofileID = ?";
                using (OleDbCommand cmd = new OleDbCommand(queryString, conn))
                {
                    // OLE DB parameters are positional. The name is ignored, and the value binds
                    // to the single "?" in the query.
                    cmd.Parameters.AddWithValue("@doneprofileID", done_profileID);
                    // The unboxing cast requires the provider to return a boxed Int32. Any other
                    // numeric type throws InvalidCastException.
                    return (int)cmd.ExecuteScalar();
                }
            }
        }
    }
}
