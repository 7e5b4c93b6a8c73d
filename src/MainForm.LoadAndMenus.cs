/*
 * Builds the treatment PDF report, prepares the main form when it loads, and handles its menu
 * items and event-bus messages. On load the form first connects to the PLC and subscribes to bus
 * events for PLC reads, fire alarm, automation mode and deviation. Only if that succeeds does it
 * subscribe to Space, Enter and language events and build the background window, the eight-series
 * trend chart, the full profile graph and the hot keys. Each PLC read event runs deep pressure
 * detection, the value display and deviation control in that order. Most menu handlers look a form
 * up by name among the open forms and either bring the stored instance forward or build and show a
 * new one.
 */
using CristiPotlog.ChartControl;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Multimedia;
using Newtonsoft.Json;
using norletro.Classes;
using norletro.EBus;
using norletro.EBus.Events;
using norletro.EBus.Events.GeneralEvents;
using norletro.EBus.Events.PLCEvents.ReadEvents;
using norletro.EBus.Events.UserInputEvents;
using norletro.PLC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZedGraph;

namespace norletro
{
    public partial class MainForm : Form
    {
        private void printPdfFileForTreatment(bool openFile)
        {
            // The four role holders start as null and are set only if a person of that type turns
            // up. If two persons share a role, the later one in the list overwrites the earlier
            // and is the one printed.
            PersonCls dalisAmiri = null;
            PersonCls dalisDr = null;
            PersonCls operatorr = null;
            PersonCls icYardimciss = null;
            // The persons are read for the treatment identified by done_profileID.
            List<personDet> kisilerVeKategoriID = Record.getPersonsWithTreatmentID(done_profileID);
            List<PersonCls> dalisKisileri = new List<PersonCls>();

            // Each person goes to exactly one place: one of the four role variables, or the
            // general person list if its type matches none of the four role constants.
            foreach (personDet kisi in kisilerVeKategoriID)
            {
                kisi.getPersonInformation();
                kisi.getPersonTypeName();
                if (kisi.personType == ConstVars.SUPERVISOR_TYPE)
                {
                    dalisAmiri = kisi.getPersonDetail();
                }
                else if (kisi.personType == ConstVars.DOCTOR_TYPE)
                {
                    dalisDr = kisi.getPersonDetail();
                }
                else if (kisi.personType == ConstVars.OPERATOR_TYPE)
                {
                    operatorr = kisi.getPersonDetail();
                }
                else if (kisi.personType == ConstVars.INSIDEHELPER_TYPE)
                {
                    icYardimciss = kisi.getPersonDetail();
                }
                else
                {
                    dalisKisileri.Add(kisi.getPersonDetail());
                }

            }


            // If the report folder cannot be created, no PDF is built and only the error message
            // box is shown.
            if (VeriUtils.createPdfFolder())
            {
                PdfCreator pdfMaker = new PdfCreator(VeriUtils.path);
                // The four role holders are read only when patients are selected. A role with no
                // person assigned is still null here and prints as an empty value.
                if (isPatientsSelected)
                {
                    pdfMaker.setOperator(operatorr?.getUserName());
                    pdfMaker.setIcYardimci(icYardimciss?.getUserName());
                    pdfMaker.setPersonList(dalisKisileri);
                    pdfMaker.setDalisAmiri(dalisAmiri?.getUserName());
                    pdfMaker.setDalisDr(dalisDr?.getUserName());
                }

                // The image is turned into bytes by pdfImage before the bitmap is disposed, so the
                // PDF does not depend on the bitmap staying alive.
                Bitmap graphImg = fullProfileGraph.GraphPane.GetImage();
                // The logo is encoded as PNG, while the three graph images are encoded as BMP.
                pdfMaker.setLogo(pdfImage(Properties.Resources.sdgo, ImageFormat.Png));
                pdfMaker.setGraphImage(pdfImage(graphImg, ImageFormat.Bmp));
                graphImg.Dispose();
                // This runs before the two images are taken, so they show whatever this call has
                // drawn. Index 0 goes to the temperature slot and index 1 to the O2 slot.
                ZGraph_AnlikSicaklikOksijeniGrafizeEt();
                Bitmap[] oxyTempImages = getOxyTempGraphs();
                pdfMaker.setTempGraphImage(pdfImage(oxyTempImages[0], ImageFormat.Bmp));
                pdfMaker.setO2GraphImage(pdfImage(oxyTempImages[1], ImageFormat.Bmp));
                oxyTempImages[0].Dispose();
                oxyTempImages[1].Dispose();
                pdfMaker.setTedaviProfil(loadedProfileName);
                // The treatment duration and the surface arrival time both take the same label
                // text, read at the moment of printing.
                pdfMaker.setTedaviSuresi(lblMissionTime.Text);
                // deepPressure is divided by ten before printing; for example a value of 25 prints
                // as "2.5".
                pdfMaker.setDeep((Convert.ToDouble(deepPressure) / 10).ToString());
                pdfMaker.setSathiTerk(leaveSurfaceTimeDetector());
                pdfMaker.setSathaVarisZamani(lblMissionTime.Text);
                pdfMaker.setdipZamani(getDeepTime());

                // The report file name is derived from the loaded profile name, and the same name
                // is used below to find the file.
                String reportName = Record.getUniqueSymanticFileName(loadedProfileName);
                pdfMaker.createPDF(reportName);
                if (openFile)
                {
                    // The report path is VeriUtils.path joined with the report name and ".pdf". It
                    // is wrapped in quotes so a path with spaces reaches the started process as
                    // one argument.
                    String filePath = System.IO.Path.Combine(VeriUtils.path, reportName + ".pdf");
                    System.Diagnostics.Process.Start("chrome.exe", "\"" + filePath + "\"");

                    // This blocks the calling thread for 3000 ms to give the opened PDF time to
                    // appear before the keystroke is sent. SendKeys targets whatever window is
                    // active, so the viewer must be in front by then.
                    int sleepTime = 3000;
                    System.Threading.Thread.Sleep(sleepTime);

                    // In SendKeys syntax "^(p)" is Ctrl+P, which asks the active window to print.
                    SendKeys.Send("^(p)");
                }
            }
            else
            {
                MessageBox.Show("Bilinmeyen bir sebepten dolayı klasör oluşturulamıyor. Rapor Oluşturulamıyor.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// iTextSharp takes an image as the bytes of the image saved in the given format.
        /// </summary>
        private static iTextSharp.text.Image pdfImage(System.Drawing.Image img, ImageFormat format)
        {
            // The stream lives only for the conversion; ToArray copies its contents, so the
            // returned image holds its own bytes after the stream is disposed.
            using (var ms = new System.IO.MemoryStream())
            {
                img.Save(ms, format);
                return iTextSharp.text.Image.GetInstance(ms.ToArray());
            }
        }

        /// <summary>  
        /// Dalış durdurulduğunda log kfiyle bildirir.
        /// Dalış bitmesi gerektiğinde MainScreenUI üzerinde Start butonunu
        /// gri stop butonunu kırmızı yapar. 
        /// </summary>  
        private void stopp()
        {
            // The end is logged first, then the Start button is set gray and the Stop button red.
            Logger.writeLog(LogFilePath, word_dalisSonaErdiMsgBoxCaption);
            _mainFormVModel.UpdateStartBtnBGColorUI(Color.LightGray);
            _mainFormVModel.UpdateStopBtnBGColorUI(Color.Red);
        }


        /// <summary>  
        /// Lisans durumunu kontrol eder ve licensed alanını buna göre ayarlar.
        /// Lisans geçerli ise kalan gün sayısını bir azaltır.
        /// </summary>  
        public void osplashF()
        {
            // lisansSonuc starts as the unlicensed text and is replaced in whichever branch
            // matches.
            var lisansSonuc = word_unlicensed;

            Lcs kontrol = new Lcs();
            // checkLicense is called separately in each condition. If none of the three results
            // matches, licensed keeps whatever value it had before.
            if (kontrol.checkLicense() == Lcs.License.NOKEY)
            {
                lisansSonuc = word_unlicensed;
                licensed = false;
            }
            else if (kontrol.checkLicense() == Lcs.License.VALID)
            {
                lisansSonuc = word_licensed;
                licensed = true;
                // A day is dropped only when the license is valid; NOKEY and NOTVALID leave the
                // count alone.
                kontrol.dropDay();
            }
            else if (kontrol.checkLicense() == Lcs.License.NOTVALID)
            {
                licensed = false;
                lisansSonuc = word_keyInvalid;
            }
        }

        /// <summary>  
        /// MenuStrip'de giriş e tıklanınca çalışır.
        /// Eğer profile.cs açık ise o form'a focus yapar
        /// açık değilse yeni profile formu açar.
        /// </summary>  
        private void girişToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // disableSpaceEnter is set before the form is opened, whether a new one is built or an
            // existing one is reused.
            disableSpaceEnter = true;
            // The lookup is by form Name among Application.OpenForms, but the action uses the
            // profileForm field; the two agree when the field holds the form that was opened. A
            // reused Profile is cleared and shown again, so it opens empty and becomes visible
            // even if it was hidden.
            if (Application.OpenForms["Profile"] is Profile)
            {
                profileForm.clearEveryThing();
                profileForm.Show();
                profileForm.BringToFront();
            }
            else
            {
                profileForm = new Profile();
                profileForm.Show();
            }
        }

        /// <summary>  
        /// MenuStrip'ten kişi ekle yazısına tıklanınca çalışır.
        /// Eğer open forms newperson.cs olarak arar ve bu form varsa o formu focus yapar.
        /// yoksa yeni oluşturur ve gösterir newperson formunu.
        /// </summary>  
        private void kişiEkleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disableSpaceEnter = true;
            // Same lookup pattern: an open newperson is only brought forward and keeps its
            // contents; otherwise a new one replaces the field.
            if (Application.OpenForms["newperson"] is newperson)
            {
                newpersonForm.BringToFront();
            }
            else
            {
                newpersonForm = new newperson();
                newpersonForm.Show();
            }
        }

        /// <summary>  bg isimli siyah arka plan
        ///lı bir pane. form oluşturur ve display edilen formların arka kısmında gözükür. 
        /// </summary>  
        private void createBGForm()
        {
            // The form is kept only in a local variable. It stays alive while it is open, and
            // nothing in this class closes it.
            Form BGform = new Form();
            BGform.Location = new Point(0, 0);

            BGform.MaximizeBox = true;
            BGform.BackColor = Color.Black;
            BGform.FormBorderStyle = FormBorderStyle.None;
            // Borderless, black, maximized and hidden from the taskbar, it fills the screen behind
            // the other windows.
            BGform.WindowState = FormWindowState.Maximized;
            BGform.Icon = this.Icon;
            BGform.ShowInTaskbar = false;
            BGform.Show();
            // SendToBack after Show keeps it under the main form and any dialogs.
            BGform.SendToBack();
            // Clicks on the black area return the main form to the front.
            BGform.Click += Bgform_Click;
        }

        /// <summary>  
        ///Siyaha tıklanınca kendi fomr'unu focus yapar. 
        ///Menü form'un üstüne koyar.
        /// </summary>  
        private void Bgform_Click(object sender, EventArgs e)
        {
            this.BringToFront();
        }
        /// <summary>  
        /// Menustrip'ten hakkında yazıl tıklanınca hakkında sayfasını getirir.
        /// </summary>  
        private void hakkındaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike most menu handlers here, the About handlers leave disableSpaceEnter
            // unchanged.
            if (Application.OpenForms["About"] is About)
            {
                aboutForm.BringToFront();
            }
            else
            {
                aboutForm = new About();
                aboutForm.Show();
            }
        }
        /// <summary>  
        /// MenuStrip'ten lisans yazısına tıklanınca çalışır.
        /// Eğer form açık ise o formu focus yapar
        /// Eğer açık değilse yeni formu açar.
        /// </summary>  
        private void lisansToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disableSpaceEnter = true;
            // Same find-or-create pattern keyed by the form Name "License".
            if (Application.OpenForms["License"] is License)
            {
                licenseForm.BringToFront();
            }
            else
            {
                licenseForm = new License();
                licenseForm.Show();
            }
        }
        /// <summary>  
        /// Menustrip'ten kişi listesi yazısına tıklanınca çalışır.
        /// Eğer persons.cs açık ise o formu focus yapar
        /// Eğer akcık değilse yeni persons.cs formu açar.
        /// </summary>  
        private void kişiListesiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disableSpaceEnter = true;
            // Same find-or-create pattern keyed by the form Name "persons".
            if (Application.OpenForms["persons"] is persons)
            {
                personsForm.BringToFront();
            }
            else
            {
                personsForm = new persons();
                personsForm.Show();
            }
        }
        /// <summary>  
        /// Menustrip'ten Ayarlar yazısına tıklanınca çalışır.
        /// Eğer settings.cs açık ise settings.cs formu focus yapar
        /// Eğer açık değilse yeni formu açar.
        /// </summary>  
        private void ayarlarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disableSpaceEnter = true;
            // Same find-or-create pattern keyed by the form Name "Settings".
            if (Application.OpenForms["Settings"] is Settings)
            {
                settingsForm.BringToFront();
            }
            else
            {
                settingsForm = new Settings();
                settingsForm.Show();
            }
        }
        /// <summary>  
        /// HakkındaPictureBox'a çift tıklanınca hakkındaToolStripMenuItem_Click 'deki gibi çalışır.
        /// </summary>  
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            // This is a copy of the About menu handler, so both paths share the aboutForm field
            // and never open two About forms.
            if (Application.OpenForms["About"] is About)
            {
                aboutForm.BringToFront();
            }
            else
            {
                aboutForm = new About();
                aboutForm.Show();
            }
        }
        /// <summary>  
        /// Menüstrip'ten Veri menü'süne tıklanınca sonuçlarını giftleyen veriForm form'u açar.
        /// </summary>  
        private void veriToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disableSpaceEnter = true;
            // Same find-or-create pattern keyed by the form Name "Veri".
            if (Application.OpenForms["Veri"] is Veri)
            {
                veriForm.BringToFront();
            }
            else
            {
                veriForm = new Veri();
                veriForm.Show();
            }
        }
        /// <summary>  
        /// Menü'den Değiştir menü'süne tıklanınca değiştir formunu açar.
        /// </summary>  
        private void değiştirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disableSpaceEnter = true;
            if (Application.OpenForms["Modify"] is Modify)
            {
                modifyForm.BringToFront();
            }
            else
            {
                // A treatment already held (Stop, Space) keeps its hold rows.
                if (!beklemeModuAktifMi)
                    beklmeModu();
                // The flag is set only when a new Modify form is built, not when an open one is
                // brought forward.
                modifyMiYapiliyor = true;
                // The form goes into waiting mode before Modify is built, so the active step,
                // waiting depth and elapsed seconds handed to Modify are taken after the switch.
                // Modify takes the depth ten times larger than the profile's pressures.
                modifyForm = new Modify(yuklenenProfilVerileri, ActiveStepNumber, beklemeDerinligi * 10, adimDanBeklemeModunaKadarGecenSn);
                modifyForm.Show();
            }
        }
        /// <summary>  
        /// Menüstrip'ten görev yönetimine tıklanınca subcategories formunu açar.
        /// Daha önce açıldıysa öncelik tanır.
        /// </summary>  
        private void görevYönetimiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disableSpaceEnter = true;
            // Same find-or-create pattern; the form Name is "SubCategories" and the field is
            // tasksForm.
            if (Application.OpenForms["SubCategories"] is SubCategories)
            {
                tasksForm.BringToFront();
            }
            else
            {
                tasksForm = new SubCategories();
                tasksForm.Show();
            }
        }

        /// <summary>  
        ///FORM YÜKLENİRKEN YAPILANLAR.
        ///DİL AYARLARI, GRAPH AYARLARI ....
        /// </summary> 
        private void MainForm_Load(object sender, EventArgs e)
        {
            // UI binding and indicator text are set up before anything else, so the failure path
            // below can still update the status label and buttons.
            BindUIElements();
            setIndicatorsTextAgain();
            #region Infrastructure Init
            // Any exception from creating the PLC utility, reading its data object, subscribing or
            // starting the threads lands in the catch block.
            try
            {
                newPlcUtility = new CodeSysPLCUtiliy();
                plcReadedDatas = newPlcUtility.GetPLCReadedDatas();

                // The handlers are subscribed before StartReadWrite and startThreads, so they are
                // already in place when the first read events are published.
                EventBus.Instance.Subscribe<PLCReadDatasEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, onPLCDatasReaded);
                EventBus.Instance.Subscribe<FireAlarmEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, onFireAlarmToggle);
                EventBus.Instance.Subscribe<AutomationStatusChangedEvent>(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, onAutomationStatusChanged);
                EventBus.Instance.Subscribe<DeviationEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, onDeviationEvent);
                newPlcUtility.StartReadWrite();
                newPlcUtility.startThreads();
            }
            catch
            {
                // On failure the user gets a tray balloon and a status message, Start is disabled,
                // and the method returns. The background form, timers, charts, Space/Enter
                // handling and hot keys are then never set up.
                WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1, ToolTipIcon.Warning, word_warning, lblStatus_plcconnectionerror).ShowBalloonTip(SHORT_NOTIFTIME);
                _mainFormVModel.UpdateSystemStatusUI(lblStatus_plcconnectionerror);
                _mainFormVModel.UpdateStartBtnEnableStatusUI(false);
                return;
            }

            // Space, Enter and language events are subscribed only after the PLC started without
            // an exception.
            EventBus.Instance.Subscribe<SpaceEvent>(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, onSpacePressedByUser);
            EventBus.Instance.Subscribe<EnterEvent>(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, onEnterPressedByUser);
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, SetLanguage);
            #endregion

            // The background form is created first, then the main form is brought in front of it.
            createBGForm();
            BringToFront();

            // The timers start before the chart series are added below.
            controlTimer.Start();
            chartTimer.Start();

            //Graph için ChartControl dan bir chart oluşutur ve maksimum unitsleri atar.
            float pUnit = 0; //Max Pressuer on Chart
            // The max-pressure multiplier depends on the unit: bar 1, msw 10, fsw 33. For example,
            // MaxPressure "6" in msw gives a scale maximum of 60 with major unit 10, and in fsw
            // gives 198 with major unit 33. Any other unit leaves pUnit at 0, so both values come
            // out 0.
            if (BooUtil.Settings.PressureUnit == "bar") pUnit = 1;
            if (BooUtil.Settings.PressureUnit == "msw") pUnit = 10;
            if (BooUtil.Settings.PressureUnit == "fsw") pUnit = 33;


            // Series 0 is main chamber temperature on a visible 0–70 °C axis.
            ChartSeriesSettings newSeries = new ChartSeriesSettings(chartTrend);
            newSeries.Mark.Shape = ChartMarkShapes.None;

            newSeries.Line.Color = Color.Red;
            newSeries.Title.Text = "MC Temperature";
            newSeries.ValueAxis.Labels.Color = Color.Red;
            newSeries.ValueAxis.Line.Color = Color.Red;
            newSeries.Line.Weight = 1;
            newSeries.ValueAxis.Title.Color = Color.Red;
            newSeries.ValueAxis.Unit = "°C";
            newSeries.ValueAxis.Scale.Maximum = 70;
            newSeries.ValueAxis.Scale.MajorUnit = 10;
            newSeries.ValueAxis.Scale.Visible = true;
            newSeries.ValueAxis.Labels.Visible = true;
            newSeries.Labels.Visible = false;

            // Series order matters because other code addresses the series by index:
            // setChartTrendAgain updates the pressure series, indexes 2, 5 and 7.
            chartTrend.Series.Add(newSeries);

            // Series 1 is main chamber O2 on a visible 0–50 % axis.
            newSeries = new ChartSeriesSettings(chartTrend);
            newSeries.Mark.Shape = ChartMarkShapes.None;

            newSeries.Line.Color = Color.Blue;
            newSeries.Title.Text = "MC O2";
            newSeries.ValueAxis.Labels.Color = Color.Blue;
            newSeries.ValueAxis.Line.Color = Color.Blue;
            newSeries.Line.Weight = 1;
            newSeries.ValueAxis.Title.Color = Color.Blue;
            newSeries.ValueAxis.Unit = "%";
            newSeries.ValueAxis.Scale.Maximum = 50;
            newSeries.ValueAxis.Scale.MajorUnit = 10;
            newSeries.ValueAxis.Scale.Visible = true;
            newSeries.ValueAxis.Labels.Visible = true;
            newSeries.Labels.Visible = false;

            chartTrend.Series.Add(newSeries);

            // Series 2 is main chamber pressure. Its axis is the visible pressure scale that
            // setChartTrendAgain rewrites.
            newSeries = new ChartSeriesSettings(chartTrend);
            newSeries.Mark.Shape = ChartMarkShapes.None;

            newSeries.Line.Color = Color.White;
            newSeries.Title.Text = "MC Pressure";
            newSeries.ValueAxis.Labels.Color = Color.Gray;
            newSeries.ValueAxis.Line.Color = Color.Gray;
            newSeries.Line.Weight = 2;
            newSeries.ValueAxis.Title.Color = Color.Gray;
            newSeries.ValueAxis.Unit = BooUtil.Settings.PressureUnit;
            // float.Parse uses the current culture, so MaxPressure must be written in that
            // culture's number format or loading throws here.
            newSeries.ValueAxis.Scale.Maximum = (int)(float.Parse(BooUtil.Settings.MaxPressure) * pUnit);
            newSeries.ValueAxis.Scale.MajorUnit = (int)pUnit;
            newSeries.ValueAxis.Scale.Visible = true;
            newSeries.ValueAxis.Labels.Visible = true;
            newSeries.Labels.Visible = false;

            chartTrend.Series.Add(newSeries);

            // Series 3 to 5 are the ante chamber counterparts of series 0 to 2. They are dotted
            // and their axes are hidden, so they are read against the same ranges as the visible
            // main chamber axes.
            newSeries = new ChartSeriesSettings(chartTrend);
            newSeries.Mark.Shape = ChartMarkShapes.None;

            newSeries.Line.Color = Color.Red;
            newSeries.Line.Dash = DashStyle.Dot;
            newSeries.Title.Text = "AC Temperature";
            newSeries.ValueAxis.Labels.Color = Color.Red;
            newSeries.ValueAxis.Line.Color = Color.Red;
            newSeries.ValueAxis.Line.Weight = 2;
            newSeries.ValueAxis.Title.Color = Color.Red;
            newSeries.ValueAxis.Unit = "°C";
            newSeries.ValueAxis.Scale.Maximum = 70;
            newSeries.ValueAxis.Scale.MajorUnit = 10;
            newSeries.ValueAxis.Scale.Visible = false;
            newSeries.ValueAxis.Line.Visible = false;
            newSeries.ValueAxis.Labels.Visible = false;
            newSeries.Labels.Visible = false;

            chartTrend.Series.Add(newSeries);

            newSeries = new ChartSeriesSettings(chartTrend);
            newSeries.Mark.Shape = ChartMarkShapes.None;

            newSeries.Line.Color = Color.Coral;
            newSeries.Line.Dash = DashStyle.Dot;
            newSeries.Title.Text = "AC O2";
            newSeries.ValueAxis.Labels.Color = Color.LightBlue;
            newSeries.ValueAxis.Line.Color = Color.LightBlue;
            newSeries.ValueAxis.Line.Weight = 2;
            newSeries.ValueAxis.Title.Color = Color.LightBlue;
            newSeries.ValueAxis.Unit = "%";
            newSeries.ValueAxis.Scale.Maximum = 50;
            newSeries.ValueAxis.Scale.MajorUnit = 10;
            newSeries.ValueAxis.Scale.Visible = false;
            newSeries.ValueAxis.Line.Visible = false;
            newSeries.ValueAxis.Labels.Visible = false;
            newSeries.Labels.Visible = false;

            chartTrend.Series.Add(newSeries);

            newSeries = new ChartSeriesSettings(chartTrend);
            newSeries.Mark.Shape = ChartMarkShapes.None;

            newSeries.Line.Color = Color.Gray;
            newSeries.Line.Dash = DashStyle.Dot;
            newSeries.Title.Text = "AC Pressure";
            newSeries.ValueAxis.Labels.Color = Color.Gray;
            newSeries.ValueAxis.Line.Color = Color.Gray;
            newSeries.ValueAxis.Line.Weight = 1;
            newSeries.ValueAxis.Title.Color = Color.Gray;
            newSeries.ValueAxis.Unit = BooUtil.Settings.PressureUnit;
            newSeries.ValueAxis.Scale.Maximum = (int)(float.Parse(BooUtil.Settings.MaxPressure) * pUnit);
            newSeries.ValueAxis.Scale.MajorUnit = (int)pUnit;
            newSeries.ValueAxis.Scale.Visible = false;
            newSeries.ValueAxis.Line.Visible = false;
            newSeries.ValueAxis.Labels.Visible = false;
            newSeries.Labels.Visible = false;

            chartTrend.Series.Add(newSeries);

            // Series 6 has no title or unit; it reuses the temperature range with its axis hidden.
            newSeries = new ChartSeriesSettings(chartTrend);
            newSeries.Mark.Shape = ChartMarkShapes.None;

            newSeries.Line.Color = Color.Red;
            newSeries.Line.Dash = DashStyle.Dot;
            newSeries.ValueAxis.Scale.Maximum = 70;
            newSeries.ValueAxis.Scale.MajorUnit = 10;
            newSeries.ValueAxis.Line.Visible = false;
            newSeries.ValueAxis.Scale.Visible = false;
            newSeries.ValueAxis.Labels.Visible = false;
            newSeries.Labels.Visible = false;

            chartTrend.Series.Add(newSeries);

            // Series 7, the loaded profile, is drawn on the pressure range with an empty unit and
            // a hidden axis.
            newSeries = new ChartSeriesSettings(chartTrend);
            newSeries.Mark.Shape = ChartMarkShapes.None;

            newSeries.Line.Color = Color.Green;
            newSeries.Line.Dash = DashStyle.Dot;
            newSeries.Title.Text = "Loaded Profile";
            newSeries.ValueAxis.Labels.Color = Color.Green;
            newSeries.ValueAxis.Line.Color = Color.Green;
            newSeries.ValueAxis.Line.Weight = 2;
            newSeries.ValueAxis.Title.Color = Color.Green;
            newSeries.ValueAxis.Unit = "";
            newSeries.ValueAxis.Scale.Maximum = (int)(float.Parse(BooUtil.Settings.MaxPressure) * pUnit);
            newSeries.ValueAxis.Scale.MajorUnit = (int)pUnit;
            newSeries.ValueAxis.Scale.Visible = false;
            newSeries.ValueAxis.Line.Visible = false;
            newSeries.ValueAxis.Labels.Visible = false;
            newSeries.Labels.Visible = false;

            chartTrend.Series.Add(newSeries);

            //Bütün profile için ilk olarak render ediliyor. Grafiğin geçmeşini gözle scroll yaparak takip etmek
            //pek mümkün değil, onun yerine bütün dalış profilini ekranda görmek daha fonksiyonl olur.
            initializeZedGraph();

            // Stop starts red.
            _mainFormVModel.UpdateStopBtnBGColorUI(Color.Red); // Stop Button bg color set to RED
            // Hot keys are registered last, only after the charts and graph are ready.
            registerAllHotKeys();
        }

        private void onPLCDatasReaded(PLCReadDatasEvent eventDatas)
        {
            #region Deep Pressure Detector
            // The deep value is read from the PLC utility at the moment of the event, not from the
            // event payload.
            deepPressureDetector(newPlcUtility.GetMainChamberDeepValue());
            #endregion
            // Values are written to the form before deviation control runs on them.
            degerleriFormaYaz();
            deviationControl();
        }

        private void onAutomationStatusChanged(AutomationStatusChangedEvent statusData)
        {
            // The status arrives on the controller's read thread; the tray balloon must be shown
            // from the UI thread.
            if (InvokeRequired)
            {
                // BeginInvoke queues the same method on the UI thread with the same event and
                // returns at once, so the read thread is not blocked.
                BeginInvoke(new Action<AutomationStatusChangedEvent>(onAutomationStatusChanged), statusData);
                return;
            }
            // 1 ise otomatik - 2 ise manuel
            if (statusData.AutomationStatus) { panelDurum = 1; }
            else { panelDurum = 2; }
            // panelDurum is 1 for automatic and 2 for manual; it is logged before the buttons
            // change.
            logStatus(panelDurum);

            if (panelDurum == 1)
            {
                // Automatic mode turns its button green, grays the manual one and shows a tray
                // notice.
                _mainFormVModel.UpdateAutomaticBtnBGColorUI(Color.Green);
                _mainFormVModel.UpdateManuelBtnBGColorUI(Color.LightGray);

                WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1, ToolTipIcon.Warning, "", word_modeChangeToAutomation).ShowBalloonTip(SHORT_NOTIFTIME);
            }
            else if (panelDurum == 2)
            {
                // Manual mode mirrors that: the manual button turns green and automatic turns
                // gray.
                _mainFormVModel.UpdateAutomaticBtnBGColorUI(Color.LightGray);
                _mainFormVModel.UpdateManuelBtnBGColorUI(Color.Green);

                WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1, ToolTipIcon.Warning, "", word_modeChangeToManuel).ShowBalloonTip(SHORT_NOTIFTIME);
            }
            else
            {
                _mainFormVModel.UpdateAutomaticBtnBGColorUI(Color.LightGray);
                _mainFormVModel.UpdateManuelBtnBGColorUI(Color.LightGray);

                WindowsNotifier.Instance.BuildWindowsNotifier(notifyIcon1, ToolTipIcon.Warning, "", "").ShowBalloonTip(SHORT_NOTIFTIME);
            }
        }

        private void onDeviationEvent(DeviationEvent deviationStatus)
        {
            // A true status shows the high deviation text; false clears it with an empty string.
            if (deviationStatus.DeviationStatus)
            { _mainFormVModel.UpdateHighDeviationUI(word_highDeviation); }
            else
            { _mainFormVModel.UpdateHighDeviationUI(""); }
        }

        private void onSpacePressedByUser(SpaceEvent v)
        {
            // Each key is logged before it acts. Space enters waiting mode through beklmeModu, and
            // Enter leaves it through beklemeModuBitisi.
            Logger.writeLog(LogFilePath, "SPACE");
            beklmeModu();
        }

        private void onEnterPressedByUser(EnterEvent v)
        {
            Logger.writeLog(LogFilePath, "ENTER");
            beklemeModuBitisi();
        }

        /// <summary>  
        ///Grafikteki aktif olan birimleri değiştirir.
        ///Örneğin, bar, psi ...
        /// </summary>  
        public void setChartTrendAgain()
        {
            // The change is logged before the axes are rewritten.
            Logger.writeLog(LogFilePath, word_graphicUnitsChanged);
            // This uses the same unit mapping as the load step, for the pressure series as the load
            // step sets them: main chamber (2), ante chamber (5) and loaded profile (7, no unit).
            float pUnit = 0; //Max Pressure on Chart
            // An unknown unit leaves pUnit at 0, giving series 2 a maximum and major unit of 0,
            // which the chained assignments then copy.
            if (BooUtil.Settings.PressureUnit == "bar") pUnit = 1;
            if (BooUtil.Settings.PressureUnit == "msw") pUnit = 10;
            if (BooUtil.Settings.PressureUnit == "fsw") pUnit = 33;
            chartTrend.Series[2].ValueAxis.Unit = BooUtil.Settings.PressureUnit;
            chartTrend.Series[2].ValueAxis.Scale.Maximum = (int)(float.Parse(BooUtil.Settings.MaxPressure) * pUnit);
            chartTrend.Series[2].ValueAxis.Scale.MajorUnit = (int)pUnit;
            chartTrend.Series[5].ValueAxis.Unit = BooUtil.Settings.PressureUnit;
            // The chained assignments copy the values just set on series 2 into series 5 and 7, so
            // all three pressure series keep one scale. Series 5 also gets the unit text, while
            // series 7 keeps its empty unit.
            chartTrend.Series[5].ValueAxis.Scale.Maximum = chartTrend.Series[7].ValueAxis.Scale.Maximum = chartTrend.Series[2].ValueAxis.Scale.Maximum;
            chartTrend.Series[5].ValueAxis.Scale.MajorUnit = chartTrend.Series[7].ValueAxis.Scale.MajorUnit = chartTrend.Series[2].ValueAxis.Scale.MajorUnit;
        }

        /// <summary>  
        /// initilize untill fullProfileGraph. tüm dalış boyunca dikey
        ///sütunu x-y eksenlerinde basınç ve saniye olarak Grafiğe yazdırır. 
        /// </summary>  
        private void initializeZedGraph()
        {
            // Get a reference to the GraphPane
            myPane = fullProfileGraph.GraphPane;

            // Set the titles and axis labels
            myPane.Title.Text = "";

            // The axis titles come from the current language words, so they hold whatever language
            // was active when the graph was built.
            myPane.XAxis.Title.Text = word_time;
            myPane.YAxis.Title.Text = word_pressure;

            // The X axis shows clock times: minor ticks every 30 seconds and major ticks every
            // minute, with labels formatted HH:mm:ss.
            myPane.XAxis.Type = AxisType.Date;
            myPane.XAxis.Scale.Format = "HH:mm:ss";
            myPane.XAxis.Scale.MinorUnit = DateUnit.Second;
            myPane.XAxis.Scale.MinorStep = 30;
            myPane.XAxis.Scale.MajorUnit = DateUnit.Minute;
            myPane.XAxis.Scale.MajorStep = 1;
            myPane.XAxis.Scale.FormatAuto = false;

            DateTime now = DateTime.Now;
            // Today at midnight through 00:24 is written as the starting range. Because MinAuto
            // and MaxAuto are switched back on just after, ZedGraph recalculates the range from
            // the data when it rescales.
            DateTime xMin = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, 0);
            DateTime xMax = xMin.AddMinutes(24);

            myPane.XAxis.Scale.Min = new ZedGraph.XDate(xMin);
            myPane.XAxis.Scale.Max = new ZedGraph.XDate(xMax);
            myPane.XAxis.Scale.MinAuto = true;
            myPane.XAxis.Scale.MaxAuto = true;
            // The pressure axis is reversed, so larger pressures plot lower on the graph.
            myPane.YAxis.Scale.IsReverse = true;

            // zedGraphYenile runs last, after every axis setting is in place.
            zedGraphYenile();
        }
    }
}
