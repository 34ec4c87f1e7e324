/*
 * Shows a modal pick list of rows from a SQL Server CE database and hands the chosen row back
 * through RowFound. Each constructor stores the query settings, and buscar builds a parameterised
 * SELECT from a table, a field and the typed text, or runs SQL the caller gave. buscar fills dt
 * and lists the rows. Selecting an item makes listView1_SelectedIndexChanged look its key up in
 * dt, set RowFound and enable Save. Save, Enter on a picked row or item activation close the form
 * with OK, Cancel closes it with Cancel, and the caller then reads RowFound.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
	public class SearchForm : System.Windows.Forms.Form
	{
		#region DataMembers
		private System.Windows.Forms.TextBox txtBuscar;
		private System.Windows.Forms.ListView listView1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
	    
		/// <summary>
		/// The row picked in the list, or null; each search and each selection change resets it.
		/// </summary>
		private DataRow rowFound;
		private ArrayList existing;
		private VDSearchType searchtype;
		/// <summary>
		/// Result of the last search; selection lookups run against this table, not against the
		/// list text.
		/// </summary>
		private DataTable dt;
		private VDMobileDataBase ldb;
		private System.ComponentModel.IContainer components;
		private bool exact,conexistentes;
		/// <summary>
		/// sql, when set, replaces the built query entirely; fieldKey names the column matched
		/// against the first list column.
		/// </summary>
		private string field,filter,table,sql,searchFor,fieldsToShow,widthsToShow,fieldKey,orderField;
        private ButtonWindowSave buttonWindowSave1;
        private ButtonWindowCancel buttonWindowCancel1;
        private Button26x21 btnBuscar;
        private Button26x26 btnTeclado;
		#endregion

		#region Metodos
        /// <summary>
        /// components owns inputPanel1, so disposing it also disposes the keyboard panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
		/// <summary>
		/// Creates the controls and wires every event handler; the form opens maximized, top-most
		/// and with no control box.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
            this.txtBuscar = new System.Windows.Forms.TextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.buttonWindowSave1 = new SELTARIX.Mobile.Controls.Buttons.ButtonWindowSave();
            this.buttonWindowCancel1 = new SELTARIX.Mobile.Controls.Buttons.ButtonWindowCancel();
            this.btnBuscar = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.btnTeclado = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.SuspendLayout();
            // 
            // txtBuscar
            // 
            this.txtBuscar.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
            this.txtBuscar.Location = new System.Drawing.Point(0, 0);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new System.Drawing.Size(181, 21);
            this.txtBuscar.TabIndex = 4;
            this.txtBuscar.GotFocus += new System.EventHandler(this.txtBuscar_GotFocus);
            this.txtBuscar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBuscar_KeyPress);
            this.txtBuscar.LostFocus += new System.EventHandler(this.txtBuscar_LostFocus);
            // 
            // listView1
            // 
            this.listView1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(0, 26);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(238, 160);
            this.listView1.TabIndex = 6;
            this.listView1.View = System.Windows.Forms.View.SmallIcon;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            this.listView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView1_KeyPress);
            // 
            // buttonWindowSave1
            // 
            this.buttonWindowSave1.BackColor = System.Drawing.Color.White;
            this.buttonWindowSave1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageDisabled")));
            this.buttonWindowSave1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageDown")));
            this.buttonWindowSave1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageNormal")));
            this.buttonWindowSave1.Location = new System.Drawing.Point(14, 187);
            this.buttonWindowSave1.Name = "buttonWindowSave1";
            this.buttonWindowSave1.Size = new System.Drawing.Size(75, 35);
            this.buttonWindowSave1.TabIndex = 7;
            this.buttonWindowSave1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonWindowSave1_ButtonClick);
            // 
            // buttonWindowCancel1
            // 
            this.buttonWindowCancel1.BackColor = System.Drawing.Color.White;
            this.buttonWindowCancel1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageDisabled")));
            this.buttonWindowCancel1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageDown")));
            this.buttonWindowCancel1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageNormal")));
            this.buttonWindowCancel1.Location = new System.Drawing.Point(138, 187);
            this.buttonWindowCancel1.Name = "buttonWindowCancel1";
            this.buttonWindowCancel1.Size = new System.Drawing.Size(75, 35);
            this.buttonWindowCancel1.TabIndex = 8;
            this.buttonWindowCancel1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonWindowCancel1_ButtonClick);
            // 
            // btnBuscar
            // 
            this.btnBuscar.BackColor = System.Drawing.Color.White;
            this.btnBuscar.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Buscar;
            this.btnBuscar.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnBuscar.ImageDisabled")));
            this.btnBuscar.ImageDown = ((System.Drawing.Image)(resources.GetObject("btnBuscar.ImageDown")));
            this.btnBuscar.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnBuscar.ImageNormal")));
            this.btnBuscar.Location = new System.Drawing.Point(183, 0);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(26, 21);
            this.btnBuscar.TabIndex = 9;
            this.btnBuscar.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnBuscar_ButtonClick_1);
            // 
            // btnTeclado
            // 
            this.btnTeclado.BackColor = System.Drawing.Color.White;
            this.btnTeclado.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Teclado;
            this.btnTeclado.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnTeclado.ImageDisabled")));
            this.btnTeclado.ImageDown = ((System.Drawing.Image)(resources.GetObject("btnTeclado.ImageDown")));
            this.btnTeclado.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnTeclado.ImageNormal")));
            this.btnTeclado.Location = new System.Drawing.Point(209, 0);
            this.btnTeclado.Name = "btnTeclado";
            this.btnTeclado.Size = new System.Drawing.Size(26, 26);
            this.btnTeclado.TabIndex = 10;
            this.btnTeclado.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnTeclado_ButtonClick);
            // 
            // SearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.btnTeclado);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.buttonWindowCancel1);
            this.Controls.Add(this.buttonWindowSave1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.txtBuscar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForm";
            this.Text = "SELTARIX Mobile";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SearchForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchForm_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchForm_KeyPress);
            this.ResumeLayout(false);

        }

		/// <summary>
		/// The caller reads this after the dialog closes; item activation can close with OK while
		/// it is still null.
		/// </summary>
		public DataRow RowFound
		{
			get {return rowFound;}
			set {rowFound = value;}
		}

		/// <summary>
		/// Table search mode: field is matched against the typed text in table; hw and hh are the
		/// area the form is centred on.
		/// </summary>
		public SearchForm(ref VDMobileDataBase db,int hw,int hh,string fi,string ta,string se,bool exacto,string filt,VDSearchType st,string fts,
                            string wdts,string fieldKey,string ordField)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ldb = db;
			field = fi;
			table = ta;
			searchFor = se;
			exact = exacto;
			orderField = ordField;
			filter = filt;
			searchtype = st;
			this.fieldKey = fieldKey;
			this.widthsToShow = wdts;
			this.conexistentes = false;
			this.fieldsToShow = fts;

			// Centres the form on the hw by hh area; SearchForm_Load later moves it to 0,0.
			this.Top  = (hh/2)-(this.Height/2);
			this.Left = (hw/2)-(this.Width/2);
			

			rowFound = null;

			buttonWindowSave1.Enabled = false;
		
			listView1.FullRowSelect    = true;
			listView1.View             = View.Details;
					
			// A null se also passes this test, and buscar then turns it into "*", listing the
			// whole table; an empty se leaves the list empty until the user searches.
			if(se != string.Empty)
			{
				buscar();
			}
		}

		//Constructor externo
		public SearchForm(ref VDMobileDataBase db,int hw,int hh,string sql,VDSearchType st,string fts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Caller-SQL mode: the typed text never changes the query, and with no fieldKey the
			// first shown field becomes the key.
			ldb = db;
			this.sql = sql;
			searchtype = st;

			this.Top  = (hh/2)-(this.Height/2);
			this.Left = (hw/2)-(this.Width/2);
			
			rowFound = null;
			this.conexistentes = false;
			this.fieldsToShow = fts;
			listView1.FullRowSelect    = true;
			listView1.View             = View.SmallIcon;
			buttonWindowSave1.Enabled = false;
			// Runs here, so the list is filled before the form is shown.
			buscar();
		}
		//Constructor externo
		public SearchForm(ref VDMobileDataBase db,int hw,int hh,string sql,System.Collections.ArrayList exist,string fts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ldb = db;
			this.sql = sql;
			searchtype = VDSearchType.Other;
			
			this.Top  = (hh/2)-(this.Height/2);
			this.Left = (hw/2)-(this.Width/2);
			
			rowFound = null;
			this.conexistentes = true;
			existing   = exist;
			fieldsToShow        = fts;
			listView1.FullRowSelect    = true;
			listView1.View             = View.SmallIcon;
			buttonWindowSave1.Enabled = false;
			buscar();	
		}
		/// <summary>
		/// Reloads the list. Blank text means "*", the whole table. In Description mode every
		/// space-separated word must match: "red bolt" gives two LIKE terms joined by AND, with
		/// "%RED%" and "%BOLT%". Other modes match the whole text as one substring. An exact
		/// search, in any mode, matches the whole field to the whole text.
		/// </summary>
		private void buscar()
		{
			// Clearing the list clears the pick too; the new list's selection sets it again.
			listView1.Items.Clear();
			rowFound = null;
			buttonWindowSave1.Enabled = false;
			// The keyboard panel is hidden while the list refills; focusing txtBuscar shows it
			// again.
			inputPanel1.Enabled = false;
				
			if(searchFor == null || searchFor.Trim().Length == 0)
			{
				searchFor = "*";
			}
			
			if((searchFor != null && searchFor.Trim().Length >= 1) || (sql != null && sql.Trim().Length >= 1))
			{
				txtBuscar.Text = searchFor;
				string filtrar = "";
				ArrayList parametros = new ArrayList();
				if(searchFor != "*")
				{
					if(searchtype == VDSearchType.Description)
					{
						// Splits on single spaces, so a double or leading space gives an empty
						// word whose "%%" term matches any value.
						string[] criterios = txtBuscar.Text.Split(' ');
						if(criterios.Length > 1)
						{
							for (int i = 0; i < criterios.Length; i++ )
							{
								if(i > 0)
								{
									filtrar += " AND ";
								}
								// Each word gets its own numbered parameter, @p0, @p1 and so on,
								// matching the names the loop below gives the command's
								// parameters.
								filtrar += "(UPPER(" + field + ") LIKE @p" + i.ToString() + ") ";
								parametros.Add("%" + criterios[i].Trim().ToUpper() + "%");
							}
						}
						else
						{
							filtrar = "(UPPER(" + field + ") LIKE @p0) ";
							parametros.Add("%" + searchFor.Trim().ToUpper() + "%");
						}
					}
					else if((searchFor != null && searchFor.Trim().Length >= 1))
					{
						filtrar = "(UPPER(" + field + ") LIKE @p0) ";
						parametros.Add("%" + searchFor.Trim().ToUpper() + "%");
					}
				}

				string orden = string.Empty;
				if (orderField != null && orderField.Trim().Length > 0)
				{
					orden = " ORDER BY " + orderField;
				}

				
				string SQL = "";
				// Caller SQL wins over everything built above and takes no parameters.
				if(sql != null && sql.Trim().Length > 0)
				{
					SQL = sql;
					parametros.Clear();
				}
				else if(searchFor != "*")
				{
					if(!exact)
					{
						SQL = "SELECT * FROM " + table + " WHERE " + filtrar + orden;
					}
					else
					{
						// An exact search compares the whole text, with no wildcards.
						SQL = "SELECT * FROM " + table + " WHERE (UPPER(" + field + ") = @p0) " + orden;
						parametros.Clear();
						parametros.Add(searchFor.Trim().ToUpper());
					}
				}
				else
				{
					// The "*" text lists the whole table, sorted when orderField is set, e.g.
					// SELECT * FROM table ORDER BY Name.
					SQL = "SELECT * FROM " + table + orden;
				}
				
				// Any failure is swallowed: the query, a width that does not parse, too few
				// widths, or a shown field missing from the result. The list then stays empty or
				// partly filled.
				try 
				{
					using(System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(SQL,ldb.Connection))
					{
						for(int i = 0; i < parametros.Count; i++)
						{
							cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@p" + i.ToString(), parametros[i]));
						}
						dt = new DataTable("Buscar");
						using(System.Data.SqlServerCe.SqlCeDataAdapter da = new System.Data.SqlServerCe.SqlCeDataAdapter(cmd))
						{
							da.Fill(dt);
						}
					}

					// With no rows the list stays empty and the old headers stay in place.
					if(dt.Rows.Count >= 1)
					{
						string [] fields;
						int [] widths;
						
						if(fieldsToShow != null && fieldsToShow.Trim().Length >= 1)
						{
							// Shown fields and widths are comma lists paired by position, and
							// every width must parse as an integer, e.g. "Id,Name" with "40,150".
							// The caller-SQL constructors give no widths: each field then gets
							// seven pixels per character of its name, as below.
							fields = fieldsToShow.Split(',');
							string [] stringarray = widthsToShow != null ? widthsToShow.Split(',') : fields;
							widths = new int[stringarray.Length];
							for(int i = 0;i < stringarray.Length;i++)
							{
								widths[i] = widthsToShow != null ? Convert.ToInt32(stringarray[i]) : stringarray[i].Trim().Length * 7;
							}
						}
						else
						{
							fields = new string[dt.Columns.Count];
							widths = new int[dt.Columns.Count];

							int i = 0;
							foreach(DataColumn dc in dt.Columns)
							{
								fields[i] = dc.ColumnName;
								widths[i] = dc.ColumnName.Trim().Length * 7;
								i++;
							}
						}
						// Headers are built only once. Later searches reuse them, so the shown
						// fields must stay the same. The caller-SQL constructors give no key
						// field: the first shown field, the item text, is the key.
						if(listView1.Columns.Count == 0)
						{
							if(fieldKey == null)
							{
								fieldKey = fields[0].Trim();
							}
							for(int i =0;i<fields.Length;i++)
							{
								ColumnHeader c = new ColumnHeader();
								c.Text = fields[i].Trim();
								c.Width = widths[i];
								listView1.Columns.Add(c);
							}
						}
						
						foreach(DataRow row in dt.Rows)
						{
							// The first shown field becomes the item text, which
							// listView1_SelectedIndexChanged parses as the key, so it must hold
							// the integer key value.
							ListViewItem item = new ListViewItem(row[fields[0].Trim()].ToString());
							
							if(fields.Length > 1)
							{
								for(int i = 1; i < fields.Length;i++)
								{
									item.SubItems.Add(row[fields[i].Trim()].ToString());
								}
							}

							item.ForeColor = Color.Blue;
							listView1.Items.Add(item);
						}

					}
                    
					listView1.Refresh();
				}
				catch(Exception)
				{
				}
			}
			// Selecting the first item raises listView1_SelectedIndexChanged, which sets RowFound
			// for that row when its key is found.
			if (listView1.Items.Count >= 1)
			{
				listView1.Items[0].Selected = true;
				listView1.Focus();
			}
		}

		private void btnList_Click(object sender, System.EventArgs e)
		{
			listView1.View = View.List;
		}

		private void btnDetails_Click(object sender, System.EventArgs e)
		{
			listView1.View = View.Details;
		}

		private void btnSmallIcon_Click(object sender, System.EventArgs e)
		{
			listView1.View = View.SmallIcon;
		}

		private void btnLargeIcon_Click(object sender, System.EventArgs e)
		{
			listView1.View = View.LargeIcon;
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(dt != null && dt.Rows.Count >= 1)
			{
				// No selection, or a key that cannot be parsed or found, leaves RowFound null and
				// Save disabled. Save is enabled only once the row is found.
				rowFound = null;
				buttonWindowSave1.Enabled = false;
				try
				{
					// Throws when nothing is selected, and the catch keeps the cleared state.
					int idx = listView1.SelectedIndices[0];
					// The item text "42" with fieldKey "Id" gives the filter "Id = 42"; text that
					// is not a number throws and is caught.
					int idNo = Convert.ToInt32(listView1.Items[idx].SubItems[0].Text);
					DataRow[] rows = dt.Select(fieldKey.Trim()  + " = " + idNo.ToString());
					if(rows != null)
					{
						// A key with no matching row leaves rows empty, so rows[0] throws and Save
						// stays disabled.
						rowFound = rows[0];
					}
					// Save is enabled only right after RowFound is set from a selection.
					buttonWindowSave1.Enabled = true;
				}
				catch(Exception) 
				{
				}
			}
		}

		private void SearchForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			
			// 13 is the carriage return sent by Enter; setting DialogResult closes the modal form.
			if(e.KeyChar == 13)
			{
				if(rowFound != null)
				{
                    DialogResult = DialogResult.OK;
				}
			}  
		}

		private void txtBuscar_GotFocus(object sender, System.EventArgs e)
		{
            inputPanel1.Enabled = true;
			// Selecting the text lets a new search term replace the old one at once.
			txtBuscar.SelectAll();
		}

		private void txtBuscar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		
			if(e.KeyChar == 13)
			{
				// Enter runs the search for the current text, as the search button does.
				searchFor = txtBuscar.Text;
				buscar();
			}
		}

		private void txtBuscar_LostFocus(object sender, System.EventArgs e)
		{
			if(txtBuscar.Text.Trim().Length == 0)
			{
				// A blank box shows "*", the text buscar treats as listing the whole table.
				txtBuscar.Text = "*";
			}
            inputPanel1.Enabled = false;
		}

		private void listView1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == 13)
			{
				// Closes with OK only once a row has been picked, as Enter on the form does.
				if(rowFound != null)
				{
					DialogResult = DialogResult.OK;
				}
			}
		}
        #endregion

        private void buttonWindowSave1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void buttonWindowCancel1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void SearchForm_Load(object sender, EventArgs e)
        {
            // Full-screen mode is used except on Pocket PC 2002, and Closing undoes it under the
            // same test.
            if (Functions.GetOsVersion() != OsType.WinCEPocketPC2002)
            {
                FullScreen.StartFullScreen(this);
            }
            // Load runs after the constructor, so this replaces the centring done there.
            this.Top = 0;
            this.Left = 0;
        }

        private void SearchForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Functions.GetOsVersion() != OsType.WinCEPocketPC2002)
            {
                FullScreen.StopFullScreen(this);
            }
        }

        private void btnBuscar_ButtonClick_1(object sender, ButtonBaseClickedEventArgs e)
        {
            searchFor = txtBuscar.Text;
            buscar();
        }

        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            // Unlike the Enter handlers, this closes with OK without checking RowFound.
            DialogResult = DialogResult.OK;
        }

        private void btnTeclado_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Toggles the on-screen keyboard; focusing txtBuscar, leaving it and each search also
            // set this state.
            inputPanel1.Enabled = !inputPanel1.Enabled;
        }      
    }
}
