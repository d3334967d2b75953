/*
 * Builds a name/PIN dialog in code and checks the input when OK is pressed. The form saves nothing
 * itself; the caller reads textBox_nazwa, textBox_PIN and the radio buttons after a DialogResult
 * of OK. The name and PIN checks go through classUser. Edycja must be set before the form is
 * shown, because the Load handler reads it to lock the name and type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// A new user (name, PIN, type: radioButton1 ordinary = 0, radioButton2 administrator = 1),
    /// or with Edycja a new PIN for the user already named.
    /// </summary>
    public class AddUser : Form
    {
        /// <summary>
        /// Read once in Load to enable or lock controls, and again on every OK press to choose the
        /// checks.
        /// </summary>
        public bool Edycja;
        public TextBox textBox_nazwa;
        public TextBox textBox_PIN;
        public RadioButton radioButton1;
        public RadioButton radioButton2;

        public AddUser()
        {
            this.SuspendLayout();
            this.textBox_nazwa = new TextBox();
            this.textBox_PIN = new TextBox();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            Label labelNazwa = new Label();
            Label labelPIN = new Label();
            labelNazwa.Location = new Point(5, 10);
            labelNazwa.Size = new Size(230, 18);
            labelNazwa.Text = "Nazwa użytkownika";
            this.textBox_nazwa.Location = new Point(5, 30);
            this.textBox_nazwa.Size = new Size(230, 22);
            labelPIN.Location = new Point(5, 60);
            labelPIN.Size = new Size(230, 18);
            labelPIN.Text = "PIN";
            this.textBox_PIN.Location = new Point(5, 80);
            this.textBox_PIN.PasswordChar = '*';
            this.textBox_PIN.Size = new Size(230, 22);
            this.radioButton1.Location = new Point(5, 115);
            this.radioButton1.Size = new Size(230, 20);
            this.radioButton1.Text = "Użytkownik";
            this.radioButton2.Location = new Point(5, 140);
            this.radioButton2.Size = new Size(230, 20);
            this.radioButton2.Text = "Administrator";
            this.BackColor = Color.FromArgb(192, 224, 255);
            this.ClientSize = new Size(240, 320);
            this.Controls.AddRange(new Control[] { labelNazwa, this.textBox_nazwa, labelPIN, this.textBox_PIN, this.radioButton1, this.radioButton2 });
            // OK runs buttonOK_Click, which decides whether the dialog closes.
            Przycisk.AnulujOk(this, this.buttonOK_Click);
            this.Name = "AddUser";
            this.Load += delegate
            {
                // Only the PIN of an existing user is changed; name and type stay.
                this.textBox_nazwa.Enabled = this.radioButton1.Enabled = this.radioButton2.Enabled = !Edycja;
            };
            this.ResumeLayout(false);
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            classUser users = new classUser();
            string blad = "";
            // Checks run in this order and only the first failure is reported: an empty name
            // together with a used PIN reports only the missing name.
            if (textBox_nazwa.Text == "")
                blad = "Podaj nazwę użytkownika";
            else if (textBox_PIN.Text == "")
                blad = "Podaj PIN";
            else if (!Edycja && users.IstniejeNazwa(textBox_nazwa.Text))
                blad = "Istnieje już użytkownik o tej nazwie";
            else if (users.IstniejePIN(textBox_PIN.Text))
                blad = "Ten PIN jest już używany";
            // On failure the dialog stays open and DialogResult is left unset.
            if (blad != "")
            {
                new MessageBoxEx().Show(blad);
                return;
            }
            // OK tells the caller that the fields passed every check above.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
