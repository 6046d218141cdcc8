using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DokumentLibraryCore;

namespace DokumentLibrary
{
    // Writing the loaded documents into Optima's tables and deleting them from there.
    public partial class dsKsiegowosc
    {
        public void ProcesujAutomat(dsSchematyImportu.ImportSchematRow schemat, bool pokażForm)
        {
            importujRejestryVat(pokażForm);
        }

        // Runs the SQL with the values as @p0, @p1, ... and returns the first value it gives.
        object wykonaj(string sql, params object[] wartosci)
        {
            SqlCommand c = new SqlCommand(sql, Erp.remoteConn);
            for (int i = 0; i < wartosci.Length; i++) c.Parameters.AddWithValue("@p" + i, wartosci[i]);
            return c.ExecuteScalar();
        }

        public void usunVatOptima(int id)
        {
            wykonaj("delete from CDN.VatTab where VaT_VaNID = @p0; delete from CDN.VatNag where VaN_VaNID = @p0", id);
        }

        public void usunDekretOptima(int id)
        {
            wykonaj("delete from CDN.DekretyElem where DeE_DeNId = @p0; delete from CDN.DekretyNag where DeN_DeNId = @p0", id);
        }

        // Only the documents of the register rejestr are saved, all when it is null.
        public void saveVatToOptima(int sesja, int porcje, bool saveEach, string rejestr)
        {
            zapiszDoOptimy(RodzajImportu.Vat, VatNag, "VaN_VaNId", "VaN_Dokument", sesja, porcje, saveEach, 0,
                n => rejestr == null || rejestr.Equals(n["VaN_Rejestr"]),
                n => Convert.ToInt32(wykonaj("insert into CDN.VatNag (VaN_Typ, VaN_Rejestr, VaN_Dokument, VaN_DataWys, VaN_RokMies) values (@p0, @p1, @p2, @p3, @p4); select SCOPE_IDENTITY()",
                    n["VaN_Typ"], n["VaN_Rejestr"], n["VaN_Dokument"], n["VaN_DataWys"], n["VaN_DeklRokMies"])),
                (n, id) =>
                {
                    foreach (DataRow e in VatElem.Select("Vat_VaNID = " + n["VaN_VaNId"]))
                        wykonaj("insert into CDN.VatTab (VaT_VaNID, VaT_Stawka, VaT_Netto, VaT_VAT) values (@p0, @p1, @p2, @p3)", id, e["Vat_Stawka"], e["Vat_Netto"], e["Vat_Vat"]);
                });
        }

        // Saves the decrees of category rodzaj and journal rejestr (all when empty) dated from dataOd to
        // dataDo, at most ile of them when ile > 0; rozliczaj is stored with each decree.
        public void saveDekToOptima(int sesja, int paczka, bool sesjaPoKazdym, int ile, string rodzaj, string rejestr, DateTime dataOd, DateTime dataDo, bool rozliczaj)
        {
            zapiszDoOptimy(RodzajImportu.Dekrety, DekNag, "DeN_DeNId", "DeN_NrDowodu", sesja, paczka, sesjaPoKazdym, ile,
                n => (string.IsNullOrEmpty(rodzaj) || rodzaj.Equals(n["DeN_Kategoria"])) && (string.IsNullOrEmpty(rejestr) || rejestr.Equals(n["DeN_Dziennik"]))
                    && (DateTime)n["DeN_DataDok"] >= dataOd.Date && (DateTime)n["DeN_DataDok"] < dataDo.Date.AddDays(1),
                n => Convert.ToInt32(wykonaj("insert into CDN.DekretyNag (DeN_IdentKsieg, DeN_Dziennik, DeN_DataDok, DeN_Opis, DeN_Rozliczaj) values (@p0, @p1, @p2, @p3, @p4); select SCOPE_IDENTITY()",
                    n["DeN_KodDowodu"] + "/" + n["DeN_NrDowodu"] + "/" + n["DeN_Miesiac"] + "/" + n["DeN_Rok"], getMapDziennik((string)n["DeN_KodDowodu"], RodzajImportu.Dekrety), n["DeN_DataDok"], n["DeN_Opis"], rozliczaj ? 1 : 0)),
                (n, id) =>
                {
                    foreach (DataRow e in DekElem.Select("DeE_DeNId = " + n["DeN_DeNId"]))
                        wykonaj("insert into CDN.DekretyElem (DeE_DeNId, DeE_KontoWn, DeE_KontoMa, DeE_Kwota) values (@p0, @p1, @p2, @p3)", id, e["DeE_KontoWn"], e["DeE_KontoMa"], e["DeE_Kwota"]);
                });
            if (ile > 0) zapisanePartie++;
        }

        // Saves the chosen documents one by one and logs each under its new Optima id; a document that
        // fails is removed again, noted in bledy / bledyNumery and the log file, and the rest go on.
        // Every paczka documents the progress is logged and, with sesjaPoKazdym, a new import session
        // is started.
        void zapiszDoOptimy(RodzajImportu r, DataTable naglowki, string kolumnaId, string kolumnaNumer, int sesja, int paczka, bool sesjaPoKazdym, int ile,
            Func<DataRow, bool> wybrany, Func<DataRow, int> zapiszNaglowek, Action<DataRow, int> zapiszElementy)
        {
            if (bledy == null)
            {
                bledy = new ArrayList();
                bledyNumery = new ArrayList();
            }
            int pierwszaSesja = sesja, zapisane = 0;
            foreach (DataRow n in naglowki.Rows)
            {
                if (ile > 0 && zapisane == ile) break;
                if (!wybrany(n)) continue;
                if (paczka > 0 && zapisane > 0 && zapisane % paczka == 0)
                {
                    Log.LogAdd("Zapisano " + zapisane + " dokumentów");
                    if (sesjaPoKazdym)
                    {
                        ZamknijSesjeImportu(sesja);
                        sesja = RozpocznijSesjeImportu(r);
                    }
                }
                int id = 0;
                try
                {
                    id = zapiszNaglowek(n);
                    zapiszElementy(n, id);
                    dodajImportDoLoga(r, (int)n[kolumnaId], id, sesja, StanImportu.zaimportowany);
                    zapisane++;
                }
                catch (Exception ex)
                {
                    if (id > 0)
                    {
                        if (r == RodzajImportu.Vat) usunVatOptima(id); else usunDekretOptima(id);
                    }
                    bledy.Add(ex.Message);
                    bledyNumery.Add(n[kolumnaNumer]);
                    Log.LogAdd("Błąd podczas zapisu dokumentu " + n[kolumnaNumer] + " :" + ex);
                }
            }
            if (sesja != pierwszaSesja) ZamknijSesjeImportu(sesja);
            Log.LogAdd("Zapisano " + zapisane + " dokumentów");
        }
    }
}
