/*
 * Lists the stored profiles in a combo box, draws the selected profile's pressure steps on a
 * ZedGraph preview, and hands the built graph data to the main form when a profile is chosen.
 * loadComboBox binds the profile table, and the selection change that binding raises stores the ID
 * and calls drawGraphicFromSelectedProfileWithTime. That method fills the shared fields dataSet,
 * pairlist, o2PairList, pollyList, transPointPairListARray and graphStartObj. button1_Click
 * redraws, may offer to raise the max pressure setting, asks about participants, passes those
 * fields to MainForm.loadProfile and hides the form. Captions are set at construction and again on
 * each LanguageChangeEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.GeneralEvents;

namespace norletro
{
    public partial class Profile : Form
    {
        /// <summary>
        /// Read once from application settings; each query below opens its own connection from it.
        /// </summary>
        private string connectionString = Properties.Settings.Default.dbConnectionString;
        /// <summary>
        /// Kept as a field so the finally block of loadComboBox can reach the connection it opened
        /// inside its using statement.
        /// </summary>
        private OleDbConnection conn;

        /// <summary>
        /// Created once by the new-profile menu item, with ID -1, and reused on later clicks.
        /// </summary>
        private editprofile eprofile;
        private addperson aperson;
        /// <summary>
        /// Rows of the profiledata table for the last drawn profile, in ID order; read by
        /// detectGraphScaleNeed and passed to MainForm.loadProfile.
        /// </summary>
        private DataSet dataSet;
        /// <summary>
        /// Points of the green profile curve, one per profiledata row.
        /// </summary>
        private PointPairList pairlist;
        /// <summary>
        /// One two-point list per oxygen row that has an earlier row, both points at y 1, spanning
        /// that row's time.
        /// </summary>
        private ArrayList o2PairList;
        /// <summary>
        /// Light blue polygons under the oxygen segments, built by o2Polly and added to the graph
        /// by showPollies.
        /// </summary>
        private ArrayList pollyList;
        /// <summary>
        /// One vertical gray line per row, at the running time, from 0 up to the row's pressure. It
        /// is cleared in place on each draw, while pairlist, o2PairList and pollyList get new
        /// instances.
        /// </summary>
        private List<PointPairList> transPointPairListARray = new List<PointPairList>();
        /// <summary>
        /// -1 means no profile has been selected yet; button1_Click does nothing in that case.
        /// </summary>
        private int selectedProfileID = -1;
        /// <summary>
        /// Holds the black start line and its label together so MainForm can use them.
        /// </summary>
        private GraphStartObject graphStartObj;
        /// <summary>
        /// English defaults; setLanguage replaces them from the resource manager in the
        /// constructor.
        /// </summary>
        private string pressure_txt = "Pressure";
        private string profileGraphPrev_txt = "Profile Graph Preview";
        private string time_txt = "Time";
        private string msgboxcapt = "Treatment Participants";
        private string msgboxmsg = "Are you want to select participants before start the treatment ?";
        private string word_scaleit = "";
        private string word_warning = "";
        /// <summary>
        /// setLanguage runs once with null before the subscription, so the captions are localized
        /// before the first language event arrives.
        /// </summary>
        public Profile()
        {
            InitializeComponent();
            setLanguage(null);
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
        }

        /// <summary>
        /// Public, so other forms can redraw the preview for a profile ID; it changes neither
        /// selectedProfileID nor the combo box selection.
        /// </summary>
        public void drawEditedProfile(int profid)
        {
            drawGraphicFromSelectedProfileWithTime(profid);
        }
        /// <summary>
        /// The event argument is not read, which is why the constructor can pass null. Composite
        /// captions join several resource keys with spaces, for example "Profile", "Graph" and
        /// "Preview" for the graph title.
        /// </summary>
        private void setLanguage(LanguageChangeEvent v)
        {
            this.Text = MonoResourceManager.Instance.Rm.GetString("Profile");
            groupBox1.Text = MonoResourceManager.Instance.Rm.GetString("Profile") + " " + MonoResourceManager.Instance.Rm.GetString("Select");
            profilesComboBox.Text = MonoResourceManager.Instance.Rm.GetString("Please") + " " + MonoResourceManager.Instance.Rm.GetString("Select");
            kisiAtamaBtn.Text = MonoResourceManager.Instance.Rm.GetString("Participants");
            button1.Text = MonoResourceManager.Instance.Rm.GetString("Okay");
            button2.Text = MonoResourceManager.Instance.Rm.GetString("Edit");
            button3.Text = MonoResourceManager.Instance.Rm.GetString("Delete");
            yeniToolStripMenuItem.Text = MonoResourceManager.Instance.Rm.GetString("New") + " " + MonoResourceManager.Instance.Rm.GetString("Profile");
            word_scaleit = MonoResourceManager.Instance.Rm.GetString("WindowScaleItMessage");
            pressure_txt = MonoResourceManager.Instance.Rm.GetString("Pressure");
            profileGraphPrev_txt = MonoResourceManager.Instance.Rm.GetString("Profile") + " " + MonoResourceManager.Instance.Rm.GetString("Graph") + " " + MonoResourceManager.Instance.Rm.GetString("Preview");
            time_txt = MonoResourceManager.Instance.Rm.GetString("Time");

            msgboxcapt = MonoResourceManager.Instance.Rm.GetString("Treatment") + " " + MonoResourceManager.Instance.Rm.GetString("Persons");
            msgboxmsg = MonoResourceManager.Instance.Rm.GetString("WindowPersonAttachmentMessage");
        }
        /// <summary>
        /// The editor gets ID -1 and a reference to this form, and this form is closed before the
        /// editor is shown.
        /// </summary>
        private void yeniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (eprofile == null)
            {
                eprofile = new editprofile(-1, this);
            }
            this.Close();
            eprofile.Show();
        }
        /// <summary>
        /// The display and value members are set before the profile list is bound, so the
        /// SelectedIndexChanged that binding raises draws the first profile and takes its ID.
        /// </summary>
        private void loadComboBox()
        {
            try
            {
                // The using assigns the field, so the finally block checks the same connection
                // that the using disposes.
                using (conn = new OleDbConnection(connectionString))
                {
                    // A freshly created connection is closed, so this branch runs every time.
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                        // Every column is loaded, but only ProfileName and ID are used: the combo
                        // box shows one and returns the other, and button1_Click reads ProfileName
                        // from the bound row.
                        string cmdtext = "SELECT * FROM profile";
                        using (OleDbCommand cmd = new OleDbCommand(cmdtext, conn))
                        {
                            OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd);
                            DataSet profiles = new DataSet();
                            dataAdapter.Fill(profiles);
                            profilesComboBox.DisplayMember = "ProfileName";
                            profilesComboBox.ValueMember = "ID";
                            profilesComboBox.DataSource = profiles.Tables[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the message is shown and written to the console, and the combo box
                // keeps its previous items.
                MessageBox.Show(ex.Message);
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// SelectedValue is the ID column because ValueMember is set before binding. If it does not
        /// parse as an integer, neither the stored ID nor the preview changes.
        /// </summary>
        private void profilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int profileID;
            string value = profilesComboBox.SelectedValue.ToString();
            if (Int32.TryParse(value, out profileID))
            {
                selectedProfileID = profileID;
                drawGraphicFromSelectedProfileWithTime(profileID);
            }
        }

       
        /// <summary>
        /// Rebuilds the preview and the shared graph fields from the profiledata rows of one
        /// profile. Column 2 is the pressure, 3 the gradient, 4 the step time and 5 the oxygen
        /// flag. Every x value is today's date at a time of day, so the date axis reads as elapsed
        /// HH:mm:ss. Step times add up in hour, min and sec; the first nonzero row sets them
        /// directly instead of adding.
        /// </summary>
        private void drawGraphicFromSelectedProfileWithTime(int profileID)
        {
            // Cleared rather than replaced, so the list object stored in this field stays the same
            // across draws.
            transPointPairListARray.Clear();
            if (oncekiSure != 0)
            {
                oncekiSure = 0;
            }
            if (oncekiBasnc != 0)
            {
                oncekiBasnc = 0;
            }
            // Previous curves, labels and polygons are removed so that a second profile is not
            // drawn over the first.
            prewGraph.GraphPane.CurveList.Clear();
            prewGraph.GraphPane.GraphObjList.Clear();
            if (o2PairList != null)
            {
                o2PairList.Clear();
            }
            if (dataSet != null)
            {
                dataSet.Clear();
            }
            try
            {
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    // OLE DB binds ? placeholders by position, so the parameter name given below
                    // is not used for matching. ORDER BY ID keeps the steps in order, which the
                    // running time depends on.
                    string cmdtext = "SELECT * FROM profiledata WHERE profileID = ? ORDER BY ID ASC";
                    using (OleDbCommand cmd = new OleDbCommand(cmdtext, connection))
                    {
                        cmd.Parameters.AddWithValue("@profileID", profileID);
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd);
                        dataSet = new DataSet();
                        dataAdapter.Fill(dataSet);

                        pairlist = new PointPairList();
                        o2PairList = new ArrayList();
                        pollyList = new ArrayList();
                        DataRow prevRow = null;
                        bool firstRowPlaced = false;
                        int hour = 0, min = 0, sec = 0;
                        double deep = findDeepValue(dataSet.Tables[0].Rows);
                        // Offset of the start label past the deepest point: 5 units, or 10 when
                        // the deepest pressure is above 100. With the reversed y axis, deep 120
                        // puts the label at 130, just below the end of the start line.
                        int distance = 5;
                        if (deep > 100)
                        {
                            distance = 10;
                        }
                        // A vertical black line at 00:00 from 0 down to the deepest pressure marks
                        // the start of the profile.
                        PointPairList listOfStartEnd = new PointPairList();
                        listOfStartEnd.Add(new XDate(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0)), 0);
                        listOfStartEnd.Add(new XDate(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0)), deep);
                        prewGraph.GraphPane.AddCurve(null, listOfStartEnd, Color.Black, SymbolType.VDash);
                        // The label text is fixed here and is not updated by setLanguage.
                        TextObj label = new TextObj("Başlangıç", new XDate(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0)), deep + distance);

                        prewGraph.GraphPane.GraphObjList.Add(label);
                        graphStartObj = new GraphStartObject(listOfStartEnd, label);
                        int rowIndex = 0;
                        foreach (DataRow row in dataSet.Tables[0].Rows)
                        {



                            // bool.Parse accepts only "True" or "False", ignoring case; any other
                            // text throws, and the catch below shows the message and stops the
                            // draw.
                            bool isO2 = bool.Parse(row[5].ToString());
                            double pressValue = double.Parse(row[2].ToString());
                            double gradientValue = double.Parse(row[3].ToString());

                            // Previous row's pressure, used as the left height of the oxygen
                            // polygon; for the first row it stays 0 from the reset at the top.
                            if (rowIndex > 0)
                            {
                                oncekiBasnc = double.Parse(dataSet.Tables[0].Rows[rowIndex - 1][2].ToString());
                            }
                            // Keeps the largest pressure passed to it in maxPressureHeight.
                            setMaxHeight(pressValue);
                            DateTime dtoffset = DateTime.Now;
                            // Midnight today, the base that every x value of this draw is offset
                            // from.
                            DateTime newdt = new DateTime(dtoffset.Year, dtoffset.Month, dtoffset.Day, 0, 0, 0);

                            if (isO2)
                            {
                                // An oxygen flag on the first row draws nothing, since there is no
                                // earlier row to start from.
                                if (prevRow != null)
                                {
                                    PointPairList o2p = new PointPairList();

                                    DateTime t1 = newdt.AddHours(hour).AddMinutes(min).AddSeconds(sec);



                                    string d2t = row[4].ToString();

                                    // The stored time carries the date 1899-12-30; the polygon is
                                    // drawn on today's axis like the curve.
                                    DateTime d2 = tarihDon(d2t);

                                    // An oxygen period starts at the running total before this row
                                    // is added, so t1 is read before the cumulative time is
                                    // updated further down. Example: total 00:10:00 and row time
                                    // 00:05:00 gives t2 = today at 00:15:00.
                                    DateTime t2 = d2.AddHours(t1.Hour).AddMinutes(t1.Minute).AddSeconds(t1.Second);
                                    // Shifting t2 back by d2's time of day yields the row's start
                                    // time t1. That value is the polygon's left edge while t2 is
                                    // its right edge, so the blue fill spans the row's duration
                                    // ending at t2.
                                    DateTime o2Start = t2.AddHours(-d2.Hour).AddMinutes(-d2.Minute).AddSeconds(-d2.Second);
                                    // Both times go through tarihDon again, which keeps only their
                                    // time of day on today's date.
                                    o2p.Add(new XDate(tarihDon(t1.ToString())), 1);
                                    o2p.Add(new XDate(tarihDon(t2.ToString())), 1);
                                    // These lists are not drawn on the preview here; they reach
                                    // MainForm.loadProfile with the other fields.
                                    o2PairList.Add(o2p);
                                    // The pressures are passed end first, then start. Example:
                                    // previous row 10, this row 20, from 00:10:00 to 00:15:00
                                    // gives corners (00:10,0), (00:10,10), (00:15,20), (00:15,0).
                                    PolyObj pl = o2Polly(o2Start, t2, pressValue, oncekiBasnc);
                                    pollyList.Add(pl);
                                }
                            }

                            // A row with pressure and gradient at zero is plotted at midnight of
                            // today and does not advance the running time.
                            if (pressValue == 0 && gradientValue == 0)
                            {
                                pairlist.Add(new XDate(newdt), 0);


                            }
                            else
                            {
                                // The step's duration is read from its stored time of day through
                                // tarihDon.
                                string ds = row[4].ToString();
                                DateTime d = tarihDon(ds);
                                if (firstRowPlaced)
                                {
                                    // Hours, minutes and seconds are summed separately and may
                                    // pass 59; the Add calls carry them over. Example: 00:45:00
                                    // plus 00:30:00 gives min 75, plotted at 01:15:00.
                                    hour = hour + d.Hour;
                                    min = min + d.Minute;
                                    sec = sec + d.Second;
                                    DateTime newone = newdt.AddHours(hour).AddMinutes(min).AddSeconds(sec);
                                    pairlist.Add(new XDate(newone), pressValue);
                                }
                                else
                                {
                                    // The first nonzero row is plotted at its own duration, for
                                    // example 00:05:00 with its pressure, and the running totals
                                    // start from there.
                                    hour = d.Hour;
                                    min = d.Minute;
                                    sec = d.Second;
                                    pairlist.Add(new XDate(d), pressValue);
                                    firstRowPlaced = true;
                                }



                            }

                            // Uses the running time after this row, so a zero row gets its gray
                            // line at the current total, or at midnight before any timed row.
                            PointPairList transPointPairList = new PointPairList();
                            DateTime newone1 = newdt.AddHours(hour).AddMinutes(min).AddSeconds(sec);

                            transPointPairList.Add(new PointPair(new XDate(newone1), 0));
                            transPointPairList.Add(new PointPair(new XDate(newone1), pressValue));
                            transPointPairListARray.Add(transPointPairList);

                            // Only tells later rows whether an earlier row exists.
                            prevRow = row;
                            rowIndex++;
                        }



                        // Each gray line is a separate curve with no label.
                        foreach (PointPairList transPair in transPointPairListARray)
                        {
                            LineItem trMyLine = prewGraph.GraphPane.AddCurve(null, transPair, Color.LightGray);
                        }
                        
                        // The profile curve is added after the gray lines and drawn 3 pixels wide.
                        LineItem myLine = prewGraph.GraphPane.AddCurve("Profil", pairlist, Color.Green);
                        myLine.IsVisible = true;
                        myLine.Line.Width = 3f;
                        showPollies(pollyList);
                        prewGraph.GraphPane.XAxis.Scale.MinAuto = true;
                        prewGraph.GraphPane.XAxis.Scale.MaxAuto = true;
                        // A reversed y axis puts higher pressures lower on the chart. Format "#"
                        // and Mag 0 show plain integers with no power-of-ten factor.
                        prewGraph.GraphPane.YAxis.Scale.IsReverse = true;
                        prewGraph.GraphPane.YAxis.Scale.Format = "#";
                        prewGraph.GraphPane.YAxis.Scale.Mag = 0;

                        prewGraph.Invalidate();
                        prewGraph.AxisChange();

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }


        /// <summary>
        /// Same maximum as findDeepValue, but reads the first table of the given DataSet. It
        /// returns 0 for an empty table or when no pressure is above 0.
        /// </summary>
        public double getDeepestPointOfProfile(DataSet profileDataSet)
        {
            DataSet dataSet = profileDataSet;
            double deepest = 0;
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                double pressure = double.Parse(row[2].ToString());
                if (deepest < pressure)
                {
                    deepest = pressure;
                }
            }
            return deepest;
        }
        /// <summary>
        /// The four corners run from the zero line at o2Start, up to the start pressure, across to
        /// the end pressure at o2End, and back down to zero, so the fill sits between the zero line
        /// and the profile segment.
        /// </summary>
        private PolyObj o2Polly(DateTime o2Start, DateTime o2End, double o2EndPressure, double o2StartPressure)
        {
            
            PolyObj polyObj = new PolyObj();
            polyObj.Points = new PointD[]{new PointD(new XDate(o2Start),0), 
                new PointD(new XDate(o2Start), o2StartPressure),
                new PointD(new XDate(o2End), o2EndPressure),
                new PointD(new XDate(o2End),0)
            };
            polyObj.Fill = new Fill(Color.LightBlue);
           
            // Drawn behind the axes, so the polygon does not hide them.
            polyObj.ZOrder = ZOrder.D_BehindAxis;
            return polyObj;
        }
        /// <summary>
        /// Largest column 2 value, starting from 0, so an empty table gives 0; a value that does
        /// not parse throws into the caller's catch.
        /// </summary>
        private double findDeepValue(DataRowCollection rows)
        {
            double deep = 0;
            foreach (DataRow row in rows)
            {
                double pressure = double.Parse(row[2].ToString());
                if (deep < pressure)
                {
                    deep = pressure;
                }
            }
            return deep;
        }
        /// <summary>
        /// Parses with Convert.ToDateTime and keeps only hours, minutes and seconds on today's
        /// date; the stored date and any milliseconds are dropped. A stored 00:05:00 becomes today
        /// at 00:05:00.
        /// </summary>
        private DateTime tarihDon(string tarihZaman)
        {

            DateTime dt = Convert.ToDateTime(tarihZaman);

            TimeSpan timeOfDt = dt.TimeOfDay;
            DateTime dtoffset = DateTime.Now;
            DateTime newdt = new DateTime(dtoffset.Year, dtoffset.Month, dtoffset.Day, 0, 0, 0);
            return newdt.AddHours(timeOfDt.Hours).AddMinutes(timeOfDt.Minutes).AddSeconds(timeOfDt.Seconds);
        }
        private double maxPressureHeight = 0;
        /// <summary>
        /// Set by detectGraphScaleNeed and read by getScaleValue, so getScaleValue gives a current
        /// value only after detectGraphScaleNeed has run.
        /// </summary>
        private double maxDepth = 0;
        private void setMaxHeight(double pressureValue)
        {
            if (pressureValue > maxPressureHeight) { maxPressureHeight = pressureValue; } else { }
        }
        private void showO2Lines(ArrayList o2Pairlists)
        {
            foreach (PointPairList listLine in o2Pairlists)
            {
                LineItem myLine = prewGraph.GraphPane.AddCurve(null, listLine, Color.Navy);
                myLine.IsVisible = true;
                myLine.Line.Width = 6f;
            }
        }
        /// <summary>
        /// The foreach casts each item to PolyObj, so any other item type in the list throws
        /// InvalidCastException.
        /// </summary>
        private void showPollies(ArrayList pollyList)
        {
            foreach (PolyObj poly in pollyList)
            {
                prewGraph.GraphPane.GraphObjList.Add(poly);
            }
        }
        /// <summary>
        /// Turns a "date time" string into minutes: the part after the first space is split at
        /// colons into hours, minutes and seconds. Example: a time of 01:30:30 gives 60 + 30 + 0.5
        /// = 90.5. Fewer than three time parts, or no space, throws IndexOutOfRangeException.
        /// </summary>
        private double hhmmssToDouble(string val)
        {
            string[] spval = val.Split(' ');
            string[] spval2 = spval[1].Split(':');
            double hour = 0, min = 0, sec = 0;
            if (spval2[0] != "00" || spval2[0] != "0")
            {
                hour = double.Parse(spval2[0]);
                hour = hour * 60;
            }
            if (spval2[1] != "00" || spval2[1] != "0")
            {
                min = double.Parse(spval2[1]);
            }
            if (spval2[2] != "00" || spval2[2] != "0")
            {
                sec = double.Parse(spval2[2]);
                sec = sec / 60;
            }
            return hour + min + sec;
        }
        /// <summary>
        /// Clears the shared lists and the preview, then loadComboBox binds the profiles, which
        /// draws the first one, and only then are the axis titles and formats set.
        /// </summary>
        private void Profile_Load(object sender, EventArgs e)
        {
            if (o2PairList != null)
            {
                o2PairList.Clear();
            }
            if (pairlist != null)
            {
                pairlist.Clear();
            }
            if (transPointPairListARray != null)
            {
                transPointPairListARray.Clear();
            }
            if (pollyList != null)
            {
                pollyList.Clear();
            }
            prewGraph.GraphPane.CurveList.Clear();
            prewGraph.GraphPane.GraphObjList.Clear();
            loadComboBox();
            GraphPane myPane = prewGraph.GraphPane;

            myPane.Title.Text = profileGraphPrev_txt;

            myPane.XAxis.Type = AxisType.Date;
            myPane.XAxis.Title.Text = time_txt;

            // FormatAuto is turned off below so that this format is kept.
            myPane.XAxis.Scale.Format = "HH:mm:ss";


            // Minor ticks every second and major ticks every minute.
            myPane.XAxis.Scale.MinorUnit = DateUnit.Second;
            myPane.XAxis.Scale.MinorStep = 1;

            myPane.XAxis.Scale.MajorUnit = DateUnit.Minute;
            myPane.XAxis.Scale.MajorStep = 1;

            myPane.XAxis.Scale.FormatAuto = false;

            DateTime dtoffset = DateTime.Now;
            DateTime newdt = new DateTime(dtoffset.Year, dtoffset.Month, dtoffset.Day, 0, 0, 0);
            // A 24-minute window from midnight, replaced when MinAuto and MaxAuto are turned back
            // on and AxisChange runs.
            DateTime newdt2 = newdt.AddMinutes(24);
            myPane.XAxis.Scale.Min = new XDate(newdt);
            myPane.XAxis.Scale.Max = new XDate(newdt2);


            myPane.YAxis.Title.Text = pressure_txt;



            myPane.XAxis.Scale.MinAuto = true;
            myPane.XAxis.Scale.MaxAuto = true;
            myPane.YAxis.Scale.IsReverse = true;
            prewGraph.Invalidate();
            prewGraph.AxisChange();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            if (profilesComboBox.SelectedIndex > -1)
            {
                if (selectedProfileID != -1)
                {
                    // Read again: a reopened form was cleared, and an edit may have changed the steps.
                    drawGraphicFromSelectedProfileWithTime(selectedProfileID);
                    bool openperson = false;

                    // The name comes from the bound row of the selected item.
                    string profileName = ((DataRowView)profilesComboBox.Items[profilesComboBox.SelectedIndex])["ProfileName"].ToString();
                    // The returned ID, not the profile's own ID, goes to addperson and as the id
                    // argument of MainForm.loadProfile.
                    int id = Classes.Record.createTempProfileID(selectedProfileID, profileName);
                    // Must run after the redraw, since it reads the freshly filled dataSet.
                    bool isNeedScale = detectGraphScaleNeed();
                    if (isNeedScale)
                    {
                        DialogResult dr2 = MessageBox.Show(word_scaleit, word_warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr2 == DialogResult.Yes)
                        {
                            // Saves the rounded-up value from getScaleValue as the new MaxPressure
                            // setting and redraws the main chart with it.
                            Classes.BooUtil.Settings.MaxPressure = getScaleValue().ToString();

                            Classes.BooUtil.SaveSettings();
                            MainForm.Instance.setChartTrendAgain();
                        }
                    }

                    DialogResult dr = MessageBox.Show(msgboxmsg, msgboxcapt,
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                    if (dr == DialogResult.Yes)
                    {
                        // open addperson form
                        aperson = new addperson(id, MainForm.Instance,false,"");
                        aperson.Show();
                        openperson = true;
                    }
                    // The main form receives every shared graph field; this form is hidden, not
                    // closed, so it can be shown again.
                    MainForm.Instance.disableSpaceEnter = false;
                    MainForm.Instance.loadProfile(pairlist,o2PairList, dataSet, id, transPointPairListARray, profileName, graphStartObj, pollyList, openperson, selectedProfileID);
                    this.Hide();
                }
            }
        }
        double oncekiSure = 0;
        /// <summary>
        /// Previous row's pressure during a draw, reset to 0 at the start of each one.
        /// </summary>
        double oncekiBasnc = 0;
        /// <summary>
        /// Opens addperson with selectedProfileID. If the selected value does not parse as an
        /// integer, int.Parse throws before anything opens.
        /// </summary>
        private void kisiAtamaBtn_Click(object sender, EventArgs e)
        {
            var value = profilesComboBox.SelectedValue.ToString();
            int profileID;
            profileID = int.Parse(value);
            FormCollection collection = System.Windows.Forms.Application.OpenForms;
            // OpenForms is looked up by the form's Name, and an existing addperson window is left
            // as it is.
            if (collection["addperson"] is addperson)
            {

            }
            else
            {
                // open addperson form
                aperson = new addperson(selectedProfileID, MainForm.Instance, false,"");
                aperson.Show();
            }
        }
        /// <summary>
        /// Pressures are divided by getFactor: 33 for bar, 1 for msw or fsw. For msw or fsw the
        /// setting is multiplied by 33 instead. Example: msw, setting 3, deepest row 120 gives 120
        /// &gt; 99, so true. Bar, setting 3, row 132 gives 132 / 33 = 4 &gt; 3, so true.
        /// </summary>
        private bool detectGraphScaleNeed()
        {
            maxDepth = 0;
            var factor = getFactor();
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // The divided value is compared and stored. With a factor of 33, a row of 66
                // stores 2, and a later row of 50 (50/33) leaves it.
                if (maxDepth < Convert.ToDouble(row[2]) / factor)
                {
                    maxDepth = Convert.ToDouble(row[2]) / factor;
                }
            }
            // MaxPressure is stored as a string in the settings.
            var maxPressure = Convert.ToDouble(Classes.BooUtil.Settings.MaxPressure);
            if (factor == 1f)
            {
                maxPressure *= 33;
            }
            if (maxDepth > maxPressure)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// For msw or fsw maxDepth is still undivided, so it is divided by 33 here: 120 gives 3.64,
        /// rounded up to 4. For bar it was already divided, so 4.2 gives 5.
        /// </summary>
        private int getScaleValue()
        {
            if (getFactor() == 1f)
            {

                double mtsw = maxDepth / 33;
                return Convert.ToInt32(Math.Ceiling(mtsw));
            }
            return Convert.ToInt32(Math.Ceiling(maxDepth));
        }
        /// <summary>
        /// Unit names are compared case-sensitively; any other unit leaves the factor at 0.
        /// </summary>
        private float getFactor()
        {
            float factor = 0;
            if (Classes.BooUtil.Settings.PressureUnit == "bar") factor = 33;
            if (Classes.BooUtil.Settings.PressureUnit == "msw") factor = 1;
            if (Classes.BooUtil.Settings.PressureUnit == "fsw") factor = 1;
            return factor;
        }
        /// <summary>
        /// Opens the editor for the selected profile unless a form named "editprofile" is already
        /// open; the editor receives this form.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int profileID = -1;
            if (profilesComboBox.SelectedValue != null)
            {

                if (int.TryParse(profilesComboBox.SelectedValue.ToString(), out profileID))
                {
                    FormCollection collection = System.Windows.Forms.Application.OpenForms;
                    if (collection["editprofile"] is editprofile)
                    {

                    }
                    else
                    {
                        editprofile editor = new editprofile(profileID, this);
                        editor.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the nodelete flag of the selected profile. A value of 1 refuses the delete. Any
        /// other integer asks with a fixed confirmation text, and a value that does not parse, such
        /// as the empty text of a database null, asks with the localized one. On Yes, both paths
        /// delete the profile row, then its profiledata rows, on the same open connection.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string value = profilesComboBox.SelectedValue.ToString();
            object idValue = profilesComboBox.SelectedValue;
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                string cmdtext = "SELECT nodelete FROM profile WHERE ID = ?";
                using (OleDbCommand cmd = new OleDbCommand(cmdtext, connection))
                {
                    cmd.Parameters.AddWithValue("@ID", idValue);
                    int nodelete = 0;
                    if (int.TryParse(cmd.ExecuteScalar().ToString(), out nodelete))
                    {
                        if (nodelete == 1)
                        { // don't able to delete
                            MessageBox.Show(MonoResourceManager.Instance.Rm.GetString("WindowTableNotDeletableMessage"), word_warning, MessageBoxButtons.OK, MessageBoxIcon.Error);


                        }
                        else
                        {
                            DialogResult dr = MessageBox.Show("Seçtiğiniz profil kalıcı olarak silinecektir. İşleme devam etmek istiyor musunuz?", "Profil Siliniyor", MessageBoxButtons.YesNo);
                            if (dr == DialogResult.Yes)
                            {
                                string cmdtext1 = "DELETE FROM profile WHERE ID = ?";
                                string cmdtext2 = "DELETE FROM profiledata WHERE profileID = ?";
                                using (OleDbCommand cmd1 = new OleDbCommand(cmdtext1, connection))
                                {
                                    cmd1.Parameters.AddWithValue("@ID", idValue);
                                    cmd1.ExecuteNonQuery();
                                }
                                using (OleDbCommand cmd2 = new OleDbCommand(cmdtext2, connection))
                                {
                                    cmd2.Parameters.AddWithValue("@profileID", idValue);
                                    cmd2.ExecuteNonQuery();
                                }
                                // Rebinding reloads the list without the deleted profile.
                                loadComboBox();
                            }
                        }
                    }
                    else
                    {
                        DialogResult dr = MessageBox.Show(MonoResourceManager.Instance.Rm.GetString("WindowProfileDeletingMessage"), word_warning, MessageBoxButtons.YesNo);

                        if (dr == DialogResult.Yes)
                        {
                            string cmdtext1 = "DELETE FROM profile WHERE ID = ?";
                            string cmdtext2 = "DELETE FROM profiledata WHERE profileID = ?";
                            using (OleDbCommand cmd1 = new OleDbCommand(cmdtext1, connection))
                            {
                                cmd1.Parameters.AddWithValue("@ID", idValue);
                                cmd1.ExecuteNonQuery();
                            }
                            using (OleDbCommand cmd2 = new OleDbCommand(cmdtext2, connection))
                            {
                                cmd2.Parameters.AddWithValue("@profileID", idValue);
                                cmd2.ExecuteNonQuery();
                            }
                            loadComboBox();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public reset of the shared lists and the preview. dataSet, the combo box and the
        /// selected ID are left as they are.
        /// </summary>
        public void clearEveryThing()
        {
            if (o2PairList != null)
            {
                o2PairList.Clear();
            }
            if (pairlist != null)
            {
                pairlist.Clear();
            }
            if (transPointPairListARray != null)
            {
                transPointPairListARray.Clear();
            }
            if (pollyList != null)
            {
                pollyList.Clear();
            }
            prewGraph.GraphPane.CurveList.Clear();
            prewGraph.GraphPane.GraphObjList.Clear();
        }

        /// <summary>
        /// Resets the same MainForm flag that button1_Click resets before hiding.
        /// </summary>
        private void Profile_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainForm.Instance.disableSpaceEnter = false;
        }
    }
}
