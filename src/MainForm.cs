/*
 * Runs a chamber pressure profile and shows its readings. A loaded table of steps, each with a
 * depth in column 2 and a time in column 4, is followed by a stopwatch. Its callback swtTimerTick
 * moves to the next step through yeniAdimHesapla and sets setDegeri by straight-line interpolation
 * between the previous and the current step's depths. controlTick, on a 10 ms multimedia timer,
 * sends that value to the controller as the target pressure, while readings held in plcReadedDatas
 * are converted to the chosen pressure unit for labels, indicators and charts, and
 * deviationControl publishes whether the chamber strays 3 or more from the set value. Space and
 * Enter arrive as system hotkeys and are passed on over the event bus; the step fields, setDegeri
 * and the wait-mode flag are written on the stopwatch's thread and read by the timers and the UI
 * thread.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

using System.Data.OleDb;

using System.Reflection;
using norletro.Classes;

using System.IO.Ports;


using NotifyIcon = System.Windows.Forms.NotifyIcon;
using ToolTipIcon = System.Windows.Forms.ToolTipIcon;
using System.Drawing.Printing;

using norletro.EBus;
using CodesysNetVars;
using norletro.PLC;
using ZedGraph;
using norletro.Classes.MVVM;
using CristiPotlog.ChartControl;
using norletro.Classes.Utilities;

namespace norletro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Win32 calls that bind a key combination to this window's handle; while bound, each press
        /// is posted to the window as a WM_HOTKEY message, which WndProc reads, instead of reaching
        /// the focused control.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, int vk);

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// When true, WndProc publishes neither Space nor Enter events, yet the keys stay
        /// registered, so they are still taken from other windows; Shift+S still opens the data
        /// window, as its test comes before this flag.
        /// </summary>
        public bool disableSpaceEnter = false;

        /// <summary>
        /// Every message goes to the base handler first. Only a WM_HOTKEY gives a nonzero id, so
        /// all other messages pass through the id tests without effect. Space is passed on only
        /// while a profile is loaded, started and not in wait mode, and Enter only while in wait
        /// mode under the same two conditions, so the two are never live at the same time.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // For WM_HOTKEY, Windows packs the virtual key into the high word of LParam and the
            // modifier flags into the low word.
            Keys key = (Keys)(((int)m.LParam >> 16) & 0xFFFF);
            KeyModifier modifiers = (KeyModifier)((int)m.LParam & 0xFFFF);
            // Only a hotkey message (WM_HOTKEY) carries a hotkey id in WParam.
            int id = m.Msg == 0x0312 ? m.WParam.ToInt32() : 0;

            // Shift+S opens a new data window on each press, handed the loaded profile table and
            // the current step index; neither disableSpaceEnter nor the run state gates it.
            if (id == 1414)
            {
                YuklenenVeriler_Dev frm = new YuklenenVeriler_Dev(yuklenenProfilVerileri, ActiveStepNumber);
                frm.Show();
            }

            if (!disableSpaceEnter)
            {
                if (profileLoaded && basladimi)
                {
                    if (!beklemeModuAktifMi)
                    {
                        if (id == 1212)
                        {
                            // SPACE
                            EventBus.Instance.Publish(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, new EBus.Events.UserInputEvents.SpaceEvent());

                        }
                    }
                    else
                    {
                        // BEKLEME MODUNDAYSA
                        if (id == 1313)
                        {
                            // Enter
                            EventBus.Instance.Publish(EventBus.EventBusChannelKeys.USER_INPUT_CHANNEL, new EBus.Events.UserInputEvents.EnterEvent());
                        }
                    }

                }
            }

            
        }

        /// <summary>
        /// The ids here must match those tested in WndProc and released in unregisterAllHotKeys.
        /// Reading Handle creates the window handle if it does not exist yet, so the keys are bound
        /// to this form's window.
        /// </summary>
        private void registerAllHotKeys()
        {
            RegisterHotKey(this.Handle, 1212, 0u, (int)Keys.Space);
            RegisterHotKey(this.Handle, 1313, 0u, (int)Keys.Return);
            RegisterHotKey(this.Handle, 1414, (uint)KeyModifier.Shift, (int)Keys.S);
            RegisterHotKey(this.Handle, 1515, (uint)KeyModifier.Shift, (int)Keys.P);
        }

        /// <summary>
        /// Releases the same four ids; until this runs, Space, Enter, Shift+S and Shift+P stay
        /// bound to this window system-wide.
        /// </summary>
        private void unregisterAllHotKeys()
        {
            UnregisterHotKey(this.Handle, 1313);
            UnregisterHotKey(this.Handle, 1212);
            UnregisterHotKey(this.Handle, 1414);
            UnregisterHotKey(this.Handle, 1515);
        }

        private Record Kayit = new Record();

        private Profile profileForm;
        private newperson newpersonForm;
        private About aboutForm;
        private License licenseForm;
        private persons personsForm;
        private Settings settingsForm;
        private Veri veriForm;
        private Modify modifyForm;
        private SubCategories tasksForm;

        /// <summary>
        /// The constructor sets it only while it is still null, so a second form leaves it pointing
        /// at the first.
        /// </summary>
        public static MainForm Instance { get; private set; }

        /// <summary>
        /// profileLoaded and basladimi together gate the Space and Enter hotkeys in WndProc.
        /// </summary>
        private bool profileLoaded = false;
        private bool basladimi = false;
        private bool modified = false;
        public bool tedaviKayit = false;
        public bool ilkYukleme = false;
        private bool licensed = true;

        /// <summary>
        /// Midnight of the day the form was created; each chart point is stamped with this plus the
        /// stopwatch's total seconds, so plotted times stay continuous even past midnight.
        /// </summary>
        private DateTime newDT = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

        private double sonSpeed = 0;
        private int _seconds = 0;
        private int _minutes = 0;
        private int _hours = 0;
        private bool beklemeModuAktifMi = false;
        public bool modifyMiYapiliyor = false;

        private float deepPressure = 0;
        private int deepTimeCounter = 0;

        private const int SHORT_NOTIFTIME = 2000;
        private const int LONG_NOTIFTIME = 5000;
        private int mission_seconds = 0;
        private int mission_minutes = 0;
        private int mission_hours = 0;

        private double adimDanBeklemeModunaKadarGecenSn = 0.0;
        /// <summary>
        /// While wait mode is active, swtTimerTick holds setDegeri at this value instead of
        /// interpolating.
        /// </summary>
        private double beklemeDerinligi = 0.0;
        private bool bittiNotifGoster = false;
        private bool o2notifyShowed = false;
        private int o2ShowerCounter = 0;

        // STOPWATCH SIMULATION
        double swtSecondsTotal;
        /// <summary>
        /// These counters are written through the setter delegates handed to the stopwatch in the
        /// constructor; swtSecondsTimerTick is compared with the step totals, and swtSecondsTotal
        /// dates the chart points.
        /// </summary>
        double swtSecondsTimerTick;
        double swtSecondsToSpace;
        double swtSecondsToEnter;

        // STOPWATCH
        private norletro.Classes.Utilities.StopWatchTimers swt;

        /// <summary>
        /// Created and hooked up in the constructor but not started there; once started,
        /// controlTick runs every 10 ms and charTimerTick every second.
        /// </summary>
        private Multimedia.Timer controlTimer = null;
        private Multimedia.Timer chartTimer = null;

        /// <summary>
        /// The loaded profile; Tables[0] holds one row per step, with the depth in column 2, a
        /// numeric value in column 3, a time string in column 4 and an oxygen flag in column 5, as
        /// yeniAdimHesapla reads them.
        /// </summary>
        private DataSet yuklenenProfilVerileri;
        private int done_profileID = -1;
        private int secilenTabloID = -1;
        private string connectionString = Properties.Settings.Default.dbConnectionString;

        private decimal actuel_e;

        private MainFormViewModel _mainFormVModel;
        private OleDbConnection conn;

        private GraphPane myPane;
        private GraphPane hiddenGraphPane;
        private GraphPane tempGraphPane;
        private GraphPane oxyGraphPane;

        private PointPairList pairList = new PointPairList();
        public PointPairList actualPointList = new PointPairList();
        public PointPairList sicaklikPointList = new PointPairList();
        public PointPairList oksijenOraniPointList = new PointPairList();
        private int visiblePointCount = 1500;

        private ArrayList o2PairLists;
        private ArrayList pollyList;
        private PointPairList loadedProfile;
        private LineItem o2LineItem;
        public bool I_Oto_state = false;
        public bool I_Oto_statePrev = false;

        public bool I_Man_state = false;
        public bool I_Man_statePrev = false;

        public bool OTOMATIK_CALISIYOR = false;
        public bool O_StartPrev = false;

        public bool I_Yangin_Butonu = false;
        public bool I_Yangin_ButonuPrev = false;

        public bool I_Su_Seviyesi = false;
        public bool I_Su_SeviyesiPrev = false;

        public bool I_Elektrik_Kesintisi = false;
        public bool I_Elektrik_KesintisiPrev = false;

        public bool Alm_Yuksek_Basinc = false;
        public bool Alm_Yuksek_BasincPrev = false;

        public bool Alm_Operator_Yok = false;
        public bool Alm_Operator_YokPrev = false;

        public bool Alm_Yuksek_Sapma = false;
        public bool Alm_Yuksek_SapmaPrev = false;

        public bool Alm_Oksijen_O_Yuksek = false;
        public bool Alm_Oksijen_O_YuksekPrev = false;


        public int ActivePlanlananDerinlik = 0;


        public bool OTO_CALISMA_BEKLEME_MODUNDA = false;
        public bool OTO_CALISMA_ADIM_SONU = false;

        private bool PROGRAM_YUKLMEME_OK = false;
        private int display_sayac = 0;
        private int GirisBolmeDerinlik = 0;
        public int anaBolmeDerinlik = 0;
        private bool ADIM_YUKLENDI = false;

        private int ogp = 0;
        private int huac = 0;
        private int humc = 0;
        private int O2_OnBolme_PV = 0;
        private int O2_AnaBolme_PV = 0;
        private int ytp = 0;
        private int CO2_PV = 0;


        private int OnBolmeSicaklikPV = 0;
        private int OnBolmeCO2PV = 0;

        private int AnaBolmeSicaklikPV = 0;
        private int AnaBolmeCO2PV = 0;

        public int AktifProfilCalismaSuresi = 0;
        private int tmpAktifProfilCalismaSuresi = 0;

        private bool selProfileStart = false;


        private DateTime SecilenProfilGorevZamani = DateTime.MinValue;
        private DateTime SecilenProfilCalismaSuresi = DateTime.MinValue;

        /// <summary>
        /// Running sums of step times in seconds, grown in yeniAdimHesapla: the first adds the
        /// previous row's time, the second the current row's. They are the two time ends handed to
        /// birimHesapla, and the second is the stopwatch reading at which the next step begins.
        /// </summary>
        private int aktifAdimOncekiZamanToplami = 0;
        private int aktifAdimSonuZamanToplami = 0;

        private bool selProfileStop = false;
        private bool selProfileRecordValues = false;


        /// <summary>
        /// The set pressure for the current instant, in the same unit as the step depths;
        /// controlTick converts it for the controller and deviationControl compares the reading
        /// with it.
        /// </summary>
        private double setDegeri = 0;
        private double I = 0;
        /// <summary>
        /// Amount calcIntegral adds or removes on each call.
        /// </summary>
        private double step = 0.025;
        private double hedef_farki = 0;
        private double oncekiGercekDeger = 0;
        /// <summary>
        /// deviationControl flags a deviation when set and actual values differ by this much or
        /// more.
        /// </summary>
        private const double deviationDifferenceConstant = 3;

        /// <summary>
        /// Latched true by SathiTerk once the pressure passes 3 msw, and cleared in yeniAdimHesapla
        /// when the treatment ends.
        /// </summary>
        private bool satihTerkEdildiMi = false;

        private TimeSpan kalanSure;
        private int secondCounter = 0;

        private int eDurum = 0;
        private System.Threading.Thread t = null;


        private PTOData ptoData;
        
        private string GorevZamani;

        private int toplamAdimSayisi = 0;
        private string loadedProfileName = "";
        private int AnaBolmeSetDerinlikHam;
        private int AnaBolmeDerinlikPVham;
        private int AktifAdimKalanSurePV;
        private float fact;
        private decimal AnaBolmeSetDerinlikIslenmis;
        public string LogFilePath = "";
        private int aktifAdim_oncekiDerinlik;
        private int aktifAdim_oncekiZaman;
        private int aktifAdim_oncekiSurat;

        private int aktifAdim_sonuDerinlik;
        private int aktifAdim_sonuZaman;
        private int aktifAdim_sonuSurat;

        private int plc_derinlik1;
        private int plc_zaman1;
        private int plc_zaman2;
        private int plc_surat2;
        private int plc_derinlik2;

        private DateTime leaveSurface;
        private bool isPatientsSelected = false;
        private CodeSysPLCUtiliy newPlcUtility;
        private PLCReadDatas plcReadedDatas;
        private bool plcConnectionStatus = false;
        private bool PLC_BAGLANTISI = false;

        /// <summary>
        /// controlTick and deviationControl act only while this is 1.
        /// </summary>
        private int panelDurum = -1;
        /// <summary>
        /// Must be true, with panelDurum at 1, for controlTick to send targets; yeniAdimHesapla
        /// clears it when the treatment ends.
        /// </summary>
        private bool profiliBaslat = false;

        private DivingMode yapilanIslem;

        private int timerTickValue = 0;
        private System.Windows.Forms.Timer saatTimer;

        #region  STRINGS
        private string lblStatus_sistem_duruyor = "";
        private string lblStatus_sistem_calisiyor = "";
        private string lblStatus_sistem_bekliyor = "";
        private string lblStatus_plcconnectionerror = "";

        private string notification_profileLoaded_caption = "";
        private string notification_profileLoaded_message = "";
        #endregion

        private string word_pressure = "";
        private string word_time = "";
        private string word_daytime = "";
        private string word_switchToOxygen = "";
        private string word_warning = "";
        private string word_highDeviation = "";
        private string word_missionTime = "";
        private string word_windowCloseMsgBoxCaption = "";
        private string word_windowCloseMsgBoxMessage = "";
        private string word_dalisSonaErdiMsgBoxCaption = "";
        private string word_dalisSonaErdiMsgBoxMessage = "";
        private string word_licensed = "";
        private string word_unlicensed = "";
        private string word_keyInvalid = "";
        private string word_diveStarted = "";
        private string word_graphicUnitsChanged = "";
        private string word_modeChangeToAutomation = "";
        private string word_modeChangeToManuel = "";
        private string word_modeError = "";

        int comm_type = 1;
        int conn_num = 0;
        int slave_addr = 0;


        private StringBuilder req = new StringBuilder(1024);
        private StringBuilder res = new StringBuilder(1024);
       

        public static int Okunan_Data_Adeti;
        public static int Yazilan_Data_Adeti;


        /// <summary>
        /// Sized from the static counts when each form is created; a later change to the counts
        /// does not resize these arrays, and with the counts left at 0 they are empty.
        /// </summary>
        public int[] Okunan_Data = new int[Okunan_Data_Adeti];
        public int[] Yazilan_Data = new int[Yazilan_Data_Adeti];
        /// <summary>
        /// Index of the current row of the loaded table, incremented in yeniAdimHesapla; being
        /// static, it is shared by every MainForm.
        /// </summary>
        public static int ActiveStepNumber;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem profilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem girişToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem değiştirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iptalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kişiAtaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kişilerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem veriToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem olayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ayarlarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bilgiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hakkındaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yardımToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private indicator.indicator OB_indicator;
        private indicator.indicator AB_indicator;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label OB_oksijenlbl;
        private System.Windows.Forms.Label OB_sicakliklbl;
        private System.Windows.Forms.Label OB_co2lbl;
        private System.Windows.Forms.Label OB_basinclbl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label AB_oksijenlbl;
        private System.Windows.Forms.Label AB_sicakliklbl;
        private System.Windows.Forms.Label AB_co2lbl;
        private System.Windows.Forms.Label AB_farklbl;
        private System.Windows.Forms.Label AB_bsetlbl;
        private System.Windows.Forms.Label AB_basincLbl;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button stop_btn;
        private System.Windows.Forms.Button baslat_btn;
        private System.Windows.Forms.Button otomatik_btn;
        private System.Windows.Forms.Button manuel_btn;
        private System.Windows.Forms.Label durumlbl;
        private System.Windows.Forms.Label yanginSondurmelbl;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label OB_co2;
        private System.Windows.Forms.Label OB_sicaklik;
        private System.Windows.Forms.Label OB_oksijen;
        private System.Windows.Forms.Label OB_basinc;
        private System.Windows.Forms.Label AB_co2;
        private System.Windows.Forms.Label AB_sicaklik;
        private System.Windows.Forms.Label AB_oksijen;
        private System.Windows.Forms.Label AB_fark;
        private System.Windows.Forms.Label AB_setbasinc;
        private System.Windows.Forms.Label AB_basinc;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label saatlbl;
        private System.Windows.Forms.Label missionTimelbl;
        private ZedGraph.ZedGraphControl fullProfileGraph;
        private System.Windows.Forms.ToolStripMenuItem lisansToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kişiEkleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kişiListesiToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem developerToolStripMenuItem;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private ZedGraph.ZedGraphControl actualGraph;
        private System.Windows.Forms.Label alertLbl;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label pressureUnitLbl4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label pressureUnitLbl3;
        private System.Windows.Forms.Label pressureUnitLbl2;
        private System.Windows.Forms.Label pressureUnitLbl1;
        private System.Windows.Forms.Label ZAMAN;
        private System.Windows.Forms.Label lblError;
        private CristiPotlog.ChartControl.Chart chartTrend;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblMissionTime;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label AirPressureUnitLbl;
        private System.Windows.Forms.Label FireExairPressureLbl;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripMenuItem setdegerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pdfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateTimeTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveFilesToDocumentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem görevYönetimiToolStripMenuItem;
        private System.Windows.Forms.Label o2Message;
        private System.Windows.Forms.ToolStripMenuItem stopSimulateToolStripMenuItem;
        private System.Windows.Forms.Timer DeepTimeTimer;
        private System.Windows.Forms.ToolStripMenuItem startMissionTimerToolStripMenuItem;
        private System.Windows.Forms.Timer MissionTimerTimer;
        private System.Windows.Forms.ToolStripMenuItem logFolderTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createLogToolStripMenuItem;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label AB_nem;
        private System.Windows.Forms.Label AB_nemlbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label OB_nem;
        private System.Windows.Forms.Label OB_nemlbl;
        private System.Windows.Forms.ToolStripMenuItem showDBLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertTestLogToolStripMenuItem;
        private System.Windows.Forms.Timer o2showerTimer;
        private System.Windows.Forms.ToolStripMenuItem o2TimerTestToolStripMenuItem;
        private System.Windows.Forms.Label HighOxygenLbl;
        private System.Windows.Forms.ToolStripMenuItem showXDatesToolStripMenuItem;
        private System.Windows.Forms.Label kalanSureLbl;
        private ZedGraph.ZedGraphControl SicaklikGraph;
        private ZedGraph.ZedGraphControl OxyGraph;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label YANGIN_lbl;
        private System.Windows.Forms.ToolStripMenuItem showWindowsNotifToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

        //Sistemin calismaya basladi
        //-------------------------------------------------------//
        public MainForm()
        {
            if (Instance == null)
            {
                Instance = this;
            }

            _mainFormVModel = new MainFormViewModel();


            // The splash runs on its own thread, started before InitializeComponent so it can show
            // while the controls are built.
            t = new System.Threading.Thread(new System.Threading.ThreadStart(osplashF));
            t.Start();
            InitializeComponent();

            Logger.createOrCheckLogFolder();
            SetLanguage(null);



            // A blank pane sized like the full-profile graph, titled "Zaman" on its x axis; the
            // temperature and oxygen panes are the controls' own panes, so drawing on them changes
            // those graphs directly.
            hiddenGraphPane = new GraphPane(fullProfileGraph.GraphPane.Rect, "", "Zaman", "");
            tempGraphPane = SicaklikGraph.GraphPane;
            oxyGraphPane = OxyGraph.GraphPane;

            controlTimer = new Multimedia.Timer();
            controlTimer.Mode = Multimedia.TimerMode.Periodic;
            controlTimer.Resolution = 10; // 10 millisecond precision
            controlTimer.Period = 10; // 10 millisecond event generation
            controlTimer.Tick += new EventHandler(controlTick);

            chartTimer = new Multimedia.Timer();
            chartTimer.Mode = Multimedia.TimerMode.Periodic;
            chartTimer.Resolution = 10; // 10 millisecond precision
            chartTimer.Period = 1000; // 1000 millisecond event generation
            chartTimer.Tick += new EventHandler(charTimerTick);

            // The stopwatch gets the tick callback plus four setters, one per seconds counter, so
            // it keeps those four fields current for swtTimerTick to read.
            swt = new Classes.Utilities.StopWatchTimers(()=>swtTimerTick(),
                (value)=>swtSecondsTotal = value,
                (value)=>swtSecondsTimerTick = value,
                (value)=>swtSecondsToSpace = value,
                (value)=>swtSecondsToEnter = value);

        }

        /// <summary>
        /// Runs on each stopwatch tick. It first moves to the next step when swtSecondsTimerTick
        /// reaches the end total, then computes the set value, then plots the latest readings. Step
        /// moves and interpolation are skipped in wait mode.
        /// </summary>
        private void swtTimerTick()
        {
            if (!beklemeModuAktifMi)
            {
                // At the last row ActiveStepNumber stays at Count - 1, which still passes this
                // test, so each later tick past the final total calls yeniAdimHesapla, which is
                // where the end of the treatment is found.
                if (ActiveStepNumber < yuklenenProfilVerileri.Tables[0].Rows.Count)
                {
                    if (swtSecondsTimerTick >= aktifAdimSonuZamanToplami)
                    {
                        yeniAdimHesapla();
                    }
                }
            }

            // The label is only written when the tick arrives off the UI thread, and that write is
            // marshalled through Invoke, while the window is there: a tick held by the end of the
            // treatment's question can return after the window has closed.
            if (this.label4.InvokeRequired && this.label4.IsHandleCreated)
            {
                this.label4.Invoke((MethodInvoker)(() => this.label4.Text =
                                        string.Format("{0}:{1}:{2}:{3}",
                                        swtSecondsTotal,
                                        swtSecondsTimerTick,
                                        swtSecondsToSpace,
                                        swtSecondsToEnter)));
            }

            if (!beklemeModuAktifMi)
            {
                // calismaModu only compares the two depths: a deeper end compresses, a shallower
                // one surfaces, an equal one waits.
                yapilanIslem = calismaModu(aktifAdim_oncekiDerinlik, aktifAdim_sonuDerinlik);
                // Reads the depth off the line for the current step time. Example: previous depth
                // 0, end depth 14, totals 0 and 120, swtSecondsTimerTick 60 gives 14 * (60 - 120)
                // / 120 + 14 = 7.
                setDegeri = birimHesapla(aktifAdim_sonuDerinlik, aktifAdim_oncekiDerinlik, aktifAdimOncekiZamanToplami, aktifAdimSonuZamanToplami, swtSecondsTimerTick);
            }
            else
            {
                setDegeri = beklemeDerinligi;
            }


            // Each chart point is timestamped as midnight plus the total elapsed seconds. For
            // example, 90 s gives 00:01:30. The graphs are drawn on the UI thread, while the window is
            // there: a tick already on its way when the window closes finds it being disposed.
            DateTime now = newDT.AddSeconds(swtSecondsTotal);
            MethodInvoker draw = () => {
            if (Disposing || IsDisposed) return;
            ZGraph_AnlikDegerCiz(now, plcReadedDatas.mainChamberPressure * 33);
            ZGraph_AnlikSicaklikTopla(now, plcReadedDatas.mainChamberTemperature);
            ZGraph_AnlikOksijenOraniTopla(now, plcReadedDatas.mainChamberO2Level);
            };
            if (!InvokeRequired) draw(); else if (IsHandleCreated) Invoke(draw);

        }
        
        /// <summary>
        /// Moves the integral by step toward the sign of the error: three positive errors in a row
        /// starting from 0 give 0.075, and a zero error resets it to 0 at once.
        /// </summary>
        [Obsolete("calcIntegral() is deprecated. We are not using PID with codesys anymore.")]
        private double calcIntegral(double hedefFarki)
        {
            if (hedefFarki > 0)
            {
                I += step;
            }
            else if (hedefFarki < 0)
            {
                I -= step;
            }
            else
            {
                I = 0;
            }
            return I;
        }

        /// <summary>
        /// Outputs 500 plus 150 times the error plus the integral, clamped to 0 to 1000, with the
        /// reading divided by 10 before the comparison. Example: set 10, reading 80, integral 0.05
        /// gives error 10 - 8 = 2 and output 500 + 300 + 0.05 = 800.05.
        /// </summary>
        [Obsolete("PID() is deprecated. We are not using PID with codesys anymore.")]
        private double PID(double setval, double gercekdeger, double Integrl)
        {
            // Outside automatic mode, the output stays at the midpoint of 500.
            if (newPlcUtility.GetAutomationStatus())
            {
                AB_setbasinc.Text = (Math.Round(setval, 2) / getFactor()).ToString("0.00");
                // A reading that rises more than 100 above the previous scaled reading is not
                // stored as the new previous reading.
                double difference = (gercekdeger / 10) - oncekiGercekDeger;
                if (difference > 100)
                {
                    gercekdeger = oncekiGercekDeger;
                }
                else
                {
                    oncekiGercekDeger = (gercekdeger / 10);
                }

                hedef_farki = setval - (gercekdeger / 10);
                double kp = hedef_farki * 150;
                int temelvana_kullanilan = 500;
                double PIDsonuc = temelvana_kullanilan + kp + Integrl;

                if (PIDsonuc > 1000)
                {
                    PIDsonuc = 1000;
                }
                else if (PIDsonuc < 0)
                {
                    PIDsonuc = 0;
                }
                return PIDsonuc;
            }
            else
            {
                return 500;
            }
        }

        private DivingMode calismaModu(int oncekiDerinlik, int sonrakiDerinlik)
        {
            if (oncekiDerinlik > sonrakiDerinlik)
            {
                return DivingMode.SURFACING;
            }
            else if (oncekiDerinlik < sonrakiDerinlik)
            {
                return DivingMode.COMPRESING;
            }
            else
            {
                return DivingMode.WAITING;
            }
        }

        /// <summary>
        /// Straight line through (x1, y1) and (x2, y2), read at x and anchored at the second point:
        /// x = x2 returns y2 and x = x1 returns y1. The depths come before the times in the
        /// argument order.
        /// </summary>
        private double birimHesapla(double y2, double y1, double x1, double x2, double x)
        {
            // Returns y2 when both ends share one time and the numerator is zero, so 0/0 is never
            // computed.
            if (((y2 - y1) * (x - x2)) == 0 && (x2 - x1) == 0)
            {
                return y2;
            }
            else
            {
                return (((y2 - y1) * (x - x2)) / (x2 - x1)) + y2;
            }
        }



        /// <summary>
        /// Moves to the next row if there is one, loads that row's and the previous row's values
        /// and grows both time totals. Whether or not it moved, it then checks whether the chamber
        /// has left the surface and come back below 3 msw, and if so stops the stopwatch and ends
        /// the treatment.
        /// </summary>
        public void yeniAdimHesapla()
        {
            // Bar per msw, as getFactor gives it for msw.
            double mswFactor = 0.100693064;

            // At the last row nothing is loaded and ActiveStepNumber stays put, so the totals stop
            // growing.
            if (ActiveStepNumber < yuklenenProfilVerileri.Tables[0].Rows.Count - 1)
            {
                ActiveStepNumber++;

                var item_prev = yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber - 1];
                // Values pass through double before Convert.ToInt16, so text such as "12.6" is
                // accepted and rounds to 13, with halves going to the nearest even number; values
                // outside the Int16 range throw.
                aktifAdim_oncekiDerinlik = Convert.ToInt16(Convert.ToDouble(item_prev[2].ToString()));
                aktifAdim_oncekiZaman = timeToSecond(item_prev[4].ToString());
                aktifAdim_oncekiSurat = Convert.ToInt16(Convert.ToDouble(item_prev[3].ToString()));


                var item = yuklenenProfilVerileri.Tables[0].Rows[ActiveStepNumber];
                aktifAdim_sonuDerinlik = Convert.ToInt16(Convert.ToDouble(item[2].ToString()));
                aktifAdim_sonuZaman = timeToSecond(item[4].ToString());
                aktifAdim_sonuSurat = Convert.ToInt16(Convert.ToDouble(item[3].ToString()));

                // Starting from 0, rows timed 60, 120 and 90 s give totals of 60 and 120 after the
                // first move, then 180 and 210 after the second.
                aktifAdimOncekiZamanToplami += timeToSecond(item_prev[4].ToString());
                aktifAdimSonuZamanToplami += timeToSecond(item[4].ToString());

                // A missing or non-boolean oxygen flag is ignored and the shower timer is left
                // unchanged. The stopwatch calls this from its timer thread, and a form timer only
                // ticks when started on the UI thread.
                try
                {
                    if (Convert.ToBoolean(item[5]))
                    {
                        if (InvokeRequired) BeginInvoke((MethodInvoker)(() => o2showerTimer.Enabled = true)); else o2showerTimer.Enabled = true;
                    }
                }
                catch
                {
                }
            }
            else
            {
            }

            // The treatment counts as finished only if pressure first rose above 3 msw, whatever
            // the display unit, and has now fallen back below 3 msw. Without the first condition
            // it would end immediately at the surface.
            SathiTerk(plcReadedDatas.mainChamberPressure / mswFactor);
            if (satihTerkEdildiMi)
            {
                if (plcReadedDatas.mainChamberPressure / mswFactor < 3)
                {// 3msw'den cok ise SETBASINC degeri 0 gonderilmez. Tedavinin gercekliginin bozulmamasi icin
                    _mainFormVModel.UpdateStopBtnBGColorUI(Color.Red);
                    _mainFormVModel.UpdateStartBtnBGColorUI(Color.LightGray);

                    // Clearing the latch and profiliBaslat stops controlTick from sending further
                    // targets before the end handler runs.
                    satihTerkEdildiMi = false;
                    profiliBaslat = false;
                    //----TIMER AYARI
                    swt.Stop();
                    // The end asks its question and draws the report on the UI thread.
                    if (InvokeRequired) Invoke((MethodInvoker)TEDAVI_BITTI); else TEDAVI_BITTI();
                }
            }
        }

        /// <summary>
        /// Runs every 10 ms once started. Only while panelDurum is 1 and the profile is started
        /// does it show the high-oxygen label when O2 is above 23, hide it otherwise, and write the
        /// target pressure.
        /// </summary>
        private void controlTick(object sender, EventArgs e)
        {
            if (panelDurum == 1 && profiliBaslat)
            {
                if (plcReadedDatas.mainChamberO2Level > 23)
                {
                    _mainFormVModel.UpdateHighO2LabelVisibilityUI(true);
                }
                else
                {
                     _mainFormVModel.UpdateHighO2LabelVisibilityUI(false);
                }

                // Converts setDegeri to controller units with the factor that deviationControl
                // divides the reading by.
                newPlcUtility.HedefBasinc = (float)setDegeri * 0.030348f;
            }
        }
        /// <summary>
        /// Refreshes the trend chart on the thread that owns it; from any other thread, Invoke
        /// blocks the caller until the refresh is done.
        /// </summary>
        private void UpdateChartTrendOnUIThread()
        {
            if (chartTrend.InvokeRequired)
            {
                chartTrend.Invoke(new MethodInvoker(() => chartTrend.Refresh()));
            }
            else
            {
                chartTrend.Refresh();
            }
        }

        /// <summary>
        /// Only ever sets the flag; readings back below 3 leave it set, which is how
        /// yeniAdimHesapla tells a return to the surface from never having left it.
        /// </summary>
        private void SathiTerk(double derinlik)
        {
            if (derinlik > 3)
            {
                satihTerkEdildiMi = true;
            }
        }

        /// <summary>
        /// Writes a log line only when the status changes. 1 logs automatic and 2 manual, while any
        /// other value is stored silently, so a later 1 or 2 is logged again. Example: 1, 1, 2, 1
        /// writes three lines.
        /// </summary>
        private void logStatus(int durum)
        {
            if (eDurum != durum)
            {
                eDurum = durum;
                if (durum == 1)
                {
                    Logger.writeLog(LogFilePath, "Automatic Mode");
                }
                else if (durum == 2)
                {
                    Logger.writeLog(LogFilePath, "Manuel Mode");
                }
            }
        }

        /// <summary>
        /// Bar per display unit: bar 1, msw 0.100693064, fsw 0.030478. Readings in bar are divided
        /// by it, so 2 bar shows as about 19.86 msw; any other unit string gives 0.
        /// </summary>
        private double getFactor()
        {
            double factor = 0;
            if (BooUtil.Settings.PressureUnit == "bar")
                factor = 1;
            if (BooUtil.Settings.PressureUnit == "msw")
                factor = 0.100693064;
            if (BooUtil.Settings.PressureUnit == "fsw")
                factor = 0.030478;

            return factor;
        }

        private void degerleriFormaYaz()
        {

            double factor = getFactor();

         
            // Pressures are rounded to two decimals in bar first and only then converted to the
            // display unit.
            double anaChamberPressure = plcReadedDatas.getRoundedMainChamberPressureLevel(2) / factor;
            double forntChamberPressure = plcReadedDatas.getRoundedFrontChamberPressureLevel(2) / factor;



            _mainFormVModel.UpdateMCPressureUI((plcReadedDatas.getRoundedMainChamberPressureLevel(2) / factor).ToString("0.00"));
            _mainFormVModel.UpdateMCCO2UI(plcReadedDatas.mainChamberCO2Level.ToString());
            _mainFormVModel.UpdateMCTemperatureUI(plcReadedDatas.mainChamberTemperature.ToString());
            _mainFormVModel.UpdateMCHumidityUI(plcReadedDatas.mainChamberHumidity.ToString());
            _mainFormVModel.UpdateMCO2UI(plcReadedDatas.mainChamberO2Level.ToString());


            _mainFormVModel.UpdateFCPressureUI((plcReadedDatas.getRoundedFrontChamberPressureLevel(2) / factor).ToString("0.00"));
            _mainFormVModel.UpdateFCCO2UI(plcReadedDatas.frontChamberCO2Level.ToString());
            _mainFormVModel.UpdateFCTemperatureUI(plcReadedDatas.frontChamberTemperature.ToString());
            _mainFormVModel.UpdateFCHumidityUI(plcReadedDatas.frontChamberHumidity.ToString());
            _mainFormVModel.UpdateFCO2UI(plcReadedDatas.frontChamberO2Level.ToString());


            _mainFormVModel.UpdateFireExtinguisherPressureUI(plcReadedDatas.fireTankPressure.ToString());

            // A zero set value leaves the set-pressure label as it was.
            if (setDegeri != 0)
            {
                _mainFormVModel.UpdateMCSetPressureUI(setDegeri.ToString("0.00"));
            }


            // The readings arrive on the controller's thread; the indicators are drawn on the UI
            // thread, as the labels above are.
            UpdateABPressureTextField(() => {
            AB_indicator.UpdateProgress(indicatorDegeriHesapla(anaChamberPressure));
            OB_indicator.UpdateProgress(indicatorDegeriHesapla(forntChamberPressure));

            AB_indicator.UpdateString(Math.Round(anaChamberPressure, 2).ToString());
            OB_indicator.UpdateString(Math.Round(forntChamberPressure, 2).ToString());
            });
        }

        /// <summary>
        /// Labels the indicator scales at 4 and 8 bar in the display unit with no decimals: msw
        /// gives 40 and 79, fsw 131 and 262. It writes the labels directly, so it must run on the
        /// UI thread.
        /// </summary>
        public void setIndicatorsTextAgain()
        {
            double mark4Bar = 4/getFactor();
            double mark8Bar = 8/getFactor();

            label15.Text = mark4Bar.ToString("0");
            label23.Text = mark8Bar.ToString("0");

            label26.Text = mark4Bar.ToString("0");
            label24.Text = mark8Bar.ToString("0");

        }

        /// <summary>
        /// While panelDurum is 1 it publishes a DeviationEvent on every call, not only when the
        /// status changes; otherwise it just shows 0.00 and publishes nothing.
        /// </summary>
        private void deviationControl()
        {
            if(panelDurum!=1)
            {
                _mainFormVModel.UpdateMCDifferencePressureUI("0.00");
                return;
            }
            // The reading is put into setDegeri's unit with the inverse of controlTick's factor.
            // Example: set 50, reading 1.4 gives 1.4 / 0.030348, about 46.13, a difference of
            // 3.87, which is at least 3, so the status is true.
            double farkDegeri = Math.Abs(setDegeri - (plcReadedDatas.mainChamberPressure / 0.030347999185323715));


            bool deviationStatus = false;
            if (farkDegeri >= deviationDifferenceConstant)
            {
                deviationStatus = true;
            }
            _mainFormVModel.UpdateMCDifferencePressureUI(farkDegeri.ToString("0.00"));

         
            EventBus.Instance.Publish(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, new EBus.Events.GeneralEvents.DeviationEvent()
            {

                DeviationStatus = deviationStatus,
            });
           
        }

        /// <summary>
        /// Maps a displayed pressure to indicator steps of 0.08 bar, as multiplying by the factor
        /// turns it back into bar. The cast truncates: 1.0 shown in bar gives 12.5, cut to 12.
        /// </summary>
        private int indicatorDegeriHesapla(double derinlik)
        {
            double factor = getFactor();
            return (int)(derinlik / (0.08 / factor));
        }
        /// <summary>
        /// Runs on the garbage collector's finalizer thread, not the UI thread, and stops the
        /// control, chart and stopwatch timers.
        /// </summary>
        ~MainForm()
        {
            controlTimer.Stop();
            chartTimer.Stop();
            swt.Stop();
        }

        
    }
}
