-- Lists, reports, the shift and cash: the shift's close (its end time and payment totals), the
-- fiscal module's shifts and receipts as the reports read them, product movement, money operations,
-- contracts of cheques paid later, the stock to compare with imported data; and their sample rows.
-- Procedures copy their parameters into v_ variables and let names in statements mean columns, as
-- 04_procedures does.

-- The shift's close ------------------------------------------------------------------------------
-- CashShiftDetailViewModel.CloseShift writes the closing cash (EndAmountInCash) and nothing else; the
-- database then ends the shift and totals its paid cheques by payment type (DocumentShiftPayment),
-- returns subtracted.
CREATE FUNCTION documentshift_close() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    IF OLD.EndTime IS NULL AND NEW.EndTime IS NULL THEN
        NEW.EndTime := getdate();
        DELETE FROM DocumentShiftPayment WHERE DocumentShiftGuid = NEW.DocumentShiftGuid;
        INSERT INTO DocumentShiftPayment (DocumentShiftGuid, OrderNumber, PaymentType, Amount, DocumentCheckCount)
        SELECT NEW.DocumentShiftGuid, row_number() OVER (ORDER BY p.PaymentType), p.PaymentType,
               sum(CASE WHEN c.IsReturn = 1 THEN -abs(p.Amount) ELSE p.Amount END), count(DISTINCT c.DocumentCheckGuid)
        FROM DocumentCheck c JOIN DocumentCheckPayment p ON p.DocumentCheckGuid = c.DocumentCheckGuid
        WHERE c.DocumentShiftGuid = NEW.DocumentShiftGuid AND c.EndTime IS NOT NULL AND c.isDeleted = 0
        GROUP BY p.PaymentType;
    END IF;
    RETURN NEW;
END $$;
CREATE TRIGGER documentshift_close BEFORE UPDATE OF EndAmountInCash ON DocumentShift
    FOR EACH ROW EXECUTE FUNCTION documentshift_close();

-- Contracts of cheques paid later (CashShiftDetailViewModel.CheckRegisteredTXIDs): a cheque of a
-- contract made in the shift whose fiscal transaction (TXID) is still waiting is registered before
-- the shift closes.
CREATE TABLE DocumentContract (
    DocumentContractGuid        uuid PRIMARY KEY DEFAULT newid(),
    CreatedOn                   timestamp(3) NOT NULL DEFAULT getdate()
);

-- Shift totals and Z-report history (ShiftReportViewModel) ---------------------------------------
-- The shifts of fiscal module FNNumber (its terminal id, as the licence names it) opened in
-- [DateMin, DateMax), under DocumentShiftOFD's names.
CREATE FUNCTION sp_ManagerDocumentShiftOFDSelect(DateMin timestamp DEFAULT NULL, DateMax timestamp DEFAULT NULL, FNNumber text DEFAULT NULL)
    RETURNS TABLE (TerminalID varchar, Number int, OpenTimeDateTime timestamp, CloseTimeDateTime timestamp, TotalSaleCount numeric,
                   TotalRefundCount numeric, TotalSaleCash numeric, TotalSaleCard numeric)
    LANGUAGE sql STABLE AS $$
    SELECT s.TerminalID, s.Number, s.StartTime, s.EndTime, coalesce(s.ReceiptCount, 0), coalesce(s.ReturnsCount, 0),
           coalesce(s.TotalAmountCash, 0), coalesce(s.TotalAmountCashless, 0)
    FROM DocumentShiftOFD s
    WHERE s.StartTime >= $1 AND s.StartTime < $2 AND lower(s.TerminalID) = lower($3)
    ORDER BY s.Number $$;

-- Receipts not yet sent to the tax office (UnsentCheckReportViewModel) -----------------------------
-- The cheque the fiscal module numbered DocumentCashNumber, under DocumentCheckOFD's names.
CREATE FUNCTION sp_ManagerDocumentCheckOFDByNumberSelect(DocumentCashNumber int DEFAULT NULL)
    RETURNS TABLE (TerminalID varchar, ReceiptSeq int, DateTime timestamp, FiscalSign varchar, AppletVersion int, QRCodeURL varchar,
                   OFDCheckSum text)
    LANGUAGE sql STABLE AS $$
    SELECT c.TerminalID, c.ReceiptSeq::int, c.DateTime, c.FiscalSign,
           CASE WHEN c.AppletVersion ~ '^[0-9]+$' THEN c.AppletVersion::int END, coalesce(c.QRCodeURL, c.FIMURL),
           coalesce(c.OFDCheckSum, c.TotalSales::text)
    FROM DocumentCheck c
    WHERE c.ReceiptSeq ~ '^[0-9]+$' AND c.ReceiptSeq::int = $1 $$;

-- Product movement (BatchOperationReportViewModel, SqlSP) ------------------------------------------
CREATE FUNCTION Report_GetBatchOperationReportProducts() RETURNS TABLE (ProductName varchar, FactoryName varchar, ProductGuid uuid)
    LANGUAGE sql STABLE AS $$
    SELECT p.ProductName, p.FactoryName, p.ProductGuid FROM Product p
    WHERE EXISTS (SELECT 1 FROM ProductBatch b WHERE b.ProductGuid = p.ProductGuid)
    ORDER BY p.ProductName, p.FactoryName $$;

-- The stock movements of a product's batches dated in [DateFrom, DateTill], oldest first (what comes
-- in before what goes out at the same time), in packs:
-- a cheque's are its sale (11) or return (12); a document's source code names its type (30 and 31
-- supplier returns, 40 movement); receipts are deliveries (1), moves between stores movements (40),
-- anything else a write-off (50).
CREATE FUNCTION Report_GetOperationsByProductGuid(DateFrom timestamp DEFAULT NULL, DateTill timestamp DEFAULT NULL, ProductGuid uuid DEFAULT NULL)
    RETURNS TABLE (RowNumber int, BatchOperationGuid uuid, QuantityIn numeric, QuantityOut numeric, ProductBatchGuid uuid,
                   ProductBatchCode varchar, AddDateTime timestamp, ActivateDateTime timestamp, DocumentId uuid, DocumentType int,
                   IsActive boolean, PosStoreGuid uuid, StoreName varchar, ExpirationDate timestamp, Series varchar,
                   DocumentNumber text, UnitInfo varchar, Price numeric)
    LANGUAGE sql STABLE AS $$
    SELECT (row_number() OVER (ORDER BY o.DocumentDate, i.CreatedOn, i.Amount DESC, i.RowGuid))::int,
           i.RowGuid,
           CASE WHEN i.Amount > 0 THEN i.Amount END,
           CASE WHEN i.Amount < 0 THEN -i.Amount END,
           b.ProductBatchGuid, b.ProductBatchCode, i.CreatedOn,
           CASE WHEN o.Closed = 1 THEN coalesce(c.EndTime, o.DocumentDate) END,
           coalesce(o.StockOperationSourceDocGuid, o.RowGuid),
           CASE WHEN o.StockOperationSourceCode = '1' THEN CASE WHEN i.Amount < 0 THEN 11 ELSE 12 END
                WHEN o.StockOperationSourceCode IN ('30', '31', '40') THEN o.StockOperationSourceCode::int
                WHEN o.StockOperationType IN (0, 3) THEN 1
                WHEN o.StockOperationType IN (1, 2, 43) THEN 40
                ELSE 50 END,
           o.Closed = 1, o.STORE_ID, s.STORE_NAME, b.ExpirationDate, b.Series,
           coalesce(c.DocumentNumber::text, o.DocumentNumber),
           CASE WHEN u.IsPrimary = 0 THEN u.ProductUnitInfoName END,
           coalesce(l.PriceSales, pr.PriceSales)
    FROM StockOperationInfos i
    JOIN StockOperations o ON o.RowGuid = i.StockOperationGuid
    JOIN ProductBatch b ON b.ProductBatchGuid = i.ProductBatchGuid
    JOIN Stores s ON s.RowGuid = o.STORE_ID
    LEFT JOIN ProductUnitInfo u ON u.ProductUnitInfoGuid = i.ProductUnitInfoGuid
    LEFT JOIN DocumentCheck c ON o.StockOperationSourceCode = '1' AND c.DocumentCheckGuid = o.StockOperationSourceDocGuid
    LEFT JOIN DocumentCheckLineItem l ON l.DocumentCheckLineItemGuid = i.SourceDocumentGuid
    LEFT JOIN ProductPrice pr ON pr.ProductBatchGuid = b.ProductBatchGuid AND pr.PriceTypeGuid = '870F625D-F469-4D10-ADEA-B8C3B4FE20FE'
    WHERE b.ProductGuid = $3 AND o.DocumentDate BETWEEN $1 AND $2
    ORDER BY 1 $$;

-- Money operations (MoneyOperationListViewModel, MoneyOperationQuery) ------------------------------
-- Cash put into (1) or taken out of (2) the till, dated by SignedDate.
CREATE TABLE MoneyOperation (
    MoneyOperationGuid          uuid PRIMARY KEY DEFAULT newid(),
    ShopSapCode                 varchar(20),
    SignedDate                  timestamp(3) NOT NULL DEFAULT date_trunc('day', getdate()),
    CashNumber                  smallint NOT NULL DEFAULT 1,
    ShiftNumber                 int NOT NULL DEFAULT 0,
    DocumentShiftId             uuid,
    OperationNumber             bigint GENERATED BY DEFAULT AS IDENTITY,
    BeginTime                   timestamp(3) NOT NULL DEFAULT getdate(),
    EndTime                     timestamp(3) NOT NULL DEFAULT getdate(),
    CashierName                 varchar(150),
    OperationType               int NOT NULL,
    Amount                      numeric(18,2) NOT NULL,
    Note                        varchar(500)
);

-- Stock to compare with imported data (CompareRestWithImportDataDetailViewModel): every batch's row
-- of the stock list; what was confirmed and delivered comes from the imported file.
CREATE VIEW CompareRestWithImportData AS
    SELECT v.*, NULL::numeric AS Confirmed, NULL::numeric AS AmountGrossDelivery FROM view_ProductBatchInfo v;

-- Sample rows ------------------------------------------------------------------------------------
-- The sample shift's money operations: change put in at its start, and cash taken to the bank.
INSERT INTO MoneyOperation (ShopSapCode, SignedDate, CashNumber, ShiftNumber, DocumentShiftId, BeginTime, EndTime, CashierName,
                            OperationType, Amount, Note)
VALUES ('A001', date_trunc('day', getdate()), 1, 1, '51000000-0000-0000-0000-000000000001', getdate(), getdate(),
        'Karimova Dilnoza Rustamovna', 1, 50000, 'Размен'),
       ('A001', date_trunc('day', getdate()), 1, 1, '51000000-0000-0000-0000-000000000001', getdate(), getdate(),
        'Karimova Dilnoza Rustamovna', 2, 20000, 'Инкассация');
