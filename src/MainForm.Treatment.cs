/*
 * Runs a loaded treatment profile through the main graph, the session start and cancel, waiting
 * mode and the printed report. loadProfile resets the graphs and the step counters, then draws the
 * profile, its start marker and its polygons. profilAl and the two redraw methods rebuild curve
 * points from the step table in yuklenenProfilVerileri, which the waiting-mode methods edit in
 * place by inserting rows at ActiveStepNumber. Live readings are appended to the point lists, and
 * AnlikDegerGrafize repaints the main graph after each one. The start button, the cancel menu and
 * form closing share the flags profileLoaded, basladimi and beklemeModuAktifMi and the timers
 * MissionTimerTimer and swt, so loadProfile must run before a session can start, and beklmeModu
 * must run before beklemeModuBitisi, which reads the rows it inserted.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.ServiceProcess;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using norletro.Classes;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using System.Drawing.Printing;
using ZedGraph;
using System.Management.Instrumentation;

namespace norletro
{
    public partial class MainForm : Form
    {
        //LOAD PROFILE
        public void loadProfile(PointPairList profilePoints, ArrayList o2PairLists, DataSet profileDatas, int tempID, List<PointPairList> endPoints, string profileName, GraphStartObject startPosition, ArrayList pollyList, bool isPatientsSelected, int secilenTabloID)
        {
            //API create log file
            LogFilePath = norletro.Classes.Logger.createLogFile(profileName);
            //API End

            this.isPatientsSelected = isPatientsSelected;
            // These fields now refer to the caller's own lists, not to copies, so the cancel
            // handler's Clear calls also empty the lists the caller passed in.
            this.o2PairLists = o2PairLists;
            this.pollyList = pollyList;

            // Both menu items are usable only while a profile is loaded; the cancel handler turns
            // them off again.
            değiştirToolStripMenuItem.Enabled = true;
            kişiAtaToolStripMenuItem.Enabled = true;

            // Until a session starts, Start is enabled and Stop is not. The start button enables
            // Stop once a session is running.
            _mainFormVModel.UpdateStartBtnEnableStatusUI(true);
            _mainFormVModel.UpdateStopBtnEnableStatusUI(false);

            // Clearing both lists removes the previous profile's curves, text and polygons before
            // the new ones are added.
            fullProfileGraph.GraphPane.CurveList.Clear();
            fullProfileGraph.GraphPane.GraphObjList.Clear();
            // The readings of an earlier treatment are dropped, so the graph and the report show
            // this treatment's own.
            actualPointList.Clear();
            sicaklikPointList.Clear();
            oksijenOraniPointList.Clear();

            loadedProfile = profilePoints;
            loadedProfileName = profileName;
            fullProfileGraph.GraphPane.Title.Text = profileName;
            // The start line is the first curve, drawn in black with no legend entry.
            fullProfileGraph.GraphPane.AddCurve(null, startPosition.getStartLinePairList(), Color.Black);

            TextObj startObject = startPosition.getStartTextObject();
            startObject.FontSpec.Size = 20;

            fullProfileGraph.GraphPane.GraphObjList.Add(startObject);
            // The profile curve follows the start line in CurveList, and the grey end curves
            // follow it.
            LineItem myCurve = fullProfileGraph.GraphPane.AddCurve("Profil", profilePoints, System.Drawing.Color.Green);
            myCurve.IsVisible = true;
            myCurve.Line.Width = 3;
            //Polyları ekle
            showPollies(pollyList);

            // Each end list becomes its own unlabelled light grey curve.
            foreach (PointPairList pl in endPoints)
            {
                fullProfileGraph.GraphPane.AddCurve(null, pl, System.Drawing.Color.LightGray);
            }

            fullProfileGraph.Invalidate();
            // AxisChange rescales the axes to fit the newly added curves.
            fullProfileGraph.AxisChange();
            done_profileID = tempID;
            yuklenenProfilVerileri = profileDatas;
            // Each row of the first table is one step, so the row count is the number of steps.
            toplamAdimSayisi = profileDatas.Tables[0].Rows.Count;
            // A profile loaded after an earlier one starts from its first step, as at program start.
            ActiveStepNumber = 0;
            aktifAdimOncekiZamanToplami = 0;
            aktifAdimSonuZamanToplami = 0;
            // This call comes after the step counters are zeroed, so the first step is worked out
            // from step 0.
            yeniAdimHesapla();
            WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1, ToolTipIcon.Info, notification_profileLoaded_caption, notification_profileLoaded_message).ShowBalloonTip(SHORT_NOTIFTIME); //Tedavi Profili Yüklendi - Sistem Tedavi Başlatmaya Hazır
            // While a profile is loaded, the entry menu is off and cancel is on; the cancel
            // handler reverses both.
            girişToolStripMenuItem.Enabled = false;
            iptalToolStripMenuItem.Enabled = true;



            var pane = fullProfileGraph.GraphPane;
            pane.Title.FontSpec.Size = 20;
            pane.YAxis.Title.FontSpec.Size = 20;
            pane.XAxis.Title.FontSpec.Size = 20;
            pane.XAxis.Scale.FontSpec.Size = 15;
            pane.YAxis.Scale.FontSpec.Size = 15;

            //Kalan Süreyi Göster
            // The X of the last profile point is the end of the profile as an XDate, so its time
            // of day is the total duration. For example, an end point at 01:20:00 shows 01:20:00
            // as the time left.
            XDate xDate = (XDate)profilePoints[profilePoints.Count - 1].X;
            // TimeOfDay keeps only the part below 24 hours.
            kalanSure = xDate.DateTime.TimeOfDay;

            //Kalan süreyi göster
            kalanSureLbl.Text = kalanSure.ToString();
            fullProfileGraph.Refresh();
            // With this flag set, Start can begin a session and the log menu opens this profile's
            // log file rather than the log folder.
            profileLoaded = true;
            disableSpaceEnter = false;
        }

        //SHOW O2 LINES
        private void showO2Lines(ArrayList o2Pairlists)
        {
            // Each list from profilAl is one O2 segment at Y = 0, drawn as a thick navy line with
            // no legend entry.
            foreach (PointPairList pl in o2Pairlists)
            {
                LineItem myCurve = fullProfileGraph.GraphPane.AddCurve(null, pl, System.Drawing.Color.Navy);
                myCurve.IsVisible = true;
                myCurve.Line.Width = 6;
            }
        }
        //SHOW POLLIES
        private void showPollies(ArrayList pollyList)
        {
            foreach (PolyObj polyl in pollyList)
            {
                // The polygons go into GraphObjList, so any GraphObjList.Clear on this pane
                // removes them with the text objects.
                fullProfileGraph.GraphPane.GraphObjList.Add(polyl);
            }
        }

        //PRINT TO REPORT
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            //Logo Ekle
            Image img = Properties.Resources.sdgo;
            // The logo is drawn 100 units narrower and 50 units shorter than the image, then
            // disposed once it has been drawn.
            e.Graphics.DrawImage(img, 200, 25, img.Width - 100, img.Height - 50);
            img.Dispose();

            //Cizgi cek
            e.Graphics.DrawLine(Pens.Black, ConstVars.FirstLineStartPoint, ConstVars.FirstLineEndPoint);

            // Every line, rectangle and caption position comes from ConstVars, so the page layout
            // is changed there.
            e.Graphics.DrawLine(Pens.Black, ConstVars.SecondLineStartPoint, ConstVars.SecondLineEndPoint);

            e.Graphics.DrawRectangle(Pens.Black, ConstVars.RECT1);

            //Tarih Bilgileri
            e.Graphics.DrawString("Tarih", ConstVars.PRINT_FONT, Brushes.Black, ConstVars.DATE_P);

            //Tedavi Bilgileri
            e.Graphics.DrawString("Tedavi Profili", ConstVars.PRINT_FONT, Brushes.Black, ConstVars.PROFILE_P);

            e.Graphics.DrawString("Tedavi Süresi", ConstVars.PRINT_FONT, Brushes.Black, ConstVars.TREATMENTTIME_P);

            e.Graphics.DrawString("Tedavi Bilgileri", ConstVars.PRINTCAPTION_FONT, Brushes.Black, ConstVars.CAPTION_P);

            e.Graphics.DrawString("Tedavi Amiri", ConstVars.PRINT_FONT, Brushes.Black, ConstVars.SUPVCAPT_P);

            e.Graphics.DrawString("Tedavi Doktoru", ConstVars.PRINT_FONT, Brushes.Black, ConstVars.DOCTOR_P);

            e.Graphics.DrawString("Tedavi Operatörü", ConstVars.PRINT_FONT, Brushes.Black, ConstVars.OPERATOR_P);

            //Tablo cizimi
            e.Graphics.DrawString("#", ConstVars.PRINT_FONT, Brushes.Black, ConstVars.TABLESHARP_P);
            e.Graphics.DrawString("AD / SOYAD", ConstVars.PRINT_FONT, Brushes.Black, ConstVars.NAMESURNAME_P);

            //KIşı cekmek için
            int rowSpacing = 25;

            // Each printed page opens its own connection into the conn field. The finally block
            // disposes it even when the query or Fill throws.
            conn = new OleDbConnection(connectionString);
            try
            {

                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                // Every row of the patient table is printed; the query applies no filter.
                string query = "SELECT * FROM patient";
                //command Sınıfı, Data Sıralarındaki Sorgulamaları İşlemek için Kullanılır.
                using (OleDbCommand cmd = new OleDbCommand(query, conn))
                {
                    //DataAdapter Sınıfı, Belirlediğimiz DataSorgularını,DataSource'tan Alıp Veritabanının Belleğe Aktarılmasını sağlar.
                    using (OleDbDataAdapter da1 = new OleDbDataAdapter(cmd))
                    {
                        //DataSet'Içinde Tabloyu Olusturuyoruz.
                        DataSet ds = new DataSet();
                        //DataAdapter nesnesi ile sorgulanan kayıtlar bellekteki tablo oluşturularak DataSet nesnesine aktarılır.
                        da1.Fill(ds);
                        //fill'daki kayıt sayısı kadar döndürüyor. Böylece fillde kayıt varsa çalışıyor.

                        int list_numbers_y = ConstVars.LISTNUMBERSSTART_P.Y;
                        int list_index = 0;
                        // Rows are numbered from 1. Names go at LISTNAMESSTART_P.X and numbers at
                        // LISTNUMBERSSTART_P.X, and Y grows by 25 per row; for example, the third
                        // row is drawn 50 below LISTNUMBERSSTART_P.Y.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            list_index++;
                            PointF list_startnames_text = new PointF(ConstVars.LISTNAMESSTART_P.X, list_numbers_y);
                            Point list_startnumbers_text = new Point(ConstVars.LISTNUMBERSSTART_P.X, list_numbers_y);
                            string firstName = dr["FirstName"].ToString();
                            string surName = dr["SurName"].ToString();
                            // A null column converts through ToString, so a missing first name
                            // still prints the surname after a space.
                            string namesurname = firstName + " " + surName;

                            e.Graphics.DrawString(namesurname, ConstVars.PRINT_FONT, Brushes.Black, list_startnames_text);
                            e.Graphics.DrawString(list_index.ToString(), ConstVars.PRINT_FONT, Brushes.Black, list_startnumbers_text);
                            list_numbers_y += rowSpacing;
                        }
                    }
                }

            }
            finally
            {
                if (conn != null) conn.Dispose();
            }

        }

        private void olayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After a profile is loaded the current log file opens in Notepad; before that, the
            // log folder opens in Explorer.
            if (profileLoaded)
            {
                Process.Start("notepad.exe", LogFilePath);
            }
            else
            {

                Process.Start("explorer.exe", norletro.Classes.Logger.path);
            }
        }

        //TIME TO SECOND
        public int timeToSecond(string date)
        {
            // Convert.ToDateTime cannot read "0", so it is turned into a zero duration first.
            if (date == "0")
            {
                date = "00:00:00";
            }
            var x = Convert.ToDateTime(date);
            // Only the time of day is counted. For example, "01:02:03" gives 3600 + 120 + 3 = 3723
            // seconds.
            return x.Minute * 60 + x.Hour * 3600 + x.Second;
        }

        //LINE GRAPH FUNCTIONS
        private void ZGraph_AnlikDegerCiz(DateTime zaman, double Ydeger)
        {
            // X is stored as an OLE Automation date, the same day-based scale that XDate uses on
            // the main graph.
            actualPointList.Add(zaman.ToOADate(), Ydeger);
            AnlikDegerGrafize();
        }
        /// <summary>
        /// These two methods only collect points; nothing is drawn until
        /// ZGraph_AnlikSicaklikOksijeniGrafizeEt runs.
        /// </summary>
        private void ZGraph_AnlikSicaklikTopla(DateTime zaman, double Ydeger)
        {
            sicaklikPointList.Add(zaman.ToOADate(), Ydeger);
        }
        private void ZGraph_AnlikOksijenOraniTopla(DateTime zaman, double Ydeger)
        {
            oksijenOraniPointList.Add(zaman.ToOADate(), Ydeger);
        }
        private void ZGraph_AnlikSicaklikOksijeniGrafizeEt()
        {
            // The collected lists are drawn in red, with no symbols, on the two small graphs. Each
            // graph is rescaled and repainted at once.
            LineItem myCurve = tempGraphPane.AddCurve(null, sicaklikPointList, System.Drawing.Color.Red, SymbolType.None);
            myCurve.Line.Width = 3;
            SicaklikGraph.AxisChange();
            SicaklikGraph.Invalidate();
            SicaklikGraph.Refresh();

            LineItem myCurve2 = oxyGraphPane.AddCurve(null, oksijenOraniPointList, System.Drawing.Color.Red, SymbolType.None);
            myCurve2.Line.Width = 3;
            OxyGraph.AxisChange();
            OxyGraph.Invalidate();
            OxyGraph.Refresh();
        }
        private Bitmap[] getOxyTempGraphs()
        {
            // Callers depend on the order: index 0 holds the SicaklikGraph image and index 1 the
            // OxyGraph image.
            Bitmap[] _arr = new Bitmap[2];

            _arr[0] = SicaklikGraph.GraphPane.GetImage();
            _arr[1] = OxyGraph.GraphPane.GetImage();
            return _arr;
        }

        private void AnlikDegerGrafize()
        {
            // The main graph is rebuilt on every reading: the loaded profile in red, the readings
            // in green with a grey-to-AliceBlue fill at 90 degrees, then the O2 segments.
            fullProfileGraph.GraphPane.CurveList.Clear();
            LineItem myCurve = myPane.AddCurve(null, loadedProfile, System.Drawing.Color.Red);
            LineItem myCurve2 = myPane.AddCurve(null, actualPointList, System.Drawing.Color.Green, SymbolType.None);
            myCurve2.Line.Width = 3;
            myCurve2.Line.Fill = new Fill(Color.Gray, Color.AliceBlue, 90);

            showO2Lines(o2PairLists);

            zedGraphYenile();
        }
        private void zedGraphYenile()
        {
            // The fonts are set again, the axes are rescaled and the graph is repainted. Any
            // exception is swallowed, so a failed repaint never stops the caller.
            try
            {
                myPane.Title.FontSpec.Size = 20;
                myPane.YAxis.Title.FontSpec.Size = 20;
                myPane.XAxis.Title.FontSpec.Size = 20;
                myPane.XAxis.Scale.FontSpec.Size = 15;
                myPane.YAxis.Scale.FontSpec.Size = 15;
                fullProfileGraph.AxisChange();
                fullProfileGraph.Invalidate();
                fullProfileGraph.Refresh();
            }
            catch { }
        }

        //TEDAVI BİTTİ
        private void TEDAVI_BITTI()
        {
            // The check passes only after a profile has been loaded. SISTEM_CANCEL runs before the
            // image is saved.
            if (yuklenenProfilVerileri != null)
            {
                SISTEM_CANCEL();
                grafikKaydet();
            }
        }

        //GRAFİK KAYDET
        private void grafikKaydet()
        {
            var pane = fullProfileGraph.GraphPane;
            // The image is taken from the main pane as it is now, with the readings drawn so far.
            Bitmap bmp = pane.GetImage();
            // The image is named after the latest treatment record ID (doneprofiles). For example, ID 42 is saved
            // as "42.jpg".
            int last_id = Kayit.last_recordID("doneprofiles", "ID");
            Kayit.grafikKaydet(bmp, last_id.ToString() + ".jpg");
        }

        //TEDAVİ DURUM DEGISIKLİĞİ
        public void changeModifyStatus()
        {
            // Sets the flag only; the flag is read elsewhere.
            modified = true;
        }

        private void baslat_btn_Click(object sender, EventArgs e)
        {
            //API show notif
            WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1, ToolTipIcon.Warning, "", word_diveStarted).ShowBalloonTip(SHORT_NOTIFTIME);
            //API end

            //API create log file
            LogFilePath = norletro.Classes.Logger.createLogFile(loadedProfileName);
            //API end
            
            // A press that resumes a started session leaves its mission time running; with no
            // profile loaded it stays at zero.
            if (MissionTimerTimer.Enabled && !basladimi)
            {
                MissionTimerTimer.Enabled = false;
                resetMissionTimer();
            }
            else if (profileLoaded){
                // The first press with a loaded profile starts the mission timer.
                MissionTimerTimer.Enabled = true;
            }

            // If the session has already started, a press on this button ends waiting mode instead
            // of starting again, as Enter does; outside waiting mode there is nothing to end.
            if (done_profileID != -1 && basladimi == true)
            {
                if (beklemeModuAktifMi)
                    EBus.EventBus.Instance.Publish(EBus.EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, new EBus.Events.UserInputEvents.EnterEvent());
            }
            else
            {

                // A session begins only with a loaded profile and panelDurum equal to 1; otherwise
                // the press only moves focus back to the form.
                if (profileLoaded && panelDurum == 1)
                {
                    //API echo
                    Logger.writeLog(LogFilePath, word_diveStarted);
                    //API end

                    basladimi = true;
                    // These flags mark the session as running; swt may be null, in which case the
                    // ?. call is skipped.
                    bittiNotifGoster = false;
                    _mainFormVModel.UpdateSystemStatusUI(lblStatus_sistem_calisiyor);
                    profiliBaslat = true;
                    swt?.Start();

                    // The prompt about missing person records appears only when I_Oto_state is set
                    // and tedaviKayit is not.
                    if (I_Oto_state == true)
                    {
                        OTO_CALISMA_ADIM_SONU = true;

                        if (tedaviKayit == true)
                        {

                        }
                        else
                        {
                            DialogResult result;
                            result = MessageBox.Show("Tedavi kişi kayıtları girilmemiş. Bu kayıtları girmeden tedaviye devam etmek istiyor musunuz ?" + Environment.NewLine + "Eğer eveti seçerseniz tedavi boyunca kişi kaydı giremeyeceksiniz !", "", System.Windows.Forms.MessageBoxButtons.YesNo);
                            // Yes goes on with the start flags already set.
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                            }
                            else if (result == System.Windows.Forms.DialogResult.No)
                            {
                                // No: the treatment does not start; what the start set above is undone.
                                basladimi = false;
                                profiliBaslat = false;
                                swt?.Stop();
                                MissionTimerTimer.Enabled = false;
                                resetMissionTimer();
                                _mainFormVModel.UpdateSystemStatusUI(lblStatus_sistem_duruyor);
                                return;
                            }
                        }
                    }
                    // Green Start and grey Stop show the running state.
                    _mainFormVModel.UpdateStartBtnBGColorUI(Color.Green);
                    _mainFormVModel.UpdateStopBtnBGColorUI(Color.LightGray);
                    // Stop puts the running treatment into waiting mode.
                    _mainFormVModel.UpdateStopBtnEnableStatusUI(true);
                }
            }
            //başlat butonuna basıldığında; space ya da enter'da programı çalışmaya devam etmesi için eklenmiştir.
            this.Focus();
            this.Activate();
        }
        private void BeklemeModuBitti()
        {
            // BeklemeModuBitti adds a step at ActiveStepNumber: column 0 gets
            // AnaBolmeDerinlikPVham times 10, columns 1 and 3 are zero, and column 2 is the time
            // elapsed. The step that was active moves down one row.
            DataTable dtProTemp = yuklenenProfilVerileri.Tables[0];
            DataRow profileAddStep = dtProTemp.NewRow();
            profileAddStep[0] = (AnaBolmeDerinlikPVham * 10);
            profileAddStep[1] = 0;

            TimeSpan totalTimeSpan = TimeSpan.FromSeconds((AktifProfilCalismaSuresi - tmpAktifProfilCalismaSuresi));

            // For example, AktifProfilCalismaSuresi 600 and tmpAktifProfilCalismaSuresi 420 give
            // 180 s, stored as today at 00:03:00.
            DateTime totalDateTime = DateTime.Today.Add(totalTimeSpan);
            profileAddStep[2] = totalDateTime;
            profileAddStep[3] = "0";
            dtProTemp.Rows.InsertAt(profileAddStep, ActiveStepNumber);
            // With active step 2, the new row takes index 2 and the old step 2 moves to index 3.
            // The counter follows it, so the row changed next is that moved step.
            ActiveStepNumber++;
            DataRow dr = yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber];
            int dr_tsec = timeToSecond(dr[2].ToString());
            TimeSpan stepTimeSpan = TimeSpan.FromSeconds(AktifAdimKalanSurePV);
            DateTime stepDateTime = DateTime.Today.Add(stepTimeSpan);
            // The moved step's duration becomes the remaining time AktifAdimKalanSurePV, as a time
            // of day.
            dr[2] = stepDateTime;
            // ilkyukleme is false, so the readings are kept and the first row's depth is not
            // replaced; profilID 0 is stored in done_profileID.
            profilAl(yuklenenProfilVerileri, 0, false);
            //MODBUS ADIM DEGERİNİ YAZ
            plcAdimDegeriYaz();
        }

        /// <summary>
        /// Walks the steps, adding each column 2 duration in minutes to toplam. Each point has X =
        /// cumulative minutes and Y = minus column 0, so deeper steps plot lower. Rows with 1 in
        /// column 3 also add an O2 segment.
        /// </summary>
        public void profilAl(DataSet profil_verileri, int profilID, bool ilkyukleme)
        {
            if (ilkyukleme)
                actualPointList.Clear();
            // o2PairLists is emptied in place, so the object that showO2Lines draws stays the same
            // one.
            o2PairLists.Clear();
            pairList = new PointPairList();
            yuklenenProfilVerileri = profil_verileri;
            done_profileID = profilID;
            double toplam = 0;
            int o2state = 0;
            double O2startPoint = 0;
            int sharp = 0;
            foreach (DataRow dr in profil_verileri.Tables[0].Rows)
            {
                // If column 3 cannot be converted, o2state keeps the previous row's value.
                try
                {
                    if (Convert.ToInt32(dr[3]) == 1)
                        o2state = 1;
                    else
                        o2state = 0;
                }
                catch { }
                toplam = timeToSecond(dr[2].ToString()) / 60d + toplam;
                // O2startPoint moves only on rows without O2, so consecutive O2 rows share one
                // start. For example, durations 10, 5 and 5 min flagged 0, 1, 1 give toplam 10,
                // 15, 20 and the segments 10–15 and 10–20.
                if (o2state == 1)
                {
                    PointPairList pl = new PointPairList();
                    pl.Add(O2startPoint, 0);
                    pl.Add(toplam, 0);
                    o2PairLists.Add(pl);
                }
                else { O2startPoint = toplam; }

                // On a first load, the first row's column 0 is overwritten with actuel_e, and that
                // value is plotted as the first point.
                if (sharp == 0 && ilkyukleme)
                {
                    yuklenenProfilVerileri.Tables[0].Rows[0][0] = actuel_e;
                    double value = Convert.ToDouble(actuel_e);
                    pairList.Add(toplam, -value);
                    ilkYukleme = false;
                }
                else { pairList.Add(toplam, -double.Parse(dr[0].ToString())); }
                sharp++;
            }
        }

        //MAINFORM SUSPENDING
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When Windows shuts down, nothing is stopped or cancelled here.
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
			}
            else if (e.CloseReason == CloseReason.UserClosing)
            {
                // While panelDurum is 1 and the stopwatch runs, the user is warned and the window
                // stays open.
                if (panelDurum == 1 && swt.IsRunning)
                {
                    MessageBox.Show(this, word_windowCloseMsgBoxMessage, word_windowCloseMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
                else
                {
                    // controlTimer is stopped and released only if it exists and is running.
                    if (controlTimer != null)
                    {
                        if (controlTimer.IsRunning)
                        {
                            controlTimer.Stop();
                            controlTimer = null;
                        }
                    }
                    // The trend chart and the stopwatch tick on their own threads into this window.
                    chartTimer.Stop();
                    swt.Stop();

                    // The window then waits two seconds in total before the hot keys are
                    // unregistered.
                    Thread.Sleep(1000);

                    Thread.Sleep(1000);
                    unregisterAllHotKeys();
                    // The tray icon goes with the window; one left shown makes Mono fail at exit.
                    notifyIcon1.Visible = false;
                }
            }
        }

        //ISLEM IPTAL
        private void iptalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // -1 is the value the start button checks; with it, the next press is not treated as
            // resuming a session.
            done_profileID = -1;
            // DataSet.Clear removes the rows but keeps the object, so the null check in
            // TEDAVI_BITTI still passes afterwards.
            yuklenenProfilVerileri.Clear();
            swt.Stop();
            isPatientsSelected = false;
            pollyList.Clear();
            o2PairLists.Clear();
            loadedProfile.Clear();
            fullProfileGraph.GraphPane.CurveList.Clear();
            fullProfileGraph.GraphPane.GraphObjList.Clear();

            // The emptied pane is repainted.
            zedGraphYenile();
            // Unloaded: Start does not run the cancelled profile's steps, and the next Start
            // begins a new session with its mission time from zero.
            profileLoaded = false;
            basladimi = false;
            MissionTimerTimer.Enabled = false;
            resetMissionTimer();
            _mainFormVModel.UpdateSystemStatusUI(lblStatus_sistem_duruyor);
            // Start stays off until another profile is loaded through the entry menu, which is
            // enabled again here.
            _mainFormVModel.UpdateStartBtnEnableStatusUI(false);
            girişToolStripMenuItem.Enabled = true;
            değiştirToolStripMenuItem.Enabled = false;
            kişiAtaToolStripMenuItem.Enabled = false;
            iptalToolStripMenuItem.Enabled = false;
        }

        //TARIH DON(string yazılı tarihi dönüstür)
        private DateTime tarihDon(string tarihZaman)
        {
            // Takes the part after the first space if there is one, otherwise the whole string,
            // and needs at least three colon-separated numbers.
            string[] splitDateTime = tarihZaman.Split(' ');
            string[] time;
            if (splitDateTime.Length > 1)
                time = splitDateTime[1].Split(':');
            else
                time = splitDateTime[0].Split(':');

            double saat = Convert.ToDouble(time[0]);
            double dakika = Convert.ToDouble(time[1]);
            double saniye = Convert.ToDouble(time[2]);
            DateTime dt = DateTime.Now;
            // The parts are added to today's midnight one by one, so values over their range roll
            // forward. For example, "00:90:00" gives 01:30:00 today.
            DateTime now = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
            DateTime timePlus = now.AddHours(saat);
            timePlus = timePlus.AddMinutes(dakika);
            return timePlus.AddSeconds(saniye);
        }
        //BEKLEME MODU(swtSecondsSoFar)
        private void beklmeModu()
        {
            // beklmeModu inserts two steps at ActiveStepNumber that hold the current depth, then
            // redraws the graph up to the hold.
            beklemeModuAktifMi = true;
            // The seconds run in the active step, as Modify also takes them.
            adimDanBeklemeModunaKadarGecenSn = swtSecondsTimerTick - aktifAdimOncekiZamanToplami;
            _mainFormVModel.UpdateSystemStatusUI(lblStatus_sistem_bekliyor);
            // Both new rows take this depth, which is the chamber pressure reading times 33.
            beklemeDerinligi = (plcReadedDatas.mainChamberPressure) * 33;
            // The speed is read from column 3 of the active step before any rows are inserted.
            sonSpeed = double.Parse(yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber][3].ToString());

            DataRow birinciAdim;
            DataRow ikinciAdim;

            // The first new row continues at the old speed for the seconds already spent in the
            // step, stored as newDT plus those seconds.
            birinciAdim = yuklenenProfilVerileri.Tables[0].NewRow();
            birinciAdim[2] = beklemeDerinligi.ToString();
            birinciAdim[3] = sonSpeed.ToString();
            DateTime birinciToplamSure = newDT.AddSeconds(adimDanBeklemeModunaKadarGecenSn);
            birinciAdim[4] = birinciToplamSure.ToString();

            // The second row has speed 0 and a duration of newDT plus 5 minutes.
            DateTime BeklemeModuSure = newDT.AddMinutes(5);
            ikinciAdim = yuklenenProfilVerileri.Tables[0].NewRow();
            ikinciAdim[2] = beklemeDerinligi.ToString();
            ikinciAdim[3] = 0;
            ikinciAdim[4] = BeklemeModuSure.ToString();

            // With active step 4, the new rows take indexes 4 and 5 and the interrupted step moves
            // to 6. The counter stays at 4, and beklemeModuBitisi relies on that when it reads
            // ActiveStepNumber + 1 and + 2.
            yuklenenProfilVerileri.Tables[0].Rows.InsertAt(birinciAdim, ActiveStepNumber);
            yuklenenProfilVerileri.Tables[0].Rows.InsertAt(ikinciAdim, ActiveStepNumber + 1);

            reDrawFullGraphWaitingMode();
        }
        private void beklemeModuBitisi()
        {
            _mainFormVModel.UpdateSystemStatusUI(lblStatus_sistem_calisiyor);
            TimeSpan tsSwtEntrySeconds = TimeSpan.FromSeconds(swtSecondsToEnter);
            // The hold row's duration becomes the seconds counted until Enter; for example, 400 s
            // is written as "00:06:40".
            yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber + 1][4] = string.Format("{0:hh\\:mm\\:ss}", tsSwtEntrySeconds);

            DataRow secondStep = yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber + 2];
            DateTime dtSecondStep = DateTime.Parse(secondStep[4].ToString());
            TimeSpan tsSecondStep = dtSecondStep.TimeOfDay;
            DateTime dtFirstStep = DateTime.Parse(yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber][4].ToString());
            // Substring(11) expects the stored value to begin with an 11-character date and space,
            // leaving the time part.
            string beklemeModuBasladigiAdimSureStr = yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber][4].ToString().Substring(11);
            TimeSpan tsFirstStep = TimeSpan.Parse(beklemeModuBasladigiAdimSureStr);

            DateTime dtStepLeftAfterWaitingMod = (dtSecondStep.AddHours(-dtFirstStep.Hour)).AddMinutes(-dtFirstStep.Minute).AddSeconds(-dtFirstStep.Second);
            // The step after the hold gets what is left of its time once the time spent before
            // waiting is taken off, or none when that time had already run out (the last row
            // passed while the chamber was still above 3 msw).
            TimeSpan spStepLeftAfterWaitingMod = tsSecondStep > tsFirstStep ? tsSecondStep - tsFirstStep : TimeSpan.Zero;
            yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber + 2][4] = spStepLeftAfterWaitingMod.ToString();

            // The redraw also moves ActiveStepNumber forward by one and works out the new step, so
            // the sums below use the new number.
            reDrawFullGraphLeftWaitingMode();

            // For satir from 1 to ActiveStepNumber, the previous sum adds column 4 of rows 0 to
            // ActiveStepNumber-1, and the end sum adds rows 1 to ActiveStepNumber. For example,
            // with step 2 and durations 60, 120, 30 s, they are 180 and 150.
            int satir = 1;
            aktifAdimOncekiZamanToplami = 0;
            aktifAdimSonuZamanToplami = 0;
            foreach (DataRow dr in yuklenenProfilVerileri.Tables[0].Rows)
            {
                if (satir <= ActiveStepNumber)
                {
                    DataRow oncekiAdim = yuklenenProfilVerileri.Tables[0].Rows[satir - 1];
                    DataRow simdikiAdim = yuklenenProfilVerileri.Tables[0].Rows[satir];
                    aktifAdimOncekiZamanToplami += timeToSecond(oncekiAdim[4].ToString());
                    aktifAdimSonuZamanToplami += timeToSecond(simdikiAdim[4].ToString());
                }

                satir++;
            }
            beklemeModuAktifMi = false;
        }
        /// <summary>
        /// Rebuilds loadedProfile from the step table only up to the hold row, so the graph ends
        /// where waiting mode holds. The polygons are cleared with the other graph objects.
        /// </summary>
        private void reDrawFullGraphWaitingMode()
        {
            loadedProfile.Clear();
            pollyList.Clear();
            fullProfileGraph.GraphPane.GraphObjList.Clear();
            fullProfileGraph.GraphPane.CurveList.Clear();
            DataRow setAdim = null;
            bool firstRowAdded = false;
            int hh = 0, mm = 0, ss = 0;

            pairList = new PointPairList();

            int drawnRows = 0;
            foreach (DataRow dr in yuklenenProfilVerileri.Tables[0].Rows)
            {
                // Drawing stops at row ActiveStepNumber + 2, the interrupted step, so rows 0 to
                // ActiveStepNumber + 1 are drawn.
                if (drawnRows != ActiveStepNumber + 2)
                {
                    bool beklemeModuMu_ = false;
                    Boolean.TryParse(dr[5].ToString(), out beklemeModuMu_);
                    double derinlik = Double.Parse(dr[2].ToString());
                    double Hiz = Double.Parse(dr[3].ToString());

                    DateTime tt = DateTime.Now;
                    DateTime todayMidnight = new DateTime(tt.Year, tt.Month, tt.Day, 0, 0, 0);
                    PointPairList pl;
                    DateTime dt;
                    string dt_string;
                    if (beklemeModuMu_ == true)
                    {
                        if (setAdim != null)
                        {
                            pl = new PointPairList();
                            DateTime elaspTime_1_ = todayMidnight.AddHours(hh).AddMinutes(mm);
                            dt = elaspTime_1_.AddSeconds(ss);
                            dt_string = dr[4].ToString();

                            DateTime timePlus_ = DateTime.Parse(dt_string);
                            DateTime timeElasp1_ = timePlus_.AddHours(dt.Hour).AddMinutes(dt.Minute);
                            DateTime timePlusTotal_ = timeElasp1_.AddSeconds(dt.Second);

                            pl.Add(tarihDon(dt.ToString()).ToOADate(), 1);
                            pl.Add(tarihDon(timePlusTotal_.ToString()).ToOADate(), 1);
                        }
                    }
                    // A row with zero depth and zero speed is placed at today's midnight with
                    // depth 0.
                    if (derinlik == 0 && Hiz == 0)
                    {
                        loadedProfile.Add(todayMidnight.ToOADate(), 0);
                    }
                    else
                    {
                        string strDt = dr[4].ToString();
                        DateTime timePlus = tarihDon(strDt);

                        if (firstRowAdded)
                        {
                            // Hours, minutes and seconds are summed separately and rolled over by
                            // the Add calls. For example, 00:10:00, 00:05:30 and 00:00:45 sum to 0
                            // h, 15 min, 75 s, which places the point at 00:16:15.
                            hh += timePlus.Hour;
                            mm += timePlus.Minute;
                            ss += timePlus.Second;
                            DateTime elaspTime = todayMidnight.AddHours(hh).AddMinutes(mm);
                            DateTime timeEnd = elaspTime.AddSeconds(ss);
                            loadedProfile.Add(timeEnd.ToOADate(), derinlik);
                        }
                        else
                        {
                            // The first non-zero row is placed at its own duration, and that
                            // duration starts the running sums.
                            hh = timePlus.Hour;
                            mm = timePlus.Minute;
                            ss = timePlus.Second;
                            loadedProfile.Add(timePlus.ToOADate(), derinlik);
                            firstRowAdded = true;
                        }

                    }

                    setAdim = dr;
                }
                else
                {
                    break;
                }
                drawnRows++;
            }

            // The rebuilt profile is added as a single green curve, then the pane is repainted.
            fullProfileGraph.GraphPane.AddCurve("Profil", loadedProfile, System.Drawing.Color.Green);
            zedGraphYenile();
        }
        private void reDrawFullGraphLeftWaitingMode()
        {
            // Same point building as the waiting-mode redraw, but over every row, and with the
            // existing polygons and curves left on the pane.
            loadedProfile.Clear();
            DataRow setAdim = null;
            bool firstRowAdded = false;
            int hh = 0, mm = 0, ss = 0;

            pairList = new PointPairList();

            foreach (DataRow dr in yuklenenProfilVerileri.Tables[0].Rows)
            {
                bool beklemeModuMu_ = false;
                Boolean.TryParse(dr[5].ToString(), out beklemeModuMu_);
                double derinlik = Double.Parse(dr[2].ToString());
                double Hiz = Double.Parse(dr[3].ToString());

                DateTime tt = DateTime.Now;
                DateTime todayMidnight = new DateTime(tt.Year, tt.Month, tt.Day, 0, 0, 0);
                PointPairList pl;
                DateTime dt;
                string dt_string;
                if (beklemeModuMu_ == true)
                {
                    if (setAdim != null)
                    {
                        pl = new PointPairList();
                        DateTime elaspTime_1_ = todayMidnight.AddHours(hh).AddMinutes(mm);
                        dt = elaspTime_1_.AddSeconds(ss);
                        dt_string = dr[4].ToString();

                        DateTime timePlus_ = DateTime.Parse(dt_string);
                        DateTime timeElasp1_ = timePlus_.AddHours(dt.Hour).AddMinutes(dt.Minute);
                        DateTime timePlusTotal_ = timeElasp1_.AddSeconds(dt.Second);

                        pl.Add(tarihDon(dt.ToString()).ToOADate(), 1);
                        pl.Add(tarihDon(timePlusTotal_.ToString()).ToOADate(), 1);
                    }
                }
                if (derinlik == 0 && Hiz == 0)
                {
                    loadedProfile.Add(todayMidnight.ToOADate(), 0);
                }
                else
                {
                    string strDt = dr[4].ToString();
                    DateTime timePlus = tarihDon(strDt);

                    if (firstRowAdded)
                    {
                        hh += timePlus.Hour;
                        mm += timePlus.Minute;
                        ss += timePlus.Second;
                        DateTime elaspTime = todayMidnight.AddHours(hh).AddMinutes(mm);
                        DateTime timeEnd = elaspTime.AddSeconds(ss);
                        loadedProfile.Add(timeEnd.ToOADate(), derinlik);
                    }
                    else
                    {
                        hh = timePlus.Hour;
                        mm = timePlus.Minute;
                        ss = timePlus.Second;
                        loadedProfile.Add(timePlus.ToOADate(), derinlik);
                        firstRowAdded = true;
                    }

                }

                setAdim = dr;
            }
            // Each call moves to the next step, and yeniAdimHesapla sets the step values from that
            // new number.
            ActiveStepNumber++;
            yeniAdimHesapla(); // bir sonraki aktif adımı bul ve değişkenlere setle
            fullProfileGraph.GraphPane.AddCurve("Profil", loadedProfile, System.Drawing.Color.Green);
            zedGraphYenile();
        }

        //UPDATE MODIFIED TABLE
        public void updateModifiedTable(DataSet updatedDataSet, int waitingTime, int newActiveStepNumber)
        {
            // Updates the step table after a modify and clears waiting mode. The table is redrawn
            // first, which advances the step, and the time sums are then worked out from the new
            // step number as in beklemeModuBitisi.
            modifyMiYapiliyor = false;
            alertLbl.Text = lblStatus_sistem_calisiyor;
            yuklenenProfilVerileri = updatedDataSet;
            reDrawFullGraphLeftWaitingMode();

            int satir = 1;
            aktifAdimOncekiZamanToplami = 0;
            aktifAdimSonuZamanToplami = 0;
            foreach (DataRow dr in yuklenenProfilVerileri.Tables[0].Rows)
            {
                if (satir <= ActiveStepNumber)
                {
                    DataRow oncekiAdim = yuklenenProfilVerileri.Tables[0].Rows[satir - 1];
                    DataRow simdikiAdim = yuklenenProfilVerileri.Tables[0].Rows[satir];
                    aktifAdimOncekiZamanToplami += timeToSecond(oncekiAdim[4].ToString());
                    aktifAdimSonuZamanToplami += timeToSecond(simdikiAdim[4].ToString());
                }

                satir++;
            }
            beklemeModuAktifMi = false;
        }
    }
}
