/*
 * Fills a list from one source, chosen in Pozycje by priority: a retail document passed to the
 * constructor, then one of four SQLite tables picked by the flags, then Program.DokumentInw, and
 * otherwise Program.Dokument. Wypelnij runs on Load, so callers set the flags before showing the
 * window. Each list item keeps its DataRow in Tag, and both buttons act on that row's "id". After
 * a change or delete the list is rebuilt from the same source.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PriceChecker;

namespace PriviLor.Okna
{
	/// <summary>
	/// Lists the lines of the current order (Program.Dokument), of a retail document, or with
	/// Inwentura of Program.DokumentInw; with Etykiety, Kompletacja, Straty or Przeceny the
	/// queued labels, restocking, losses or markdowns. Lines are changed or deleted through the
	/// owning class's own methods; retail lines are only shown.
	/// </summary>
	public class DokPodgladL3 : Form
	{
		public bool Etykiety { get; set; }
		public bool Kompletacja { get; set; }
		public bool Straty { get; set; }
		public bool Przeceny { get; set; }
		public bool Inwentura { get; set; }

		private readonly ClassDokumentDetaliczny dokumentDetaliczny;
		private ListView lista;
		private Button buttonZmien;
		private Button buttonUsun;

		public DokPodgladL3()
		{
			this.SuspendLayout();
			this.lista = new ListView();
			this.lista.FullRowSelect = true;
			this.lista.View = View.Details;
			this.lista.Location = new Point(0, 0);
			this.lista.Size = new Size(240, 265);
			this.lista.Columns.Add("Nazwa", 120, HorizontalAlignment.Left);
			this.lista.Columns.Add("EAN", 70, HorizontalAlignment.Left);
			this.lista.Columns.Add("Ilość", 45, HorizontalAlignment.Right);
			this.buttonZmien = PriceChecker.Okna.Przycisk.Dodaj(this, "Zmień ilość", new Rectangle(0, 270, 78, 45), this.buttonZmien_Click);
			this.buttonUsun = PriceChecker.Okna.Przycisk.Dodaj(this, "Usuń", new Rectangle(80, 270, 78, 45), this.buttonUsun_Click);
			PriceChecker.Okna.Przycisk.Dodaj(this, "Powrót", new Rectangle(160, 270, 78, 45), delegate { this.Close(); });
			this.Controls.Add(this.lista);
			this.BackColor = Color.White;
			this.ClientSize = new Size(240, 320);
			this.Name = "DokPodgladL3";
			this.Load += delegate { Wypelnij(); };
			this.ResumeLayout(false);
			PriceChecker.okno.Full(this);
			PriceChecker.okno.CheckMC3000(this);
		}

		public DokPodgladL3(ClassDokumentDetaliczny dokument) : this()
		{
			dokumentDetaliczny = dokument;
		}

		/// <summary>
		/// The first set flag wins, in the order Kompletacja, Etykiety, Straty, Przeceny. The SQL
		/// uses only these four fixed names.
		/// </summary>
		private string Tabela
		{
			get
			{
				if (Kompletacja) return "uzupelnienie";
				if (Etykiety) return "etykiety";
				if (Straty) return "straty";
				if (Przeceny) return "przeceny";
				return null;
			}
		}

		private DataTable Pozycje()
		{
			// A retail document takes precedence over every flag.
			if (dokumentDetaliczny != null) return dokumentDetaliczny.WszystkiePozycje();
			if (Tabela != null) return new Jalvezo.JalvezoSQLite().FillDataTableSQL(PriceChecker.Program.SqlConnZamowienia, "SELECT * FROM " + Tabela + " ORDER BY id");
			if (Inwentura) return PriceChecker.Program.DokumentInw.WszystkiePozycje();
			return PriceChecker.Program.Dokument.WszystkiePozycje();
		}

		private void Wypelnij()
		{
			lista.Items.Clear();
			foreach (DataRow r in Pozycje().Rows)
			{
				// Each row must have nazwa, ean and ilosc columns. The quantity shows at most two
				// decimals, for example 2.50 becomes "2.5".
				ListViewItem pozycja = new ListViewItem(new string[] { r["nazwa"].ToString(), r["ean"].ToString(), Convert.ToDecimal(r["ilosc"]).ToString("0.##") });
				pozycja.Tag = r;
				lista.Items.Add(pozycja);
			}
			// Labels, losses and markdowns are only deleted; retail lines are only shown.
			buttonZmien.Visible = dokumentDetaliczny == null && (Tabela == null || Kompletacja);
			buttonUsun.Visible = dokumentDetaliczny == null;
		}

		private DataRow Wybrana()
		{
			// Returns null when nothing is selected, and both button handlers then do nothing.
			return lista.SelectedItems.Count == 0 ? null : (DataRow)lista.SelectedItems[0].Tag;
		}

		private void buttonZmien_Click(object sender, EventArgs e)
		{
			DataRow r = Wybrana();
			if (r == null) return;
			int id = Convert.ToInt32(r["id"]);
			// An order line is counted in packages (COLI), the others in pieces.
			bool zamowienie = !Kompletacja && !Inwentura;
			// The default value is formatted with the invariant culture so that it parses back
			// below. For an order line this reads the "ilecoli" column, which rows of the other
			// sources need not have.
			InputBox dlg = new InputBox(zamowienie ? "Podaj ilość COLI" : "Podaj nową ilość", Convert.ToDecimal(r[zamowienie ? "ilecoli" : "ilosc"]).ToString("0.##", CultureInfo.InvariantCulture), false);
			dlg.NumericOnly = true;
			if (dlg.ShowDialog() != DialogResult.OK) return;
			decimal ilosc;
			// A comma typed as the decimal sign is accepted. Text that still fails to parse ends
			// the handler without any change.
			if (!decimal.TryParse(dlg.textBox1.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out ilosc)) return;
			// The restocking quantity is cast to int, so 2.7 is saved as 2.
			if (Kompletacja) new Common().ZmienIloscWKompletacji(id, (int)ilosc);
			else if (Inwentura) PriceChecker.Program.DokumentInw.ZMienIloscPozycji(id, ilosc);
			else PriceChecker.Program.Dokument.ZMienIloscPozycji(id, ilosc);
			Wypelnij();
		}

		private void buttonUsun_Click(object sender, EventArgs e)
		{
			DataRow r = Wybrana();
			if (r == null) return;
			int id = Convert.ToInt32(r["id"]);
			// Any answer other than Yes keeps the line.
			if (new MessageBoxEx().Show("Czy na pewno usunąć zaznaczoną pozycję?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
			Common common = new Common();
			// The checks run in the same order as Tabela and Pozycje, so the delete goes to the
			// same source the list was filled from.
			if (Kompletacja) common.UsunZKompletacji(id);
			else if (Etykiety) common.UsunEtykiete(id);
			else if (Straty) common.UsunStrate(id);
			else if (Przeceny) common.UsunPrzecene(id);
			else if (Inwentura) PriceChecker.Program.DokumentInw.UsunPozycje(id);
			else PriceChecker.Program.Dokument.UsunPozycje(id);
			Wypelnij();
		}
	}
}
