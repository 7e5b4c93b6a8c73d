namespace norletro.indicator
{
    partial class indicator
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // indicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "indicator";
            this.Size = new System.Drawing.Size(374, 340);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.indicator_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
