/*
 * Loads a semicolon-separated file of level readings, each with a date, a time and a value, and
 * turns its rows into a list of readings sorted by time that is shown in the list view. The raw
 * rows are kept in mFileCSV, so changing the date format, time format, decimal separator or header
 * option reparses them without reading the file again. When OK is pressed, every project point is
 * matched to the reading nearest its shifted UTC time. Each match adds the negated reading value
 * to that point's depth, and then all points are written.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Windows.Forms;
using System.Globalization;

namespace Nettuno2KBLL.Forms
{
	public class FormLivelloIdrometrico : ThmForm
	{
		/// <summary>
		/// Raw split rows of the last loaded file; null until a file is chosen, and ParseFileCSV
		/// does nothing but clear the view while it is null.
		/// </summary>
		List<string[]> mFileCSV = null;

		/// <summary>
		/// Parsed readings, rebuilt from scratch on every reparse; GetLivello reads element 0
		/// directly, so it must hold at least one reading, which btnOK_Click checks before any
		/// lookup.
		/// </summary>
		List<LivelloIdrometrico> _Livelli = null;

		private it.Soldevia.FX.Windows.Forms.ThmPanel thmPanel1;
		private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnLoadFile;
		private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblFileName;
		private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel1;
		private it.Soldevia.FX.Windows.Forms.ThmCheckBox chkFirstRow;
		private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvLivelli;
		private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
		private it.Soldevia.FX.Windows.Forms.ThmComboBox cmbFormatHour;
		private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel2;
		private it.Soldevia.FX.Windows.Forms.ThmComboBox cmbFormatDate;
		private it.Soldevia.FX.Windows.Forms.ThmNumericUpDown nmuDeltaOra;
		private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel3;
		private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn1;
		private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn2;
		private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn3;
		private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnOK;
		private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel4;
		private it.Soldevia.FX.Windows.Forms.ThmComboBox cmbDecimalSeparator;
		private it.Soldevia.FX.Windows.Forms.ThmCheckBox thmCheckBox1;

		private System.ComponentModel.IContainer components = null;

		public FormLivelloIdrometrico()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it writes into controls that method creates,
			// replacing the designer captions.
			InitLanguage();
		}

		private void InitLanguage()
		{
			this.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_Text;
			this.TextHtml = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_Text;
			this.thmHtmlLabel1.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_thmHtmlLabale1;
			this.thmHtmlLabel2.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_thmHtmlLabale2;
			this.thmHtmlLabel3.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_thmHtmlLabale3;
			this.thmHtmlLabel4.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_thmHtmlLabale4;
			this.olvColumn1.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_ovlColumn1;
			this.olvColumn2.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_ovlColumn2;
			this.olvColumn3.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_ovlColumn3;
			this.btnLoadFile.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_btnLoadFile;
			this.btnOK.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_btnOK;
			this.chkFirstRow.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_chkFirstRow;
			this.thmGroupPanel1.Text = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_thmGroupPanel;
		}

		/// <summary>
		/// Cancelling the dialog leaves the previously loaded rows and readings untouched;
		/// otherwise the new file replaces them and is parsed with the options currently set.
		/// </summary>
		private void thmButtonStandard1_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
			dlg.Filter = Nettuno2KBLL.Language.LanguageStrings.FormLivelloIdrometrico_FileDialog;
			dlg.FilterIndex = 1;
			if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			lblFileName.Text = dlg.FileName;
			mFileCSV = null;
			mFileCSV = ReadCSV(dlg.FileName);
			ParseFileCSV();
		}

		/// <summary>
		/// Carica il file CSV
		/// </summary>
		/// <param name="path">Percorso del file CSV</param>
		/// <returns>Le righe del file CSV</returns>
		List<string[]> ReadCSV(string path)
		{
			// If reading fails partway, the message is shown and the rows read before the failure
			// are still returned, so the caller never gets null.
			List<string[]> result = new List<string[]>();

			try
			{
				using (System.IO.StreamReader stream = new System.IO.StreamReader(path))
				{
					string line;
					while ((line = stream.ReadLine()) != null)
					{
						// Lines without a semicolon are dropped, so the header check applies to
						// the first line that has one.
						if (line.Contains(";"))
						{
							// Split keeps empty and missing fields as they are: a line "a;b"
							// yields only two parts, so reading parti[2] later throws and is
							// caught, leaving that row's Valore at 0.
							string[] parti = line.Split(';');
							result.Add(parti);
						}
					}
				}
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
			return result;
		}

		/// <summary>
		/// Called after each load and after each option change, so the readings and the view always
		/// reflect the current options.
		/// </summary>
		void ParseFileCSV()
		{
			dlvLivelli.ClearObjects();

			if (mFileCSV == null)
				return;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			string formatDate = cmbFormatDate.Text;
			// The "dd/MM/yyyy " prefix must match the date text built when parsing Ora; with the
			// default "H:mm", a time field "7:05" is parsed as that date followed by " 7:05".
			string formatHour = "dd/MM/yyyy " + cmbFormatHour.Text;

			_Livelli = new List<LivelloIdrometrico>();

			NumberFormatInfo info = new NumberFormatInfo();
			info.NumberDecimalSeparator = cmbDecimalSeparator.SelectedIndex == 1 ? "." : ",";

			// Used only to recognise the first row for the header skip.
			int index = 0;
			foreach (string[] parti in mFileCSV)
			{
				// Only the first kept row is skipped; index is never incremented past 1, so no
				// later row is affected.
				if (chkFirstRow.Checked && index == 0)
				{
					index++;
					continue;
				}

				LivelloIdrometrico liv = new LivelloIdrometrico();
				// Each field parses independently and failures are swallowed, so a bad row is kept
				// with default values instead of being dropped.
				liv.Data = DateTime.MinValue;
				try
				{
					// If this parse fails, Data stays DateTime.MinValue and Ora is still built on
					// that minimum date, so only the time part is meaningful.
					DateTime data = DateTime.ParseExact(parti[0], formatDate, CultureInfo.InvariantCulture);
					liv.Data = data;
				}
				catch
				{
				}
				try
				{
					// The date is re-rendered as "dd/MM/yyyy" and reparsed with the hour, so Ora
					// carries the full date and time.
					DateTime ora = DateTime.ParseExact(liv.Data.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " " + parti[1], formatHour, CultureInfo.InvariantCulture);
					liv.Ora = ora;
				}
				catch
				{
				}
				try
				{
					// The separator follows the combo index only: index 1 means ".", any other
					// index, including none selected, means ",".
					liv.Valore = System.Convert.ToDouble(parti[2], info);
				}
				catch
				{
				}
				_Livelli.Add(liv);
			}

			// GetLivello depends on this ascending order by Ora; rows whose time failed to parse
			// keep DateTime.MinValue and sort to the front.
			_Livelli.Sort(new Comparison<LivelloIdrometrico>((x, y) => DateTime.Compare(x.Ora, y.Ora)));

			dlvLivelli.SetObjects(_Livelli);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Reparsing reuses mFileCSV, so the new format applies without reloading the file.
		/// </summary>
		private void cmbFormatDate_SelectedIndexChanged(object sender, EventArgs e)
		{
			ParseFileCSV();
		}

		private void cmbFormatHour_SelectedIndexChanged(object sender, EventArgs e)
		{
			ParseFileCSV();
		}

		private void chkFirstRow_CheckedChanged(object sender, EventArgs e)
		{
			ParseFileCSV();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Without parsed readings there is nothing to match, so the dialog stays open and no
			// point is written.
			if (_Livelli == null || _Livelli.Count == 0 || mFileCSV == null)
				return;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// The designer limits this offset to whole hours between -10 and 10.
			double value = System.Convert.ToDouble(nmuDeltaOra.Value);

			foreach (PointN2K point in Main.CurrentProject.N2K.Points)
			{
				LivelloIdrometrico livIdro;
				// The offset shifts each point's UTC time by whole hours before lookup; with an
				// offset of 2, a point at 10:00 UTC is matched to the reading nearest 12:00.
				livIdro = GetLivello(point.UtcDate.AddHours(value));
				if (livIdro != null)
					point.AddDepthInterval(livIdro.Valore * -1);
			}
			// All points are written once after every depth has been adjusted.
			Main.CurrentProject.N2K.WriteAllPoints();

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			// Reached only after the points are written; the early return above leaves the dialog
			// open with no result set.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Finds the reading nearest in time by a linear scan over adjacent pairs of _Livelli.
		/// </summary>
		LivelloIdrometrico GetLivello(DateTime ora)
		{
			// Readings must already be sorted by Ora; points before the first or after the last
			// reading are clamped to the end readings rather than rejected.
			if (ora <= _Livelli[0].Ora)
				return _Livelli[0];
			else if (ora >= _Livelli[_Livelli.Count - 1].Ora)
				return _Livelli[_Livelli.Count - 1];
			else
			{
				for (int i = 1; i < _Livelli.Count; i++)
				{
					if (ora >= _Livelli[i - 1].Ora && ora <= _Livelli[i].Ora)
					{
						//è compresa tra i due, restituisce il valore più vicino
						long diffPrev = Math.Abs(ora.Ticks - _Livelli[i - 1].Ora.Ticks);
						long diffSucc = Math.Abs(ora.Ticks - _Livelli[i].Ora.Ticks);

						// On an exact tie between two readings the later one wins, because only a
						// strictly smaller previous gap selects i - 1.
						if (diffPrev < diffSucc)
							return _Livelli[i - 1];
						else
							return _Livelli[i];
					}
				}
				// Reached only when no adjacent pair brackets the time, which the sort and the two
				// range checks above should prevent.
				return null;
			}
		}

		/// <summary>
		/// Index 1 selects "Punto" and thus "." in ParseFileCSV; the list is reparsed at once.
		/// </summary>
		private void cmbDecimalSeparator_SelectedIndexChanged(object sender, EventArgs e)
		{
			ParseFileCSV();
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer component container only on explicit disposal, then lets the
			// base form dispose its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The captions set here are overwritten by InitLanguage; the columns' AspectName values
		/// bind to the Data, Ora and Valore property names of LivelloIdrometrico, so renaming those
		/// properties would leave the columns empty.
		/// </summary>
		private void InitializeComponent()
		{
			this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
			this.btnLoadFile = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
			this.lblFileName = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
			this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
			this.thmHtmlLabel4 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
			this.cmbDecimalSeparator = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
			this.thmCheckBox1 = new it.Soldevia.FX.Windows.Forms.ThmCheckBox();
			this.nmuDeltaOra = new it.Soldevia.FX.Windows.Forms.ThmNumericUpDown();
			this.thmHtmlLabel3 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
			this.cmbFormatHour = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
			this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
			this.cmbFormatDate = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
			this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
			this.chkFirstRow = new it.Soldevia.FX.Windows.Forms.ThmCheckBox();
			this.dlvLivelli = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
			this.olvColumn1 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
			this.olvColumn2 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
			this.olvColumn3 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
			this.btnOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
			this.thmPanel1.SuspendLayout();
			this.thmGroupPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmuDeltaOra)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dlvLivelli)).BeginInit();
			this.SuspendLayout();
			// 
			// thmPanel1
			// 
			this.thmPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
			this.thmPanel1.Controls.Add(this.btnLoadFile);
			this.thmPanel1.Controls.Add(this.lblFileName);
			this.thmPanel1.Location = new System.Drawing.Point(11, 10);
			this.thmPanel1.Name = "thmPanel1";
			this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
			this.thmPanel1.Size = new System.Drawing.Size(712, 37);
			this.thmPanel1.TabIndex = 8;
			// 
			// btnLoadFile
			// 
			this.btnLoadFile.BackColor = System.Drawing.Color.Transparent;
			this.btnLoadFile.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnLoadFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLoadFile.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Open;
			this.btnLoadFile.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
			this.btnLoadFile.Location = new System.Drawing.Point(6, 6);
			this.btnLoadFile.Name = "btnLoadFile";
			this.btnLoadFile.Size = new System.Drawing.Size(111, 25);
			this.btnLoadFile.TabIndex = 1;
			this.btnLoadFile.Text = "Carica File";
			this.btnLoadFile.UseVisualStyleBackColor = true;
			this.btnLoadFile.Click += new System.EventHandler(this.thmButtonStandard1_Click);
			// 
			// lblFileName
			// 
			this.lblFileName.BackColor = System.Drawing.Color.Transparent;
			this.lblFileName.Location = new System.Drawing.Point(123, 6);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(583, 25);
			this.lblFileName.TabIndex = 0;
			this.lblFileName.TabStop = false;
			// 
			// thmGroupPanel1
			// 
			this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
			this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel4);
			this.thmGroupPanel1.Controls.Add(this.cmbDecimalSeparator);
			this.thmGroupPanel1.Controls.Add(this.thmCheckBox1);
			this.thmGroupPanel1.Controls.Add(this.nmuDeltaOra);
			this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel3);
			this.thmGroupPanel1.Controls.Add(this.cmbFormatHour);
			this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel2);
			this.thmGroupPanel1.Controls.Add(this.cmbFormatDate);
			this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel1);
			this.thmGroupPanel1.Controls.Add(this.chkFirstRow);
			this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
			this.thmGroupPanel1.Image = null;
			this.thmGroupPanel1.Location = new System.Drawing.Point(11, 53);
			this.thmGroupPanel1.Name = "thmGroupPanel1";
			this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
			this.thmGroupPanel1.ShowButton = false;
			this.thmGroupPanel1.Size = new System.Drawing.Size(712, 109);
			this.thmGroupPanel1.TabIndex = 9;
			this.thmGroupPanel1.Text = "Opzioni";
			// 
			// thmHtmlLabel4
			// 
			this.thmHtmlLabel4.BackColor = System.Drawing.Color.Transparent;
			this.thmHtmlLabel4.Location = new System.Drawing.Point(6, 84);
			this.thmHtmlLabel4.Name = "thmHtmlLabel4";
			this.thmHtmlLabel4.Size = new System.Drawing.Size(178, 20);
			this.thmHtmlLabel4.TabIndex = 9;
			this.thmHtmlLabel4.TabStop = false;
			this.thmHtmlLabel4.Text = "Separatore Decimale";
			// 
			// cmbDecimalSeparator
			// 
			this.cmbDecimalSeparator.DropDownWidth = 147;
			this.cmbDecimalSeparator.FontSize = 9F;
			this.cmbDecimalSeparator.Items.AddRange(new object[] { "Virgola", "Punto" });
			this.cmbDecimalSeparator.ItemHeight = 17;
			this.cmbDecimalSeparator.Location = new System.Drawing.Point(190, 84);
			this.cmbDecimalSeparator.Name = "cmbDecimalSeparator";
			this.cmbDecimalSeparator.Size = new System.Drawing.Size(147, 18);
			this.cmbDecimalSeparator.TabIndex = 8;
			this.cmbDecimalSeparator.Text = "Virgola";
			this.cmbDecimalSeparator.UseDefaultHeight = true;
			this.cmbDecimalSeparator.SelectedIndexChanged += new System.EventHandler(this.cmbDecimalSeparator_SelectedIndexChanged);
			// 
			// thmCheckBox1
			// 
			this.thmCheckBox1.BackColor = System.Drawing.Color.Transparent;
			this.thmCheckBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.thmCheckBox1.Checked = true;
			this.thmCheckBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.thmCheckBox1.Location = new System.Drawing.Point(365, 58);
			this.thmCheckBox1.Name = "thmCheckBox1";
			this.thmCheckBox1.Size = new System.Drawing.Size(285, 18);
			this.thmCheckBox1.TabIndex = 7;
			this.thmCheckBox1.Text = "Prima riga intestazioni di colonne";
			this.thmCheckBox1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.thmCheckBox1.Visible = false;
			// 
			// nmuDeltaOra
			// 
			this.nmuDeltaOra.BackColor = System.Drawing.SystemColors.Window;
			this.nmuDeltaOra.Increment = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nmuDeltaOra.Location = new System.Drawing.Point(627, 84);
			this.nmuDeltaOra.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nmuDeltaOra.Minimum = new decimal(new int[] {
			10,
			0,
			0,
			-2147483648});
			this.nmuDeltaOra.Name = "nmuDeltaOra";
			this.nmuDeltaOra.Size = new System.Drawing.Size(79, 18);
			this.nmuDeltaOra.TabIndex = 6;
			this.nmuDeltaOra.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nmuDeltaOra.Value = new decimal(new int[] {
			0,
			0,
			0,
			0});
			// 
			// thmHtmlLabel3
			// 
			this.thmHtmlLabel3.BackColor = System.Drawing.Color.Transparent;
			this.thmHtmlLabel3.Location = new System.Drawing.Point(365, 83);
			this.thmHtmlLabel3.Name = "thmHtmlLabel3";
			this.thmHtmlLabel3.Size = new System.Drawing.Size(231, 20);
			this.thmHtmlLabel3.TabIndex = 5;
			this.thmHtmlLabel3.TabStop = false;
			this.thmHtmlLabel3.Text = "Differenza con l'orario del GPS";
			// 
			// cmbFormatHour
			// 
			this.cmbFormatHour.DropDownWidth = 147;
			this.cmbFormatHour.FontSize = 9F;
			this.cmbFormatHour.ItemHeight = 17;
			this.cmbFormatHour.Location = new System.Drawing.Point(190, 58);
			this.cmbFormatHour.Name = "cmbFormatHour";
			this.cmbFormatHour.Size = new System.Drawing.Size(147, 18);
			this.cmbFormatHour.TabIndex = 4;
			this.cmbFormatHour.Text = "H:mm";
			this.cmbFormatHour.UseDefaultHeight = true;
			this.cmbFormatHour.SelectedIndexChanged += new System.EventHandler(this.cmbFormatHour_SelectedIndexChanged);
			// 
			// thmHtmlLabel2
			// 
			this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
			this.thmHtmlLabel2.Location = new System.Drawing.Point(6, 58);
			this.thmHtmlLabel2.Name = "thmHtmlLabel2";
			this.thmHtmlLabel2.Size = new System.Drawing.Size(178, 20);
			this.thmHtmlLabel2.TabIndex = 3;
			this.thmHtmlLabel2.TabStop = false;
			this.thmHtmlLabel2.Text = "Formato della Ora";
			// 
			// cmbFormatDate
			// 
			this.cmbFormatDate.DropDownWidth = 147;
			this.cmbFormatDate.FontSize = 9F;
			this.cmbFormatDate.ItemHeight = 17;
			this.cmbFormatDate.Location = new System.Drawing.Point(190, 32);
			this.cmbFormatDate.Name = "cmbFormatDate";
			this.cmbFormatDate.Size = new System.Drawing.Size(147, 18);
			this.cmbFormatDate.TabIndex = 2;
			this.cmbFormatDate.Text = "yyyyMMdd";
			this.cmbFormatDate.UseDefaultHeight = true;
			this.cmbFormatDate.SelectedIndexChanged += new System.EventHandler(this.cmbFormatDate_SelectedIndexChanged);
			// 
			// thmHtmlLabel1
			// 
			this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
			this.thmHtmlLabel1.Location = new System.Drawing.Point(6, 32);
			this.thmHtmlLabel1.Name = "thmHtmlLabel1";
			this.thmHtmlLabel1.Size = new System.Drawing.Size(178, 20);
			this.thmHtmlLabel1.TabIndex = 1;
			this.thmHtmlLabel1.TabStop = false;
			this.thmHtmlLabel1.Text = "Formato della Data";
			// 
			// chkFirstRow
			// 
			this.chkFirstRow.BackColor = System.Drawing.Color.Transparent;
			this.chkFirstRow.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.chkFirstRow.Checked = true;
			this.chkFirstRow.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkFirstRow.Location = new System.Drawing.Point(365, 32);
			this.chkFirstRow.Name = "chkFirstRow";
			this.chkFirstRow.Size = new System.Drawing.Size(285, 18);
			this.chkFirstRow.TabIndex = 0;
			this.chkFirstRow.Text = "Prima riga intestazioni di colonne";
			this.chkFirstRow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.chkFirstRow.CheckedChanged += new System.EventHandler(this.chkFirstRow_CheckedChanged);
			// 
			// dlvLivelli
			// 
			this.dlvLivelli.AllColumns.Add(this.olvColumn1);
			this.dlvLivelli.AllColumns.Add(this.olvColumn2);
			this.dlvLivelli.AllColumns.Add(this.olvColumn3);
			this.dlvLivelli.AllowColumnReorder = true;
			this.dlvLivelli.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(234)))), ((int)(((byte)(236)))));
			this.dlvLivelli.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dlvLivelli.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
			this.dlvLivelli.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dlvLivelli.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.olvColumn1,
			this.olvColumn2,
			this.olvColumn3});
			this.dlvLivelli.Cursor = System.Windows.Forms.Cursors.Default;
			this.dlvLivelli.DataSourceHeader = null;
			this.dlvLivelli.FontSize = 11F;
			this.dlvLivelli.ForeColor = System.Drawing.Color.Black;
			this.dlvLivelli.FullRowSelect = true;
			this.dlvLivelli.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.dlvLivelli.HideSelection = false;
			this.dlvLivelli.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
			this.dlvLivelli.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.dlvLivelli.Location = new System.Drawing.Point(11, 177);
			this.dlvLivelli.Name = "dlvLivelli";
			this.dlvLivelli.ScrollPosition = 0;
			this.dlvLivelli.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.dlvLivelli.ShowGroups = false;
			this.dlvLivelli.ShowImagesOnSubItems = true;
			this.dlvLivelli.ShowItemToolTips = true;
			this.dlvLivelli.Size = new System.Drawing.Size(712, 269);
			this.dlvLivelli.TabIndex = 10;
			this.dlvLivelli.UseCompatibleStateImageBehavior = false;
			this.dlvLivelli.VirtualMode = true;
			// 
			// olvColumn1
			// 
			this.olvColumn1.AspectName = "Data";
			this.olvColumn1.AspectToStringFormat = "{0:dd/MM/yyyy}";
			this.olvColumn1.IsFilter = false;
			this.olvColumn1.Text = "Data";
			this.olvColumn1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.olvColumn1.Width = 200;
			// 
			// olvColumn2
			// 
			this.olvColumn2.AspectName = "Ora";
			this.olvColumn2.AspectToStringFormat = "{0:H:mm}";
			this.olvColumn2.IsFilter = false;
			this.olvColumn2.Text = "Ora";
			this.olvColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.olvColumn2.Width = 200;
			// 
			// olvColumn3
			// 
			this.olvColumn3.AspectName = "Valore";
			this.olvColumn3.AspectToStringFormat = "{0:N}";
			this.olvColumn3.IsFilter = false;
			this.olvColumn3.Text = "Valore Idrometrico";
			this.olvColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.olvColumn3.Width = 200;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Ok;
			this.btnOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
			this.btnOK.Location = new System.Drawing.Point(11, 452);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(149, 35);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "Esegui";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FormLivelloIdrometrico
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(732, 491);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dlvLivelli);
			this.Controls.Add(this.thmGroupPanel1);
			this.Controls.Add(this.thmPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLivelloIdrometrico";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "Livello Idrometrico";
			this.Text = "Livello Idrometrico";
			this.TextHtml = "Livello Idrometrico";
			this.thmPanel1.ResumeLayout(false);
			this.thmGroupPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nmuDeltaOra)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dlvLivelli)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// One parsed reading: Data holds only the date, Ora holds the date together with the time,
		/// and Valore the level value; any field that failed to parse keeps its default.
		/// </summary>
		class LivelloIdrometrico
		{
			DateTime _Data;
			public DateTime Data
			{
				get { return _Data; }
				set { _Data = value; }
			}

			DateTime _Ora;
			public DateTime Ora
			{
				get { return _Ora; }
				set { _Ora = value; }
			}

			double _Valore;
			public double Valore
			{
				get { return _Valore; }
				set { _Valore = value; }
			}
		}
	}
}
