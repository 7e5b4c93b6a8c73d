/*
 * Draws a circular gauge: a blue pie whose sweep follows progress, covered by a smaller pale disk
 * so that only a ring shows, with indMetin centered inside. The Paint handler does all the
 * drawing. UpdateProgress and UpdateString store a value and call Invalidate to repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace norletro.indicator
{
    public partial class indicator : UserControl
    {
        int progress;
        String indMetin;

        public indicator()
        {
            progress = 0; indMetin = "SAMPLECO";
            InitializeComponent();
        }

        private void indicator_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            // Moves the origin to the center and turns it 135 degrees, so the sweep starts at the
            // lower left and runs clockwise.
            g.TranslateTransform(this.Width / 2, this.Height / 2);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.RotateTransform(135);

            // Stock pens and brushes: nothing is left to dispose per paint.
            Pen pen = Pens.Navy;
            // Rectangle centered on the new origin with a 10-pixel margin on each side.
            Rectangle r = new Rectangle(0 - this.Width / 2 + 10, 0 - this.Height / 2 + 10, this.Width - 20, this.Height - 20);

            // The sweep is progress × 3.6 degrees, truncated. For example, 75, the cap, gives 270
            // degrees and 50 gives 180.
            g.DrawPie(pen, r, 0 , (int)(progress * 3.6));
            g.FillPie(Brushes.Blue, r, 0, (int)(progress * 3.6));

            pen = Pens.Navy;
            // This inner rectangle is 10 pixels smaller on each side, so its disk covers the
            // middle of the pie and leaves a 10-pixel ring.
            r = new Rectangle(0 - this.Width / 2 + 20, 0 - this.Height / 2 + 20, this.Width - 40, this.Height - 40);
            g.DrawPie(pen, r, 0, 390);
            g.FillPie(Brushes.AliceBlue, r, 0, 360);


            // Undoes the rotation so the text is upright. The translation stays, so the inner
            // rectangle still centers the text.
            g.RotateTransform(-135);
            using (StringFormat sr = new StringFormat())
            using (Font font = new Font("Calibri", 10))
            {
                sr.LineAlignment = StringAlignment.Center;
                sr.Alignment = StringAlignment.Center;

                g.DrawString(indMetin, font, Brushes.Black, r, sr);
            }

        }

        public void UpdateProgress(int progress)
        {
            // Only the upper end is capped, at 75; lower values pass through unchanged.
            if (progress > 75)
                this.progress = 75;
            else
                this.progress = progress;

            Invalidate();
        }

        public void UpdateString(String str)
        {
            this.indMetin = str;
            Invalidate();
        }
    }
}
