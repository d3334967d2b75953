namespace PriceChecker.Okna
{
    partial class Import
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button_import;
        private System.Windows.Forms.Button button_exit;
        private System.Windows.Forms.Label label_info;
        private System.Windows.Forms.Label label_lastupdate;
        private System.Windows.Forms.Label labelinfoBaza;
        private System.Windows.Forms.Button buttonImportOkresy;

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
            this.button_import = new System.Windows.Forms.Button();
            this.button_exit = new System.Windows.Forms.Button();
            this.label_info = new System.Windows.Forms.Label();
            this.label_lastupdate = new System.Windows.Forms.Label();
            this.labelinfoBaza = new System.Windows.Forms.Label();
            this.buttonImportOkresy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_import
            // 
            this.button_import.BackColor = System.Drawing.Color.LightYellow;
            this.button_import.Location = new System.Drawing.Point(16, 187);
            this.button_import.Name = "button_import";
            this.button_import.Size = new System.Drawing.Size(208, 43);
            this.button_import.TabIndex = 0;
            this.button_import.Text = "Import bazy towarowej";
            this.button_import.Click += new System.EventHandler(this.button_import_Click);
            // 
            // button_exit
            // 
            this.button_exit.BackColor = System.Drawing.Color.LightYellow;
            this.button_exit.Location = new System.Drawing.Point(67, 286);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(107, 32);
            this.button_exit.TabIndex = 6;
            this.button_exit.Text = "Powrót";
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // label_info
            // 
            this.label_info.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.label_info.Location = new System.Drawing.Point(2, 55);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(236, 126);
            this.label_info.Text = "540";
            // 
            // label_lastupdate
            // 
            this.label_lastupdate.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.label_lastupdate.Location = new System.Drawing.Point(2, 2);
            this.label_lastupdate.Name = "label_lastupdate";
            this.label_lastupdate.Size = new System.Drawing.Size(236, 14);
            this.label_lastupdate.Text = "last_update";
            // 
            // labelinfoBaza
            // 
            this.labelinfoBaza.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.labelinfoBaza.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelinfoBaza.Location = new System.Drawing.Point(2, 21);
            this.labelinfoBaza.Name = "labelinfoBaza";
            this.labelinfoBaza.Size = new System.Drawing.Size(236, 34);
            this.labelinfoBaza.Text = "counter";
            // 
            // buttonImportOkresy
            // 
            this.buttonImportOkresy.BackColor = System.Drawing.Color.LightYellow;
            this.buttonImportOkresy.Location = new System.Drawing.Point(16, 238);
            this.buttonImportOkresy.Name = "buttonImportOkresy";
            this.buttonImportOkresy.Size = new System.Drawing.Size(208, 43);
            this.buttonImportOkresy.TabIndex = 7;
            this.buttonImportOkresy.Text = "Import okresów tygodniowych";
            this.buttonImportOkresy.Click += new System.EventHandler(this.buttonImportOkresy_Click);
            // 
            // Import
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.buttonImportOkresy);
            this.Controls.Add(this.labelinfoBaza);
            this.Controls.Add(this.label_lastupdate);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.button_exit);
            this.Controls.Add(this.button_import);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "Import";
            this.Text = "Import";
            this.Load += new System.EventHandler(this.Import_Load);
            this.ResumeLayout(false);
        }
    }
}
