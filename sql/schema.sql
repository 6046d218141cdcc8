-- The project's own database objects: import sessions, the import log, the symbol-to-journal mapping
-- and the views and procedures that dsKsiegowosc uses.
CREATE TABLE dbo.ImpNag (Imp_Id int IDENTITY(1,1) PRIMARY KEY, Imp_Typ int NOT NULL, Imp_Operator int, Imp_DataOd datetime, Imp_DataDo datetime);
CREATE TABLE dbo.ImpElem (ImE_Id int IDENTITY(1,1) PRIMARY KEY, ImE_ImpId int NOT NULL, ImE_RemoteId int, ImE_OptimaId int, ImE_Stan int NOT NULL,
  ImE_TSImport datetime, ImE_Rok int, ImE_Miesiac int, IdentyfikatorKsiegowy varchar(100));
CREATE TABLE dbo.ImpMapowanie (Map_Id int IDENTITY(1,1) PRIMARY KEY, Map_Typ int, Map_Dziennik varchar(20), Map_Symbole varchar(500));
GO
-- Every waiting document (Typ 1 VAT, 2 decree) with its accounting identifier and period.
CREATE VIEW dbo.ImpDokView AS
SELECT 1 AS Typ, VaN_VaNId AS Id, VaN_Rejestr + '/' + VaN_Dokument AS Ident, VaN_DeklRokMies / 100 AS Rok, VaN_DeklRokMies % 100 AS Miesiac FROM dbo.VatNagImpView
UNION ALL
SELECT 2, DeN_DeNId, DeN_KodDowodu + '/' + CONVERT(varchar, DeN_NrDowodu) + '/' + CONVERT(varchar, DeN_Miesiac) + '/' + CONVERT(varchar, DeN_Rok), DeN_Rok, DeN_Miesiac FROM dbo.DekNagImpView
GO
-- Waiting documents whose identifier has an active log entry, with that entry.
CREATE VIEW dbo.ImpPowtorkaView AS
SELECT e.*, d.Typ, d.Id AS NewDokId FROM dbo.ImpElem e JOIN dbo.ImpNag n ON e.ImE_ImpId = n.Imp_Id
JOIN dbo.ImpDokView d ON d.Typ = n.Imp_Typ AND d.Ident = e.IdentyfikatorKsiegowy WHERE e.ImE_Stan >= 0
GO
CREATE VIEW dbo.VatNagImpView2 AS SELECT * FROM dbo.VatNagImpView WHERE VaN_VaNId NOT IN (SELECT NewDokId FROM dbo.ImpPowtorkaView WHERE Typ = 1)
GO
CREATE VIEW dbo.DekNagImpView2 AS SELECT * FROM dbo.DekNagImpView WHERE DeN_DeNId NOT IN (SELECT NewDokId FROM dbo.ImpPowtorkaView WHERE Typ = 2)
GO
-- Re-sent documents imported into Optima, with the Optima document's change time; a skipped one
-- (state 1) is not asked about again.
CREATE VIEW dbo.PowtorkaDekNagImpView AS
SELECT p.*, o.DeN_TSMod AS ImE_TSOptima FROM dbo.ImpPowtorkaView p JOIN CDN.DekretyNag o ON o.DeN_DeNId = p.ImE_OptimaId
WHERE p.Typ = 2 AND p.IdentyfikatorKsiegowy NOT IN (SELECT IdentyfikatorKsiegowy FROM dbo.ImpElem WHERE ImE_Stan = 1)
GO
CREATE VIEW dbo.PowtorkaVatNagImpView AS
SELECT p.*, o.VaN_TSMod AS ImE_TSOptima FROM dbo.ImpPowtorkaView p JOIN CDN.VatNag o ON o.VaN_VaNID = p.ImE_OptimaId
WHERE p.Typ = 1 AND p.IdentyfikatorKsiegowy NOT IN (SELECT IdentyfikatorKsiegowy FROM dbo.ImpElem WHERE ImE_Stan = 1)
GO
CREATE PROCEDURE dbo.StartImportSession @Typ int, @Operator int AS
INSERT INTO dbo.ImpNag (Imp_Typ, Imp_Operator, Imp_DataOd) VALUES (@Typ, @Operator, GETDATE());
SELECT SCOPE_IDENTITY();
GO
CREATE PROCEDURE dbo.FinishImportSession @SesId int AS
UPDATE dbo.ImpNag SET Imp_DataDo = GETDATE() WHERE Imp_Id = @SesId;
SELECT COUNT(*) FROM dbo.ImpElem WHERE ImE_ImpId = @SesId AND ImE_Stan = 0;
GO
CREATE PROCEDURE dbo.AddImportLog @SesId int, @RemoteId int, @OptimaId int, @Stan int AS
INSERT INTO dbo.ImpElem (ImE_ImpId, ImE_RemoteId, ImE_OptimaId, ImE_Stan, ImE_TSImport, ImE_Rok, ImE_Miesiac, IdentyfikatorKsiegowy)
SELECT @SesId, @RemoteId, @OptimaId, @Stan, GETDATE(), d.Rok, d.Miesiac, d.Ident FROM dbo.ImpDokView d JOIN dbo.ImpNag n ON n.Imp_Typ = d.Typ
WHERE n.Imp_Id = @SesId AND d.Id = @RemoteId;
SELECT SCOPE_IDENTITY();
GO
