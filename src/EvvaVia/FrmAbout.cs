/*
 * About dialog built entirely in code: InitializeComponent creates and positions the labels, link,
 * picture and OK button, attaches the click handlers and fixes the window size. Clicking the form
 * background rewrites two labels, one with FrmMain.licensedto; OK closes the dialog; the link
 * launches the site's address.
 */
namespace EvvaVia {

  using System.Windows.Forms;
  using System;
  using System.Drawing;

  public class FrmAbout : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private PictureBox pictureBox1;
    private Label txtCompany;
    private Label txtProduct;
    private LinkLabel txtWebsite;
    private Label txtCopy;
    private Label Label1;
    private Button Button1;
    private Label Label2;
    private Label Label3;

    public FrmAbout() {

      //This call is required by the Windows Form Designer.
      InitializeComponent();
    }

    //Form overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
      // Components are only disposed on an explicit Dispose call, not during finalization.
      if (disposing)
      {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.txtCompany = new Label();
      this.txtProduct = new Label();
      this.txtWebsite = new System.Windows.Forms.LinkLabel();
      this.txtCopy = new Label();
      this.Label1 = new Label();
      this.Button1 = new Button();
      this.Label2 = new Label();
      this.Label3 = new Label();
      this.pictureBox1 = new PictureBox();
      (((System.ComponentModel.ISupportInitialize)(this.pictureBox1))).BeginInit();
      this.SuspendLayout();

       txtCompany.BorderStyle = BorderStyle.FixedSingle;
       txtCompany.Location = new Point(8, 8);
       txtCompany.Name = "txtCompany";
       txtCompany.Size = new Size(338, 23);
       txtCompany.TabIndex = 0;

       txtProduct.AutoSize = true;
       txtProduct.Location = new Point(8, 34);
       txtProduct.Name = "txtProduct";
       txtProduct.Size = new Size(232, 16);
       txtProduct.TabIndex = 1;
      txtProduct.Text = "Pigage v. ";

       txtWebsite.AutoSize = true;
       txtWebsite.Location = new Point(9, 76);
       txtWebsite.Name = "txtWebsite";
       txtWebsite.Size = new Size(232, 16);
       txtWebsite.TabIndex = 2;
       txtWebsite.TabStop = true;
       txtWebsite.Text = "http://www.estudionorte.example";

       txtCopy.AutoSize = true;
       txtCopy.Location = new Point(8, 88);
       txtCopy.Name = "txtCopy";
       txtCopy.Size = new Size(352, 184);
       txtCopy.TabIndex = 3;
       txtCopy.Text = "Esta aplicación es gratuita y puede distribuirse libremente." +
        "Es aconsejable informar a contacto@estudionorte.example antes de proceder a tal distribución.";

       Label1.BorderStyle = BorderStyle.FixedSingle;
       Label1.Location = new Point(8, 102);
       Label1.Name = "Label1";
       Label1.Size = new Size(232, 23);
       Label1.TabIndex = 4;

      Button1.Location = new Point(208, 328);
      Button1.Name = "Button1";
      Button1.Size = new Size(144, 32);
      Button1.TabIndex = 5;
      Button1.Text = "OK";
      Button1.UseVisualStyleBackColor = true;
      Button1.Click += new System.EventHandler(this.OK_Click);

      Label2.AutoSize = true;
      Label2.Location = new Point(9, 262);
      Label2.Name = "Label2";
      Label2.Size = new Size(352, 43);
      Label2.TabIndex = 6;
      Label2.Text = "Matrícula autorizada con número: ";

      Label3.AutoSize = true;
      Label3.Location = new Point(9, 216);
      Label3.Name = "Label3";
      Label3.Size = new Size(336, 48);
      Label3.TabIndex = 7;
      Label3.Text = "Aplicación preliminar, no similar a la versión comercial.";

      pictureBox1.Image = Properties.Resources.pigGif;
      pictureBox1.Location = new Point(10, 140);
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new Size(98, 116);
      pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
      pictureBox1.TabIndex = 0;
      pictureBox1.TabStop = false;

      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new Size(384, 365);
      Controls.Add(Label3);
      Controls.Add(Label2);
      Controls.Add(Button1);
      Controls.Add(Label1);
      Controls.Add(txtCopy);
      Controls.Add(txtWebsite);
      Controls.Add(txtProduct);
      Controls.Add(txtCompany);
      Controls.Add(pictureBox1);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "FrmAbout";
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Acerca de...";
      Click += new EventHandler(this.MyDialog_Click);
        txtWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Website_Clicked);

      (((System.ComponentModel.ISupportInitialize)(this.pictureBox1))).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
    /// <summary>
    /// Fires on clicks on the form surface itself, not on its child controls.
    /// </summary>
    void MyDialog_Click(object sender, EventArgs e)
    {
     txtCopy.Text = "Estudio Norte";
     Label3.Text = FrmMain.licensedto;
   }

   void OK_Click(object sender, EventArgs e) {
    //Close this dialog box
    Close();
  }

  void Website_Clicked(object sender, LinkLabelLinkClickedEventArgs e) {
    //Open the Web site.
    System.Diagnostics.Process.Start("http://www.estudionorte.example");
  }
}

}
