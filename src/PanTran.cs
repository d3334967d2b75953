/*
 * Shows a fixed 240x280 white panel with a bold heading label, a smaller status label under it and
 * a progress bar under both. Callers set the texts and the bar's value directly through the three
 * public fields.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker
{
    /// <summary>
    /// Panel laid over a window while a file travels to or from the PC: what is going on, and
    /// the progress in percent.
    /// </summary>
    public class PanTran : UserControl
    {
        public Label label_transmisja;
        public Label label_import;
        public ProgressBar progressBar1;

        public PanTran()
        {
            this.label_transmisja = new Label();
            this.label_import = new Label();
            this.progressBar1 = new ProgressBar();
            // Layout is suspended while the three children are placed and added, then resumed
            // without forcing a layout pass.
            this.SuspendLayout();
            this.label_transmisja.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.label_transmisja.Location = new Point(10, 40);
            this.label_transmisja.Size = new Size(220, 60);
            this.label_transmisja.TextAlign = ContentAlignment.TopCenter;
            this.label_import.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.label_import.Location = new Point(10, 110);
            this.label_import.Size = new Size(220, 40);
            this.label_import.TextAlign = ContentAlignment.TopCenter;
            this.progressBar1.Location = new Point(10, 160);
            this.progressBar1.Size = new Size(220, 20);
            // A 0..100 range makes the bar's Value a percent. A value outside this range makes the
            // ProgressBar throw.
            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = 100;
            this.BackColor = Color.White;
            this.Size = new Size(240, 280);
            this.Controls.Add(this.label_transmisja);
            this.Controls.Add(this.label_import);
            this.Controls.Add(this.progressBar1);
            this.ResumeLayout(false);
        }
    }
}
