/*
 * Shows a picker that lists strings ten per page on fixed buttons. The strings come from the
 * "nazwa" column of a DataTable, or from a list of strings copied into such a table. On load the
 * form works out where each numbered button sits in Controls, then LoadPage fills the buttons for
 * the current page and shows or hides the previous and next buttons. Picking an item stores its
 * text in Nazwa, tries to convert it into Id and closes with OK, while the return button closes
 * with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
 

namespace PriceChecker.Okna
{
    public class WyborLista : Form
    {
		private System.ComponentModel.IContainer components;
		private Button button01;
		private Button button02;
		private Button button03;
		private Button button04;
		private Button button05;
		private Button button06;
		private Button button07;
		private Button button08;
		private Button button09;
		private Button button10;
		private Button buttonP;
		private Button buttonExit;
		private Button buttonN;
		private Label label1;


        DataTable dane;
        int ItemsCount;
        int CurrentPage = 1;
        int PageSize = 10;
        /// <summary>
        /// btIndex[k] holds the Controls index of the button whose designer text is k+1, so "01"
        /// lands in slot 0; WyborLista_Load fills it.
        /// </summary>
        int[] btIndex;
        /// <summary>
        /// Read only in WyborLista_Load, so it must be set before the form loads to choose
        /// MakeButtonMultiline2 over MakeButtonMultiline.
        /// </summary>
        public bool ObcinajNapis;

        /// <summary>
        /// Stays -1 unless the chosen text converts to an integer.
        /// </summary>
        public int Id = -1;
        public string Nazwa = "";

        /// <summary>
        /// Dialog wyświetlajacy listę składajaca się z DataTable 01,02,...,10 - wielowierszowe teksty
        /// </summary>
        /// <param name="_dane">DataTable</param>
        /// <param name="tytul">Napis w nagłówku dialogu</param>
        public WyborLista( DataTable _dane, string tytul )
        {
            InitializeComponent();
            okno.Full( this );

            // The table must have a "nazwa" column, because LoadPage and the click handler read
            // only that column.
            dane = _dane;
            label1.Text = tytul;

            // Counted once here, so rows added to the table later are not paged.
            ItemsCount = dane.Rows.Count;
            btIndex = new int[PageSize];

            Size = new Size( 240, 320 );
            okno.CheckMC3000( this );
        }

        /// <summary>
        /// Dialog wyświetlajacy listę List<string> składajaca się z napisów 01,02,...,10 - wielowierszowe teksty
        /// </summary>
        /// <param name="_dane">List<string></param>
        /// <param name="tytul">Napis w nagłówku dialogu</param>
        public WyborLista( List<string> _dane, string tytul )
        {
            InitializeComponent();
            okno.Full( this );
            // Copies the list into a one-column "nazwa" table so LoadPage serves both constructors
            // the same way.
            dane = new DataTable();
            dane.Columns.Add( "nazwa", typeof( string ) );
            DataRow nr;
            foreach( string a in _dane )
            {
                nr = dane.NewRow();
                nr[ "nazwa" ] = a;
                dane.Rows.Add( nr );
            }
            label1.Text = tytul;

            ItemsCount = dane.Rows.Count;
            btIndex = new int[ PageSize ];

            Size = new Size( 240, 320 );
        }

	      

        private void WyborLista_Load( object sender, System.EventArgs e )
        {
            buttonP.Visible = buttonN.Visible = false;

            if( ObcinajNapis )
            {
                MultiLineButton.MakeButtonMultiline2( button01 );
                MultiLineButton.MakeButtonMultiline2( button02 );
                MultiLineButton.MakeButtonMultiline2( button03 );
                MultiLineButton.MakeButtonMultiline2( button04 );
                MultiLineButton.MakeButtonMultiline2( button05 );
                MultiLineButton.MakeButtonMultiline2( button06 );
                MultiLineButton.MakeButtonMultiline2( button07 );
                MultiLineButton.MakeButtonMultiline2( button08 );
                MultiLineButton.MakeButtonMultiline2( button09 );
                MultiLineButton.MakeButtonMultiline2( button10 );
            }
            else
            {
                MultiLineButton.MakeButtonMultiline( button01 );
                MultiLineButton.MakeButtonMultiline( button02 );
                MultiLineButton.MakeButtonMultiline( button03 );
                MultiLineButton.MakeButtonMultiline( button04 );
                MultiLineButton.MakeButtonMultiline( button05 );
                MultiLineButton.MakeButtonMultiline( button06 );
                MultiLineButton.MakeButtonMultiline( button07 );
                MultiLineButton.MakeButtonMultiline( button08 );
                MultiLineButton.MakeButtonMultiline( button09 );
                MultiLineButton.MakeButtonMultiline( button10 );
            }
                

            // Buttons are matched by their designer texts "01" to "10", so this must run before
            // LoadPage overwrites those texts. InitializeComponent adds controls in reverse order,
            // so button01 is not at index 0. Texts of another length are skipped, and a
            // two-character text that fails to parse or falls outside 1 to 10 throws, which the
            // empty catch ignores.
            foreach( Control a in Controls )
            {
                if( a.Text.Replace( "button", "" ).Length == 2 )
                    try
                    {
                        btIndex[ int.Parse( a.Text.Replace( "button", "" ) ) - 1 ] = Controls.IndexOf( a );
                    }
                    catch { }
            }

            LoadPage( 1 );

            okno.CursorHide();
        }

        internal void LoadPage( int nr )
        {
            int licz = 1;
            SuspendLayout();
            // licz walks the ten button slots in step with row index i. For 23 items on page 3, i
            // runs from 20 to 29, rows 20 to 22 fill button01 to button03, and the other seven
            // buttons are hidden.
            for( int i = ( nr - 1 ) * PageSize; i < nr * PageSize; i++ )
            {
                Button bt = ( Button ) Controls[ btIndex[ licz - 1 ] ];
                if( i >= ItemsCount )
                {
                    bt.Visible = false;
                    licz++;
                }
                else
                {
                    bt.Text = dane.Rows[ i ][ "nazwa" ].ToString();
                    bt.Tag = dane.Rows[ i ][ "nazwa" ].ToString();
                    bt.Visible = true;
                    licz++;
                }
            }

            // Tests CurrentPage rather than nr, so callers update CurrentPage first. With 23
            // items, page 2 shows next because 23 > 20, and page 3 hides it.
            if( ItemsCount > ( CurrentPage * PageSize ) )
                buttonN.Visible = true;
            else
                buttonN.Visible = false;

            if( nr == 1 )
                buttonP.Visible = false;
            else
                buttonP.Visible = true;

            ResumeLayout();
        }

        void button_Click( object sender, System.EventArgs e )
        {
            Button a = ( Button ) sender;
            try
            {
                // Tag holds the item text, so a non-numeric text throws here and leaves Id
                // unchanged.
                this.Id = Convert.ToInt32( a.Tag );
            }
            catch { }

            this.Nazwa = a.Text;

            DialogResult = DialogResult.OK;
            Close();
        }

        void buttonExit_Click( object sender, System.EventArgs e )
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void buttonN_Click( object sender, System.EventArgs e )
        {
            okno.CursorShow();
            // No bounds check here, because LoadPage hides this button on the last page and hides
            // the previous button on page 1.
            CurrentPage++;
            LoadPage( CurrentPage );
            okno.CursorHide();
        }

        void buttonP_Click( object sender, System.EventArgs e )
        {
            okno.CursorShow();
            CurrentPage--;
            LoadPage( CurrentPage );
            okno.CursorHide();
        }

	         protected override void Dispose( bool disposing )
	        {
	        	if( disposing && components != null )
	        	{
	        		components.Dispose();
	        	}
	        	base.Dispose( disposing );
	        }
	         
	         
	        /// <summary>
	        /// Lays the ten item buttons out in two 120-pixel columns, with rows 49 pixels apart
	        /// starting at y 15. All ten share button_Click, and the navigation row sits at y 272.
	        /// </summary>
	        void InitializeComponent()
	        {
	            this.button01 = new System.Windows.Forms.Button();
	            this.button02 = new System.Windows.Forms.Button();
	            this.button03 = new System.Windows.Forms.Button();
	            this.button04 = new System.Windows.Forms.Button();
	            this.button05 = new System.Windows.Forms.Button();
	            this.button06 = new System.Windows.Forms.Button();
	            this.button07 = new System.Windows.Forms.Button();
	            this.button08 = new System.Windows.Forms.Button();
	            this.button09 = new System.Windows.Forms.Button();
	            this.button10 = new System.Windows.Forms.Button();
	            this.buttonP = new System.Windows.Forms.Button();
	            this.buttonExit = new System.Windows.Forms.Button();
	            this.buttonN = new System.Windows.Forms.Button();
	            this.label1 = new System.Windows.Forms.Label();
	            this.SuspendLayout();
	            // 
	            // button01
	            // 
	            this.button01.BackColor = System.Drawing.Color.White;
	            this.button01.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button01.Location = new System.Drawing.Point(1, 15);
	            this.button01.Name = "button01";
	            this.button01.Size = new System.Drawing.Size(120, 50);
	            this.button01.TabIndex = 0;
	            this.button01.Text = "01";
	            this.button01.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button02
	            // 
	            this.button02.BackColor = System.Drawing.Color.White;
	            this.button02.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button02.Location = new System.Drawing.Point(120, 15);
	            this.button02.Name = "button02";
	            this.button02.Size = new System.Drawing.Size(120, 50);
	            this.button02.TabIndex = 1;
	            this.button02.Text = "02";
	            this.button02.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button03
	            // 
	            this.button03.BackColor = System.Drawing.Color.White;
	            this.button03.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button03.Location = new System.Drawing.Point(1, 64);
	            this.button03.Name = "button03";
	            this.button03.Size = new System.Drawing.Size(120, 50);
	            this.button03.TabIndex = 2;
	            this.button03.Text = "03";
	            this.button03.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button04
	            // 
	            this.button04.BackColor = System.Drawing.Color.White;
	            this.button04.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button04.Location = new System.Drawing.Point(120, 64);
	            this.button04.Name = "button04";
	            this.button04.Size = new System.Drawing.Size(120, 50);
	            this.button04.TabIndex = 3;
	            this.button04.Text = "04";
	            this.button04.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button05
	            // 
	            this.button05.BackColor = System.Drawing.Color.White;
	            this.button05.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button05.Location = new System.Drawing.Point(1, 113);
	            this.button05.Name = "button05";
	            this.button05.Size = new System.Drawing.Size(120, 50);
	            this.button05.TabIndex = 4;
	            this.button05.Text = "05";
	            this.button05.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button06
	            // 
	            this.button06.BackColor = System.Drawing.Color.White;
	            this.button06.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button06.Location = new System.Drawing.Point(120, 113);
	            this.button06.Name = "button06";
	            this.button06.Size = new System.Drawing.Size(120, 50);
	            this.button06.TabIndex = 5;
	            this.button06.Text = "06";
	            this.button06.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button07
	            // 
	            this.button07.BackColor = System.Drawing.Color.White;
	            this.button07.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button07.Location = new System.Drawing.Point(1, 162);
	            this.button07.Name = "button07";
	            this.button07.Size = new System.Drawing.Size(120, 50);
	            this.button07.TabIndex = 6;
	            this.button07.Text = "07";
	            this.button07.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button08
	            // 
	            this.button08.BackColor = System.Drawing.Color.White;
	            this.button08.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button08.Location = new System.Drawing.Point(120, 162);
	            this.button08.Name = "button08";
	            this.button08.Size = new System.Drawing.Size(120, 50);
	            this.button08.TabIndex = 7;
	            this.button08.Text = "08";
	            this.button08.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button09
	            // 
	            this.button09.BackColor = System.Drawing.Color.White;
	            this.button09.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button09.Location = new System.Drawing.Point(1, 211);
	            this.button09.Name = "button09";
	            this.button09.Size = new System.Drawing.Size(120, 50);
	            this.button09.TabIndex = 8;
	            this.button09.Text = "09";
	            this.button09.Click += new System.EventHandler(this.button_Click);
	            // 
	            // button10
	            // 
	            this.button10.BackColor = System.Drawing.Color.White;
	            this.button10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
	            this.button10.Location = new System.Drawing.Point(120, 211);
	            this.button10.Name = "button10";
	            this.button10.Size = new System.Drawing.Size(120, 50);
	            this.button10.TabIndex = 9;
	            this.button10.Text = "10";
	            this.button10.Click += new System.EventHandler(this.button_Click);
	            // 
	            // buttonP
	            // 
	            this.buttonP.BackColor = System.Drawing.Color.White;
	            this.buttonP.Location = new System.Drawing.Point(4, 272);
	            this.buttonP.Name = "buttonP";
	            this.buttonP.Size = new System.Drawing.Size(70, 38);
	            this.buttonP.TabIndex = 20;
	            this.buttonP.Text = "<--";
	            this.buttonP.Click += new System.EventHandler(this.buttonP_Click);
	            // 
	            // buttonExit
	            // 
	            this.buttonExit.BackColor = System.Drawing.Color.White;
	            this.buttonExit.Location = new System.Drawing.Point(85, 272);
	            this.buttonExit.Name = "buttonExit";
	            this.buttonExit.Size = new System.Drawing.Size(70, 38);
	            this.buttonExit.TabIndex = 21;
	            this.buttonExit.Text = "POWRÓT";
	            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
	            // 
	            // buttonN
	            // 
	            this.buttonN.BackColor = System.Drawing.Color.White;
	            this.buttonN.Location = new System.Drawing.Point(166, 272);
	            this.buttonN.Name = "buttonN";
	            this.buttonN.Size = new System.Drawing.Size(70, 38);
	            this.buttonN.TabIndex = 22;
	            this.buttonN.Text = "-->";
	            this.buttonN.Click += new System.EventHandler(this.buttonN_Click);
	            // 
	            // label1
	            // 
	            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
	            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
	            this.label1.Location = new System.Drawing.Point(0, 0);
	            this.label1.Name = "label1";
	            this.label1.Size = new System.Drawing.Size(240, 14);
	            this.label1.Text = "napis";
	            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	            // 
	            // WyborLista
	            // 
	            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
	            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
	            this.AutoScroll = true;
	            this.BackColor = System.Drawing.Color.Teal;
	            this.ClientSize = new System.Drawing.Size(240, 320);
	            this.ControlBox = false;
	            this.Controls.Add(this.label1);
	            this.Controls.Add(this.buttonN);
	            this.Controls.Add(this.buttonExit);
	            this.Controls.Add(this.buttonP);
	            this.Controls.Add(this.button10);
	            this.Controls.Add(this.button09);
	            this.Controls.Add(this.button08);
	            this.Controls.Add(this.button07);
	            this.Controls.Add(this.button06);
	            this.Controls.Add(this.button05);
	            this.Controls.Add(this.button04);
	            this.Controls.Add(this.button03);
	            this.Controls.Add(this.button02);
	            this.Controls.Add(this.button01);
	            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
	            this.MaximizeBox = false;
	            this.MinimizeBox = false;
	            this.Name = "WyborLista";
	            this.Text = "WyborLista";
	            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
	            this.Load += new System.EventHandler(this.WyborLista_Load);
	            this.ResumeLayout(false);
	        }
	    }
}
