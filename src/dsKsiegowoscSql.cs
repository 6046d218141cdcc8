/*
 * Holds fields of dsKsiegowosc that keep state between import calls, and the SQL texts for the
 * source system's dbo views, the mapping table and Optima's CDN tables.
 */
using System;
using System.Configuration;

namespace DokumentLibrary
{
    public partial class dsKsiegowosc
    {
        public DateTime ostatnieKsiegowanie;
        // Number of batched decree runs saved so far; from the second run on the check of re-sent
        // documents, the summaries and the dialog are skipped.
        public int zapisanePartie;
        public bool Bledne;
        public infoBox box;
        /// <summary>
        /// Read once per instance; AppSettings gives null when the key is missing.
        /// </summary>
        public string DefaultRejestrVAT = ConfigurationManager.AppSettings["DefaultRejestrVAT"];
        public MapowanieRow cuurrentMapowanie;

        // The source system's export views (dbo.*ImpView); the *ImpView2 views leave out the
        // documents that already have an active import log entry.
        public const string VatNagSelect = "select * from dbo.VatNagImpView";
        public const string VatNagSelect2 = "select * from dbo.VatNagImpView2";
        public const string VatElemSelect = "select * from dbo.VatElemImpView";
        /// <summary>
        /// Same text as VatElemSelect, so both names query dbo.VatElemImpView.
        /// </summary>
        public const string VatElemSelect2 = VatElemSelect;
        /// <summary>
        /// MAX returns NULL when CDN.DekretyNag is empty, so ExecuteScalar gives DBNull there.
        /// </summary>
        public const string DataOstKsiCzystego = "select MAX(DeN_DataDok) from CDN.DekretyNag";
        public const string DekNagSelect = "select * from dbo.DekNagImpView2";
        public const string DekElemSelect = "select * from dbo.DekElemImpView";
        /// <summary>
        /// Sums the amounts per document and Wn/Ma account pair: two lines of 100 and 50 on the
        /// same pair come back as one line of 150.
        /// </summary>
        public const string DekElemSelectAgregowane = "select * from (select DeE_DeNId, DeE_KontoWn, DeE_KontoMa, SUM(DeE_Kwota) as DeE_Kwota from dbo.DekElemImpView GROUP BY DeE_DeNId, DeE_KontoWn, DeE_KontoMa) a";
        /// <summary>
        /// True for a line when either its Wn or its Ma account is not in CDN.Konta.
        /// </summary>
        const string KontoSpozaPlanu = "(DeE_KontoWn NOT IN (select Acc_Numer from CDN.Konta) or DeE_KontoMa NOT IN (select Acc_Numer from CDN.Konta))";
        /// <summary>
        /// A parenthesized list of document ids that can follow IN or NOT IN.
        /// </summary>
        public const string WarunekBlednychKont = "(select DeE_DeNId from dbo.DekElemImpView where " + KontoSpozaPlanu + ")";
        /// <summary>
        /// SQL Server rejects this as it stands: COUNT(*) with a non-aggregated column needs a
        /// GROUP BY DeN_Kategoria added after it. Symbol and Nazwa match the columns that
        /// KategorieRow reads.
        /// </summary>
        public const string AgrRodzaj = "select DeN_Kategoria as Symbol, DeN_Kategoria as Nazwa, COUNT(*) as Ilosc from dbo.DekNagImpView2";
        /// <summary>
        /// The trailing space lets a GROUP BY or WHERE clause be appended directly.
        /// </summary>
        public const string AgrDziennik = "select DeN_Dziennik, COUNT(*) as Ilosc from dbo.DekNagImpView2 ";
        /// <summary>
        /// Returns one row per offending element line, not per document.
        /// </summary>
        public const string LISTABLEDNYCHKONT = "select DeN_DeNId, DeN_KodDowodu, DeN_NrDowodu, DeE_KontoWn, DeE_KontoMa, DeE_Kwota from dbo.DekNagImpView JOIN dbo.DekElemImpView ON DeE_DeNId = DeN_DeNId where " + KontoSpozaPlanu;
        public const string MapowanieSelect = "select * from dbo.ImpMapowanie";
        /// <summary>
        /// SCOPE_IDENTITY returns numeric, so the new Map_Id arrives from ExecuteScalar as decimal
        /// and needs converting to int.
        /// </summary>
        public const string MapowanieAdd = "insert into dbo.ImpMapowanie (Map_Typ, Map_Dziennik, Map_Symbole) values (@Typ, @Dziennik, @Symbole); select SCOPE_IDENTITY()";
        public const string MapowanieUpdate = "update dbo.ImpMapowanie set Map_Dziennik = @Dziennik, Map_Symbole = @Symbole where Map_Id = @Id";
        public const string MapowanieDelete = "delete from dbo.ImpMapowanie where Map_Id = @Id";
    }
}
