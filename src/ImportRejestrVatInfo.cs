/*
 * Dialog that collects the year, month, batch size and the option to start a new session after
 * each batch. Callers read these through the properties after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace DokumentLibrary
{
    // Period and options of a VAT register import; the default period is the previous month.
    public partial class ImportRejestrVatInfo : Form
    {
        /// <summary>
        /// Only btnOK_Click sets this, so it stays false after Anuluj, Escape or closing the
        /// window.
        /// </summary>
        public bool OK;
        public int Rok { get { return (int)numRok.Value; } }
        public int Miesiac { get { return (int)numMiesiac.Value; } }
        public int Porcje { get { return (int)numPorcje.Value; } }
        public bool SaveEach { get { return chkSaveEach.Checked; } }

        public ImportRejestrVatInfo()
        {
            InitializeComponent();
            // AddMonths rolls the year back, so in January the default is December of the previous
            // year.
            DateTime poprzedni = DateTime.Today.AddMonths(-1);
            numRok.Value = poprzedni.Year;
            numMiesiac.Value = poprzedni.Month;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            OK = true;
            Close();
        }
    }
}
