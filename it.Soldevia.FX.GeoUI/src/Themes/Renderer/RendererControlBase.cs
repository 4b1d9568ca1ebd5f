/*
 * Lays out renderer editors as a column of rows. Each Add method builds one field holding the
 * current value and hands it to AddRow, which places a label and the field on the next row and
 * grows the height. Subclasses keep the returned fields and read them back later: colors from
 * BackColor, images and fonts from Tag, and enum choices through EnumValue. Rows appear in the
 * order of the Add calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls.Renderer;

namespace it.Soldevia.FX.Themes.Renderer
{
    /// <summary>
    /// Base dei controlli di modifica dei renderer: una riga (etichetta e campo) per proprietà.
    /// </summary>
    public class RendererControlBase : UserControl
    {
        /// <summary>
        /// Vertical step between rows in pixels; both the positions and the height derive from it.
        /// </summary>
        private const int RowHeight = 28;
        private int _rows = 0;

        public RendererControlBase()
        {
            // A height of 16 matches AddRow's formula 16 + _rows × 28 when there are no rows.
            this.Size = new Size(290, 16);
        }

        private void AddRow(string label, Control field)
        {
            Label lbl = new Label();
            lbl.Text = label;
            // The label sits 3 pixels below the field's top so the text lines up; for _rows 2 the
            // label is at y 67 and the field at y 64.
            lbl.Location = new Point(4, 11 + _rows * RowHeight);
            lbl.Size = new Size(120, 20);
            field.Location = new Point(128, 8 + _rows * RowHeight);
            field.Width = 150;
            field.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(lbl);
            this.Controls.Add(field);
            _rows++;
            // After three rows the height is 16 + 3 × 28 = 100.
            this.Height = 16 + _rows * RowHeight;
        }

        protected Button AddColor(string label, Color color)
        {
            // BackColor is the stored value: the dialog opens on it, and cancelling leaves it as
            // it is.
            Button b = new Button();
            b.FlatStyle = FlatStyle.Flat;
            b.BackColor = color;
            b.Click += delegate
            {
                using (ColorDialog dlg = new ColorDialog())
                {
                    dlg.Color = b.BackColor;
                    if (dlg.ShowDialog(this) == DialogResult.OK) b.BackColor = dlg.Color;
                }
            };
            AddRow(label, b);
            return b;
        }

        protected NumericUpDown AddNumber(string label, decimal value, decimal min, decimal max, int decimals)
        {
            NumericUpDown n = new NumericUpDown();
            n.DecimalPlaces = decimals;
            // Minimum and Maximum are set before Value, and the value is clamped, because
            // NumericUpDown rejects a Value out of range; for example, 150 with a maximum of 100
            // shows 100.
            n.Minimum = min;
            n.Maximum = max;
            n.Value = Math.Max(min, Math.Min(max, value));
            AddRow(label, n);
            return n;
        }

        protected CheckBox AddCheck(string label, bool value)
        {
            CheckBox c = new CheckBox();
            c.Checked = value;
            AddRow(label, c);
            return c;
        }

        protected TextBox AddText(string label, string value)
        {
            TextBox t = new TextBox();
            t.Text = value;
            AddRow(label, t);
            return t;
        }

        /// <summary>
        /// Lista dei valori di un enumerato, con i nomi resi da RendererTools.FormatValueEnum;
        /// per i valori con più nomi vale il primo dichiarato.
        /// </summary>
        protected ComboBox AddEnum(string label, Type enumType, object value)
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            // values[i] is the number of the i-th item; the list is kept in Tag so EnumValue can
            // map an index back to a number.
            List<int> values = new List<int>();
            foreach (FieldInfo f in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                int v = Convert.ToInt32(f.GetValue(null));
                if (values.Contains(v)) continue;
                values.Add(v);
                c.Items.Add(RendererTools.FormatValueEnum(f.Name));
            }
            c.Tag = values;
            // Matching is by number, so value may belong to another enum with the same numbers;
            // with no match, IndexOf gives -1 and nothing is selected.
            c.SelectedIndex = values.IndexOf(Convert.ToInt32(value));
            AddRow(label, c);
            return c;
        }

        /// <summary>
        /// Valore scelto nella lista, o current se nella lista non c'è una scelta.
        /// </summary>
        protected int EnumValue(ComboBox combo, object current)
        {
            if (combo.SelectedIndex < 0) return Convert.ToInt32(current);
            // With Tag [0, 1, 4], the third item returns 4.
            return ((List<int>)combo.Tag)[combo.SelectedIndex];
        }

        /// <summary>
        /// Pulsante che mostra l'immagine (in Tag) e ne carica un'altra da file.
        /// </summary>
        protected Button AddImage(string label, Image image)
        {
            Button b = new Button();
            b.BackgroundImageLayout = ImageLayout.Zoom;
            b.BackgroundImage = image;
            b.Tag = image;
            b.Height = 40;
            b.Click += delegate
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = "Immagini|*.png;*.bmp;*.jpg;*.gif;*.tif";
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    // The new bitmap replaces both the preview and Tag; cancelling keeps the
                    // previous image.
                    Bitmap img = new Bitmap(dlg.FileName);
                    b.BackgroundImage = img;
                    b.Tag = img;
                }
            };
            AddRow(label, b);
            // A second row is counted because the 40-pixel button is taller than one row, so the
            // next row starts below it.
            _rows++;
            this.Height = 16 + _rows * RowHeight;
            return b;
        }

        /// <summary>
        /// Pulsante che mostra il carattere (in Tag) e lo cambia con la finestra dei caratteri.
        /// </summary>
        protected Button AddFont(string label, Font font)
        {
            Button b = new Button();
            // Tag holds the Font; the button text shows its name and its size in points.
            b.Tag = font;
            b.Text = font.Name + " " + font.SizeInPoints;
            b.Click += delegate
            {
                using (FontDialog dlg = new FontDialog())
                {
                    dlg.Font = (Font)b.Tag;
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    b.Tag = dlg.Font;
                    b.Text = dlg.Font.Name + " " + dlg.Font.SizeInPoints;
                }
            };
            AddRow(label, b);
            return b;
        }
    }
}
