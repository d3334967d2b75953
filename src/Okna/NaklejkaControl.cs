/*
 * Shows one sticker row as a gray tile and lets the user remove it with a tap. ShowItem must run
 * first: it stores the Id that the click handler passes to NaklejkiUsunNaklejke, and the handler
 * then raises ItemDeleted for the owner.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    public class NaklejkaControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public, so the owner can reach the label. Its text is filled by ShowItem.
        /// </summary>
        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 50);
            this.label1.Text = "label1\r\n2\r\n3\r\n4\r\n";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.White;
            this.checkBox1.Location = new System.Drawing.Point(193, 10);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(24, 20);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.Text = "checkBox1";
            // 
            // NaklejkaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.Name = "NaklejkaControl";
            this.Size = new System.Drawing.Size(220, 51);
            this.ResumeLayout(false);
        }

        public event ItemDeletedHandler ItemDeleted;
        public NaklejkaControl()
        {
            InitializeComponent();
            okno.CheckMC3000(this);
        }

        public string Id;
        /// <summary>
        /// Builds three lines: name, then barcode and sticker type, then old price, arrow, new
        /// price and count. For example, prices 4.5 and 3.99 with ile 2 give "4.50 -&gt; 3.99
        /// x2".
        /// </summary>
        public void ShowItem(DataRow r)
        {
            Id = r["id"].ToString();
            label1.Text = r["nazwa"] + "\r\n" + r["barcode"] + "  " + r["typ_naklejki"]
                + "\r\n" + Convert.ToDecimal(r["stara_cena"]).ToString("0.00") + " -> " + Convert.ToDecimal(r["nowa_cena"]).ToString("0.00") + "   x" + r["ile"];
        }

        /// <summary>
        /// A tap on the sticker asks, then takes it off the list and tells the owner.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            // Anything but Yes leaves the sticker and the list untouched.
            if (new MessageBoxEx().Show("Czy usunąć naklejkę z listy?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().NaklejkiUsunNaklejke(Id);
            // With no subscriber, the removal still happens and only the notification is skipped.
            if (ItemDeleted != null)
                ItemDeleted();
        }
    }
}
