using System;
using System.Windows.Forms;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.GeneralEvents;

namespace norletro
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            setLanguage(null);
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
        }

        private void setLanguage(LanguageChangeEvent v)
        {
            this.Text = MonoResourceManager.Instance.Rm.GetString("About");
            closeBtn.Text = MonoResourceManager.Instance.Rm.GetString("Close");
        }

        private void About_Load(object sender, EventArgs e)
        {
            productNameLbl.Text = Application.ProductName;
            versionLbl.Text = Application.ProductVersion;
            logoPictureBox.Image = Properties.Resources.sdgo;
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void About_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainForm.Instance.disableSpaceEnter = false;
        }
    }
}
