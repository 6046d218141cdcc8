namespace DokumentLibrary
{
    partial class PowtornyImportPytanieForm
    {
        private System.Windows.Forms.Label lblNumer;
        private System.Windows.Forms.CheckBox chkZapamietaj;
        private System.Windows.Forms.Button btnZastap;
        private System.Windows.Forms.Button btnPomin;

        private void InitializeComponent()
        {
            this.lblNumer = new System.Windows.Forms.Label { Name = "lblNumer", AutoSize = true, Location = new System.Drawing.Point(12, 12) };
            this.chkZapamietaj = new System.Windows.Forms.CheckBox { Name = "chkZapamietaj", Text = "Zapamiętaj decyzję dla pozostałych", AutoSize = true, Location = new System.Drawing.Point(12, 40) };
            this.btnZastap = new System.Windows.Forms.Button { Name = "btnZastap", Text = "Zastąp", Location = new System.Drawing.Point(12, 70) };
            this.btnPomin = new System.Windows.Forms.Button { Name = "btnPomin", Text = "Pomiń", Location = new System.Drawing.Point(130, 70) };
            this.btnZastap.Click += new System.EventHandler(this.btnZastap_Click);
            this.btnPomin.Click += new System.EventHandler(this.btnPomin_Click);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblNumer, this.chkZapamietaj, this.btnZastap, this.btnPomin });
            this.AcceptButton = this.btnZastap;
            this.CancelButton = this.btnPomin;
            this.ClientSize = new System.Drawing.Size(320, 105);
            this.Text = "Powtórny import";
        }
    }
}
