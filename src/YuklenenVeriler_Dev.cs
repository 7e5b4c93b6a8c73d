/*
 * Form that shows a DataSet's first table in a grid and an active step number in a label.
 */
using norletro.EBus;
using System.Data;
using System.Windows.Forms;

namespace norletro
{
    public partial class YuklenenVeriler_Dev : Form
    {
        private DataSet ds;
        private int activeStepNumber = -1;

        public YuklenenVeriler_Dev(DataSet ds, int activeStepNumber)
        {
            InitializeComponent();
            this.ds = ds;
            // A DataSet with no tables fails here, before the label is set.
            this.dataGridView1.DataSource = ds.Tables[0];
            this.activeStepNumber = activeStepNumber;
            // Shows the step number as passed in.
            label1.Text = activeStepNumber.ToString();
        }
    }
}
