using System;
using System.Drawing;
using System.Windows.Forms;

namespace DokumentLibrary
{
    partial class ImportRejestrVatInfo
    {
        private NumericUpDown numRok;
        private NumericUpDown numMiesiac;
        private NumericUpDown numPorcje;
        private CheckBox chkSaveEach;
        private Button btnOK;
        private Button btnAnuluj;

        private void InitializeComponent()
        {
            this.numRok = new NumericUpDown { Name = "numRok", Minimum = 2000, Maximum = 2100, Location = new Point(90, 12) };
            this.numMiesiac = new NumericUpDown { Name = "numMiesiac", Minimum = 1, Maximum = 12, Location = new Point(90, 40) };
            this.numPorcje = new NumericUpDown { Name = "numPorcje", Maximum = 100000, Value = 100, Location = new Point(90, 68) };
            this.chkSaveEach = new CheckBox { Name = "chkSaveEach", Text = "Nowa sesja po każdej porcji", AutoSize = true, Location = new Point(12, 96) };
            this.btnOK = new Button { Name = "btnOK", Text = "Importuj", Location = new Point(12, 126) };
            this.btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(130, 126) };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.Add(new Label { Text = "Rok", Location = new Point(12, 14), AutoSize = true });
            this.Controls.Add(new Label { Text = "Miesiąc", Location = new Point(12, 42), AutoSize = true });
            this.Controls.Add(new Label { Text = "Porcja", Location = new Point(12, 70), AutoSize = true });
            this.Controls.AddRange(new Control[] { this.numRok, this.numMiesiac, this.numPorcje, this.chkSaveEach, this.btnOK, this.btnAnuluj });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new Size(230, 160);
            this.Text = "Import rejestrów VAT";
        }
    }
}
