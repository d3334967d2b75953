using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Asks how to transfer this time. tryb stays Pytaj when the user backs out.
    /// </summary>
    public class WybierzTryb : Form
    {
        public enumTrybTransmisji tryb = enumTrybTransmisji.Pytaj;

        public WybierzTryb()
        {
            this.SuspendLayout();
            Label label1 = new Label();
            label1.Location = new Point(10, 10);
            label1.Size = new Size(220, 30);
            label1.Text = "Wybierz tryb transmisji";
            label1.TextAlign = ContentAlignment.TopCenter;
            this.Controls.Add(label1);
            DodajPrzycisk("ActiveSync, WMDC", enumTrybTransmisji.ActiveSync, 50);
            DodajPrzycisk("PENDRIVE", enumTrybTransmisji.Pendrive, 110);
            DodajPrzycisk("PENDRIVE (2)", enumTrybTransmisji.Pendrive2, 170);
            DodajPrzycisk("Anuluj", enumTrybTransmisji.Pytaj, 250);
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 320);
            this.Name = "WybierzTryb";
            this.ResumeLayout(false);
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        private void DodajPrzycisk(string napis, enumTrybTransmisji wybor, int y)
        {
            Button przycisk = new Button();
            przycisk.BackColor = Color.White;
            przycisk.Location = new Point(20, y);
            przycisk.Size = new Size(200, 50);
            przycisk.Text = napis;
            przycisk.Click += delegate
            {
                tryb = wybor;
                this.DialogResult = wybor == enumTrybTransmisji.Pytaj ? DialogResult.Cancel : DialogResult.OK;
                this.Close();
            };
            this.Controls.Add(przycisk);
        }
    }
}
