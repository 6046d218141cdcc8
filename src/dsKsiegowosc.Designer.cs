using System;
using System.Collections;
using System.Data;

namespace DokumentLibrary
{
    // The generated half of the typed DataSet dsKsiegowosc, written by hand: the tables take their
    // columns from the queries that fill them; Mapowanie, which is also filled locally, has its own.
    public partial class dsKsiegowosc
    {
        public dsKsiegowosc()
        {
            DataSetName = "dsKsiegowosc";
            Tables.Add(tableVatNag = new VatNagDataTable());
            Tables.Add(tableVatElem = new VatElemDataTable());
            Tables.Add(tableDekNag = new DekNagDataTable());
            Tables.Add(tableDekElem = new DekElemDataTable());
            Tables.Add(tableImportElem = new ImportElemDataTable());
            Tables.Add(tableSymbole = new SymboleDataTable());
            Tables.Add(tableMapowanie = new MapowanieDataTable());
            Tables.Add(tableKategorie = new KategorieDataTable());
            Tables.Add(tableRejestry = new RejestryDataTable());
            Tables.Add(tableId = new IdDataTable());
            Tables.Add(tableBledneKonta = new BledneKontaDataTable());
            Tables.Add(tableKonta = new KontaDataTable());
        }

        public VatNagDataTable VatNag { get { return tableVatNag; } }
        public VatElemDataTable VatElem { get { return tableVatElem; } }
        public DekNagDataTable DekNag { get { return tableDekNag; } }
        public DekElemDataTable DekElem { get { return tableDekElem; } }
        public ImportElemDataTable ImportElem { get { return tableImportElem; } }
        public SymboleDataTable Symbole { get { return tableSymbole; } }
        public MapowanieDataTable Mapowanie { get { return tableMapowanie; } }
        public KategorieDataTable Kategorie { get { return tableKategorie; } }
        public RejestryDataTable Rejestry { get { return tableRejestry; } }
        public IdDataTable Id { get { return tableId; } }
        public BledneKontaDataTable BledneKonta { get { return tableBledneKonta; } }
        public KontaDataTable Konta { get { return tableKonta; } }

        public class TypedTable<TRow> : DataTable, IEnumerable where TRow : DataRow
        {
            public TypedTable(string name) : base(name) { }
            public int Count { get { return Rows.Count; } }
            public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
            protected override Type GetRowType() { return typeof(TRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return typeof(TRow) == typeof(DataRow) ? base.NewRowFromBuilder(builder) : (TRow)Activator.CreateInstance(typeof(TRow), builder); }
        }

        public class VatNagDataTable : TypedTable<DataRow> { public VatNagDataTable() : base("VatNag") { } }
        public class VatElemDataTable : TypedTable<DataRow> { public VatElemDataTable() : base("VatElem") { } }
        public class DekNagDataTable : TypedTable<DataRow> { public DekNagDataTable() : base("DekNag") { } }
        public class DekElemDataTable : TypedTable<DataRow> { public DekElemDataTable() : base("DekElem") { } }
        public class ImportElemDataTable : TypedTable<ImportElemRow> { public ImportElemDataTable() : base("ImportElem") { } }
        public class SymboleDataTable : TypedTable<SymboleRow> { public SymboleDataTable() : base("Symbole") { } }
        public class KategorieDataTable : TypedTable<KategorieRow> { public KategorieDataTable() : base("Kategorie") { } }
        public class RejestryDataTable : TypedTable<DataRow> { public RejestryDataTable() : base("Rejestry") { } }
        public class IdDataTable : TypedTable<IdRow> { public IdDataTable() : base("Id") { } }
        public class BledneKontaDataTable : TypedTable<DataRow> { public BledneKontaDataTable() : base("BledneKonta") { } }
        public class KontaDataTable : TypedTable<DataRow> { public KontaDataTable() : base("Konta") { } }

        public class MapowanieDataTable : TypedTable<MapowanieRow>
        {
            public MapowanieDataTable() : base("Mapowanie")
            {
                Columns.Add("Map_Id", typeof(int)).DefaultValue = 0;
                Columns.Add("Map_Typ", typeof(int));
                Columns.Add("Map_Dziennik", typeof(string));
                Columns.Add("Map_Symbole", typeof(string));
            }
            public MapowanieRow NewMapowanieRow() { return (MapowanieRow)NewRow(); }
            public void AddMapowanieRow(MapowanieRow row) { Rows.Add(row); }
        }


        public class SymboleRow : DataRow
        {
            public SymboleRow(DataRowBuilder b) : base(b) { }
            public string Symbol { get { return (string)this["Symbol"]; } }
        }

        public class KategorieRow : DataRow
        {
            public KategorieRow(DataRowBuilder b) : base(b) { }
            public string Symbol { get { return (string)this["Symbol"]; } }
            public string Nazwa { get { return (string)this["Nazwa"]; } set { this["Nazwa"] = value; } }
        }

        public class IdRow : DataRow
        {
            public IdRow(DataRowBuilder b) : base(b) { }
            public int DeN_DeNId { get { return (int)this["DeN_DeNId"]; } }
        }

        public class ImportElemRow : DataRow
        {
            public ImportElemRow(DataRowBuilder b) : base(b) { }
            public int ImE_Id { get { return (int)this["ImE_Id"]; } }
            public int ImE_OptimaId { get { return (int)this["ImE_OptimaId"]; } }
            public DateTime ImE_TSImport { get { return (DateTime)this["ImE_TSImport"]; } }
            public DateTime ImE_TSOptima { get { return (DateTime)this["ImE_TSOptima"]; } }
            public int NewDokId { get { return (int)this["NewDokId"]; } }
            public string IdentyfikatorKsiegowy { get { return (string)this["IdentyfikatorKsiegowy"]; } }
        }

        public class MapowanieRow : DataRow
        {
            public MapowanieRow(DataRowBuilder b) : base(b) { }
            public int Map_Id { get { return (int)this["Map_Id"]; } set { this["Map_Id"] = value; } }
            public int Map_Typ { get { return (int)this["Map_Typ"]; } set { this["Map_Typ"] = value; } }
            public string Map_Dziennik { get { return (string)this["Map_Dziennik"]; } set { this["Map_Dziennik"] = value; } }
            public string Map_Symbole { get { return (string)this["Map_Symbole"]; } set { this["Map_Symbole"] = value; } }
        }
    }
}
