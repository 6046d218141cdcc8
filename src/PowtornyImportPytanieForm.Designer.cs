using System;
using System.Drawing;
using System.Windows.Forms;

namespace DokumentLibrary
{
    partial class PowtornyImportPytanieForm
    {
        private Label lblNumer;
        private CheckBox chkZapamietaj;
        private Button btnZastap;
        private Button btnPomin;

        private void InitializeComponent()
        {
            this.lblNumer = new Label { Name = "lblNumer", AutoSize = true, Location = new Point(12, 12) };
            this.chkZapamietaj = new CheckBox { Name = "chkZapamietaj", Text = "Zapamiętaj decyzję dla pozostałych", AutoSize = true, Location = new Point(12, 40) };
            this.btnZastap = new Button { Name = "btnZastap", Text = "Zastąp", Location = new Point(12, 70) };
            this.btnPomin = new Button { Name = "btnPomin", Text = "Pomiń", Location = new Point(130, 70) };
            this.btnZastap.Click += new EventHandler(this.btnZastap_Click);
            this.btnPomin.Click += new EventHandler(this.btnPomin_Click);
            this.Controls.AddRange(new Control[] { this.lblNumer, this.chkZapamietaj, this.btnZastap, this.btnPomin });
            this.AcceptButton = this.btnZastap;
            this.CancelButton = this.btnPomin;
            this.ClientSize = new Size(320, 105);
            this.Text = "Powtórny import";
        }
    }
}
