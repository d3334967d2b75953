using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Picks the file format of a fuel-station document: Wybor 1 XML, 2 TXT, 0 cancelled.
    /// </summary>
    public class WyborSpTr : Form
    {
        public int Wybor = 0;

        public WyborSpTr()
        {
            this.SuspendLayout();
            Label label1 = new Label();
            label1.Location = new Point(10, 10);
            label1.Size = new Size(220, 30);
            label1.Text = "Format pliku dokumentu";
            label1.TextAlign = ContentAlignment.TopCenter;
            this.Controls.Add(label1);
            DodajPrzycisk("XML", 1, 60);
            DodajPrzycisk("TXT", 2, 130);
            DodajPrzycisk("Anuluj", 0, 250);
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 320);
            this.Name = "WyborSpTr";
            this.ResumeLayout(false);
            okno.Full(this);
        }

        private void DodajPrzycisk(string napis, int wybor, int y)
        {
            Button przycisk = new Button();
            przycisk.BackColor = Color.White;
            przycisk.Location = new Point(20, y);
            przycisk.Size = new Size(200, 50);
            przycisk.Text = napis;
            przycisk.Click += delegate
            {
                Wybor = wybor;
                this.Close();
            };
            this.Controls.Add(przycisk);
        }
    }
}
