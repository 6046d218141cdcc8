-- Stand-in for Optima's tables (schema CDN), only the columns that the project reads or writes.
CREATE TABLE CDN.VatNag (VaN_VaNID int IDENTITY(1,1) PRIMARY KEY, VaN_Typ int, VaN_Rejestr varchar(20), VaN_Dokument varchar(50), VaN_DataWys datetime, VaN_RokMies int, VaN_TSMod datetime DEFAULT (GETDATE()));
CREATE TABLE CDN.VatTab (VaT_VaTID int IDENTITY(1,1) PRIMARY KEY, VaT_VaNID int, VaT_Stawka decimal(5,2), VaT_Netto decimal(15,2), VaT_VAT decimal(15,2));
CREATE TABLE CDN.DekretyNag (DeN_DeNId int IDENTITY(1,1) PRIMARY KEY, DeN_IdentKsieg varchar(100), DeN_Dziennik varchar(20) NOT NULL, DeN_DataDok datetime, DeN_Opis varchar(200), DeN_Rozliczaj int, DeN_TSMod datetime DEFAULT (GETDATE()));
CREATE TABLE CDN.DekretyElem (DeE_DeEId int IDENTITY(1,1) PRIMARY KEY, DeE_DeNId int, DeE_KontoWn varchar(30), DeE_KontoMa varchar(30), DeE_Kwota decimal(15,2));
CREATE TABLE CDN.Dzienniki (Dzi_Symbol varchar(20));
CREATE TABLE CDN.Grupy (GrU_Nazwa varchar(20), GrU_Typ int);
CREATE TABLE CDN.Konta (Acc_Numer varchar(30));
INSERT INTO CDN.Dzienniki VALUES ('FV'), ('FZ');
INSERT INTO CDN.Grupy VALUES ('SPRZEDAZ', 2), ('ZAKUP', 1);
INSERT INTO CDN.Konta VALUES ('201'), ('202'), ('700'), ('300'), ('221');
