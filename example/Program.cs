// The shortest host: it does the host's part (settings in App.config, creating dsKsiegowosc) and runs
// the job named on the command line: vat, dekrety, schemat or slowniki.
using System;
using DokumentLibrary;
using DokumentLibraryCore;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        dsKsiegowosc ds = new dsKsiegowosc();
        switch (args[0])
        {
            case "vat":
                ds.importujRejestryVat();
                break;
            case "dekrety":
                ds.importujDekrety();
                break;
            case "schemat":
                dsSchematyImportu schematy = new dsSchematyImportu();
                dsSchematyImportu.ImportSchematRow schemat = (dsSchematyImportu.ImportSchematRow)schematy.ImportSchemat.NewRow();
                schemat.Isc_Kierunek = (int)KierunekImportu.Do;
                schemat.Isc_Typ = 12;
                ((dsKsiegowoscInterface)ds).uruchomSchematVat(schemat, true);
                break;
            case "slowniki":
                Console.WriteLine(ds.sprawdzIstnienieSlownikow(RodzajImportu.Dekrety) && ds.sprawdzIstnienieSlownikow(RodzajImportu.Vat));
                break;
        }
    }
}
