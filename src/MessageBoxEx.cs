/*
 * Shows a modal message form that stands in for the standard message box, with a text label, a
 * title, OK or Tak/Nie buttons and an optional icon with a sound. Each Show overload resets the
 * stored result to Cancel, sets up the controls, blocks in ShowDialog, and then returns the stored
 * result. Button clicks and the key handler write that result and close the form, which ends
 * ShowDialog. One instance can be reused, because every call sets the label, title and result
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker
{
    public class MessageBoxEx : Form
    {
        /// <summary>
        /// Holds the user's choice. Each Show call resets it to Cancel, so a form that closes
        /// without a choice returns Cancel. Show returns this field, not the value from ShowDialog.
        /// </summary>
        private DialogResult result;
        private System.ComponentModel.IContainer components;
        private Button bNie;
        private Button bTak;
        public Label label1;
        private Button bOk;
        private PictureBox pictureBox1;

        public MessageBoxEx()
        {
            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        /// <summary>
        /// Button visibility changes only for OK and YesNo. Any other MessageBoxButtons value
        /// leaves the buttons as the last call or the designer left them. With YesNo, only Button1
        /// or Button2 moves the focus. Any other default leaves the focus where it is.
        /// </summary>
        public DialogResult Show(string _komunikat, string _napis_na_belce, MessageBoxButtons _button, MessageBoxIcon _ikona, MessageBoxDefaultButton _defaultbutton)
        {
            label1.Text = _komunikat;
            result = DialogResult.Cancel;
            this.Text = _napis_na_belce;

            if (_button == MessageBoxButtons.OK)
            {
                bTak.Visible = false;
                bNie.Visible = false;
                bOk.Visible = true;
                bOk.Focus();
            }

            if (_button == MessageBoxButtons.YesNo)
            {
                bTak.Visible = true;
                bNie.Visible = true;
                bOk.Visible = false;
                
                if(_defaultbutton == MessageBoxDefaultButton.Button1)
                {
                    bTak.Focus();
                }
                if (_defaultbutton == MessageBoxDefaultButton.Button2)
                {
                    bNie.Focus();
                }
            }

            // The icon starts hidden and is shown again only for Information, Error or Warning,
            // each with its own sound. Any other icon value shows no picture and plays no sound.
            pictureBox1.Visible = false;

            if (_ikona == MessageBoxIcon.Information)
            {
                pictureBox1.Image = PriceChecker.Properties.Resources.Information;
                pictureBox1.Visible = true;
                Common cm = new Common();
                cm.PlaySound(@"Windows\asterisk.wav");
            }
            if (_ikona == MessageBoxIcon.Error)
            {
                pictureBox1.Image = PriceChecker.Properties.Resources.Error;
                pictureBox1.Visible = true;
                Common cm = new Common();
                cm.PlaySound(@"Windows\critical.wav");
            }

            if (_ikona == MessageBoxIcon.Warning)
            {
                pictureBox1.Image = PriceChecker.Properties.Resources.Exclamation;
                pictureBox1.Visible = true;
                Common cm = new Common();
                cm.PlaySound(@"Windows\exclam.wav");
            }

            if (_ikona == System.Windows.Forms.MessageBoxIcon.Error)
            {
                pictureBox1.Image = PriceChecker.Properties.Resources.Error;
                pictureBox1.Visible = true;
                Common cm = new Common();
                cm.PlaySound(@"Windows\critical.wav");
            }

            // ShowDialog blocks until a handler calls Close, so result is only read after the user
            // has chosen.
            this.TopMost = true;
            this.BringToFront();

            this.ShowDialog();


            return result;
        }



        /// <summary>
        /// Works like the five-argument overload but sets no focus for YesNo, so the first key
        /// press does nothing unless a button already has focus.
        /// </summary>
        public DialogResult Show(string _komunikat, string _napis_na_belce, MessageBoxButtons _button, MessageBoxIcon _ikona)
        {
            label1.Text = _komunikat;
            result = DialogResult.Cancel;
            this.Text = _napis_na_belce;

            if (_button == MessageBoxButtons.OK)
            {
                bTak.Visible = false;
                bNie.Visible = false;
                bOk.Visible = true;
                bOk.Focus();
            }
            
            if (_button == MessageBoxButtons.YesNo)
            {
                bTak.Visible = true;
                bNie.Visible = true;
                bOk.Visible = false;
            }

            pictureBox1.Visible = false;

            if (_ikona == MessageBoxIcon.Information)
            {
                pictureBox1.Image = PriceChecker.Properties.Resources.Information;
                pictureBox1.Visible = true;
                Common cm = new Common();
                cm.PlaySound(@"Windows\asterisk.wav");
            }
            if (_ikona == MessageBoxIcon.Error)
            {
                pictureBox1.Image = PriceChecker.Properties.Resources.Error;
                pictureBox1.Visible = true;
                Common cm = new Common();
                cm.PlaySound(@"Windows\critical.wav");
            }

            if (_ikona == MessageBoxIcon.Warning)
            {
                pictureBox1.Image = PriceChecker.Properties.Resources.Exclamation;
                pictureBox1.Visible = true;
                Common cm = new Common();
                cm.PlaySound(@"Windows\exclam.wav");
            }

            if (_ikona == System.Windows.Forms.MessageBoxIcon.Error)
            {
                pictureBox1.Image = PriceChecker.Properties.Resources.Error;
                pictureBox1.Visible = true;
                Common cm = new Common();
                cm.PlaySound(@"Windows\critical.wav");
            }

            this.TopMost = true;
            this.BringToFront();

            this.ShowDialog();


            return result;
        }



        /// <summary>
        /// Clears the title and shows only OK, with no icon and no sound. OK gets the focus, so a
        /// key press returns OK.
        /// </summary>
        public DialogResult Show(string _komunikat)
        {
            pictureBox1.Visible = false;

            label1.Text = _komunikat;
            result = DialogResult.Cancel;
            this.Text = "";
            bTak.Visible = false;
            bNie.Visible = false;
            bOk.Visible = true;
            bOk.Focus();

            this.TopMost = true;
            this.BringToFront();
            
            this.ShowDialog();
            return result;
        }

        /// <summary>
        /// Shows OK only, with no icon, like the one-argument overload, but it sets a title and
        /// does not focus OK.
        /// </summary>
        public DialogResult Show(string _komunikat,string _napis_na_belce )
        {
            label1.Text = _komunikat;
            result = DialogResult.Cancel;
            this.Text = _napis_na_belce;
            bTak.Visible = false;
            bNie.Visible = false;
            bOk.Visible = true;
            pictureBox1.Visible = false;
            this.TopMost = true;
            this.BringToFront();

            this.ShowDialog();
            return result;
        }

        /// <summary>
        /// Wired to bNie, so "Nie" returns No.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            result = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// Wired to bTak, so "Tak" returns Yes.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            result = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is true, so the form sees key presses before the buttons do. Any key, not
        /// only Enter, picks whichever button has focus: Tak gives Yes, Nie gives No, OK gives OK.
        /// Escape (27) returns Cancel only when none of the three buttons has focus.
        /// </summary>
        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (bTak.Focused == true)
            {
                e.Handled = true;
                result = DialogResult.Yes;
                this.Close();
                return;
            }

            if (bNie.Focused == true)
            {
                e.Handled = true;
                result = DialogResult.No;
                this.Close();
                return;
            }


            if (bOk.Focused == true)
            {
                e.Handled = true;
                result = DialogResult.OK;
                this.Close();
                return;
            }

            if (e.KeyChar == 27)
            { 
                   e.Handled = true;
                   result = DialogResult.Cancel;
                   this.Close();
            }
        }

        /// <summary>
        /// Wired to bOk. Closing here returns OK from Show.
        /// </summary>
        private void bOk_Click(object sender, EventArgs e)
        {
            result = DialogResult.OK;
            this.Close();
        }

        private void MessageBox2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void MessageBox2_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Disposes the designer container when one exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240x320 borderless form with no control box. Tak sits at x=13 and Nie at
        /// x=141. OK sits at x=77, and 77 plus half its width of 88 gives 121, near the centre of
        /// 240. The 32-pixel icon at x=104 is centred the same way (104+16=120). All buttons stay
        /// at y=252, so the Show overloads only switch their visibility.
        /// </summary>
        private void InitializeComponent()
        {
            this.bNie = new Button();
            this.bTak = new Button();
            this.label1 = new Label();
            this.bOk = new Button();
            this.pictureBox1 = new PictureBox();
            this.SuspendLayout();

            this.bNie.BackColor = Color.White;
            this.bNie.Location = new Point(141, 252);
            this.bNie.Name = "bNie";
            this.bNie.Size = new Size(88, 50);
            this.bNie.TabIndex = 0;
            this.bNie.Text = "Nie";
            this.bNie.Click += new EventHandler(this.button1_Click);

            this.bTak.BackColor = Color.White;
            this.bTak.Location = new Point(13, 252);
            this.bTak.Name = "bTak";
            this.bTak.Size = new Size(88, 50);
            this.bTak.TabIndex = 1;
            this.bTak.Text = "Tak";
            this.bTak.Click += new EventHandler(this.button2_Click);

            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label1.Location = new Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(232, 197);
            this.label1.Text = "Komunikat";
            this.label1.TextAlign = ContentAlignment.TopCenter;

            this.bOk.BackColor = Color.White;
            this.bOk.Location = new Point(77, 252);
            this.bOk.Name = "bOk";
            this.bOk.Size = new Size(88, 50);
            this.bOk.TabIndex = 2;
            this.bOk.Text = "OK";
            this.bOk.Click += new EventHandler(this.bOk_Click);

            this.pictureBox1.Location = new Point(104, 211);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bTak);
            this.Controls.Add(this.bNie);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxEx";
            this.WindowState = FormWindowState.Normal;
            this.Load += new EventHandler(this.MessageBox2_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MessageBox2_Closing);
            this.KeyPress += new KeyPressEventHandler(this.KeyPressed);
            this.ResumeLayout(false);
        }
    }
}
