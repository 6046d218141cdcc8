// Stand-in for the host program's core (namespace DokumentLibraryCore, not in this repository):
// only the types and members that DokumentLibrary calls.
using System;
using System.Data;

namespace DokumentLibraryCore
{
    /// <summary>
    /// Program stores (int)Do into Isc_Kierunek, so that column holds 1.
    /// </summary>
    public enum KierunekImportu { Do = 1 }

    public enum RodzajImportu { Vat = 1, Dekrety = 2 }

    /// <summary>
    /// zapiszDoOptimy passes zaimportowany (0) to dodajImportDoLoga for each document it saves.
    /// </summary>
    public enum StanImportu { zaimportowany = 0, poniety = 1 }

    public interface dsKsiegowoscInterface
    {
        /// <summary>
        /// Every parameter after schemat is optional; Program passes only pokażForm = true.
        /// </summary>
        void uruchomSchematVat(dsSchematyImportu.ImportSchematRow schemat, bool pokażForm = false, string parms = "", bool ekranPosredni = false, bool import = true, bool procedura = true, bool loguj = false);
        void uruchomSchematDek(dsSchematyImportu.ImportSchematRow schemat, bool pokażForm = false, string parms = "", bool ekranPosredni = false, bool import = true, bool procedura = true, bool loguj = false);
    }

    public class dsSchematyImportu : DataSet
    {
        public ImportSchematDataTable ImportSchemat { get; } = new ImportSchematDataTable();

        /// <summary>
        /// Adding the table here makes it part of this DataSet, so rows made by
        /// ImportSchemat.NewRow belong to it.
        /// </summary>
        public dsSchematyImportu() { Tables.Add(ImportSchemat); }

        public class ImportSchematDataTable : DataTable
        {
            public ImportSchematDataTable() : base("ImportSchemat")
            {
                Columns.Add("Isc_Kierunek", typeof(int));
                Columns.Add("Isc_Typ", typeof(int));
            }
            /// <summary>
            /// These two overrides make NewRow() build an ImportSchematRow, and Program's cast
            /// depends on that; with a plain DataRow, the cast would throw InvalidCastException.
            /// </summary>
            protected override Type GetRowType() { return typeof(ImportSchematRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder b) { return new ImportSchematRow(b); }
        }

        public class ImportSchematRow : DataRow
        {
            public ImportSchematRow(DataRowBuilder b) : base(b) { }
            /// <summary>
            /// Reading a column that was never set returns DBNull, and the cast to int then throws
            /// InvalidCastException.
            /// </summary>
            public int Isc_Kierunek { get { return (int)this["Isc_Kierunek"]; } set { this["Isc_Kierunek"] = value; } }
            public int Isc_Typ { get { return (int)this["Isc_Typ"]; } set { this["Isc_Typ"] = value; } }
        }
    }
}
