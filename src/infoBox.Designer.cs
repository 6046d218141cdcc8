namespace DokumentLibrary
{
    partial class infoBox
    {
        private System.Windows.Forms.Label lblIle;
        private System.Windows.Forms.Label lblSesja;
        private System.Windows.Forms.DataGridView gridDekrety;
        private System.Windows.Forms.DataGridView gridKategorie;
        private System.Windows.Forms.DataGridView gridRejestry;
        private System.Windows.Forms.ComboBox cbRodzaj;
        private System.Windows.Forms.ComboBox cbRejestr;
        private System.Windows.Forms.DateTimePicker dtOd;
        private System.Windows.Forms.DateTimePicker dtDo;
        private System.Windows.Forms.NumericUpDown numPaczka;
        private System.Windows.Forms.CheckBox chkSesja;
        private System.Windows.Forms.CheckBox chkAgreguj;
        private System.Windows.Forms.CheckBox chkRozliczaj;
        private System.Windows.Forms.Button btnImportuj;
        private System.Windows.Forms.Button btnAnuluj;

        private void InitializeComponent()
        {
            this.lblIle = new System.Windows.Forms.Label { Name = "lblIle", AutoSize = true, Location = new System.Drawing.Point(12, 12) };
            this.lblSesja = new System.Windows.Forms.Label { Name = "lblSesja", AutoSize = true, Location = new System.Drawing.Point(300, 12) };
            this.gridDekrety = new System.Windows.Forms.DataGridView { Name = "gridDekrety", ReadOnly = true, Location = new System.Drawing.Point(12, 36), Size = new System.Drawing.Size(600, 200) };
            this.gridKategorie = new System.Windows.Forms.DataGridView { Name = "gridKategorie", ReadOnly = true, Location = new System.Drawing.Point(12, 244), Size = new System.Drawing.Size(296, 120) };
            this.gridRejestry = new System.Windows.Forms.DataGridView { Name = "gridRejestry", ReadOnly = true, Location = new System.Drawing.Point(316, 244), Size = new System.Drawing.Size(296, 120) };
            this.cbRodzaj = new System.Windows.Forms.ComboBox { Name = "cbRodzaj", DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(90, 372) };
            this.cbRejestr = new System.Windows.Forms.ComboBox { Name = "cbRejestr", DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(400, 372) };
            this.dtOd = new System.Windows.Forms.DateTimePicker { Name = "dtOd", Location = new System.Drawing.Point(90, 400) };
            this.dtDo = new System.Windows.Forms.DateTimePicker { Name = "dtDo", Location = new System.Drawing.Point(400, 400) };
            this.numPaczka = new System.Windows.Forms.NumericUpDown { Name = "numPaczka", Maximum = 100000, Value = 100, Location = new System.Drawing.Point(90, 428) };
            this.chkSesja = new System.Windows.Forms.CheckBox { Name = "chkSesja", Text = "Nowa sesja po każdej paczce", AutoSize = true, Location = new System.Drawing.Point(316, 428) };
            this.chkAgreguj = new System.Windows.Forms.CheckBox { Name = "chkAgreguj", Text = "Agreguj", AutoSize = true, Location = new System.Drawing.Point(12, 456) };
            this.chkRozliczaj = new System.Windows.Forms.CheckBox { Name = "chkRozliczaj", Text = "Rozliczaj", AutoSize = true, Location = new System.Drawing.Point(316, 456) };
            this.btnImportuj = new System.Windows.Forms.Button { Name = "btnImportuj", Text = "Importuj", DialogResult = System.Windows.Forms.DialogResult.OK, Location = new System.Drawing.Point(12, 486) };
            this.btnAnuluj = new System.Windows.Forms.Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = System.Windows.Forms.DialogResult.Cancel, Location = new System.Drawing.Point(316, 486) };
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Rodzaj", Location = new System.Drawing.Point(12, 375), AutoSize = true });
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Dziennik", Location = new System.Drawing.Point(316, 375), AutoSize = true });
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Data od", Location = new System.Drawing.Point(12, 403), AutoSize = true });
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Data do", Location = new System.Drawing.Point(316, 403), AutoSize = true });
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Paczka", Location = new System.Drawing.Point(12, 431), AutoSize = true });
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblIle, this.lblSesja, this.gridDekrety, this.gridKategorie, this.gridRejestry, this.cbRodzaj, this.cbRejestr,
                this.dtOd, this.dtDo, this.numPaczka, this.chkSesja, this.chkAgreguj, this.chkRozliczaj, this.btnImportuj, this.btnAnuluj });
            this.AcceptButton = this.btnImportuj;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(624, 520);
            this.Text = "Import dekretów";
            this.Shown += new System.EventHandler(this.infoBox_Shown);
        }
    }
}
