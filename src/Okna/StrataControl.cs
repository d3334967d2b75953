/*
 * Builds a fixed 220x51 row control in code. ShowItem fills it from a DataRow and keeps the row
 * and its Id for the parent list. The delete button asks for confirmation, removes the loss by Id
 * through Common.UsunStrate and then raises ItemDeleted. The control does not remove itself from
 * its parent; that is left to the handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// One recorded loss in the loss list: its text, a check box for the list's actions, a
    /// printed mark (IdDok -2) and a delete button that raises ItemDeleted after removing it.
    /// </summary>
    public class StrataControl : UserControl
    {
        public Label label1;
        public Button button1;
        public CheckBox checkBox1;
        public PictureBox pictureBoxPrinted;

        /// <summary>
        /// Set only by ShowItem; until then it is 0.
        /// </summary>
        public int Id;
        public DataRow Row;

        public event ItemDeletedHandler ItemDeleted;

        public StrataControl()
        {
            this.label1 = new Label();
            this.button1 = new Button();
            this.checkBox1 = new CheckBox();
            this.pictureBoxPrinted = new PictureBox();
            this.SuspendLayout();
            this.label1.BackColor = Color.WhiteSmoke;
            this.label1.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label1.Location = new Point(0, 0);
            this.label1.Size = new Size(220, 50);
            this.button1.BackColor = Color.White;
            this.button1.Location = new Point(170, 4);
            this.button1.Size = new Size(22, 20);
            this.button1.Text = "X";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.checkBox1.BackColor = Color.White;
            this.checkBox1.Location = new Point(193, 4);
            this.checkBox1.Size = new Size(24, 20);
            this.pictureBoxPrinted.Image = PriceChecker.Properties.Resources.Information;
            this.pictureBoxPrinted.Location = new Point(193, 28);
            this.pictureBoxPrinted.Size = new Size(20, 20);
            this.pictureBoxPrinted.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxPrinted.Visible = false;
            this.BackColor = Color.Gray;
            // Added before label1 so they sit above the full-size label in the z-order; otherwise
            // the label would cover them.
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pictureBoxPrinted);
            this.Controls.Add(this.label1);
            this.Size = new Size(220, 51);
            this.ResumeLayout(false);
            okno.CheckMC3000(this);
        }

        public void ShowItem(DataRow r)
        {
            Row = r;
            Id = Convert.ToInt32(r["Id"]);
            // Four lines: name; EAN and supplier item; quantity with up to two decimals (2.50
            // shows as 2.5, 3 as 3) and kind; date to the minute. Each named column must exist in
            // the row.
            label1.Text = r["nazwa"] + "\r\n" + r["ean"] + "  " + r["itmdostawy"]
                + "\r\nIlość: " + Convert.ToDecimal(r["ilosc"]).ToString("0.##") + "  " + r["rodzaj"]
                + "\r\n" + Convert.ToDateTime(r["data"]).ToString("yyyy-MM-dd HH:mm");
            // Any other IdDok hides the icon.
            pictureBoxPrinted.Visible = Convert.ToInt32(r["IdDok"]) == -2;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Anything but Yes, including closing the box, cancels the deletion.
            if (new MessageBoxEx().Show("Czy na pewno usunąć tę pozycję?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().UsunStrate(Id);
            // Raised only after UsunStrate has returned.
            if (ItemDeleted != null)
                ItemDeleted();
        }
    }
}
