-- Stand-in for the source system's export views (dbo.*ImpView): tables with a few documents waiting
-- for import.
CREATE TABLE dbo.VatNagImpView (VaN_VaNId int, VaN_Typ int, VaN_Rejestr varchar(20), VaN_Dokument varchar(50), VaN_DataWys datetime, VaN_DeklRokMies int);
CREATE TABLE dbo.VatElemImpView (Vat_Id int, Vat_VaNID int, Vat_Stawka decimal(5,2), Vat_Netto decimal(15,2), Vat_Vat decimal(15,2));
CREATE TABLE dbo.DekNagImpView (DeN_DeNId int, DeN_KodDowodu varchar(20), DeN_NrDowodu int, DeN_Miesiac int, DeN_Rok int, DeN_Kategoria varchar(1), DeN_Dziennik varchar(20), DeN_DataDok datetime, DeN_Opis varchar(200));
CREATE TABLE dbo.DekElemImpView (DeE_DeEId int, DeE_DeNId int, DeE_KontoWn varchar(30), DeE_KontoMa varchar(30), DeE_Kwota decimal(15,2));
INSERT INTO dbo.VatNagImpView VALUES (1, 2, 'SPRZEDAZ', 'FV/1/10', '2026-10-05', 202610), (2, 1, 'ZAKUP', 'FZ/7/10', '2026-10-12', 202610),
  (3, 2, 'SPRZEDAZ', 'FV/1/11', '2026-11-03', 202611);
INSERT INTO dbo.VatElemImpView VALUES (1, 1, 23, 100, 23), (2, 1, 8, 50, 4), (3, 2, 23, 200, 46), (4, 3, 23, 300, 69);
INSERT INTO dbo.DekNagImpView VALUES (1, 'FV', 1, 11, 2026, 'S', 'SPRZEDAZ', '2026-11-03', 'Sprzedaż towaru'),
  (2, 'FZ', 7, 11, 2026, 'M', 'ZAKUPY', '2026-11-12', 'Zakup materiałów'), (3, 'FV', 2, 11, 2026, 'S', 'SPRZEDAZ', '2026-11-20', 'Konto spoza planu');
INSERT INTO dbo.DekElemImpView VALUES (1, 1, '201', '700', 100.50), (2, 1, '201', '700', 20), (3, 1, '201', '221', 27.60),
  (4, 2, '300', '202', 200), (5, 3, '201', '799', 10);
