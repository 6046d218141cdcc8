/*
 * Tests drive dsKsiegowosc against a SQL Server emulator process that xUnit starts anew for each
 * test, since it creates a new class instance per test. The constructor waits for the process's
 * first output line and then connects through Erp.ERP.PolaczSql. Dispose tears the connection and
 * the process down. Each test seeds rows with Sql, calls one ds method, and checks row counts
 * through Ile or single values. Dialogs that a ds call opens are answered by handlers that
 * Odpowiedz queues before that call, because the call blocks while its dialog is shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DokumentLibrary;
using DokumentLibraryCore;
using Xunit;

// Each test gets a fresh stand-in database (stubs/ and sql/schema.sql) and a new dsKsiegowosc, as the
// host creates it; dialogs are answered from Application.Idle.
public class Testy : IDisposable
{
    /// <summary>
    /// The script paths are relative and resolve against the working directory, four levels above
    /// the test assembly's base directory. Output is redirected so the constructor can read it.
    /// </summary>
    Process stub = Process.Start(new ProcessStartInfo("mono", "stubs/SqlServerStub.exe 14330 stubs/optima.sql stubs/zrodlo.sql sql/schema.sql")
        { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory + "/../../../..", UseShellExecute = false, RedirectStandardOutput = true });
    dsKsiegowosc ds = new dsKsiegowosc();

    public Testy()
    {
        // Blocks until the process writes its first line, so PolaczSql runs only after that.
        stub.StandardOutput.ReadLine();
        Erp.ERP.PolaczSql();
    }

    public void Dispose()
    {
        // The shared connection is closed and the pools are cleared before the kill, so no pooled
        // connection stays bound to the killed server. WaitForExit lets the next test start its
        // own process on port 14330.
        Erp.remoteConn.Close();
        SqlConnection.ClearAllPools();
        stub.Kill();
        stub.WaitForExit();
    }

    static object Sql(string sql)
    {
        // ExecuteScalar returns the first column of the first row. Inserts, updates and drops also
        // go through here, and their result is ignored.
        return new SqlCommand(sql, Erp.remoteConn).ExecuteScalar();
    }

    static object Ile(string skad)
    {
        // The argument is appended verbatim, so it may carry a where clause, for example
        // "dbo.ImpElem where ImE_Stan = 0". count(*) comes back as a boxed int, which matches the
        // int literals in the asserts.
        return Sql("select count(*) from " + skad);
    }

    static void Odpowiedz<T>(Action<T> odpowiedz) where T : Form
    {
        EventHandler h = null;
        // Runs on every idle of the message loop, including the loop of a modal dialog, until a
        // visible form of type T exists. It unsubscribes before answering, so it fires once. With
        // T = Form, any visible form matches.
        h = (s, e) =>
        {
            T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
            if (f == null) return;
            Application.Idle -= h;
            odpowiedz(f);
        };
        Application.Idle += h;
    }

    static C Pole<C>(Form f, string nazwa) where C : Control
    {
        // Searches nested controls. A missing name throws on [0], and a wrong control type throws
        // on the cast.
        return (C)f.Controls.Find(nazwa, true)[0];
    }

    void ImportVat(int miesiac)
    {
        // Answers the month dialog with the year 2026, the given month and OK.
        Odpowiedz<ImportRejestrVatInfo>(f =>
        {
            Pole<NumericUpDown>(f, "numRok").Value = 2026;
            Pole<NumericUpDown>(f, "numMiesiac").Value = miesiac;
            Pole<Button>(f, "btnOK").PerformClick();
        });
        ds.importujRejestryVat();
    }

    [Fact]
    public void MapowanieSymboliNaDzienniki()
    {
        ds.tworzPustyMapowanie(RodzajImportu.Dekrety, "SPR", "FS, FV*");
        ds.tworzPustyMapowanie(RodzajImportu.Vat, "VAT", "KP");
        // " FS " matches after trimming, and "FV01" matches the FV* pattern. KP is mapped only for
        // Vat, so for Dekrety the symbol comes back unchanged.
        Assert.Equal("SPR", ds.getMapDziennik(" FS ", RodzajImportu.Dekrety));
        Assert.Equal("SPR", ds.getMapDziennik("FV01", RodzajImportu.Dekrety));
        Assert.Equal("KP", ds.getMapDziennik("KP", RodzajImportu.Dekrety));
    }

    [Fact]
    public void MapowanieDodaneZmienioneUsuniete()
    {
        ds.tworzPustyMapowanie(RodzajImportu.Dekrety, "SPR", "FV*");
        ds.aktualizujMapowanie();
        // Clears only the in-memory table; the next lookup still finds SPR from the database.
        ds.Mapowanie.Clear();
        Assert.Equal("SPR", ds.getMapDziennik("FV1", RodzajImportu.Dekrety));
        // Rows[0] expects the table to have been refilled after the Clear.
        ds.cuurrentMapowanie = (dsKsiegowosc.MapowanieRow)ds.Mapowanie.Rows[0];
        ds.cuurrentMapowanie.Map_Dziennik = "FV";
        ds.aktualizujMapowanie();
        ds.getMapowanie();
        Assert.Equal("FV", ds.getMapDziennik("FV1", RodzajImportu.Dekrety));
        ds.cuurrentMapowanie = (dsKsiegowosc.MapowanieRow)ds.Mapowanie.Rows[0];
        ds.usunMapowanie();
        // After the delete, the database table holds no mapping rows.
        Assert.Equal(0, Ile("dbo.ImpMapowanie"));
    }

    [Fact]
    public void RejestryVatMiesiaca()
    {
        ds.getVat(Erp.remoteConn, 2026, 10);
        Assert.Equal(2, ds.VatNag.Count);
        Assert.Equal(3, ds.VatElem.Count);
        // Passing 0 for both year and month loads more rows than October alone: one more header
        // and one more element.
        ds.getVat(Erp.remoteConn, 0, 0);
        Assert.Equal(3, ds.VatNag.Count);
        Assert.Equal(4, ds.VatElem.Count);
    }

    [Fact]
    public void DekretyPoprawneIBledne()
    {
        // Adds a third header dated 2026-10-31, which matches the asserted ostatnieKsiegowanie.
        Sql("insert into CDN.DekretyNag (DeN_Dziennik, DeN_DataDok) values ('FV', '2026-10-31')");
        ds.getDek(Erp.remoteConn, false, true);
        Assert.Equal(2, ds.DekNag.Count);
        Assert.Equal(120.5m, Convert.ToDecimal(ds.DekElem.Select("DeE_KontoMa = '700'").Single()["DeE_Kwota"]));
        Assert.Equal("Magazyn,Sprzedaż", string.Join(",", ds.Kategorie.Rows.Cast<DataRow>().Select(k => k["Nazwa"]).OrderBy(n => n)));
        Assert.Equal(2, ds.Rejestry.Count);
        Assert.Equal(new DateTime(2026, 10, 31), ds.ostatnieKsiegowanie);
        ds.getDek(Erp.remoteConn, true, false);
        // With the flags swapped, exactly one header remains, and it has id 3.
        Assert.Equal(3, ds.DekNag.Rows.Cast<DataRow>().Single()["DeN_DeNId"]);
    }

    [Fact]
    public void ListaBlednychKont()
    {
        ds.getListeBlednychKont(Erp.remoteConn);
        Assert.Equal("799", ds.BledneKonta.Rows.Cast<DataRow>().Single()["DeE_KontoMa"]);
        ds.getListeBlednychKont(Erp.remoteConn, 1);
        // With the extra argument 1, the list comes back empty.
        Assert.Equal(0, ds.BledneKonta.Count);
    }

    [Fact]
    public void ImportVatZastepujeMiesiac()
    {
        // Seeds an existing October header for the SPRZEDAZ register.
        Sql("insert into CDN.VatNag (VaN_Rejestr, VaN_RokMies) values ('SPRZEDAZ', 202610)");
        ImportVat(10);
        ImportVat(10);
        Assert.Equal(2, Ile("CDN.VatNag"));
        Assert.Equal(3, Ile("CDN.VatTab"));
        // Two runs leave four ImpElem rows, two in state 0 and two in state -1. Repeating the
        // month does not raise the CDN.VatNag count above 2.
        Assert.Equal(2, Ile("dbo.ImpElem where ImE_Stan = 0"));
        Assert.Equal(2, Ile("dbo.ImpElem where ImE_Stan = -1"));
    }

    [Fact]
    public void ImportDekretowZPowtornymWyslaniem()
    {
        ds.tworzPustyMapowanie(RodzajImportu.Dekrety, "SPR", "FV*");
        Odpowiedz<infoBox>(f => Pole<Button>(f, "btnImportuj").PerformClick());
        ds.importujDekrety();
        Assert.Equal(2, Ile("CDN.DekretyNag"));
        Assert.Equal("SPR", Sql("select DeN_Dziennik from CDN.DekretyNag where DeN_IdentKsieg = 'FV/1/11/2026'"));
        Assert.Equal(4, Ile("CDN.DekretyElem"));
        // A far-future modification stamp makes the second run show the repeat-import question for
        // this document.
        Sql("update CDN.DekretyNag set DeN_TSMod = '2099-01-01' where DeN_IdentKsieg = 'FV/1/11/2026'");
        // Both handlers wait at once, and each answers only its own form type.
        Odpowiedz<PowtornyImportPytanieForm>(f => Pole<Button>(f, "btnPomin").PerformClick());
        Odpowiedz<infoBox>(f => Pole<Button>(f, "btnImportuj").PerformClick());
        ds.importujDekrety();
        // The skipped document keeps id 1, while FZ/7/11/2026 is written as id 3.
        Assert.Equal(1, Sql("select DeN_DeNId from CDN.DekretyNag where DeN_IdentKsieg = 'FV/1/11/2026'"));
        Assert.Equal(3, Sql("select DeN_DeNId from CDN.DekretyNag where DeN_IdentKsieg = 'FZ/7/11/2026'"));
        Assert.Equal(1, Ile("dbo.ImpElem where ImE_Stan = 1"));
    }

    [Fact]
    public void ImportDekretowWybranegoRodzajuZAgregacja()
    {
        Odpowiedz<infoBox>(f =>
        {
            // With kind "S" and aggregation, only FV/1/11/2026 is written, with two elements.
            Pole<ComboBox>(f, "cbRodzaj").SelectedItem = "S";
            Pole<CheckBox>(f, "chkAgreguj").Checked = true;
            Pole<Button>(f, "btnImportuj").PerformClick();
        });
        ds.importujDekrety();
        Assert.Equal("FV/1/11/2026", Sql("select DeN_IdentKsieg from CDN.DekretyNag"));
        Assert.Equal(2, Ile("CDN.DekretyElem"));
    }

    [Fact]
    public void ImportDekretowWPartiach()
    {
        Odpowiedz<infoBox>(f => Pole<Button>(f, "btnImportuj").PerformClick());
        // With an argument of 1, each call adds one header. Only one infoBox answer is queued, for
        // the first call.
        ds.importujDekrety(1);
        Assert.Equal(1, Ile("CDN.DekretyNag"));
        ds.importujDekrety(1);
        Assert.Equal(2, Ile("CDN.DekretyNag"));
    }

    [Fact]
    public void BezSesjiImportuNicNieJestZapisane()
    {
        // With the ImpNag table dropped, the call writes no headers.
        Sql("drop table dbo.ImpNag");
        ds.importujDekrety(1);
        Assert.Equal(0, Ile("CDN.DekretyNag"));
    }

    [Fact]
    public void SchematVatBezFormularza()
    {
        DateTime m = DateTime.Today.AddMonths(-1);
        // Values are inserted by column position. The year-month is Year*100+Month, so March 2026
        // gives 202603.
        Sql("insert into dbo.VatNagImpView values (9, 2, 'SPRZEDAZ', 'FV/9', '" + m.ToString("yyyy-MM-dd") + "', " + (m.Year * 100 + m.Month) + ")");
        dsSchematyImportu.ImportSchematRow schemat = (dsSchematyImportu.ImportSchematRow)new dsSchematyImportu().ImportSchemat.NewRow();
        schemat.Isc_Kierunek = (int)KierunekImportu.Do;
        schemat.Isc_Typ = 11;
        // The call goes through the interface variable, which also reaches an explicit
        // implementation.
        dsKsiegowoscInterface host = ds;
        host.uruchomSchematVat(schemat);
        // Type 11 writes nothing; type 12 imports FV/9.
        Assert.Equal(0, Ile("CDN.VatNag"));
        schemat.Isc_Typ = 12;
        host.uruchomSchematVat(schemat);
        Assert.Equal(1, Ile("CDN.VatNag where VaN_Dokument = 'FV/9'"));
    }

    [Fact]
    public void BrakujaceDziennikiIRejestry()
    {
        Assert.True(ds.sprawdzIstnienieSlownikow(RodzajImportu.Vat));
        Assert.True(ds.sprawdzIstnienieSlownikow(RodzajImportu.Dekrety));
        Sql("delete from CDN.Dzienniki where Dzi_Symbol = 'FZ'");
        // Answers any visible form with No.
        Odpowiedz<Form>(f => f.DialogResult = DialogResult.No);
        Assert.False(ds.sprawdzIstnienieSlownikow(RodzajImportu.Dekrety));
        // The missing journal FZ is listed first in Symbole.
        Assert.Equal("FZ", ((dsKsiegowosc.SymboleRow)ds.Symbole.Rows[0]).Symbol);
    }

    [Fact]
    public void UsuniecieImportowOkresu()
    {
        ImportVat(10);
        // November holds no imports, so October's two headers stay.
        ds.usunImporty(RodzajImportu.Vat, 2026, 11);
        Assert.Equal(2, Ile("CDN.VatNag"));
        ds.usunImporty(RodzajImportu.Vat, 2026, 10);
        Assert.Equal(0, Ile("CDN.VatTab"));
        // Deleting October empties VatTab, and two ImpElem rows end in state -1.
        Assert.Equal(2, Ile("dbo.ImpElem where ImE_Stan = -1"));
    }

    [Fact]
    public void UsuniecieDekretowPrzedImportem()
    {
        Sql("insert into CDN.DekretyNag (DeN_IdentKsieg, DeN_Dziennik) values ('FV/1/11/2026', 'FV'), ('FV/9/11/2026', 'FV')");
        ds.ususnPrzedImportem();
        // Only FV/1/11/2026 is removed, so FV/9/11/2026 stays.
        Assert.Equal("FV/9/11/2026", Sql("select DeN_IdentKsieg from CDN.DekretyNag"));
    }
}
