/*
 * Loads VAT and decree headers and elements from SQL Server into this DataSet's typed tables, and
 * runs import sessions over them. An import opens a session with dbo.StartImportSession, removes
 * earlier imports of the same kind and marks their log rows with ImE_Stan = -1, reloads the source
 * data, saves it through saveVatToOptima or saveDekToOptima, and closes the session with
 * dbo.FinishImportSession, whose scalar result is the count reported. Most database work goes
 * through Erp.remoteConn, and failures are caught and shown in a message box or written with
 * Log.LogAdd, so callers get empty tables or zero ids instead of exceptions. The fields
 * zapisanePartie, box and Bledne, and the static error lists, carry state between calls. Journal
 * mappings in Mapowanie turn source symbols into journal names, and cuurrentMapowanie holds the
 * row being edited.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DokumentLibraryCore;


namespace DokumentLibrary
{
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [System.Xml.Serialization.XmlRootAttribute("dsKsiegowosc")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class dsKsiegowosc : System.Data.DataSet, DokumentLibraryCore.dsKsiegowoscInterface
    {
        /// <summary>
        /// Static, so every instance shares both lists; importujDekrety replaces both with new
        /// empty lists only when it is called with a positive ile.
        /// </summary>
        public static ArrayList bledy;
        public static ArrayList bledyNumery;

        /// <summary>
        /// Backing fields for the typed tables that the methods below clear, fill and read through
        /// properties such as VatNag, DekNag, Kategorie and Mapowanie.
        /// </summary>
        private VatNagDataTable tableVatNag;

        private VatElemDataTable tableVatElem;

        private DekNagDataTable tableDekNag;

        private DekElemDataTable tableDekElem;

        private ImportElemDataTable tableImportElem;

        private SymboleDataTable tableSymbole;

        private MapowanieDataTable tableMapowanie;

        private KategorieDataTable tableKategorie;

        private RejestryDataTable tableRejestry;

        private IdDataTable tableId;

        private BledneKontaDataTable tableBledneKonta;

        private KontaDataTable tableKonta;

        /// <summary>
        /// Calls ProcesujAutomat only when the schema's direction is KierunekImportu.Do, import is
        /// true and Isc_Typ equals 12. In every other case the method returns without doing
        /// anything.
        /// </summary>
        public void uruchomSchematVat(dsSchematyImportu.ImportSchematRow schemat, bool pokażForm = false, string parms = "", bool ekranPosredni = false, bool import = true, bool procedura = true, bool loguj = false)
        {
            if (schemat.Isc_Kierunek == (int)KierunekImportu.Do)
            {
                if (import)
                {
                    if (schemat.Isc_Typ == 12) ProcesujAutomat(schemat, pokażForm);
                }
            }


        }
        public void uruchomSchematDek(dsSchematyImportu.ImportSchematRow schemat, bool pokażForm = false, string parms = "", bool ekranPosredni = false, bool import = true, bool procedura = true, bool loguj = false)
        {
        }

        /// <summary>
        /// When rok and miesiac are both non-zero, this switches to VatNagSelect2 and filters on
        /// the period key rok*100+miesiac, so month 7 of year Y becomes Y*100+7 with the month in
        /// the last two digits. If either value is zero, VatNagSelect runs without a filter.
        /// </summary>
        public void getVatNagFromDB(SqlConnection conn, int rok, int miesiac)
        {          

            string sql = VatNagSelect;
            if (rok != 0 && miesiac != 0)
            {
                sql = VatNagSelect2;
                sql += " where VaN_DeklRokMies = @RokMies";
            }
            SqlDataAdapter adap = new SqlDataAdapter(sql, conn);
            if (rok != 0 && miesiac != 0)
            {
                adap.SelectCommand.Parameters.AddWithValue("@RokMies", rok * 100 + miesiac);
            }
            // Clearing first keeps rows from an earlier period out of the table; a query error
            // only shows a message box and is not rethrown.
            VatNag.Clear();
            try
            {
                adap.Fill(VatNag);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bład podczas pobierania nagłówków :" + ex);
            }
        }
        /// <summary>
        /// Uses the same period rule as getVatNagFromDB, but selects elements through their header
        /// id. It keeps only elements whose header is in VatNagImpView2 for that period key.
        /// </summary>
        public void getVatElemFromDB(SqlConnection conn, int rok, int miesiac)
        {
            string sql = VatElemSelect;
            if (rok!=0 && miesiac!=0)
            {
                sql = VatElemSelect2;
                sql += " where Vat_VaNID in ( select VaN_VaNId from [dbo].[VatNagImpView2] where VaN_DeklRokMies = @RokMies)";
            }

            SqlDataAdapter adap = new SqlDataAdapter(sql, conn);
            if (rok != 0 && miesiac != 0)
            {
                adap.SelectCommand.Parameters.AddWithValue("@RokMies", rok * 100 + miesiac);
            }
            VatElem.Clear();
            try
            {
                adap.Fill(VatElem);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bład podczas pobierania nagłówków :" + ex);
            }
        }
        /// <summary>
        /// Loads headers before elements, with the same connection and period, so both tables
        /// describe one period.
        /// </summary>
        public void getVat(SqlConnection conn, int rok, int miesiac)
        {
            getVatNagFromDB(conn,rok ,miesiac);
            getVatElemFromDB(conn, rok, miesiac);
        }     

        /// <summary>
        /// Parses the scalar from DataOstKsiCzystego into ostatnieKsiegowanie. A null result or
        /// text that cannot be parsed throws inside the try, the exception is swallowed, and
        /// ostatnieKsiegowanie keeps its previous value.
        /// </summary>
        public void getLastDate(SqlConnection conn)
        {
            SqlCommand c = new SqlCommand(dsKsiegowosc.DataOstKsiCzystego, conn);
            try
            {
            ostatnieKsiegowanie =DateTime.Parse(c.ExecuteScalar().ToString());

            }
            catch (Exception f)
            {

            }
            
        }

        /// <summary>
        /// With bledne set, only headers whose id is IN WarunekBlednychKont are loaded; otherwise
        /// only those NOT IN it. The two modes therefore split the headers into disjoint sets.
        /// CommandTimeout is in seconds.
        /// </summary>
        public void getDekNagFromDB(SqlConnection conn, bool bledne)
        {
            

            string sql = DekNagSelect;
            if (bledne)
            {
                sql += " where  DeN_DeNId IN " + WarunekBlednychKont;
            }
            else
            {
                sql += " where  DeN_DeNId NOT IN " + WarunekBlednychKont;
            }
            SqlDataAdapter adap = new SqlDataAdapter(sql, conn);
            adap.SelectCommand.CommandTimeout = 10000;
            DekNag.Clear();
            try
            {
                adap.Fill(DekNag);
                // The category and register summaries are built only while zapisanePartie is 0. They
                // also use Erp.remoteConn, not the connection passed in.
                if (zapisanePartie == 0)  przygotujKategoriaRodzajInfo(bledne);   
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bład podczas pobierania nagłówków dekretor :" + ex);
            }
        }
        /// <summary>
        /// Rebuilds two summaries with the same IN / NOT IN split as the header load: Kategorie
        /// from AgrRodzaj grouped by DeN_Kategoria, and Rejestry from AgrDziennik grouped by
        /// DeN_Dziennik. Both tables are cleared first. A failure in either query is only logged,
        /// and the other query still runs.
        /// </summary>
        public void przygotujKategoriaRodzajInfo(bool bledne)
        {

            Kategorie.Clear();
            Rejestry.Clear();
            Log.LogAdd("Pobieranie agregat dekretów wg rodzaju " );
            string cat = AgrRodzaj;
            if (bledne)
            {
                cat += " where  DeN_DeNId IN " + WarunekBlednychKont;
            }
            else
            {
                cat += " where  DeN_DeNId NOT IN " + WarunekBlednychKont;
            }
            cat += " GROUP BY DeN_Kategoria";

            SqlDataAdapter cadap = new SqlDataAdapter(cat, Erp.remoteConn);
            try
            {
                cadap.Fill(Kategorie);
            }
            catch (Exception ex)
            {
                Log.LogAdd("Błąd podczas pobierania agregat dekretów wg rodzaju " + ex);
            }
            string reje = AgrDziennik;
            if (bledne)
            {
                reje += "where  DeN_DeNId IN " + WarunekBlednychKont;
            }
            else
            {
                reje += "where  DeN_DeNId NOT IN " + WarunekBlednychKont;
            }
            reje += " GROUP BY DeN_Dziennik";
            Log.LogAdd("Pobieranie agregat dekretów wg dziennika ");
            cadap = new SqlDataAdapter(reje, Erp.remoteConn);
            try
            {
                cadap.Fill(Rejestry);
            }
            catch (Exception ex)
            {
                Log.LogAdd("Błąd podczas pobierania agregat dekretów wg rejestru " + ex);

            }
            // Gives the four known symbols P, S, M and R fixed names; any other category keeps the
            // Nazwa its query returned.
            foreach (dsKsiegowosc.KategorieRow k in Kategorie)
            {
                if (k.Symbol=="P")
                {
                    k.Nazwa ="Płace";
                }
                else if ( k.Symbol=="S")
                {
                    k.Nazwa ="Sprzedaż";
                }
                else if (k.Symbol == "M")
                {
                    k.Nazwa = "Magazyn";
                }
                else if (k.Symbol == "R")
                {
                    k.Nazwa = "Raport KB";
                }
            }
        }       

        /// <summary>
        /// DekId 0 loads every row of LISTABLEDNYCHKONT. A non-zero DekId appends an "and"
        /// condition, which relies on LISTABLEDNYCHKONT already ending in a where clause.
        /// </summary>
        public void getListeBlednychKont(SqlConnection conn, int DekId = 0)
        {
            
            string sql = LISTABLEDNYCHKONT;
            if (DekId != 0)
            {
                sql += " and DeN_DeNId = @DekId";
            }


            SqlDataAdapter adap = new SqlDataAdapter(sql, conn);
            if (DekId != 0)
            {
                adap.SelectCommand.Parameters.AddWithValue("@DekId", DekId);
            }
            adap.SelectCommand.CommandTimeout = 10000;
            BledneKonta.Clear();
            try
            {
                adap.Fill(BledneKonta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bład podczas pobierania BledneKonta :" + ex);
            }
        }
        /// <summary>
        /// agregowane switches to DekElemSelectAgregowane. The IN / NOT IN filter uses the
        /// element's header id, so the elements match the headers loaded with the same bledne
        /// value. Rows are ordered by debit account, then credit account.
        /// </summary>
        public void getDekElemFromDB(SqlConnection conn, bool bledne, bool agregowane)
        {
            string sql = DekElemSelect;
            if(agregowane)
            {
                sql = DekElemSelectAgregowane;

            }
            if (bledne)
            {
                sql += " where  DeE_DeNId IN " + WarunekBlednychKont;
            }
            else
            {
                sql += " where  DeE_DeNId NOT IN " + WarunekBlednychKont;
            }

            sql +=" ORDER BY DeE_KontoWn, DeE_KontoMa ";
           
            
            SqlDataAdapter adap = new SqlDataAdapter(sql, conn);
            adap.SelectCommand.CommandTimeout = 10000;
            DekElem.Clear();
            try
            {
                adap.Fill(DekElem);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bład podczas pobierania elementow dekretow :" + ex);
            }
        }

        /// <summary>
        /// Records the mode in Bledne, then loads headers, elements and the last posting date in
        /// that order. The header step may also rebuild the category and register summaries.
        /// </summary>
        public void getDek(SqlConnection conn, bool bledne, bool agregowane)
        {
            Bledne = bledne;
            getDekNagFromDB(conn, bledne);
            getDekElemFromDB(conn, bledne, agregowane);
            getLastDate(conn);
        }

        /// <summary>
        /// The parameterless overload always shows the options dialog.
        /// </summary>
        public void importujRejestryVat()
        {
            importujRejestryVat(true);
        }
        /// <summary>
        /// Reads period and batch options from ImportRejestrVatInfo. Nothing runs unless its OK
        /// flag is set, either by the user or by the non-interactive path.
        /// </summary>
        public void importujRejestryVat(bool pokażForm)
        {
            ImportRejestrVatInfo infoForm = new ImportRejestrVatInfo();
            // Without the dialog the period and options are the dialog's defaults.
            if (pokażForm) infoForm.ShowDialog(); else infoForm.OK = true;
 
            if (infoForm.OK)
            {
               Log.LogAdd("Rozpoczynam import rejestru VAT :" + DateTime.Now.ToString() + " Operator:"+Erp.ERP.getOperator().Akronim);
               Log.LogAdd("Połączenie do Bazy"); 
                Erp.ERP.PolaczSql();

                Log.LogAdd("Rozpoczynam sesje importu");
                int sesja=RozpocznijSesjeImportu(RodzajImportu.Vat);
                Log.LogAdd("Id sesji importu " + sesja);
                // RozpocznijSesjeImportu returns 0 on failure, so without a session nothing is
                // deleted, loaded or saved.
                if (sesja > 0)
                {
                    //sprawdzi czy jakiś wcześniej obsłużony ( jak tak to dobrze by było go usunąćmi znowu usunąć ponieważ ilość dokumentów naliczeniu od 1 nie musi się zgadzać
                    usunImporty(RodzajImportu.Vat, infoForm.Rok, infoForm.Miesiac);
                    // After the logged earlier imports are removed, every CDN.VatNag record for
                    // this period key and DefaultRejestrVAT is also deleted through usunVatOptima.
                    // A null register is sent as DBNull.Value, because AddWithValue with a null
                    // value would leave the parameter unsupplied.
                    int rokMiesiac = infoForm.Rok * 100 + infoForm.Miesiac;
                    string idDoUsuniecia = "select VaN_VaNID from CDN.VatNag where VaN_RokMies = @RokMies  and VaN_Rejestr = @Rejestr";
                    SqlDataAdapter ida = new SqlDataAdapter(idDoUsuniecia, Erp.remoteConn);
                    ida.SelectCommand.Parameters.AddWithValue("@RokMies", rokMiesiac);
                    ida.SelectCommand.Parameters.AddWithValue("@Rejestr", (object)DefaultRejestrVAT ?? DBNull.Value);
                    System.Data.DataTable table = new System.Data.DataTable();
                    ida.Fill(table);
                    foreach (DataRow r in table.Rows)
                    {
                        int w = (int)r["VaN_VaNID"];
                        Log.LogAdd("Usuwam zapis " + w);
                        usunVatOptima(w);
                    }

                    // The source is reloaded only after the deletions and then saved under this
                    // session, using the batch size and per-batch option from the dialog.
                    getVat(Erp.remoteConn, infoForm.Rok, infoForm.Miesiac);
                    saveVatToOptima(sesja, infoForm.Porcje, infoForm.SaveEach, null);

                    // The count written to the log is the value returned by
                    // dbo.FinishImportSession, or 0 if that call failed.
                    int ile = ZamknijSesjeImportu(sesja);
                    Log.LogAdd("Zamknięto sesje importu. Zaimportowoano :" + ile + " dokumentów");
                }

                
            }

        }

        public void importujDekrety()
        {
            importujDekrety(0);
          
        }
        /// <summary>
        /// ile selects the mode. With ile = 0, changed records are checked, the summary dialog is
        /// shown, and the import runs only if box.Importuj is set. With ile &gt; 0 and
        /// zapisanePartie = 0, the check and dialog still run, but the import runs whatever the
        /// user chose. With ile &gt; 0 and a non-zero zapisanePartie, both are skipped and the
        /// settings still held by box are reused.
        /// </summary>
        public void importujDekrety(int ile)
        {
            Log.LogAdd("Rozpoczynam import Dekretów :" + DateTime.Now.ToString() + " Operator:" + Erp.ERP.getOperator().Akronim);
            Log.LogAdd("Połączenie do Bazy");
            Erp.ERP.PolaczSql();
      
            Log.LogAdd("Rozpoczynam sesje importu");
            int sesja = RozpocznijSesjeImportu(RodzajImportu.Dekrety);
            Log.LogAdd("Id sesji importu " + sesja);
            if (ile > 0)
            {
                bledy = new ArrayList();
                bledyNumery = new ArrayList();
            }
            if (sesja > 0)
            {
               
                //sprawdzi czy jakiś wcześniej obsłużony ( jak tak to dobrze by było go usunąćmi znowu usunąć ponieważ ilość dokumentów naliczeniu od 1 nie musi się zgadzać
                if (ile==0 || zapisanePartie==0) SprawdzZmienioneZapisy(RodzajImportu.Dekrety, sesja);

                // Loads only headers outside WarunekBlednychKont, with detailed elements, and sets
                // Bledne to false.
                getDek(Erp.remoteConn,  false, false);

                // box is created once and kept in a field, so its package size, type, register,
                // date range and options carry over into later non-interactive calls.
                if (box == null)
                {
                    box = new infoBox();

                }
                if (ile == 0 || zapisanePartie == 0)
                {
                    
                    // Passes the header count, the headers and both summaries into the dialog's
                    // own DataSet, plus the session id.
                    box.ileDokumentow = DekNag.Count;
                    box.dsKsiegowosc1.DekNag.Merge(DekNag);
                    box.dsKsiegowosc1.Kategorie.Merge(Kategorie);
                    box.dsKsiegowosc1.Rejestry.Merge(Rejestry);
                    box.SesId = sesja;

                    box.ShowDialog();
                }

                if (box.Importuj || ile>0)
                {
                    // Agreguj replaces the detailed elements loaded by getDek with the aggregated
                    // query, using the same non-erroneous filter.
                    if (box.Agreguj)
                    {
                        getDekElemFromDB(Erp.remoteConn, false, true);
                    }       
                    saveDekToOptima(sesja,  box.Paczka, box.SesjaPoKazdym, ile, box.Rodzaj, box.Rejestr, box.DataOd, box.DataDo, box.Rozliczaj);
                    int zaimportowane = ZamknijSesjeImportu(sesja);
                    Log.LogAdd("Zamknięto sesje importu. Zaimportowoano :" + zaimportowane + " dokumentów");
                }
            }
        }
        /// <summary>
        /// Finds source symbols that have no definition in the target: decree document codes
        /// missing from CDN.Dzienniki, or VAT registers missing from the CDN.Grupy names of the
        /// same type. If none are missing, it returns true without asking. Otherwise it logs the
        /// list and returns whether the user answered Yes. This Fill is not inside a try, so a
        /// query error reaches the caller.
        /// </summary>
        public bool sprawdzIstnienieSlownikow(RodzajImportu r)
        {
            Log.LogAdd("Sprawdzam istnienie słowników niezbędnych do importu ");
            string sql;
            if (r == RodzajImportu.Dekrety)
            {
                sql = "select  DeN_KodDowodu as Symbol from dbo.DekNagImpView where DeN_KodDowodu NOT IN ( select Dzi_Symbol from CDN.Dzienniki) GROUP BY DeN_KodDowodu ; ";
            }
            else
            {
                sql = "select  VaN_Rejestr as Symbol from dbo.VatNagImpView where VaN_Rejestr NOT IN (  select GrU_Nazwa from CDN.Grupy where GrU_Typ = VaN_Typ) GROUP BY VaN_Rejestr ";
            }
            Symbole.Clear();
            SqlDataAdapter adap = new SqlDataAdapter(sql, Erp.remoteConn);
            adap.Fill(Symbole);
            bool zw = true;
            if (Symbole.Count > 0)
            {
                string str = "W Optimie należy brakuje definicji następujących ";
                if( r== RodzajImportu.Dekrety)
                {
                    str += " dzienników księgowych ";
                }
                else
                {
                    str += " rejestrów VAT ";
                }
                foreach(SymboleRow sr in Symbole)
                {
                    str += "\t\n "+ sr.Symbol;
                }
                str += " Czy mimo to chcesz kontynować import ? ( opcja zalecana NIE)";
                Log.LogAdd(str); 
                zw =MessageBox.Show(str,"Czy kontynować import",MessageBoxButtons.YesNo)==DialogResult.Yes;

            }
            return zw;
        }
        /// <summary>
        /// Finds the logged import elements of this kind that are still active (ImE_Stan &gt;= 0),
        /// optionally for one month and year. For each, it deletes the target record by
        /// ImE_OptimaId and then marks the log row -1 through wycofajLoga. Marked rows fall outside
        /// the Stan filter, so a later call does not process them again. If the lookup fails, it
        /// logs the error and deletes nothing.
        /// </summary>
        public void usunImporty( RodzajImportu r ,int rok, int miesiac)
        {
            Log.LogAdd("Sprawdzam dokumenty powtórnie wysłane do importu");
            ImportElem.Clear();
            string sql ="SELECT e.*  FROM [dbo].[ImpElem] e JOIN dbo.ImpNag n ON ImE_ImpId = Imp_Id "+
                " where ImE_Stan >=0 and Imp_Typ = @Typ";
            if (rok != 0 && miesiac != 0)
            {
                sql += " AND  ImE_Miesiac = @Miesiac and ImE_Rok = @Rok";
            }

            SqlDataAdapter adap = new SqlDataAdapter(sql, Erp.remoteConn);
            adap.SelectCommand.Parameters.AddWithValue("@Typ", (int)r);
            if (rok != 0 && miesiac != 0)
            {
                adap.SelectCommand.Parameters.AddWithValue("@Miesiac", miesiac);
                adap.SelectCommand.Parameters.AddWithValue("@Rok", rok);
            }
            try
            {
                adap.Fill(ImportElem); 
            }
            catch ( Exception ex)
            {
                Log.LogAdd("Błąd podczas próby pobrania informacjo o powtórnym imporcie "+ex);
                return;
            }
            foreach(ImportElemRow b in ImportElem)
            {
                Log.LogAdd(b.IdentyfikatorKsiegowy+" jest usuwany " );
                if (r== RodzajImportu.Dekrety)
                {
                    usunDekretOptima(b.ImE_OptimaId);
                }
                else
                {
                    usunVatOptima(b.ImE_OptimaId);
                }
                wycofajLoga(b);

            }
        }
        public void ususnPrzedImportem()
        {
       
  
            // Optima decrees are matched by the accounting identifier
            // KodDowodu/NrDowodu/Miesiac/Rok built from the source view; every match is deleted.
            string sql ="select dek.DeN_DenId from dbo.DekNagImpView logica JOIN CDN.DekretyNag dek ON  dek.DeN_IdentKsieg LIKE (logica.DeN_KodDowodu + '/' + CONVERT(varchar, logica.DeN_NrDowodu) + '/' + CONVERT(varchar,  logica.DeN_Miesiac) + '/' + CONVERT(varchar, logica.DeN_Rok)) ";

            SqlDataAdapter adap = new SqlDataAdapter(sql, Erp.remoteConn);
            Id.Clear();
            try
            {
                adap.Fill(Id);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bład podczas pobierania dekretów do usunięcia :" + ex);
            }
            // Id was cleared before the query, so only decree ids found by this query are passed
            // to usunDekretOptima.
            foreach(IdRow d in Id)
            {
                Log.LogAdd(" usuwam" );
                usunDekretOptima(d.DeN_DeNId);

            }
            
        }
        /// <summary>
        /// Loads elements from the repeat-import view for this kind and decides, one document at a
        /// time, whether the earlier import is replaced. A single question form is reused for all
        /// documents, so once its Zapamietaj flag is set, its last answer applies to the rest
        /// without asking again.
        /// </summary>
        public void SprawdzZmienioneZapisy(RodzajImportu r, int impSes)
        {
            Log.LogAdd("Sprawdzam dokumenty powtórnie wysłane do importu");
            ImportElem.Clear();
            string sql;
            if (r == RodzajImportu.Dekrety)
            {
                sql = "select * from dbo.PowtorkaDekNagImpView";
            }
            else 
            {
                sql = "select * from dbo.PowtorkaVatNagImpView";
            }

            SqlDataAdapter adap = new SqlDataAdapter(sql, Erp.remoteConn);
            try
            {
                adap.Fill(ImportElem);
            }
            catch (Exception ex)
            {
                Log.LogAdd("Błąd podczas próby pobrania informacjo o powtórnym imporcie " + ex);
                return;
            }
            PowtornyImportPytanieForm pytanie = new PowtornyImportPytanieForm();
            bool zmiany = false;
            foreach (ImportElemRow d in ImportElem)
            {
                Log.LogAdd(d.IdentyfikatorKsiegowy + " był już importowany" );
                bool usun = false;
                // An import timestamp older than the target's change timestamp, for example 100
                // against 150, means the document was edited after import, and only then is the
                // user asked.
                if (d.ImE_TSImport < d.ImE_TSOptima)
                {
                    Log.LogAdd(d.IdentyfikatorKsiegowy + " był modyfikowany w Optimie");
                    if(!pytanie.Zapamietaj) { pytanie.NumerDok = d.IdentyfikatorKsiegowy; pytanie.ShowDialog(); }
                    if( pytanie.Odp== PowtornyImportPytanieForm.Odpowiedz.Zastap)
                    {
                        usun = true;
                        Log.LogAdd(d.IdentyfikatorKsiegowy + " zostanie zastąpiony : Decyzja użytkownika " );
                    }
                    else if (pytanie.Odp == PowtornyImportPytanieForm.Odpowiedz.Pomin)
                    {
                        usun = false;
                        // A skipped document gets a new log row under the current session with
                        // state poniety, its NewDokId as the remote id and 0 as the target id. It
                        // is not deleted.
                        dodajImportDoLoga(r, d.NewDokId, 0, impSes, StanImportu.poniety);
                        Log.LogAdd(d.IdentyfikatorKsiegowy + " zostani pominięty przy tym i następnym imporcie : Decyzja użytkownika informacja w logu została zaktualizowana");

                    }
                }
                else
                {
                    // A document not changed since import is replaced without asking. If the
                    // answer is neither Zastap nor Pomin, usun stays false and nothing is logged
                    // for that document.
                    Log.LogAdd(d.IdentyfikatorKsiegowy + " zostanie usuniety i podmieniony ponieważ nie był zmodyfikowany w optimie");
                    usun = true;
                }

                if(usun)
                {
                    zmiany = true;

                    Log.LogAdd(d.IdentyfikatorKsiegowy + " jest usuwany ");
                    if (r == RodzajImportu.Dekrety)
                    {
                        usunDekretOptima(d.ImE_OptimaId);
                    }
                    else
                    {
                        usunVatOptima(d.ImE_OptimaId);
                    }
                    Log.LogAdd(d.IdentyfikatorKsiegowy +" zmieniana jest informacje w logu poprzedniego importu ");
                    wycofajLoga(d);
                   
                }
               
                   

            }
            // zmiany only decides whether this log line is written.
            if ( zmiany)
            {
                Log.LogAdd("Sesja Optimy zostaje wyzerowana ");
            }

      
        }
        /// <summary>
        /// Runs dbo.StartImportSession with the kind as an int and the current operator's id, and
        /// parses the scalar as the session id. Any failure is logged and returns 0, which both
        /// importers treat as no session.
        /// </summary>
        public int RozpocznijSesjeImportu(RodzajImportu r)
        {

            Log.LogAdd("Rozpoczynam sesje importu");
            string sql = "exec dbo.StartImportSession @Typ, @Operator";
            SqlCommand c =new SqlCommand(sql,Erp.remoteConn);
            c.Parameters.AddWithValue("@Typ", (int)r);
            c.Parameters.AddWithValue("@Operator", Erp.ERP.getOperator().Id);
            int sesja = 0;
            try
            {
                sesja = int.Parse(c.ExecuteScalar().ToString());
            }
            catch (Exception f)
            {
                Log.LogAdd("Wystąpił błąd podczas rozpoczęcia sesji "+f);
            }
            return sesja;
        }
        /// <summary>
        /// Returns the count reported by dbo.FinishImportSession. An error is logged and gives 0,
        /// so a reported 0 may also mean the call failed.
        /// </summary>
        public int ZamknijSesjeImportu(int sesja)
        {
            SqlCommand c = new SqlCommand("exec dbo.FinishImportSession @SesId", Erp.remoteConn);
            c.Parameters.AddWithValue("@SesId", sesja);
            int ile = 0;
            try
            {
                ile = int.Parse(c.ExecuteScalar().ToString());
            }
            catch (Exception f)
            {
                Log.LogAdd("Wystąpił błąd podczas zamykania sesji " + sesja.ToString()+" ,"+f);
            }
            return ile;
        }
        /// <summary>
        /// Setting ImE_Stan to -1 takes the log row out of the ImE_Stan &gt;= 0 selection in
        /// usunImporty. Errors are logged with the document identifier and are not rethrown.
        /// </summary>
        public void wycofajLoga(ImportElemRow eRow)
        {
            string sql = "update dbo.ImpElem set ImE_Stan = -1 where ImE_Id = @Id";
            SqlCommand c = new SqlCommand(sql, Erp.remoteConn);
            c.Parameters.AddWithValue("@Id", eRow.ImE_Id);
            
            try
            {
                c.ExecuteScalar();
            }
            catch(Exception f)
            {
                Log.LogAdd("Wystąpił błąd podczas wycofywania importu " + eRow.IdentyfikatorKsiegowy + " ," + f);

            }

        }
        /// <summary>
        /// Sends all four values as typed Int parameters to dbo.AddImportLog and returns the scalar
        /// it yields, parsed as an int, or 0 if the call or the parse fails.
        /// </summary>
        public int dodajImportDoLoga(RodzajImportu r, int remoteId, int newId, int SesjaId, StanImportu stan)
        {
            string sql = "exec dbo.AddImportLog @SesId, @RemoteId, @OptimaId, @Stan;";
            SqlCommand sm =new SqlCommand(sql,Erp.remoteConn);
            SqlParameter p1 = new SqlParameter("@SesId", System.Data.SqlDbType.Int);
            p1.Value = SesjaId;
            sm.Parameters.Add(p1);
            SqlParameter p2= new SqlParameter("@RemoteId", System.Data.SqlDbType.Int);
            p2.Value = remoteId;
            sm.Parameters.Add(p2);
            SqlParameter p3 = new SqlParameter("@OptimaId", System.Data.SqlDbType.Int);
            p3.Value = newId;
            sm.Parameters.Add(p3);
             SqlParameter p4 = new SqlParameter("@Stan", System.Data.SqlDbType.Int);
                p4.Value =(int) stan;
                sm.Parameters.Add(p4);
            int id = 0;
            try
            {
              id = int.Parse(sm.ExecuteScalar().ToString());
            }
            catch( Exception e)
            {
                 Log.LogAdd("Wystąpił błąd podczas dodawania loga  "+e);

            }
            return id;
        }

        #region mapowanie

	/// <summary>
	/// Clears and reloads all mappings. On error, the message box shows no exception details.
	/// </summary>
	public void getMapowanie()
	{
	    Mapowanie.Clear();
	    SqlDataAdapter adap = new SqlDataAdapter(MapowanieSelect, Erp.remoteConn);
	    try
	    {
		adap.Fill(Mapowanie);
	    }
	    catch (Exception e)
	    {
		MessageBox.Show("Wystapił błąd podczas pobierania mapowania ");
	    }
	}
	/// <summary>
	/// Deletes only a mapping that has been stored (Map_Id non-zero); the row stays in the
	/// Mapowanie table.
	/// </summary>
	public void usunMapowanie()
	{
	    if (cuurrentMapowanie != null && cuurrentMapowanie.Map_Id!=0)
	    {
		SqlCommand c = new SqlCommand(MapowanieDelete, Erp.remoteConn);
		SqlParameter p1 = new SqlParameter("@Id", System.Data.SqlDbType.Int);
		p1.Value = cuurrentMapowanie.Map_Id;
		c.Parameters.Add(p1);
		try
		{
		    c.ExecuteScalar();
		}
		catch (Exception e)
		{
		    MessageBox.Show("Wsytąpił błąd podczas usuwania mapowania " + e);
		}
	    }
	}
	/// <summary>
	/// Map_Id 0 means a row not yet stored: it is inserted with its type through MapowanieAdd. Any
	/// other id is updated through MapowanieUpdate. Both paths pass the journal and the symbol
	/// list.
	/// </summary>
	public void aktualizujMapowanie()
	{
	    if (cuurrentMapowanie != null)
            {
                SqlCommand c;
               
                if (cuurrentMapowanie.Map_Id == 0)
		{
		     c = new SqlCommand(MapowanieAdd, Erp.remoteConn);
                   SqlParameter p0 = new SqlParameter("@Typ", System.Data.SqlDbType.Int);
                   p0.Value = cuurrentMapowanie.Map_Typ;
                   c.Parameters.Add(p0);     
		}
		else
		{
		     c = new SqlCommand(MapowanieUpdate, Erp.remoteConn);
		    SqlParameter p1 = new SqlParameter("@Id", System.Data.SqlDbType.Int);
		    p1.Value = cuurrentMapowanie.Map_Id;
		    c.Parameters.Add(p1);
		    
		}
		// These constructors infer the SQL type from the row values instead of setting it
		// explicitly like the id parameters above.
		SqlParameter p2 = new SqlParameter("@Dziennik", cuurrentMapowanie.Map_Dziennik);
		c.Parameters.Add(p2);
		SqlParameter p3 = new SqlParameter("@Symbole", cuurrentMapowanie.Map_Symbole);
		c.Parameters.Add(p3);
		try
		{
		    object id = c.ExecuteScalar();
		    // An inserted row takes its new id, so it is updated and can be deleted from now on.
		    if (cuurrentMapowanie.Map_Id == 0) cuurrentMapowanie.Map_Id = Convert.ToInt32(id);
		}
		catch (Exception e)
		{
		    MessageBox.Show("Wsytąpił błąd podczas aktualizaowania mapowania " + e);
		}
	    }
	}
    /// <summary>
    /// Adds the row only to the local table and makes it cuurrentMapowanie; aktualizujMapowanie
    /// then stores it, inserting it if its Map_Id is 0.
    /// </summary>
    public void tworzPustyMapowanie(RodzajImportu typ, string dziennik, string Symbole)
    {
        MapowanieRow nR=Mapowanie.NewMapowanieRow();
        nR.Map_Typ=(int)typ;
        nR.Map_Dziennik=dziennik;
        nR.Map_Symbole=Symbole;
        Mapowanie.AddMapowanieRow(nR);
        cuurrentMapowanie = nR;
    }
    
    /// <summary>
    /// Maps a source symbol to a journal name for the given kind, and loads the mappings first if
    /// the table is empty. symbol must not be null, because Trim is called on it. Each row's
    /// Map_Symbole is a comma-separated list, and the first matching entry in Select order decides
    /// the result.
    /// </summary>
    public string getMapDziennik(string symbol,  RodzajImportu r)
    {
        symbol = symbol.Trim();
        if (Mapowanie.Count == 0)
        {
            getMapowanie();
        }
        foreach (MapowanieRow m in Mapowanie.Select("Map_Typ = " + ((int)r).ToString()))
        {
            string[] symbole=m.Map_Symbole.Split(',');
	    for (int i=0;i<symbole.Length;i++)
	    {
		// An entry matches when it equals the symbol after trimming, or when it ends in * and the
		// symbol starts with the entry without the *. For example, the entry "FV*" matches "FV12",
		// and "FV" matches only "FV".
		if ( symbole[i].Trim()==symbol || ( symbole[i].Trim().EndsWith("*") && symbol.StartsWith(symbole[i].Replace("*","").Trim())) )
		{
		    return m.Map_Dziennik;
		}
	    }
        }
        // With no matching entry, the trimmed symbol itself is returned as the journal name.
        return symbol.Trim();
    }
       
        #endregion

   
    }
}
