using it.Soldevia.FX.Windows.Forms;
namespace it.Soldevia.FX.Windows.Forms {
  partial class ThmHtmlEdit {
    /// <summary> 
    /// Variabile di progettazione necessaria.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Pulire le risorse in uso.
    /// </summary>
    /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Codice generato da Progettazione componenti

    /// <summary> 
    /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
    /// il contenuto di questo metodo con l'editor di codice.
    /// </summary>
    private void InitializeComponent() {
      this.htmlEdit1 = new HtmlEdit();
      this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
      this.txtSize = new it.Soldevia.FX.Windows.Forms.ThmNumericUpDown();
      this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.cmdColor = new it.Soldevia.FX.Windows.Forms.ThmButton();
      this.cmdStrikeout = new it.Soldevia.FX.Windows.Forms.ThmButton();
      this.cmdUnderline = new it.Soldevia.FX.Windows.Forms.ThmButton();
      this.cmdItalic = new it.Soldevia.FX.Windows.Forms.ThmButton();
      this.cmdBold = new it.Soldevia.FX.Windows.Forms.ThmButton();
      this.colorDialog1 = new System.Windows.Forms.ColorDialog();
      this.mnuColor = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
      this.composiszioneColoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.soldeviaBlueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.soldeviaArancioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.biancoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.neroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rossoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rossoScuroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.azzurroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.blueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.blueScuroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bluToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.royalBluToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.verdeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.verdeScuroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.verdeChiaroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.gialloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.thmPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtSize)).BeginInit();
      this.mnuColor.SuspendLayout();
      this.SuspendLayout();
      // 
      // htmlEdit1
      // 
      this.htmlEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.htmlEdit1.BackColor = System.Drawing.Color.Transparent;
      this.htmlEdit1.ForeColor = System.Drawing.Color.Black;
      this.htmlEdit1.Location = new System.Drawing.Point(0, 42);
      this.htmlEdit1.Name = "htmlEdit1";
      this.htmlEdit1.Size = new System.Drawing.Size(310, 173);
      this.htmlEdit1.TabIndex = 0;
      this.htmlEdit1.TabStop = false;
      this.htmlEdit1.Text = "<font face=\"Bitstream Vera Sans\" color=\"#000000\" style=\"font-size: 10pt\">htmlEdit" +
          "1</font>";
      this.htmlEdit1.Validated += new System.EventHandler(this.htmlEdit1_Validated);
      // 
      // thmPanel1
      // 
      this.thmPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
      this.thmPanel1.Controls.Add(this.txtSize);
      this.thmPanel1.Controls.Add(this.thmHtmlLabel1);
      this.thmPanel1.Controls.Add(this.cmdColor);
      this.thmPanel1.Controls.Add(this.cmdStrikeout);
      this.thmPanel1.Controls.Add(this.cmdUnderline);
      this.thmPanel1.Controls.Add(this.cmdItalic);
      this.thmPanel1.Controls.Add(this.cmdBold);
      this.thmPanel1.Location = new System.Drawing.Point(0, 0);
      this.thmPanel1.Name = "thmPanel1";
      this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
      this.thmPanel1.Size = new System.Drawing.Size(310, 40);
      this.thmPanel1.TabIndex = 1;
      this.thmPanel1.Text = "thmPanel1";
      // 
      // txtSize
      // 
      this.txtSize.BackColor = System.Drawing.SystemColors.Window;
      this.txtSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.txtSize.Location = new System.Drawing.Point(252, 11);
      this.txtSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
      this.txtSize.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            65536});
      this.txtSize.Name = "txtSize";
      this.txtSize.Size = new System.Drawing.Size(44, 20);
      this.txtSize.TabIndex = 5;
      this.txtSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.txtSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.txtSize.ValueChanged += new System.EventHandler(this.txtSize_ValueChanged);
      // 
      // thmHtmlLabel1
      // 
      this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
      this.thmHtmlLabel1.Location = new System.Drawing.Point(194, 11);
      this.thmHtmlLabel1.Name = "thmHtmlLabel1";
      this.thmHtmlLabel1.ShowHTML = true;
      this.thmHtmlLabel1.Size = new System.Drawing.Size(56, 20);
      this.thmHtmlLabel1.TabIndex = 6;
      this.thmHtmlLabel1.TabStop = false;
      this.thmHtmlLabel1.Text = "<font color=\"#000000\" style=\"font-size: 10pt\"><b>Altezza</b></font>";
      // 
      // cmdColor
      // 
      this.cmdColor.BackColor = System.Drawing.Color.Transparent;
      this.cmdColor.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdColor.Image = global::it.Soldevia.FX.Windows.Properties.Resources.text_color_24;
      this.cmdColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdColor.Location = new System.Drawing.Point(156, 4);
      this.cmdColor.Name = "cmdColor";
      this.cmdColor.Size = new System.Drawing.Size(32, 32);
      this.cmdColor.TabIndex = 4;
      this.cmdColor.UseVisualStyleBackColor = true;
      this.cmdColor.Click += new System.EventHandler(this.cmdColor_Click);
      // 
      // cmdStrikeout
      // 
      this.cmdStrikeout.BackColor = System.Drawing.Color.Transparent;
      this.cmdStrikeout.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdStrikeout.Image = global::it.Soldevia.FX.Windows.Properties.Resources.text_strikethrough_24;
      this.cmdStrikeout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdStrikeout.Location = new System.Drawing.Point(118, 4);
      this.cmdStrikeout.Name = "cmdStrikeout";
      this.cmdStrikeout.Size = new System.Drawing.Size(32, 32);
      this.cmdStrikeout.TabIndex = 3;
      this.cmdStrikeout.UseVisualStyleBackColor = true;
      this.cmdStrikeout.Click += new System.EventHandler(this.cmdStrikeout_Click);
      // 
      // cmdUnderline
      // 
      this.cmdUnderline.BackColor = System.Drawing.Color.Transparent;
      this.cmdUnderline.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdUnderline.Image = global::it.Soldevia.FX.Windows.Properties.Resources.text_underline_24;
      this.cmdUnderline.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdUnderline.Location = new System.Drawing.Point(80, 4);
      this.cmdUnderline.Name = "cmdUnderline";
      this.cmdUnderline.Size = new System.Drawing.Size(32, 32);
      this.cmdUnderline.TabIndex = 2;
      this.cmdUnderline.UseVisualStyleBackColor = true;
      this.cmdUnderline.Click += new System.EventHandler(this.cmdUnderline_Click);
      // 
      // cmdItalic
      // 
      this.cmdItalic.BackColor = System.Drawing.Color.Transparent;
      this.cmdItalic.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdItalic.Image = global::it.Soldevia.FX.Windows.Properties.Resources.text_italic_24;
      this.cmdItalic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdItalic.Location = new System.Drawing.Point(42, 4);
      this.cmdItalic.Name = "cmdItalic";
      this.cmdItalic.Size = new System.Drawing.Size(32, 32);
      this.cmdItalic.TabIndex = 1;
      this.cmdItalic.UseVisualStyleBackColor = true;
      this.cmdItalic.Click += new System.EventHandler(this.cmdItalic_Click);
      // 
      // cmdBold
      // 
      this.cmdBold.BackColor = System.Drawing.Color.Transparent;
      this.cmdBold.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdBold.Image = global::it.Soldevia.FX.Windows.Properties.Resources.text_bold_24;
      this.cmdBold.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdBold.Location = new System.Drawing.Point(4, 4);
      this.cmdBold.Name = "cmdBold";
      this.cmdBold.Size = new System.Drawing.Size(32, 32);
      this.cmdBold.TabIndex = 0;
      this.cmdBold.UseVisualStyleBackColor = true;
      this.cmdBold.Click += new System.EventHandler(this.cmdBold_Click);
      // 
      // mnuColor
      // 
      this.mnuColor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.composiszioneColoreToolStripMenuItem,
            this.toolStripMenuItem1,
            this.soldeviaBlueToolStripMenuItem,
            this.soldeviaArancioneToolStripMenuItem,
            this.biancoToolStripMenuItem,
            this.neroToolStripMenuItem,
            this.rossoToolStripMenuItem,
            this.rossoScuroToolStripMenuItem,
            this.azzurroToolStripMenuItem,
            this.blueToolStripMenuItem,
            this.blueScuroToolStripMenuItem,
            this.bluToolStripMenuItem,
            this.royalBluToolStripMenuItem,
            this.verdeToolStripMenuItem,
            this.verdeScuroToolStripMenuItem,
            this.verdeChiaroToolStripMenuItem,
            this.gialloToolStripMenuItem});
      this.mnuColor.Name = "mnuColor";
      this.mnuColor.ShowImageMargin = false;
      this.mnuColor.Size = new System.Drawing.Size(152, 362);
      this.mnuColor.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Parent;
      this.mnuColor.UserThemeElementName = null;
      // 
      // composiszioneColoreToolStripMenuItem
      // 
      this.composiszioneColoreToolStripMenuItem.Name = "composiszioneColoreToolStripMenuItem";
      this.composiszioneColoreToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.composiszioneColoreToolStripMenuItem.Text = "Altri Colori ...";
      this.composiszioneColoreToolStripMenuItem.Click += new System.EventHandler(this.composiszioneColoreToolStripMenuItem_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 6);
      // 
      // soldeviaBlueToolStripMenuItem
      // 
      this.soldeviaBlueToolStripMenuItem.Name = "soldeviaBlueToolStripMenuItem";
      this.soldeviaBlueToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.soldeviaBlueToolStripMenuItem.Tag = "#1F376F";
      this.soldeviaBlueToolStripMenuItem.Text = "Soldevia Blu";
      this.soldeviaBlueToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // soldeviaArancioneToolStripMenuItem
      // 
      this.soldeviaArancioneToolStripMenuItem.Name = "soldeviaArancioneToolStripMenuItem";
      this.soldeviaArancioneToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.soldeviaArancioneToolStripMenuItem.Tag = "#FF8C00";
      this.soldeviaArancioneToolStripMenuItem.Text = "Soldevia Arancione";
      this.soldeviaArancioneToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // biancoToolStripMenuItem
      // 
      this.biancoToolStripMenuItem.Name = "biancoToolStripMenuItem";
      this.biancoToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.biancoToolStripMenuItem.Tag = "White";
      this.biancoToolStripMenuItem.Text = "Bianco";
      this.biancoToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // neroToolStripMenuItem
      // 
      this.neroToolStripMenuItem.Name = "neroToolStripMenuItem";
      this.neroToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.neroToolStripMenuItem.Tag = "Black";
      this.neroToolStripMenuItem.Text = "Nero";
      this.neroToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // rossoToolStripMenuItem
      // 
      this.rossoToolStripMenuItem.Name = "rossoToolStripMenuItem";
      this.rossoToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.rossoToolStripMenuItem.Tag = "Red";
      this.rossoToolStripMenuItem.Text = "Rosso";
      this.rossoToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // rossoScuroToolStripMenuItem
      // 
      this.rossoScuroToolStripMenuItem.Name = "rossoScuroToolStripMenuItem";
      this.rossoScuroToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.rossoScuroToolStripMenuItem.Tag = "DarkRed";
      this.rossoScuroToolStripMenuItem.Text = "Rosso Scuro";
      this.rossoScuroToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // azzurroToolStripMenuItem
      // 
      this.azzurroToolStripMenuItem.Name = "azzurroToolStripMenuItem";
      this.azzurroToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.azzurroToolStripMenuItem.Tag = "Cyan";
      this.azzurroToolStripMenuItem.Text = "Azzurro";
      this.azzurroToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // blueToolStripMenuItem
      // 
      this.blueToolStripMenuItem.Name = "blueToolStripMenuItem";
      this.blueToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.blueToolStripMenuItem.Tag = "Blue";
      this.blueToolStripMenuItem.Text = "Blu";
      this.blueToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // blueScuroToolStripMenuItem
      // 
      this.blueScuroToolStripMenuItem.Name = "blueScuroToolStripMenuItem";
      this.blueScuroToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.blueScuroToolStripMenuItem.Tag = "DarkBlue";
      this.blueScuroToolStripMenuItem.Text = "Blu Scuro";
      this.blueScuroToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // bluToolStripMenuItem
      // 
      this.bluToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
      this.bluToolStripMenuItem.Name = "bluToolStripMenuItem";
      this.bluToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.bluToolStripMenuItem.Tag = "LightSteelBlue";
      this.bluToolStripMenuItem.Text = "Blu Chiaro";
      this.bluToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // royalBluToolStripMenuItem
      // 
      this.royalBluToolStripMenuItem.Name = "royalBluToolStripMenuItem";
      this.royalBluToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.royalBluToolStripMenuItem.Tag = "RoyalBlue";
      this.royalBluToolStripMenuItem.Text = "Royal Blu";
      this.royalBluToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // verdeToolStripMenuItem
      // 
      this.verdeToolStripMenuItem.Name = "verdeToolStripMenuItem";
      this.verdeToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.verdeToolStripMenuItem.Tag = "Green";
      this.verdeToolStripMenuItem.Text = "Verde";
      this.verdeToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // verdeScuroToolStripMenuItem
      // 
      this.verdeScuroToolStripMenuItem.Name = "verdeScuroToolStripMenuItem";
      this.verdeScuroToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.verdeScuroToolStripMenuItem.Tag = "DarkGreen";
      this.verdeScuroToolStripMenuItem.Text = "Verde Scuro";
      this.verdeScuroToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // verdeChiaroToolStripMenuItem
      // 
      this.verdeChiaroToolStripMenuItem.Name = "verdeChiaroToolStripMenuItem";
      this.verdeChiaroToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.verdeChiaroToolStripMenuItem.Tag = "LightGreen";
      this.verdeChiaroToolStripMenuItem.Text = "Verde Chiaro";
      this.verdeChiaroToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // gialloToolStripMenuItem
      // 
      this.gialloToolStripMenuItem.Name = "gialloToolStripMenuItem";
      this.gialloToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
      this.gialloToolStripMenuItem.Tag = "Yellow";
      this.gialloToolStripMenuItem.Text = "Giallo";
      this.gialloToolStripMenuItem.Click += new System.EventHandler(this.ColoreToolStripMenuItem_Click);
      // 
      // ThmHtmlEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.thmPanel1);
      this.Controls.Add(this.htmlEdit1);
      this.MinimumSize = new System.Drawing.Size(310, 218);
      this.Name = "ThmHtmlEdit";
      this.Size = new System.Drawing.Size(310, 218);
      this.thmPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtSize)).EndInit();
      this.mnuColor.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private HtmlEdit htmlEdit1;
    private System.Windows.Forms.ColorDialog colorDialog1;
    private ThmNumericUpDown txtSize;
    private System.Windows.Forms.ToolStripMenuItem composiszioneColoreToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private ThmPanel thmPanel1;
    private ThmButton cmdBold;
    private ThmButton cmdUnderline;
    private ThmButton cmdItalic;
    private ThmButton cmdStrikeout;
    private ThmHtmlLabel thmHtmlLabel1;
    private ThmButton cmdColor;
    private System.Windows.Forms.ToolStripMenuItem soldeviaBlueToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem soldeviaArancioneToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem biancoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem neroToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem rossoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem rossoScuroToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem azzurroToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem blueToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem blueScuroToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem bluToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem verdeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem verdeScuroToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem verdeChiaroToolStripMenuItem;
    private ThmContextMenuStrip mnuColor;
    private System.Windows.Forms.ToolStripMenuItem gialloToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem royalBluToolStripMenuItem;
  }
}
