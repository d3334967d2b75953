/*
 * A search dialog for product records in the SQLite towary table. Load restores the last criteria
 * from Parametry, or resets them, and fills the nomenclature boxes. buttonSzukaj_Click turns the
 * filled fields into a parameterised WHERE clause and lists the matching rows, and
 * lista_ColumnClick_1 runs the same query again with a different ORDER BY. The last query text up
 * to ORDER and its parameter dictionary are kept in tempsql and tempParams so that sorting can
 * reuse them. Choosing a row calls Search to load the full record into Item and closes with
 * DialogResult.OK, so callers should read Item only after OK; Closing writes the criteria back to
 * Parametry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Data.SQLite;

namespace PriceChecker.Okna
{
    public partial class Wyszukiwanie : Form
    {
        /// <summary>
        /// Column used by the re-sort query. It starts as "nom", which no list column maps to, so
        /// the first header click sorts ascending.
        /// </summary>
        string SortColumn;
        /// <summary>
        /// Direction of the re-sort. lista_ColumnClick_1 switches between "asc" and "desc" when the
        /// same header is clicked twice in a row.
        /// </summary>
        string SortOrder;
        /// <summary>
        /// The select and WHERE part of the last search, cut just before its ORDER keyword.
        /// lista_ColumnClick_1 reuses it with a new ORDER BY.
        /// </summary>
        string tempsql;
        /// <summary>
        /// Values for the last search's placeholders. They are cleared and refilled on each search
        /// and must stay in step with tempsql, because the re-sort binds them again.
        /// </summary>
        Dictionary<string, string> tempParams = new Dictionary<string, string>();
        /// <summary>
        /// Nomenclature passed by the caller. When it is not empty, the non-Brico layout uses it
        /// ahead of the remembered one.
        /// </summary>
        string Nom="";
        /// <summary>
        /// Result of the dialog. Only buttonWybierz_Click sets it, just before closing with OK.
        /// </summary>
        public ClassItem Item;
        /// <summary>
        /// The layout is built before the okno helpers adjust the form. Nom is only stored here and
        /// is read later in Wyszukiwanie_Load.
        /// </summary>
        public Wyszukiwanie(string _nom)
        {
            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);
            Nom = _nom;
        }

        private void Wyszukiwanie_Load(object sender, EventArgs e)
        {
            pictureBox1.Image = PriceChecker.Properties.Resources.keb;
            SortOrder = "ASC";
            SortColumn = "nom";

            // Without RememberLastSearch each session starts from fixed defaults: empty texts, all
            // suppliers, any stock and active items only.
            if (!Parametry.RememberLastSearch)
            {
                string empty = "";
                Parametry.SearchDostawca = empty;
                Parametry.SearchTNom = empty;
                Parametry.SearchTNazwa = empty;
                Parametry.SearchTMarka = empty;
                Parametry.SearchR100 = 2;
                Parametry.SearchR200 = 0;
                Parametry.SearchR300 = 0;
                Parametry.SearchR400 = 1;
            }
            // The three code boxes start empty and stay empty unless ProponujNomenklature fills
            // them below.
            textBoxn1.Text = textBoxn2.Text = textBoxn3.Text = "";
            textBoxMarka.Text = Parametry.SearchTMarka;
            textBoxNazwa.Text = Parametry.SearchTNazwa;
            textBoxDostawca.Text = Parametry.SearchDostawca;

            // Each stored option number checks one radio button. A value outside the listed range
            // leaves that group unchecked by this code.
            if (Parametry.SearchR200 == 0) { radioButton201.Checked = true; }
            if (Parametry.SearchR200 == 1) { radioButton202.Checked = true; }

            if (Parametry.SearchR300 == 0) { radioButton301.Checked = true; }
            if (Parametry.SearchR300 == 1) { radioButton302.Checked = true; }
            if (Parametry.SearchR300 == 2) { radioButton303.Checked = true; }
            if (Parametry.SearchR300 == 3) { radioButton304.Checked = true; }
            if (Parametry.SearchR300 == 4) { radioButton305.Checked = true; }

            if (Parametry.SearchR300 == 5) { radioButton306.Checked = true; }
            if (Parametry.SearchR300 == 6) { radioButton307.Checked = true; }

            if (Parametry.SearchR400 == 0) { radioButton401.Checked = true; }
            if (Parametry.SearchR400 == 1) { radioButton402.Checked = true; }

            if (Parametry.ProponujNomenklature)
            {

                // The Brico code is stored as 10 characters: three, a separator, three, a
                // separator and two. So the parts are read at offsets 0, 4 and 8.
                if (Parametry.Brico)
                {
                    // Padding to 10 characters keeps the Substring calls in range when the stored
                    // code is empty or short.
                    if (Parametry.SearchTNom.Length < 10)
                        Parametry.SearchTNom = Parametry.SearchTNom.PadRight(10, ' ');

                    // Only an all-blank segment is emptied. For example "1" followed by two blanks
                    // keeps its trailing blanks, because two spaces don't match the three-space
                    // pattern.
                    textBoxn1.Text = Parametry.SearchTNom.Substring(0, 3).Replace("   ", "");
                    textBoxn2.Text = Parametry.SearchTNom.Substring(4, 3).Replace("   ", "");
                    textBoxn3.Text = Parametry.SearchTNom.Substring(8, 2).Replace("  ", "");
                }
                else
                {
                    // The non-Brico code is 8 characters long, with its parts at offsets 0, 3 and
                    // 6.
                    if (Nom != "")
                    {
                        // A code shorter than 8 characters throws part-way through. The exception
                        // is swallowed and boxes filled before it keep their text; for example "12
                        // 34" gives 12 and 34 and leaves the third box empty.
                        try
                        {
                            textBoxn1.Text = Nom.Substring(0, 2);
                            textBoxn2.Text = Nom.Substring(3, 2);
                            textBoxn3.Text = Nom.Substring(6, 2);
                        }
                        catch 
                        { 
                        }
                    }
                    else if (Parametry.SearchTNom.Length == 8)
                    {
                        // The remembered code is used only when it has exactly the 8-character
                        // length that Wyszukiwanie_Closing writes.
                        textBoxn1.Text = Parametry.SearchTNom.Substring(0, 2);
                        textBoxn2.Text = Parametry.SearchTNom.Substring(3, 2);
                        textBoxn3.Text = Parametry.SearchTNom.Substring(6, 2);
                    }
                }
            }

            textBoxCS1.Text = Parametry.SearchCS1;
            textBoxCS2.Text = Parametry.SearchCS2;

            // The planogram choice is read from Parametry whatever RememberLastSearch says.
            radioButtonPL01.Checked = Parametry.PlanogramyWszsytkie;
            radioButtonPL02.Checked = !Parametry.PlanogramyWszsytkie;
            // Without a store planogram only the all-goods option is allowed. Both buttons are
            // disabled so the choice can't be changed.
            if (!Program.JestPlanogramSklepu)
            {
                radioButtonPL01.Checked = true;
                radioButtonPL01.Enabled = radioButtonPL02.Enabled = false;
            }

            checkBoxPRIO.Checked = Parametry.SearchPrioOnly;

            // Focus starts in the first code box with its text selected, so typing replaces it;
            // the KeyPress handlers let a full selection be typed over.
            textBoxn1.SelectAll();
            textBoxn1.Focus();
            
        }
        /// <summary>
        /// Shared by all text boxes. The focused box is tinted light green, and textboxLostFocus
        /// restores the window colour.
        /// </summary>
        private void textboxGotFocus(object sender, EventArgs e)
        {
            TextBox tbox = (TextBox)sender;
            tbox.BackColor = Color.LightGreen;
        }
        private void textboxLostFocus(object sender, EventArgs e)
        {
            TextBox tbox = (TextBox)sender;
            tbox.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// The small image toggles the on-screen input panel. Any error from the panel is ignored.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                inputPanel1.Enabled = !inputPanel1.Enabled;
            }
            catch { }

        }

        /// <summary>
        /// Runs however the form closes, so the nomenclature boxes are written back to
        /// Parametry.SearchTNom on both OK and Cancel.
        /// </summary>
        private void Wyszukiwanie_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                inputPanel1.Enabled = false;
            }
            catch { }

            // Each part is padded with blanks and cut to a fixed width. For example 12, 3 and an
            // empty box give "12 3" plus four blanks, 8 characters, which is the layout Load reads
            // back.
            Parametry.SearchTNom = (textBoxn1.Text + "  ").Substring(0, 2) + " " + (textBoxn2.Text + "  ").Substring(0, 2) + " " + (textBoxn3.Text + "  ").Substring(0, 2);
            // The Brico layout is 3+1+3+1+2 = 10 characters, matching the offsets 0, 4 and 8 that
            // Load uses.
            if (Parametry.Brico)
            {
                Parametry.SearchTNom = (textBoxn1.Text + "   ").Substring(0, 3) + " " + (textBoxn2.Text + "   ").Substring(0, 3) + " " + (textBoxn3.Text + "  ").Substring(0, 2);
            }

            
            // Text and option criteria are copied back only in this branch, and SaveParameters
            // persists them.
            if (Parametry.RememberLastSearch)
            {
                Parametry.SearchTNazwa = textBoxNazwa.Text;
                Parametry.SearchTMarka = textBoxMarka.Text;
                Parametry.SearchDostawca = textBoxDostawca.Text;
                // Radio choices are stored as the same option numbers that Load maps back to
                // buttons.
                Parametry.SearchR200 = radioButton201.Checked ? 0 : 1;
                if (radioButton301.Checked) Parametry.SearchR300 = 0;
                if (radioButton302.Checked) Parametry.SearchR300 = 1;
                if (radioButton303.Checked) Parametry.SearchR300 = 2;
                if (radioButton304.Checked) Parametry.SearchR300 = 3;
                if (radioButton305.Checked) Parametry.SearchR300 = 4;
                if (radioButton306.Checked) Parametry.SearchR300 = 5;
                if (radioButton307.Checked) Parametry.SearchR300 = 6;
                Parametry.SearchR400 = radioButton401.Checked ? 0 : 1;
                Parametry.SearchPrioOnly = checkBoxPRIO.Checked;
                Parametry.SearchCS1 = textBoxCS1.Text;
                Parametry.SearchCS2 = textBoxCS2.Text;
                
                Parametry.SaveParameters();
            }
            else
            {
                // Without remembering, the texts and options are reset to fixed values. The
                // nomenclature is still rebuilt from the boxes before saving.
                string empty = "";
                Parametry.SearchDostawca = empty;
                Parametry.SearchTMarka = empty;
                Parametry.SearchTNazwa = empty;
                Parametry.SearchTNom = empty;
                Parametry.SearchTNom = (textBoxn1.Text + "  ").Substring(0, 2) + " " + (textBoxn2.Text + "  ").Substring(0, 2) + " " + (textBoxn3.Text + "  ").Substring(0, 2);
                if (Parametry.Brico)
                {
                    Parametry.SearchTNom = (textBoxn1.Text + "   ").Substring(0, 3) + " " + (textBoxn2.Text + "   ").Substring(0, 3) + " " + (textBoxn3.Text + "  ").Substring(0, 2);
                }
            
                Parametry.SearchR100 = 1;
                Parametry.SearchR200 = 0;
                Parametry.SearchR300 = 0;
                Parametry.SearchR400 = 1;
                Parametry.SaveParameters();
            }

        }
        /// <summary>
        /// The supplier box can be edited only while the "name contains" option is selected.
        /// </summary>
        private void r200Changed(object sender, EventArgs e)
        {
            textBoxDostawca.Enabled = radioButton202.Checked;
        }

        /// <summary>
        /// Cancel leaves Item untouched. Closing still runs and stores the criteria.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Uses the focused row. With no focused row nothing happens and the dialog stays open.
        /// </summary>
        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            if (lista.FocusedItem == null) return;
            Item = new ClassItem();
            
            // The row is looked up again by name, brand and stock. The stock text came from
            // decimal.ToString during the search, so Convert.ToDecimal parses it back under the
            // same culture.
            Item = Search(lista.FocusedItem.ForeColor == Color.Black ? lista.FocusedItem.SubItems[0].Text : lista.FocusedItem.SubItems[0].Text, lista.FocusedItem.SubItems[1].Text, Convert.ToDecimal(lista.FocusedItem.SubItems[2].Text));
            // For 13-character EANs that begin with 21, 24, 25, 27, 28 or 29, only the first 7
            // characters are kept and the remaining six are zeroed. For example 2912345678901
            // becomes 2912345000000.
            if (Item.EAN.Length == 13)
            {
                if (Item.EAN.StartsWith("21") || Item.EAN.StartsWith("24") || Item.EAN.StartsWith("29") || Item.EAN.StartsWith("25") || Item.EAN.StartsWith("27") || Item.EAN.StartsWith("28"))
                    Item.EAN = Item.EAN.Substring(0, 7) + "000000";
            }
            
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonSzukaj_Click(object sender, EventArgs e)
        {
            // The supplier filter needs text here, otherwise its pattern would be just "%%", which
            // matches any supplier.
            if (radioButton202.Checked == true)
            {
                if (textBoxDostawca.Text == "")
                {
                    new MessageBoxEx().Show("Wpisz fragment nazwy dostawcy");
                    return;
                }
            }


            // The defaults of 0 and 1000000 apply when a price box is empty or can't be parsed.
            decimal CS1 = 0;
            decimal CS2 = 1000000;

            // Three parses are tried under the current culture: with commas turned into dots, then
            // as typed, then with dots turned into commas. The first that succeeds wins; if none
            // does, the default stays.
            if (textBoxCS1.Text != "")
            { try { CS1 = Convert.ToDecimal(textBoxCS1.Text.Replace(",", ".")); } catch { try { CS1 = Convert.ToDecimal(textBoxCS1.Text); } catch { try { CS1 = Convert.ToDecimal(textBoxCS1.Text.Replace(".", ",")); } catch {} } } }
            if (textBoxCS2.Text != "")
            { try { CS2 = Convert.ToDecimal(textBoxCS2.Text.Replace(",", ".")); } catch { try { CS2 = Convert.ToDecimal(textBoxCS2.Text); } catch { try { CS2 = Convert.ToDecimal(textBoxCS2.Text.Replace(".", ",")); } catch { } } } }
            // An empty or reversed range stops the search, for example 10 to 10 or 20 to 5.
            if (CS2 <= CS1)
            {
                new MessageBoxEx().Show("Nieprawidłowo określony zakres ceny sprzedaży.");
                return;
            }
            // The results list is on the first tab, so that tab is brought forward and DoEvents
            // lets it repaint before the query runs.
            if (tabControl1.SelectedIndex == 1) { tabControl1.SelectedIndex = 0; Application.DoEvents(); }
            Parametry.PlanogramyWszsytkie = radioButtonPL01.Checked;

            if (tabControl1.SelectedIndex == 2) { tabControl1.SelectedIndex = 0; }




            // [warunek1] is replaced below by the built conditions. With a store planogram,
            // wplanogramie comes back as the fifth column and planogram items sort first.
            string sql = "SELECT nazwa,marka,stan,csprzedazy FROM towary WHERE [warunek1] ORDER by nom,nazwa";
            if (Program.JestPlanogramSklepu)
                sql = "SELECT nazwa,marka,stan,csprzedazy,wplanogramie FROM towary WHERE [warunek1] ORDER BY wplanogramie DESC ,nom ASC ,nazwa ASC";
                            
            
            // Conditions are collected in warunek1 and joined with AND. User text goes in as
            // parameters with % on both sides, so it matches anywhere in the value.
            tempParams.Clear();
            string warunek1 = "";
            if (textBoxMarka.Text != "")
            {
                warunek1 = "marka LIKE @marka";
                tempParams["@marka"] = "%" + textBoxMarka.Text + "%";
            }
            if (textBoxNazwa.Text != "")
            {
                warunek1 += (warunek1 == "") ? "nazwa LIKE @nazwa" : " AND nazwa LIKE @nazwa";
                tempParams["@nazwa"] = "%" + textBoxNazwa.Text + "%";
            }

            string r1, r2, r3;

            // The nomenclature filter applies when any of the three boxes has text, and then each
            // of the three parts gets a condition.
            if (textBoxn1.Text + textBoxn2.Text + textBoxn3.Text != "")
            {
                r1 = ""; 
                r2 = ""; 
                r3 = "";
                if (Parametry.Brico)
                {
                    // Each part is padded to its fixed width of 3, 3 or 2. A run of blanks
                    // collapses to one and every blank becomes %, so missing characters match
                    // anything.
                    r1 = (textBoxn1.Text + "   ").Substring(0, 3);
                    r2 = (textBoxn2.Text + "   ").Substring(0, 3);
                    r3 = (textBoxn3.Text + "  ").Substring(0, 2);
                    r1 = r1.Replace("   ", " ").Replace(" ", "%");
                    r2 = r2.Replace("   ", " ").Replace(" ", "%");
                    r3 = r3.Replace("  ", " ").Replace(" ", "%");
                    tempParams["@n1"] = r1;
                    tempParams["@n2"] = r2;
                    tempParams["@n3"] = r3;
                    // A part containing a wildcard uses LIKE, while a complete part uses equality.
                    // Substr positions 1, 5 and 9 are the 1-based starts of the 10-character
                    // layout.
                    r1 = (r1.IndexOf("%") != -1 ? "Substr(Nom,1,3) LIKE @n1" : "Substr(Nom,1,3)=@n1");
                    r2 = (r2.IndexOf("%") != -1 ? "Substr(Nom,5,3) LIKE @n2" : "Substr(Nom,5,3)=@n2");
                    r3 = (r3.IndexOf("%") != -1 ? "Substr(Nom,9,2) LIKE @n3" : "Substr(Nom,9,2)=@n3");
                }
                else
                {
                    // The same scheme for 2-character parts at positions 1, 4 and 7. For example
                    // 12, 3 and an empty box give @n1 "12" by equality, @n2 "3%" by LIKE, and @n3
                    // "%", which matches any value.
                    r1 = (textBoxn1.Text + "  ").Substring(0, 2); ;
                    r2 = (textBoxn2.Text + "  ").Substring(0, 2); ;
                    r3 = (textBoxn3.Text + "  ").Substring(0, 2); ;

                    r1 = r1.Replace("  ", " ").Replace(" ", "%");
                    r2 = r2.Replace("  ", " ").Replace(" ", "%");
                    r3 = r3.Replace("  ", " ").Replace(" ", "%");
                    tempParams["@n1"] = r1;
                    tempParams["@n2"] = r2;
                    tempParams["@n3"] = r3;
                    r1 = (r1.IndexOf("%") != -1 ? "Substr(Nom,1,2) LIKE @n1" : "Substr(Nom,1,2)=@n1");
                    r2 = (r2.IndexOf("%") != -1 ? "Substr(Nom,4,2) LIKE @n2" : "Substr(Nom,4,2)=@n2");
                    r3 = (r3.IndexOf("%") != -1 ? "Substr(Nom,7,2) LIKE @n3" : "Substr(Nom,7,2)=@n3");
                }

                // The three part conditions are joined with AND and appended to anything already
                // in warunek1.
                string tmp = r1 + " AND " + r2 + " AND " + r3;
                warunek1 += (warunek1 == "") ? tmp : " AND " + tmp;
  
                
            }
        
            if (radioButton202.Checked)
            {
                warunek1 += (warunek1 == "") ? "dostawca LIKE @dostawca" : " AND dostawca LIKE @dostawca";
                tempParams["@dostawca"] = "%" + textBoxDostawca.Text + "%";
            }
            // "Any" stock adds nothing. Each other option appends one comparison on stan, after an
            // AND when earlier conditions exist.
            if (!radioButton301.Checked)
            {
                if (warunek1 != "")
                {
                    warunek1 += " AND";
                }

                if (radioButton302.Checked)
                {
                    warunek1 += " stan=0";
                }

                if (radioButton303.Checked)
                {
                    warunek1 += " stan<>0";
                }

                if (radioButton304.Checked)
                {
                    warunek1 += " stan<0";
                }
                if (radioButton305.Checked)
                {
                    warunek1 += " stan>0";
                }
                if (radioButton306.Checked)
                {
                    warunek1 += " stan<=0";
                }
                if (radioButton307.Checked)
                {
                    warunek1 += " stan>=0";
                }
            }
            // The active, PRIO and planogram filters are fixed literals, so they need no
            // parameters.
            if (radioButton402.Checked)
            {
                warunek1 += (warunek1 == "") ? " aktywny='Tak'" : " AND aktywny='Tak'";
            }
            if (checkBoxPRIO.Checked)
            {
                warunek1 += (warunek1 == "") ? " priorytet=1" : " AND priorytet=1";
            }
            // PlanogramyWszsytkie was just taken from the radio button, so "CAD sklep only" limits
            // the SQL to planogram items.
            if (!Parametry.PlanogramyWszsytkie)
            {
                warunek1 += (warunek1 == "") ? " wplanogramie=1" : " AND wplanogramie=1";
            }

            // With no conditions the WHERE keyword is removed, so the statement stays valid.
            sql = sql.Replace("[warunek1]", warunek1);
            if (warunek1 == "")
                sql = sql.Replace("WHERE", "");


            // Every collected parameter is bound, and each placeholder added to the text has a
            // matching key.
            SQLiteCommand command = new SQLiteCommand(sql, Program.SqlConnTowary);
            foreach (KeyValuePair<string, string> param in tempParams)
                command.Parameters.AddWithValue(param.Key, param.Value);

            int ilosc = 0;
            lista.SuspendLayout();
            try
            {
                okno.CursorShow();
                lista.Items.Clear();
                lista.Columns.Clear();
                lista.Columns.Add("Nazwa", 112, HorizontalAlignment.Left);
                lista.Columns.Add("Marka", 72, HorizontalAlignment.Left);
                lista.Columns.Add("Stan", 40, HorizontalAlignment.Left);
                lista.Columns.Add("CSprz", 40, HorizontalAlignment.Left);
                // Everything before ORDER is kept for re-sorting, where a new ORDER BY is added
                // back.
                tempsql = command.CommandText.Substring(0, command.CommandText.IndexOf("ORDER"));

                SQLiteDataReader reader = null;
                try
                {
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        ListViewItem item = null;
                        // The fifth column exists only in the planogram query. When all goods are
                        // shown, items outside the planogram turn red; under the planogram filter
                        // such rows are skipped.
                        if (Program.JestPlanogramSklepu)
                        {
                            if (Parametry.PlanogramyWszsytkie)
                            {
                                item = new ListViewItem();
                                item.ForeColor = Color.Black;
                                if (reader.GetInt32(4) == 0)
                                    item.ForeColor = Color.Red;
                            }
                            else
                            {
                                if (reader.GetInt32(4) == 0)
                                    continue;
                                item = new ListViewItem();
                                item.ForeColor = Color.Black;
                            }
                        }
                        else
                        {
                            item = new ListViewItem();
                            item.ForeColor = Color.Black;
                        }

                        // The price may come back as text or as a number. It is parsed with dots,
                        // then read as a decimal, then parsed with commas; if all three fail it
                        // stays 0.
                        decimal csprz = 0;
                        try { csprz = Convert.ToDecimal(reader.GetString(3).Replace(",", ".")); }
                        catch
                        {
                            try { csprz = reader.GetDecimal(3); }
                            catch { try { csprz = Convert.ToDecimal(reader.GetString(3).Replace(".", ",")); } catch { } }
                        }


                        // The price range is applied here rather than in SQL, so rows filtered out
                        // here don't count toward the limit.
                        if (csprz < CS1 || csprz > CS2)
                        {
                            continue;
                        }
                        item.Text = reader.GetString(0).Replace("\u0080", "");
                        item.SubItems.Add(reader.GetString(1));
                        item.SubItems.Add(reader.GetDecimal(2).ToString());
                        item.SubItems.Add(csprz.ToString("0.00"));
                        lista.Items.Add(item);

                        ilosc++;
                        // When SearchLimit is positive, the user is asked once the count reaches
                        // it. Yes reads on to the end without asking again, because the count
                        // equals the limit only once; any other answer stops reading.
                        if (Parametry.SearchLimit > 0)
                        {
                            if (ilosc == Parametry.SearchLimit)
                            {
                                if (new MessageBoxEx().Show("Z uwagi na wydajność urządzenia wynik wyszukiwania został ograniczony do " + Parametry.SearchLimit.ToString() + " pozycji.\nCzy pominąć ogranicznie i kontynuować wyszukiwanie wszystkich pozycji?", "Ostrzeżeni", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes) break;
                            }
                        }
                    }
                }
                catch { }

                // Errors while reading are swallowed, leaving the rows read so far in the list.
                // The reader is closed in either case.
                if (reader != null) { if (!reader.IsClosed) reader.Close(); reader.Dispose(); }
            }
            catch (Exception ex)
            {
                okno.CursorHide();
                new MessageBoxEx().Show(ex.Message);
            }
            okno.CursorHide();
            SetHeight(lista, 20);
            lista.ResumeLayout();
        }
        /// <summary>
        /// Assigning an image list whose images are 1 pixel wide and height pixels tall makes each
        /// list row tall enough for them, here 20 pixels.
        /// </summary>
        private void SetHeight(ListView listView, int height)
        {
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(1, height);
            listView.SmallImageList = imageList;
        }
        private void WypelnijSortowane()
        {

            
        }

        private void lista_ColumnClick(object sender, ColumnClickEventArgs e)
        {

         
        }


        private void lista_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void lista_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Loads the full record of the first row whose name, brand and stock match exactly. If no
        /// row matches, or reading fails before the end, the freshly created ClassItem is returned
        /// without Found set here.
        /// </summary>
        internal ClassItem Search(string _nazwa, string _marka, decimal _stan)
        {
            ClassItem tempclassitem = new ClassItem();

            SQLiteCommand command = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,wplanogramie FROM towary WHERE nazwa=@nazwa AND marka=@marka AND stan=@stan", Program.SqlConnTowary);
            // With TryConvert, the three price-like columns are cast to decimal in SQL after
            // commas are turned into dots, so GetDecimal can read them.
            if (ClassSearch.TryConvert)
            {
                command.CommandText = "SELECT ean,nazwa,\r\nCAST (Replace(csprzedazy,',','.') as decimal) as [csprzedazy],\r\nstan,\r\nCAST (Replace(rotacja,',','.') as decimal) as [rotacja],\r\ncoli,marka,\r\nCAST (Replace(czakupu,',','.') as decimal) as [czakupu],\r\nitm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,wplanogramie FROM towary WHERE nazwa=@nazwa AND marka=@marka AND stan=@stan";
            }
            // Without a store planogram the wplanogramie column is left out. The other columns
            // keep the order that the index-based reads below depend on.
            if (!Program.JestPlanogramSklepu)
            {
                command.CommandText = "SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat FROM towary WHERE nazwa=@nazwa AND marka=@marka AND stan=@stan";
                if (ClassSearch.TryConvert)
                {
                    command.CommandText = "SELECT ean,nazwa,\r\nCAST (Replace(csprzedazy,',','.') as decimal) as [csprzedazy],\r\nstan,\r\nCAST (Replace(rotacja,',','.') as decimal) as [rotacja],\r\ncoli,marka,\r\nCAST (Replace(czakupu,',','.') as decimal) as [czakupu],\r\nitm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat FROM towary WHERE nazwa=@nazwa AND marka=@marka AND stan=@stan";
                }
                _nazwa = _nazwa.Replace("\u0080", "");
            }
            command.Parameters.AddWithValue("@nazwa", _nazwa);
            command.Parameters.AddWithValue("@marka", _marka);
            command.Parameters.AddWithValue("@stan", _stan);
            SQLiteDataReader reader = command.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    ClassItem itm= new ClassItem();
                    itm.EAN = reader.GetString(0);
                    itm.Nazwa = reader.GetString(1);
                    itm.cenaSprzedazy = reader.GetDecimal(2);
                    // Stock may be stored as text. The comma is swapped for the decimal separator
                    // of a newly created NumberFormatInfo, then the raw text is tried; if both
                    // fail, StanMag keeps its default.
                    try { itm.StanMag = reader.GetDecimal(3); }
                    catch
                    {
                        try { itm.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", new System.Globalization.NumberFormatInfo().NumberDecimalSeparator)); }
                        catch { try { itm.StanMag = Convert.ToDecimal(reader.GetString(3)); } catch { } }
                    }


                    itm.Rotacja = reader.GetDecimal(4);
                    itm.COLI = reader.GetString(5);
                    itm.Marka = reader.GetString(6);
                    itm.cenaZakupu = reader.GetDecimal(7);
                    itm.ITM8 = reader.GetString(8);
                    // Stan2 and Roznica use the same fallback, but their last parse is unguarded.
                    // If it fails, control jumps to the outer catch and the item comes back
                    // without Found.
                    try { itm.Stan2 = reader.GetDecimal(9); }
                    catch 
                    {
                        try { itm.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", new System.Globalization.NumberFormatInfo().NumberDecimalSeparator)); }
                        catch { itm.Stan2 = Convert.ToDecimal(reader.GetString(9)); } 
                    }


                    try { itm.Roznica = reader.GetDecimal(10); }
                    catch 
                    {
                        try { itm.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", new System.Globalization.NumberFormatInfo().NumberDecimalSeparator)); }
                        catch { itm.Roznica = Convert.ToDecimal(reader.GetString(10)); }
                    }


                    itm.Priorytet = reader.GetInt32(11);
                    // Nomenclature, supplier, active flag and VAT are optional: a failure stops
                    // filling them, but the item is still marked as found. VAT is read as an index
                    // into Program.StawkiVat and replaced by the value found there.
                    try
                    {
                        itm.nom = reader.GetString(12);
                        itm.dostawca = reader.GetString(13);
                        itm.aktywny = reader.GetString(14);
                        itm.vat = reader.GetInt32(15);
                        itm.vat = Program.StawkiVat[itm.vat];
                    }
                    catch { }
                    itm.Found = true;
                    tempclassitem = itm;
                }
            }
            catch { }

            // The reader and the command are released whether or not a row was read.
            if (reader != null) { if (!reader.IsClosed) reader.Close(); reader.Dispose(); }

            command.Dispose();
            return tempclassitem;
        }

        /// <summary>
        /// Runs the last search again, ordered by the clicked column. Clicking the same column
        /// again flips the direction.
        /// </summary>
        private void lista_ColumnClick_1(object sender, ColumnClickEventArgs e)
        {
            // Needs an earlier search that returned rows.
            if (lista.Items.Count == 0) return;
            if (tempsql == "") return;
            if (e.Column == -1) return;
            string newsortcol = "";
            if (e.Column == 0) newsortcol = "nazwa";
            if (e.Column == 1) newsortcol = "marka";
            if (e.Column == 2) newsortcol = "stan";
            if (e.Column == 3) newsortcol = "csprzedazy";
            if (newsortcol != SortColumn)
            {
                SortOrder = "asc";
            }
            else
            {
                if (SortOrder == "asc") SortOrder = "desc";
                else SortOrder = "asc";
            }
            // The price range is read from the boxes again, so edits made since the search apply
            // to the re-sorted list.
            decimal CS1 = 0;
            decimal CS2 = 1000000;

            if (textBoxCS1.Text != "")
            { try { CS1 = Convert.ToDecimal(textBoxCS1.Text.Replace(",", ".")); } catch { try { CS1 = Convert.ToDecimal(textBoxCS1.Text); } catch { try { CS1 = Convert.ToDecimal(textBoxCS1.Text.Replace(".", ",")); } catch { } } } }
            if (textBoxCS2.Text != "")
            { try { CS2 = Convert.ToDecimal(textBoxCS2.Text.Replace(",", ".")); } catch { try { CS2 = Convert.ToDecimal(textBoxCS2.Text); } catch { try { CS2 = Convert.ToDecimal(textBoxCS2.Text.Replace(".", ",")); } catch { } } } }

            SortColumn = newsortcol;
            // The new ORDER BY replaces the original one entirely, so planogram items no longer
            // sort first.
            SQLiteCommand command = new SQLiteCommand(tempsql + " ORDER BY " + SortColumn + " " + SortOrder, Program.SqlConnTowary);
            foreach (KeyValuePair<string, string> param in tempParams)
                command.Parameters.AddWithValue(param.Key, param.Value);
            int ilosc = 0;
            // At most as many rows as were shown before are loaded, so a result cut at the limit
            // keeps its size.
            int max = lista.Items.Count;
            lista.SuspendLayout();

            okno.CursorShow();
            lista.Items.Clear();
            lista.Columns.Clear();
            lista.Columns.Add("Nazwa", 112, HorizontalAlignment.Left);
            lista.Columns.Add("Marka", 72, HorizontalAlignment.Left);
            lista.Columns.Add("Stan", 40, HorizontalAlignment.Left);
            lista.Columns.Add("CSprz", 40, HorizontalAlignment.Left);

            SQLiteDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    ListViewItem item = null;
                    if (Program.JestPlanogramSklepu)
                    {
                        if (Parametry.PlanogramyWszsytkie)
                        {
                            item = new ListViewItem();
                            // The planogram column is looked up by name, because it exists only in
                            // the planogram query.
                            if (reader.GetInt32(reader.GetOrdinal("wplanogramie")) == 0)
                                item.ForeColor = Color.Red;
                        }
                        else
                        {
                            if (reader.GetInt32(reader.GetOrdinal("wplanogramie")) == 0)
                                continue;
                            item = new ListViewItem();
                        }
                    }
                    else
                    {
                        item = new ListViewItem();
                    }
                    decimal csprz = 0;
                    // The price column is read as a decimal, then as text as is, then with dots
                    // turned into commas; it is 0 if all three fail.
                    try { csprz = reader.GetDecimal(3); }
                    catch 
                    { 
                        try { csprz = Convert.ToDecimal(reader.GetString(3)); }
                        catch { try { csprz = Convert.ToDecimal(reader.GetString(3).Replace(".", ",")); } catch { } } 
                    }

                    if (csprz < CS1 || csprz > CS2)
                    {
                        continue;
                    }
                    item.Text = reader.GetString(0);
                    item.SubItems.Add(reader.GetString(1));
                    item.SubItems.Add(reader.GetDecimal(2).ToString());
                    item.SubItems.Add(csprz.ToString("0.00"));
                    
                    lista.Items.Add(item);

                    ilosc++;
                    if (ilosc == max) break;
                }
            }
            catch {}
            if (reader != null) { if (!reader.IsClosed) reader.Close(); reader.Dispose(); }
            okno.CursorHide();
            lista.ResumeLayout();


        }
        private void textBoxNom_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void textBoxCS1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar < '0' && e.KeyChar > '9')
            {
                if (textBoxCS1.Text.IndexOf(".") != textBoxCS1.Text.LastIndexOf(".")) return;
                e.Handled = true;
            }
        }

        private void textBoxCS2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar < '0' && e.KeyChar > '9')
            {
                if (textBoxCS2.Text.IndexOf(".") != textBoxCS2.Text.LastIndexOf(".")) return;
                e.Handled = true;
            }
        }

        /// <summary>
        /// In the last code box, Enter moves focus to the search button instead of to another box.
        /// Backspace always passes.
        /// </summary>
        private void textBoxn3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8) return; //Backspace 
            if (e.KeyChar == (char)13) { this.buttonSzukaj.Focus(); return; } //enter
            // A selection of the whole part may be typed over. Otherwise each code box stops at 2
            // characters (the first two at 3 for Brico), and Enter moves on to the next box.
            if (textBoxn3.SelectedText.Length == 2) return;
            if (textBoxn3.Text.Length == 2)
                e.Handled = true;
        }

        private void textBoxn2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8) return; //Backspace 
            if (e.KeyChar == (char)13) { this.textBoxn3.Focus(); this.textBoxn3.SelectAll(); return; } //enter
            if (textBoxn2.SelectedText.Length == (Parametry.Brico ? 3 : 2)) return;
            if (textBoxn2.Text.Length == (Parametry.Brico ? 3 : 2))
                e.Handled = true;

        }

        /// <summary>
        /// Enter also selects the text in the next box, so whatever is typed next replaces it.
        /// </summary>
        private void textBoxn1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8) return; //Backspace 
            if (e.KeyChar == (char)13) { this.textBoxn2.Focus(); this.textBoxn2.SelectAll(); return; } //enter
            if (textBoxn1.SelectedText.Length == (Parametry.Brico ? 3 : 2)) return;
            if (textBoxn1.Text.Length == (Parametry.Brico ? 3 : 2))
                e.Handled = true;
        }
    }
}
