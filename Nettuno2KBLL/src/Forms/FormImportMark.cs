/*
 * Loads a semicolon-separated text file, lets the user pick which columns hold the name, X and Y
 * values and which coordinate system they are in, and previews the resulting marks in a list. The
 * caller constructs the form and then calls LoadFile, which reads the rows and fills the three
 * column pickers. Each change of picker, header checkbox or coordinate system rebuilds the preview
 * from the stored rows through ParseFileCSV. The Importa button adds every mark that got a point
 * to the current project, saves the project and refreshes the map view.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using it.Soldevia.FX.TORRITRA;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Utils;

using Nettuno2KBLL;
using Nettuno2KBLL.Language;
using Nettuno2K.Data;

namespace Nettuno2KBLL.Forms
{
    public partial class FormImportMark : ThmForm
    {
        /// <summary>
        /// Filled once by LoadFile; every preview rebuild reads from these rows, not from the file.
        /// </summary>
        List<string[]> mFileCSV;       // Righe del file CSV
        /// <summary>
        /// Rebuilt from scratch on each preview and read by cmdOK_Click, so only the last preview
        /// is what gets imported.
        /// </summary>
        List<Mark> _Marks;              // Lista delle segnalazioni
        /// <summary>
        /// Stays null until the user picks a system from the menu; while null, coordinates are used
        /// as read.
        /// </summary>
        CoordinateSystem mSelectCoordinate;

        public FormImportMark()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it replaces the Italian texts the
            // designer put on controls that only exist from then on.
            InitLanguage();
        }

        // Sistema lingua strings 
        private void InitLanguage()
        {
            this.Text = LanguageStrings.FormImportMark_Text;
            this.TextHtml = LanguageStrings.FormImportMark_Text;
            thmGroupPanel1.Text = LanguageStrings.FormImportMark_thmGroupPanel;
            thmHtmlLabel1.Text = LanguageStrings.FormImportMark_thmHtmlLabel1;
            thmHtmlLabel2.Text = LanguageStrings.FormImportMark_thmHtmlLabel2;
            thmHtmlLabel3.Text = LanguageStrings.FormImportMark_thmHtmlLabel3;
            thmHtmlLabel4.Text = LanguageStrings.FormImportMark_thmHtmlLabel4;
            cmdOK.Text = LanguageStrings.FormImportMark_cmdOk;
            chkFirstRow.Text = LanguageStrings.FormImportMark_chkFirstRow;
            olvColumn1.Text = LanguageStrings.FormImportMark_ovlColumn1;
            olvColumn2.Text = LanguageStrings.FormImportMark_ovlColumn2;
            olvColumn3.Text = LanguageStrings.FormImportMark_ovlColumn3;
        }

        public void LoadFile(string fileName)
        {
            mFileCSV = ReadCSV(fileName);
            LoadFieldsName();
        }

        private void LoadFieldsName()
        {
            // With no rows there are no column names to show, so the pickers stay empty.
            if (mFileCSV == null || mFileCSV.Count == 0) return;

            //Carico le combo con i campi
            string lCampo;
            int i;



            // Both branches take their column count from the first row only; later rows with more
            // fields get no picker entry for the extra fields.
            if (chkFirstRow.Checked)
            {
                foreach (string col in mFileCSV[0])
                {
                    lCampo = col;
                    cmbLatitudine.Items.Add(lCampo);
                    cmbLongitudine.Items.Add(lCampo);
                    cmbNome.Items.Add(lCampo);
                }
            }
            else
            {
                // Without a header row the columns get numbered labels from 1, so "Campo 1" sits
                // at picker index 0 and matches field 0 of each row.
                i = 1;
                foreach (string col in mFileCSV[0])
                {
                    lCampo = col;
                    cmbLatitudine.Items.Add("Campo " + i.ToString());
                    cmbLongitudine.Items.Add("Campo " + i.ToString());
                    cmbNome.Items.Add("Campo " + i.ToString());
                    i += 1;

                }

            }


        }

        /// <summary>
        /// Legge da file le righe e carica la lista in memoria.
        /// </summary>
        private List<string[]> ReadCSV(string path)
        {
            List<string[]> lList = new List<string[]>();

            try
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Lines without a semicolon are dropped, so blank lines and single-field
                        // lines never reach the preview.
                        if (line.Contains(";"))
                        {
                            string[] lLine = line.Split(';');
                            lList.Add(lLine); //Preparo la lista da visualizzare
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On a read error the message is shown and the rows read so far are still
                // returned.
                MessageBox.Show(ex.Message);
            }

            return lList;
        }

        private void ParseFileCSV()
        {
            dlvMarks.ClearObjects();
            // The list is cleared first, so a missing file leaves an empty preview.
            if (mFileCSV == null) return;
        
            Cursor.Current = Cursors.WaitCursor;


            _Marks = new List<Mark>();

            //Separatore decimale dei numeri nel file
            System.Globalization.NumberFormatInfo lNFI = new System.Globalization.NumberFormatInfo();
            // Numbers are parsed with a comma as decimal separator: the field "12,5" becomes 12.5.
            lNFI.NumberDecimalSeparator = ",";


            int i = 0;
            //Campi da leggere dal file
            int lCampoNome = cmbNome.SelectedIndex;
            int lCampoLng = cmbLongitudine.SelectedIndex;
            // An index is -1 while its picker has no selection; the matching lookup then throws,
            // is caught below, and leaves that value unset.
            int lCampoLat = cmbLatitudine.SelectedIndex;

            //Trasformazione
            it.Soldevia.FX.Geo.CoordinateSystems.Transformations.ICoordinateTransformation lCoordTrasfFrom = null;
            // A transformation is built only when the chosen system's authority code differs from
            // the project's; the same code means points are kept unchanged.
            if (mSelectCoordinate != null && mSelectCoordinate.SRID.AuthorityCode != Main.CurrentProject.CoordinateSystem.SRID.AuthorityCode)
            {
                it.Soldevia.FX.Geo.CoordinateSystems.Transformations.CoordinateTransformationFactory lFactory = new it.Soldevia.FX.Geo.CoordinateSystems.Transformations.CoordinateTransformationFactory();
                lCoordTrasfFrom = lFactory.CreateFromCoordinateSystems(mSelectCoordinate.SRID, Main.CurrentProject.CoordinateSystem.SRID);
            }

         
            foreach (string[] lRow in mFileCSV)
            {
                // Only the first row is skipped, and only while the header box is ticked.
                if (chkFirstRow.Checked && i == 0)
                {
       
                    //Prima riga
                    i += 1;
                }
                else
                { //Per ogni riga del file creo il mark
                    Mark lMark = new Mark();

                    double x = double.NaN, y = double.NaN;

                    try
                    {
                        // Each field is read in its own try so a missing or bad field spoils only
                        // that value; e.g. row "Pozzo;12,5;abc" with pickers 0,1,2 gives Note
                        // "Pozzo", x 12.5, y NaN.
                        lMark.Note = lRow[lCampoNome].Trim();
                    }
                    catch { }
                    try
                    {
                        x = Convert.ToDouble(lRow[lCampoLng], lNFI);
                    }
                    catch { }
                    try
                    {
                        y = Convert.ToDouble(lRow[lCampoLat], lNFI);
                    }
                    catch { }

                    // double.Equals treats NaN as equal to NaN, so this catches any coordinate
                    // that failed to parse; such marks keep a null Shape but still appear in the
                    // preview.
                    if (x.Equals(double.NaN) || y.Equals(double.NaN))
                        lMark.Shape = null;
                    else
                    {
                        //Trasformazione CS?
                        if (lCoordTrasfFrom != null)
                        {
                            // The point is passed as an [x, y] array and the transformed result is
                            // read back in the same order.
                            double[] lNewPoints = lCoordTrasfFrom.MathTransform.Transform(new double[] {x, y});
                            lMark.Shape = new it.Soldevia.FX.Geo.Geometries.GeoPoint(lNewPoints[0], lNewPoints[1]);
                        }
                        else
                            lMark.Shape = new it.Soldevia.FX.Geo.Geometries.GeoPoint(x, y);
                    }

                    _Marks.Add(lMark);


                }

                
            }

            dlvMarks.SetObjects(_Marks);
            Cursor.Current = Cursors.Default;
        }


        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Nothing to import until a preview has produced at least one mark.
            if (_Marks == null || _Marks.Count == 0) return;

            this.DialogResult = DialogResult.OK;


            foreach (Mark lMark in _Marks)
            {
                // Marks whose coordinates could not be read are left out of the import.
                if (lMark.Shape == null) continue;

                lMark.Id = IdGenerator.GenerateString32();
                // The number is asked of the project for each mark in turn, after the previous
                // mark has been added.
                lMark.Number = Main.CurrentProject.GetMaxMarkNumber();

                Main.CurrentProject.AddMark(lMark);
            }


            //Salvo su file XML progetto
            Main.CurrentProject.SaveXML();

            RendererN2KObjects.GeoController.RefreshView();

            // Both branches close the form; DialogResult was already set to OK above for a modal
            // caller.
            if (this.Modal) this.Close();
            else
            { this.Close(); }
        }


        private void cmdSelectCoordinateSystem_Click(object sender, EventArgs e)
        {
            //Carico i Sistemi i riferimento disponibili
            if (this.cmsCoordinateSystem.Items.Count == 0)
            {
                foreach (CoordinateSystem lCS in DataManager.CoordinateSystems)
                {
                    ToolStripMenuItem lItem = new ToolStripMenuItem();
                    lItem.Font = new Font("Tahoma", 10f, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
                    lItem.Text = lCS.LabelEntity;
                    lItem.Tag = lCS;
                    lItem.Click += new EventHandler(cmsCoordinateSystemItem_Click);
                    this.cmsCoordinateSystem.Items.Add(lItem);
                }
            }

            // The menu opens against the button's right edge, level with its top.
            this.cmsCoordinateSystem.Show(this.cmdSelectCoordinateSystem, new Point(this.cmdSelectCoordinateSystem.Width, 0));
        }

        private void cmsCoordinateSystemItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // The chosen system travels in the item's Tag, set when the menu was built.
                this.mSelectCoordinate = (CoordinateSystem)((ToolStripMenuItem)sender).Tag;
                lblCoordinateSystem.Text = mSelectCoordinate.LabelEntity;
                // Rebuilds the preview so the new transformation applies to every row.
                ParseFileCSV();
            }
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ParseFileCSV();
        }

        private void chkFirstRow_CheckedChanged(object sender, EventArgs e)
        {
            // The pickers keep their current labels; only the preview is rebuilt, now with or
            // without the first row.
            ParseFileCSV();
        }
    }
}
