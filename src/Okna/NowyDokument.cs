/*
 * Builds a document form in code and, on OK, saves through one of four paths in Zapisz, chosen by
 * Detaliczny and TrybEdycji. Both flags, and dok or dokD when editing, must be set before the form
 * loads. NowyDokument_Load hides controls and copies the existing values from them. The caller
 * reads the result back from dok or dokD. Zapisz is virtual, so a subclass can replace the save
 * and keep the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Creates an order document (dok) or, with Detaliczny, a retail one (dokD); with TrybEdycji
    /// it changes the dates and description of the one it is given. On cancel the new document's
    /// IdDok stays below 1.
    /// </summary>
    public class NowyDokument : Form
    {
        /// <summary>
        /// Both objects exist from the start; only the one matching Detaliczny is read or replaced.
        /// </summary>
        public ClassDokument dok = new ClassDokument();
        public ClassDokumentDetaliczny dokD = new ClassDokumentDetaliczny();
        public bool Detaliczny;
        public bool TrybEdycji;

        public Label label4;
        public Label label1;
        private Label label2;
        private Label label3;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        protected TextBox textBoxOpis;
        protected RadioButton radioButtonStandardowe;
        protected RadioButton radioButtonPromocyjne;

        private void InitializeComponent()
        {
            this.label4 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.dateTimePicker2 = new DateTimePicker();
            this.textBoxOpis = new TextBox();
            this.radioButtonStandardowe = new RadioButton();
            this.radioButtonPromocyjne = new RadioButton();
            this.SuspendLayout();
            this.label4.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.label4.Location = new Point(5, 5);
            this.label4.Size = new Size(230, 20);
            this.label4.Text = "NOWY DOKUMENT";
            this.label4.TextAlign = ContentAlignment.TopCenter;
            this.label1.Location = new Point(5, 32);
            this.label1.Size = new Size(230, 18);
            this.label1.Text = "Data utworzenia";
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new Point(5, 50);
            this.dateTimePicker1.Size = new Size(230, 22);
            this.label2.Location = new Point(5, 78);
            this.label2.Size = new Size(230, 18);
            this.label2.Text = "Data realizacji";
            this.dateTimePicker2.Format = DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new Point(5, 96);
            this.dateTimePicker2.Size = new Size(230, 22);
            this.label3.Location = new Point(5, 124);
            this.label3.Size = new Size(230, 18);
            this.label3.Text = "Opis";
            this.textBoxOpis.Location = new Point(5, 142);
            this.textBoxOpis.MaxLength = 40;
            this.textBoxOpis.Size = new Size(230, 22);
            this.radioButtonStandardowe.Checked = true;
            this.radioButtonStandardowe.Location = new Point(5, 172);
            this.radioButtonStandardowe.Size = new Size(230, 20);
            this.radioButtonStandardowe.Text = "Zamówienie standardowe";
            this.radioButtonPromocyjne.Location = new Point(5, 194);
            this.radioButtonPromocyjne.Size = new Size(230, 20);
            this.radioButtonPromocyjne.Text = "Zamówienie promocyjne";
            this.BackColor = Color.FromArgb(192, 224, 255);
            this.ClientSize = new Size(240, 320);
            this.Controls.AddRange(new Control[] { this.label4, this.label1, this.dateTimePicker1, this.label2, this.dateTimePicker2, this.label3, this.textBoxOpis, this.radioButtonStandardowe, this.radioButtonPromocyjne });
            Przycisk.AnulujOk(this, this.buttonOK_Click);
            this.Name = "NowyDokument";
            this.Load += new EventHandler(this.NowyDokument_Load);
            this.ResumeLayout(false);
        }

        public NowyDokument()
        {
            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        private void NowyDokument_Load(object sender, EventArgs e)
        {
            // A retail document has only its creation date; the type is for orders alone.
            this.label2.Visible = this.dateTimePicker2.Visible = !Detaliczny;
            // The type choice shows only for a new order; an edited order keeps its type.
            this.radioButtonStandardowe.Visible = this.radioButtonPromocyjne.Visible = !Detaliczny && !TrybEdycji;
            if (!TrybEdycji)
                return;
            this.label4.Text = "EDYCJA DOKUMENTU";
            if (Detaliczny)
            {
                this.dateTimePicker1.Value = dokD.DataUtworzenia;
                this.textBoxOpis.Text = dokD.Opis;
            }
            else
            {
                this.dateTimePicker1.Value = dok.DataUtworzenia;
                this.dateTimePicker2.Value = dok.DataRealizacji;
                this.textBoxOpis.Text = dok.Opis;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // .Date drops the time of day. For a retail document the hidden second picker's value
            // is still passed and then ignored.
            Zapisz(this.dateTimePicker1.Value.Date, this.dateTimePicker2.Value.Date);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected virtual void Zapisz(DateTime poczatek, DateTime koniec)
        {
            if (Detaliczny && TrybEdycji)
                dokD.Zmien(poczatek, this.textBoxOpis.Text);
            else if (Detaliczny)
                dokD = new Common().UtworzDokumentDetaliczny(poczatek, this.textBoxOpis.Text, 0);
            else if (TrybEdycji)
            {
                dok.SetDataRealizacji(poczatek, koniec);
                dok.SetOpis(this.textBoxOpis.Text);
            }
            else
                dok = new Common().UtworzDokumnt(poczatek, koniec, this.radioButtonPromocyjne.Checked ? enumTypZamowienia.PromocyjneZamowienie : enumTypZamowienia.StandardoweZamowienie, this.textBoxOpis.Text, 0);
        }
    }
}
