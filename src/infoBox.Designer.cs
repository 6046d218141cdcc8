using System;
using System.Drawing;
using System.Windows.Forms;

namespace DokumentLibrary
{
    partial class infoBox
    {
        private Label lblIle;
        private Label lblSesja;
        private DataGridView gridDekrety;
        private DataGridView gridKategorie;
        private DataGridView gridRejestry;
        private ComboBox cbRodzaj;
        private ComboBox cbRejestr;
        private DateTimePicker dtOd;
        private DateTimePicker dtDo;
        private NumericUpDown numPaczka;
        private CheckBox chkSesja;
        private CheckBox chkAgreguj;
        private CheckBox chkRozliczaj;
        private Button btnImportuj;
        private Button btnAnuluj;

        private void InitializeComponent()
        {
            this.lblIle = new Label { Name = "lblIle", AutoSize = true, Location = new Point(12, 12) };
            this.lblSesja = new Label { Name = "lblSesja", AutoSize = true, Location = new Point(300, 12) };
            this.gridDekrety = new DataGridView { Name = "gridDekrety", ReadOnly = true, Location = new Point(12, 36), Size = new Size(600, 200) };
            this.gridKategorie = new DataGridView { Name = "gridKategorie", ReadOnly = true, Location = new Point(12, 244), Size = new Size(296, 120) };
            this.gridRejestry = new DataGridView { Name = "gridRejestry", ReadOnly = true, Location = new Point(316, 244), Size = new Size(296, 120) };
            this.cbRodzaj = new ComboBox { Name = "cbRodzaj", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 372) };
            this.cbRejestr = new ComboBox { Name = "cbRejestr", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(400, 372) };
            this.dtOd = new DateTimePicker { Name = "dtOd", Location = new Point(90, 400) };
            this.dtDo = new DateTimePicker { Name = "dtDo", Location = new Point(400, 400) };
            this.numPaczka = new NumericUpDown { Name = "numPaczka", Maximum = 100000, Value = 100, Location = new Point(90, 428) };
            this.chkSesja = new CheckBox { Name = "chkSesja", Text = "Nowa sesja po każdej paczce", AutoSize = true, Location = new Point(316, 428) };
            this.chkAgreguj = new CheckBox { Name = "chkAgreguj", Text = "Agreguj", AutoSize = true, Location = new Point(12, 456) };
            this.chkRozliczaj = new CheckBox { Name = "chkRozliczaj", Text = "Rozliczaj", AutoSize = true, Location = new Point(316, 456) };
            this.btnImportuj = new Button { Name = "btnImportuj", Text = "Importuj", DialogResult = DialogResult.OK, Location = new Point(12, 486) };
            this.btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(316, 486) };
            this.Controls.Add(new Label { Text = "Rodzaj", Location = new Point(12, 375), AutoSize = true });
            this.Controls.Add(new Label { Text = "Dziennik", Location = new Point(316, 375), AutoSize = true });
            this.Controls.Add(new Label { Text = "Data od", Location = new Point(12, 403), AutoSize = true });
            this.Controls.Add(new Label { Text = "Data do", Location = new Point(316, 403), AutoSize = true });
            this.Controls.Add(new Label { Text = "Paczka", Location = new Point(12, 431), AutoSize = true });
            this.Controls.AddRange(new Control[] { this.lblIle, this.lblSesja, this.gridDekrety, this.gridKategorie, this.gridRejestry, this.cbRodzaj, this.cbRejestr,
                this.dtOd, this.dtDo, this.numPaczka, this.chkSesja, this.chkAgreguj, this.chkRozliczaj, this.btnImportuj, this.btnAnuluj });
            this.AcceptButton = this.btnImportuj;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new Size(624, 520);
            this.Text = "Import dekretów";
            this.Shown += new EventHandler(this.infoBox_Shown);
        }
    }
}
