namespace DokumentLibrary
{
    partial class ImportRejestrVatInfo
    {
        private System.Windows.Forms.NumericUpDown numRok;
        private System.Windows.Forms.NumericUpDown numMiesiac;
        private System.Windows.Forms.NumericUpDown numPorcje;
        private System.Windows.Forms.CheckBox chkSaveEach;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;

        private void InitializeComponent()
        {
            this.numRok = new System.Windows.Forms.NumericUpDown { Name = "numRok", Minimum = 2000, Maximum = 2100, Location = new System.Drawing.Point(90, 12) };
            this.numMiesiac = new System.Windows.Forms.NumericUpDown { Name = "numMiesiac", Minimum = 1, Maximum = 12, Location = new System.Drawing.Point(90, 40) };
            this.numPorcje = new System.Windows.Forms.NumericUpDown { Name = "numPorcje", Maximum = 100000, Value = 100, Location = new System.Drawing.Point(90, 68) };
            this.chkSaveEach = new System.Windows.Forms.CheckBox { Name = "chkSaveEach", Text = "Nowa sesja po każdej porcji", AutoSize = true, Location = new System.Drawing.Point(12, 96) };
            this.btnOK = new System.Windows.Forms.Button { Name = "btnOK", Text = "Importuj", Location = new System.Drawing.Point(12, 126) };
            this.btnAnuluj = new System.Windows.Forms.Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = System.Windows.Forms.DialogResult.Cancel, Location = new System.Drawing.Point(130, 126) };
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Rok", Location = new System.Drawing.Point(12, 14), AutoSize = true });
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Miesiąc", Location = new System.Drawing.Point(12, 42), AutoSize = true });
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Porcja", Location = new System.Drawing.Point(12, 70), AutoSize = true });
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.numRok, this.numMiesiac, this.numPorcje, this.chkSaveEach, this.btnOK, this.btnAnuluj });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(230, 160);
            this.Text = "Import rejestrów VAT";
        }
    }
}
