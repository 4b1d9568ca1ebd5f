/*
 * Applies formatting from a toolbar of buttons, a size box and a color menu to the selected text
 * of the inner HTML editor, whose markup is exposed as this control's Text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX.Utils.Drawing.Html;


namespace it.Soldevia.FX.Windows.Forms
{
  [System.ComponentModel.ToolboxItem(true)]
  public partial class ThmHtmlEdit : UserControl
  {

    #region COSTRUTTORE

    public ThmHtmlEdit()
    { InitializeComponent(); }

    #endregion

    /// <summary>
    /// Forwards to the inner editor, so the value is HTML markup rather than plain text.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]    
    [System.ComponentModel.Category("Appearance")]
    public override string Text
    {
      get { return htmlEdit1.Text; }
      set { htmlEdit1.Text = value; }
    }

    /// <summary>
    /// Pushes Text to the data source, for bindings on the Text property only.
    /// </summary>
    private void UpdateBinding()
    {
      foreach (System.Windows.Forms.Binding b in this.DataBindings)    
        if (b.PropertyName == "Text") b.WriteValue();
    }

    private void cmdBold_Click(object sender, EventArgs e)
    { htmlEdit1.SetSelectedText_Bold(); }

    private void cmdItalic_Click(object sender, EventArgs e)
    { htmlEdit1.SetSelectedText_Italic(); }

    private void cmdUnderline_Click(object sender, EventArgs e)
    { htmlEdit1.SetSelectedText_Underline();}

    private void cmdStrikeout_Click(object sender, EventArgs e)
    { htmlEdit1.SetSelectedText_Strikeout(); }

    private void cmdColor_Click(object sender, EventArgs e)
    {
      // Offset by the button height so the menu opens just below the button.
      Point posi = new Point(0, cmdColor.Height);
      mnuColor.Show(cmdColor, posi);
    }

    /// <summary>
    /// The box allows 6.0 to 100.0; the decimal value is converted to float for the editor.
    /// </summary>
    private void txtSize_ValueChanged(object sender, EventArgs e)
    { htmlEdit1.SetSelectedText_Size(Convert.ToSingle(txtSize.Value)); }

    private void composiszioneColoreToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Preset to the selection's current color; cancelling the dialog leaves the selection
      // unchanged.
      colorDialog1.Color = htmlEdit1.GetSelectedColor();
      if (colorDialog1.ShowDialog() == DialogResult.OK)
      {
        htmlEdit1.SetSelectedText_Color(colorDialog1.Color); 
      }
    }

    private void ColoreToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Tag holds a color name or a hex code such as "#FF8C00".
      Color col = CssValue.GetActualColor(((ToolStripMenuItem)sender).Tag.ToString());
      htmlEdit1.SetSelectedText_Color(col);
    }

    private void htmlEdit1_Validated(object sender, EventArgs e)
    { 
    }

  }
}
