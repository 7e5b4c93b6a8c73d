/*
 * Timer ticks and helpers for the main form of a chamber dive session. A one-second mission timer
 * counts down the remaining time and advances an elapsed clock, and on every 60th tick it writes
 * the chamber readings to the text log and the database under done_profileID. A second timer
 * counts time at depth while the chamber is in WAITING mode and its pressure stays near the
 * highest pressure seen. SISTEM_CANCEL stops a session, resets this shared state and produces the
 * treatment report. The rest are test menu handlers, fire-alarm and oxygen notifications, and menu
 * enabling by licence state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CodesysNetVars;
using norletro.Classes;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.PLCEvents;
using norletro.EBus.Events.PLCEvents.ReadEvents;

namespace norletro
{
    public partial class MainForm : Form
    {
        #region beginring 
        #region Fields
        /// <summary>
        /// yapilanIslem holds one of these modes; in this file only WAITING is tested, in
        /// deepTimerDetector.
        /// </summary>
        enum DivingMode { NONE, COMPRESING, WAITING, DECOMPRESING, SURFACING }
        #endregion

        #region Methods 
        //PLC Değerlerini Yazan Fonksiyon.
        public void plcAdimDegeriYaz()
        {
            // ActiveStepNumber counts from 1, so the current step is row ActiveStepNumber-1 and
            // the next step is row ActiveStepNumber; for step 1 these are rows 0 and 1. Columns: 2
            // is depth, 3 is speed, 4 is time.
            DataRow deger = yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber - 1];

            // Each cell is parsed to a double and then rounded to the nearest integer, with ties
            // going to the even number: "12.6" gives 13 and "12.5" gives 12. Values outside the
            // Int16 range throw OverflowException.
            plc_derinlik1 = Convert.ToInt16(Convert.ToDouble(deger[2].ToString()));
            plc_zaman1 = Convert.ToInt16(Convert.ToDouble(deger[4].ToString()));

            // A row at index ActiveStepNumber must exist; on the last step the row indexer throws.
            DataRow deger2 = yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber];

            // The next step's time cell goes through timeToSecond, while the current step's time
            // cell is parsed as a plain number.
            plc_zaman2 = timeToSecond(deger2[4].ToString());
            plc_surat2 = Convert.ToInt32(Convert.ToDouble(deger2[3].ToString()));
            plc_derinlik2 = Convert.ToInt32(Convert.ToDouble(deger2[2].ToString()));
        }

        /// <summary>
        /// Ends a session: it resets the buttons and flags, logs the cancel, stops the mission
        /// timer, asks about the report, zeroes the clock, unloads the profile and shows the end
        /// notification once.
        /// </summary>
        public void SISTEM_CANCEL()
        {
            //stop button setEnable(false)
            _mainFormVModel.UpdateStartBtnEnableStatusUI(true);
            _mainFormVModel.UpdateStopBtnEnableStatusUI(false);

            selProfileStop = false;
            selProfileStart = false;
            SecilenProfilGorevZamani = DateTime.MinValue;
            SecilenProfilCalismaSuresi = DateTime.MinValue;
            selProfileRecordValues = false;
            Logger.writeLog(LogFilePath, "System Cancel");
            _mainFormVModel.UpdateSystemStatusUI(lblStatus_sistem_duruyor);
            basladimi = false;
            // The mission timer stops before the question, so no minute row is logged while it
            // waits for an answer; the report still reads its time.
            MissionTimerTimer.Enabled = false;
            // The Yes/No answer only chooses the bool passed to printPdfFileForTreatment; the
            // report is produced in both cases.
            DialogResult dialogResult = MessageBox.Show(word_dalisSonaErdiMsgBoxMessage, word_dalisSonaErdiMsgBoxCaption, MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                printPdfFileForTreatment(true);
            }
            else
            {
                printPdfFileForTreatment(false);
            }
            MissionTimerTimer.Enabled = false;
            // Runs after the report, so the report still sees the elapsed hours, minutes and
            // seconds before they are zeroed.
            resetMissionTimer();
            // After this, -1 is the profile id passed to any later InsertLogToDB call, and no
            // profile is loaded for Start, as after Profile > Cancel.
            done_profileID = -1;
            profileLoaded = false;
            // basladimi was set false above, so only bittiNotifGoster decides here; the notice
            // appears once until that flag is cleared again.
            if (!basladimi && !bittiNotifGoster)
            {
                bittiNotifGoster = true;
                WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1, ToolTipIcon.Info, string.Empty, word_dalisSonaErdiMsgBoxCaption);
            }
        }

        private void saatTimer_Tick(object sender, EventArgs e)
        {
            // The clock shows the day first and a 24-hour time, and is refreshed on each tick.
            _mainFormVModel.UpdateClockTimeUI(word_daytime + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
        }

        /// <summary>
        /// Keeps a running maximum: a higher reading replaces deepPressure, and a lower one never
        /// lowers it.
        /// </summary>
        private void deepPressureDetector(float pressure)
        {
            if (deepPressure < pressure)
            {
                deepPressure = pressure;
            }
        }

        /// <summary>
        /// Besides returning the time of day, it stores the full moment in leaveSurface.
        /// </summary>
        private string leaveSurfaceTimeDetector()
        {
            leaveSurface = DateTime.Now;
            return leaveSurface.ToString("HH:mm:ss");
        }

        /// <summary>
        /// In any mode other than WAITING, DeepTimeTimer keeps its current state. Example: with
        /// deepPressure 200, the timer runs only while the pressure is strictly between 190 and
        /// 210.
        /// </summary>
        private void deepTimerDetector()
        {
            if (yapilanIslem == DivingMode.WAITING)
            {
                double comparingPress = plcReadedDatas.mainChamberPressure;
                // Both bounds test the live PLC pressure.
                if (deepPressure - 10 < comparingPress && comparingPress < deepPressure + 10)
                {
                    DeepTimeTimer.Enabled = true;
                }
                else
                {
                    DeepTimeTimer.Enabled = false;
                }
            }
        }
        /// <summary>
        /// getDeepTime reads this count as seconds, so each tick stands for one second at depth.
        /// </summary>
        private void DeepTimeTimer_Tick(object sender, EventArgs e)
        {
            deepTimeCounter++;
        }
        private string getDeepTime()
        {
            // For example, 3725 gives "01:02:05"; counts of a day or more add a day prefix, such
            // as "1.00:00:05".
            return TimeSpan.FromSeconds(deepTimeCounter).ToString();
        }

        /// <summary>
        /// kalanSure keeps going below zero, but the display is clamped to 00:00:00. The elapsed
        /// clock rolls seconds into minutes and minutes into hours; hours have no upper bound.
        /// </summary>
        private void MissionTimerTimer_Tick(object sender, EventArgs e)
        {
            kalanSure = kalanSure.Add(new TimeSpan(0, 0, -1));
            if (kalanSure <= TimeSpan.Zero)
            {
                _mainFormVModel.UpdateRemainingTimeUI("00:00:00");
            }
            else
            {
                _mainFormVModel.UpdateRemainingTimeUI(kalanSure.ToString());
            }
            mission_seconds = mission_seconds + 1;
            // Example: at 00:00:59 a tick makes seconds 60, so one reading row is logged and the
            // display becomes 00:01:00.
            if (mission_seconds >= 60)
            {
                // Only pressure is scaled by getFactor to match the configured PressureUnit; the
                // other readings are used as the PLC reports them.
                double pressure = plcReadedDatas.mainChamberPressure * getFactor();
                double humidity = plcReadedDatas.mainChamberHumidity;
                double o2_percent = plcReadedDatas.mainChamberO2Level;
                double co2_ppm = plcReadedDatas.mainChamberCO2Level;
                double temp = plcReadedDatas.mainChamberTemperature;
                string formatedString = pressure.ToString() + BooUtil.Settings.PressureUnit + " " + o2_percent.ToString() + "% " + co2_ppm.ToString() + "ppm " + temp.ToString() + "C " + humidity.ToString() + "H% ";
                Logger.writeLog(LogFilePath, formatedString);
                // CO2 appears only in the text line above, because this database call takes no CO2
                // value.
                Record.InsertLogToDB(done_profileID, pressure, temp, o2_percent, humidity);
                mission_seconds = 0;
                mission_minutes = mission_minutes + 1;
                if (mission_minutes >= 60)
                {
                    mission_minutes = 0;
                    mission_hours = mission_hours + 1;
                }
            }
            _mainFormVModel.UpdateMissionTimeUI(String.Format("{0:00}:{1:00}:{2:00}", mission_hours, mission_minutes, mission_seconds));
        }
        /// <summary>
        /// Zeroes the elapsed clock and its display; kalanSure is left unchanged.
        /// </summary>
        private void resetMissionTimer()
        {

            mission_hours = 0;
            mission_seconds = 0;
            mission_minutes = 0;
            _mainFormVModel.UpdateMissionTimeUI(String.Format("{0:00}:{1:00}:{2:00}", mission_hours, mission_minutes, mission_seconds));
        }
        #endregion

        #region Form Component Events

        /// <summary>
        /// Shows a message for each of the three folder results; any other value shows nothing.
        /// </summary>
        private void logFolderTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch (Logger.createOrCheckLogFolder())
            {
                case Logger.LogResponses.FOLDERCREATED:
                    MessageBox.Show("Folder created");
                    break;
                case Logger.LogResponses.FOLDEREXIST:
                    MessageBox.Show("Folder exist");
                    break;
                case Logger.LogResponses.FOLDERNOTCREATED:
                    MessageBox.Show("Folder not created");
                    break;
            }
        }

        /// <summary>
        /// When createPdfFolder returns true, each PDF file name is shown in its own message box;
        /// when it returns false, a folder-created message is shown.
        /// </summary>
        private void saveFilesToDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (VeriUtils.createPdfFolder())
            {
                MessageBox.Show("Klasör Mevcut");
                if (VeriUtils.getPdfFileList() != null)
                {
                    List<pathAndFileNames> liste = VeriUtils.getPdfFileList();
                    foreach (pathAndFileNames path in liste)
                    {
                        MessageBox.Show(path.getFileName());
                    }
                }
                else
                {
                    MessageBox.Show("Hiç pdf dosyası yok!");
                }
            }
            else
            {
                MessageBox.Show("Klasör Oluşturuldu!");
            }
        }

        private void createLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The string "Error" marks failure; any other return value is used as the path of the
            // new log file.
            string log = Logger.createLogFile("TT5");
            if (string.Equals(log, "Error"))
            {
                MessageBox.Show("Dosya yaratılamadı!");
            }
            else
            {
                MessageBox.Show(log);
                Logger.writeLog(log, "Test");
                Logger.writeLog(log, "Test");
                Logger.writeLog(log, "Test");
                Logger.writeLog(log, "Test");
            }
        }

        private void showDBLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the database connection string, then the folder that holds the executable.
            MessageBox.Show(connectionString);
            MessageBox.Show(Path.GetDirectoryName(Application.ExecutablePath));
        }

        private void stopSimulateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopp();
        }

        private void insertTestLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Writes one row of fixed test values under the current done_profileID.
            double pressure = 10;
            double humidity = 20;
            double o2_percent = 30;
            double temp = 50;
            Record.InsertLogToDB(done_profileID, pressure, temp, o2_percent, humidity);
        }

        private void o2TimerTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            o2showerTimer.Enabled = true;
        }

        /// <summary>
        /// Shows how many space-separated parts the current culture's date string has.
        /// </summary>
        private void showXDatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime date = DateTime.Now;
            string dateVal = date.ToString();
            string[] splittedDate = dateVal.Split(' ');
            MessageBox.Show(splittedDate.Length.ToString());
        }

        private void o2YeGeçToolStripMenuItem_Click(object sender, EventArgs e)
        {
            changeAirToO2NotificationShower();
        }

        private void showWindowsNotifToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolTipIcon tpi = ToolTipIcon.Info;
            WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1,tpi,"Merhaba","Mesaj").ShowBalloonTip(LONG_NOTIFTIME);
        }

        /// <summary>
        /// While enabled, each tick keeps the oxygen message and highlight on. Once the counter
        /// passes 10 (the 11th tick), the colours are restored, the counter is reset and the timer
        /// turns itself off, so the next enable runs the same 11 ticks again.
        /// </summary>
        private void o2showerTimer_Tick(object sender, EventArgs e)
        {
            o2ShowerCounter++;
            o2Message.Visible = true;
            _mainFormVModel.UpdatePanel3BGColorUI(SystemColors.MenuHighlight);
            durumlbl.ForeColor = Color.White;
            if (o2ShowerCounter > 10)
            {
                durumlbl.ForeColor = SystemColors.MenuHighlight;
                _mainFormVModel.UpdatePanel3BGColorUI(Color.Black);
                o2ShowerCounter = 0;
                o2Message.Visible = false;
                o2showerTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Allows only one EditPatients window: an open one is brought to the front; otherwise a
        /// new one is created for this form and the current done_profileID.
        /// </summary>
        private void kişiAtaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["EditPatients"] is EditPatients)
            {
                EditPatients formu = Application.OpenForms["EditPatients"] as EditPatients;
                formu.BringToFront();
            }
            else
            {
                EditPatients frm = new EditPatients(this, done_profileID);
                frm.Show();
            }

        }
        #endregion

        #region Event Methods
        /// <summary>
        /// The else-if test is the negation of the first test, so it works as a plain else: false
        /// clears the label and restores the black panel.
        /// </summary>
        private void onFireAlarmToggle(FireAlarmEvent eventValue)
        {
            if (eventValue.FireAlarmStatus)
            {
                _mainFormVModel.UpdateFireLblTxtUI("YANGIN");  
                _mainFormVModel.UpdatePanel3BGColorUI(Color.Red);
            }
            else if(!eventValue.FireAlarmStatus)
            {
                _mainFormVModel.UpdateFireLblTxtUI(string.Empty);
                _mainFormVModel.UpdatePanel3BGColorUI(Color.Black);
            }
        }

        /// <summary>
        /// From a worker thread, Invoke runs the Refresh on the panel's UI thread and waits for it
        /// to finish; on the UI thread, Refresh is called directly.
        /// </summary>
        private void UpdatePanel3OnUIThread()
        {
            if (panel3.InvokeRequired)
            {
                panel3.Invoke(
                    (MethodInvoker)delegate ()
                    {
                        panel3.Refresh();
                    }
                    );
            }
            else
            {
                panel3.Refresh();
            }
        }

        private void changeAirToO2NotificationShower()
        {
            // The warning is logged and shown at the first call only; the flag then stays armed.
            if(!o2notifyShowed)
            {
                Logger.writeLog(LogFilePath, word_switchToOxygen);
                WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1, ToolTipIcon.Warning, word_warning, word_switchToOxygen).ShowBalloonTip(SHORT_NOTIFTIME);
            }
            o2notifyShowed = true;
        }

        /// <summary>
        /// Lisanslama olup olmadığına göre programı açar 
        /// </summary>
        /// <param name="licenseStatus">lisans ile açılırken true olanda ise false</param>
        public void disEnProgram(bool licenseStatus)
        {
            // licensed is stored before either branch runs, so it follows the argument even when
            // controlTimer stays off.
            licensed = licenseStatus;
            if (licenseStatus == true)
            {
                // Licensed mode enables the five menus and both the Start and the Stop buttons.
                profilToolStripMenuItem.Enabled = true;
                kişilerToolStripMenuItem.Enabled = true;
                veriToolStripMenuItem.Enabled = true;
                olayToolStripMenuItem.Enabled = true;
                ayarlarToolStripMenuItem.Enabled = true;
                _mainFormVModel.UpdateStartBtnEnableStatusUI(true);
                _mainFormVModel.UpdateStopBtnEnableStatusUI(true);
                // controlTimer is started only with a live PLC connection. Without one, licensing
                // enables the menus but controlTimer stays off.
                if (plcConnectionStatus == true) //plc ile bağlıyken
                {
                    controlTimer.Start();
                }
            }
            else
            {
                // Unlicensed mode disables the same menus and both buttons.
                profilToolStripMenuItem.Enabled = false;
                kişilerToolStripMenuItem.Enabled = false;
                veriToolStripMenuItem.Enabled = false;
                olayToolStripMenuItem.Enabled = false;
                ayarlarToolStripMenuItem.Enabled = false;
                _mainFormVModel.UpdateStartBtnEnableStatusUI(false);
                _mainFormVModel.UpdateStopBtnEnableStatusUI(false);
                if (controlTimer.IsRunning)
                {
                    controlTimer.Stop();
                }

                // swt is stopped without the running check that controlTimer gets.
                swt.Stop();

            }


        }
        #endregion  

        /// <summary>
        /// The designer container is disposed only when disposing is true, before the base Form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion ending
    }
}
