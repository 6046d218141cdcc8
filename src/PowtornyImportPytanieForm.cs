using System;
using System.Windows.Forms;

namespace DokumentLibrary
{
    // Asks what to do with a re-sent document that was changed in Optima after its import.
    public partial class PowtornyImportPytanieForm : Form
    {
        public enum Odpowiedz { Pomin, Zastap }

        public Odpowiedz Odp;
        public string NumerDok { set { lblNumer.Text = value + " był zmieniony w Optimie po imporcie."; } }
        public bool Zapamietaj { get { return chkZapamietaj.Checked; } }

        public PowtornyImportPytanieForm()
        {
            InitializeComponent();
        }

        private void btnZastap_Click(object sender, EventArgs e)
        {
            Odp = Odpowiedz.Zastap;
            Close();
        }

        private void btnPomin_Click(object sender, EventArgs e)
        {
            Odp = Odpowiedz.Pomin;
            Close();
        }
    }
}
