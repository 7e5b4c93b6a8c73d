/*
 * Fills a list box with report file names from VeriUtils.getFilteredFileList for the range between
 * the two pickers. It relists on load and whenever either date changes, and opens the chosen file
 * in an external program by its full path. The reports list and the list box items share indexes,
 * which is how a selection maps back to a path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using norletro.Classes;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.GeneralEvents;

namespace norletro
{
    /// <summary>
    /// The treatment report PDFs in VeriUtils.path whose file-name date falls between the two
    /// dates, and opening the chosen one as MainForm opens a new report.
    /// </summary>
    public partial class Veri : Form
    {
        /// <summary>
        /// Kept in the same order as reportsListBox.Items; openBtn_Click reads it by the box's
        /// selected index.
        /// </summary>
        private List<pathAndFileNames> reports = new List<pathAndFileNames>();

        public Veri()
        {
            InitializeComponent();
            // The start defaults to one month before now, while the end picker keeps its default
            // of the current moment.
            startDatePicker.Value = DateTime.Now.AddMonths(-1);
            setLanguage(null);
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
        }

        private void setLanguage(LanguageChangeEvent v)
        {
            this.Text = MonoResourceManager.Instance.Rm.GetString("Data");
            openBtn.Text = MonoResourceManager.Instance.Rm.GetString("Open");
            closeBtn.Text = MonoResourceManager.Instance.Rm.GetString("Close");
        }

        private void Veri_Load(object sender, EventArgs e)
        {
            listReports();
        }

        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            listReports();
        }

        private void listReports()
        {
            // getFilteredFileList returns null when no report falls in the range.
            reports = VeriUtils.getFilteredFileList(startDatePicker.Value, endDatePicker.Value) ?? new List<pathAndFileNames>();
            reportsListBox.Items.Clear();
            foreach (pathAndFileNames report in reports)
            {
                reportsListBox.Items.Add(report.getFileName());
            }
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen; double-clicking the box also lands here.
            if (reportsListBox.SelectedIndex < 0)
                return;
            string filePath = reports[reportsListBox.SelectedIndex].getPath();
            // The path is wrapped in quotes so a path with spaces reaches the program as a single
            // argument.
            System.Diagnostics.Process.Start("chrome.exe", "\"" + filePath + "\"");
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Veri_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainForm.Instance.disableSpaceEnter = false;
        }
    }
}
