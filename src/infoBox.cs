/*
 * Dialog that shows the decrees, categories and journals held in dsKsiegowosc1 and returns the
 * user's filters, batch size and options through read-only properties. Binding happens in Shown,
 * so the data set must be filled or replaced before the form is shown. ileDokumentow and SesId
 * only set label text.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace DokumentLibrary
{
    // Summary of the decrees waiting for import and the choices for saving them.
    public partial class infoBox : Form
    {
        /// <summary>
        /// A new, empty data set per form; if nobody fills it, the grids and combo boxes stay
        /// empty.
        /// </summary>
        public dsKsiegowosc dsKsiegowosc1 = new dsKsiegowosc();
        public int ileDokumentow { set { lblIle.Text = "Dokumentów do importu: " + value; } }
        public int SesId { set { lblSesja.Text = "Sesja importu: " + value; } }
        /// <summary>
        /// True only after the Importuj button, whose DialogResult is OK; closing the window gives
        /// Cancel.
        /// </summary>
        public bool Importuj { get { return DialogResult == DialogResult.OK; } }
        public bool Agreguj { get { return chkAgreguj.Checked; } }
        public bool SesjaPoKazdym { get { return chkSesja.Checked; } }
        public bool Rozliczaj { get { return chkRozliczaj.Checked; } }
        public int Paczka { get { return (int)numPaczka.Value; } }
        /// <summary>
        /// The blank first item gives "", which saveDekToOptima treats as no category filter;
        /// Rejestr works the same way for the journal.
        /// </summary>
        public string Rodzaj { get { return cbRodzaj.Text; } }
        public string Rejestr { get { return cbRejestr.Text; } }
        public DateTime DataOd { get { return dtOd.Value; } }
        public DateTime DataDo { get { return dtDo.Value; } }

        public infoBox()
        {
            InitializeComponent();
            dtOd.Value = new DateTime(2000, 1, 1);
            // Today at midnight; saveDekToOptima compares against dataDo.Date plus one day, so
            // decrees dated today are included.
            dtDo.Value = DateTime.Today;
        }

        private void infoBox_Shown(object sender, EventArgs e)
        {
            gridDekrety.DataSource = dsKsiegowosc1.DekNag;
            gridKategorie.DataSource = dsKsiegowosc1.Kategorie;
            gridRejestry.DataSource = dsKsiegowosc1.Rejestry;
            cbRodzaj.Items.Clear();
            cbRodzaj.Items.Add("");
            // The loaded tables must have Symbol and DeN_Dziennik columns, or the indexer throws
            // ArgumentException.
            foreach (DataRow k in dsKsiegowosc1.Kategorie.Rows) cbRodzaj.Items.Add(k["Symbol"]);
            cbRejestr.Items.Clear();
            cbRejestr.Items.Add("");
            foreach (DataRow r in dsKsiegowosc1.Rejestry.Rows) cbRejestr.Items.Add(r["DeN_Dziennik"]);
        }
    }
}
