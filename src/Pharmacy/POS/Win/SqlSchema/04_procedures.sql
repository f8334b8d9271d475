-- The stored procedures the login, stock and sell path calls, as PostgreSQL functions. The SqlClient
-- stand-in calls them as SELECT * FROM name(arg => @arg::type, ...), passing only the arguments
-- declared here, so every argument has a default. Parameters share names with columns: the
-- functions copy them into v_ variables and let names in statements mean columns.

-- Helpers --------------------------------------------------------------------------------------

-- The store a cheque line sells from: the main store, else the store holding most of the batch.
CREATE FUNCTION cheque_line_store(p_batch uuid) RETURNS uuid LANGUAGE sql STABLE AS $$
    SELECT s.RowGuid FROM Stores s LEFT JOIN ProductBatchRest r ON r.PosStoreGuid = s.RowGuid AND r.ProductBatchGuid = p_batch
    ORDER BY s.IsMain DESC, r.Rest DESC NULLS LAST LIMIT 1 $$;

-- Cheque header totals from its lines.
CREATE FUNCTION cheque_totals(p_cheque uuid) RETURNS void LANGUAGE sql AS $$
    UPDATE DocumentCheck c SET AmountSales = coalesce(t.a, 0), DiscountSales = coalesce(t.d, 0),
           TotalCost = coalesce(t.c, 0), TotalSales = coalesce(t.s, 0)
    FROM (SELECT sum(AmountSales) a, sum(AmountDiscount) d, sum(TotalCost) c, sum(TotalSales) s
          FROM DocumentCheckLineItem WHERE DocumentCheckGuid = p_cheque) t
    WHERE c.DocumentCheckGuid = p_cheque $$;

-- Prices a line from its batch's retail price and its unit, and writes its stock movement: a sale
-- (type 41, source '1') of the cheque, one line per cheque line, amount -quantity in packs.
CREATE FUNCTION cheque_line_refresh(p_line uuid, p_user text) RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE l record; v_op uuid; v_store uuid;
BEGIN
    SELECT li.DocumentCheckGuid AS cheque, li.ProductBatchGuid AS batch, li.ProductUnitInfoGuid AS unit, li.Quantity AS qty,
           li.AmountDiscount AS discount, u.UnitNumerator / u.UnitDenominator AS part, coalesce(pr.PriceSales, 0) AS price,
           coalesce(b.PriceBuy, 0) AS cost, p.VatPercent AS vat, p.ProductGuid AS product
      INTO l
      FROM DocumentCheckLineItem li
      JOIN ProductUnitInfo u ON u.ProductUnitInfoGuid = li.ProductUnitInfoGuid
      JOIN ProductBatch b ON b.ProductBatchGuid = li.ProductBatchGuid
      JOIN Product p ON p.ProductGuid = b.ProductGuid
      LEFT JOIN ProductPrice pr ON pr.ProductBatchGuid = b.ProductBatchGuid AND pr.PriceTypeGuid = '870F625D-F469-4D10-ADEA-B8C3B4FE20FE'
     WHERE li.DocumentCheckLineItemGuid = p_line;
    IF NOT FOUND THEN RETURN; END IF;
    UPDATE DocumentCheckLineItem SET
           ProductGuid = l.product,
           QuantityTotal = l.qty * l.part,
           PriceSales = round(l.price * l.part, 2),
           PriceDiscount = round(l.price * l.part, 2) - CASE WHEN l.qty = 0 THEN 0 ELSE round(l.discount / l.qty, 2) END,
           PriceCost = round(l.cost * l.part, 2),
           AmountSales = round(l.price * l.part * l.qty, 2),
           TotalSales = round(l.price * l.part * l.qty, 2) - l.discount,
           AmountSalesVat = round((round(l.price * l.part * l.qty, 2) - l.discount) * l.vat / (100 + l.vat), 2),
           TotalCost = round(l.cost * l.part * l.qty, 2),
           ModifiedBy = p_user, ModifiedOn = getdate()
     WHERE DocumentCheckLineItemGuid = p_line;
    SELECT RowGuid INTO v_op FROM StockOperations WHERE StockOperationSourceDocGuid = l.cheque AND StockOperationSourceCode = '1';
    IF v_op IS NULL THEN
        v_store := cheque_line_store(l.batch);
        INSERT INTO StockOperations (StockOperationType, STORE_ID, StockOperationSourceCode, StockOperationSourceDocGuid, CREATE_BY, Closed)
        VALUES (41, v_store, '1', l.cheque, p_user, 1) RETURNING RowGuid INTO v_op;
    END IF;
    DELETE FROM StockOperationInfos WHERE SourceDocumentGuid = p_line;
    INSERT INTO StockOperationInfos (StockOperationGuid, ProductBatchGuid, ProductUnitInfoGuid, Quantity, Amount, SourceDocumentGuid)
    VALUES (v_op, l.batch, l.unit, l.qty, -(l.qty * l.part), p_line);
    PERFORM cheque_totals(l.cheque);
END $$;

-- Cheque headers and lines (PreChequeDetailViewModel) ---------------------------------------------

CREATE FUNCTION AddDocumentCheck(DocumentCheckGuid uuid DEFAULT NULL, BeginTime timestamp DEFAULT NULL, CashierName text DEFAULT NULL,
        CashNumber int DEFAULT 1, DocumentShiftGuid uuid DEFAULT NULL, ShiftNumber int DEFAULT 0, IsReturn smallint DEFAULT 0,
        ShopSapCode text DEFAULT NULL, Note text DEFAULT NULL, DocumentCheckType int DEFAULT 0, IsDMED smallint DEFAULT 0)
    RETURNS SETOF DocumentCheckView LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_guid uuid := coalesce(DocumentCheckGuid, newid());
        v_shift uuid := coalesce(DocumentShiftGuid, (SELECT s.DocumentShiftGuid FROM DocumentShift s WHERE s.EndTime IS NULL ORDER BY s.Number DESC LIMIT 1));
BEGIN
    INSERT INTO DocumentCheck (DocumentCheckGuid, BeginTime, CashierName, CashNumber, DocumentShiftGuid, ShiftNumber, IsReturn, ShopSapCode,
                               Note, DocumentCheckType, IsDMED, CreatedBy)
    VALUES (v_guid, coalesce(AddDocumentCheck.BeginTime, getdate()), AddDocumentCheck.CashierName, AddDocumentCheck.CashNumber, v_shift,
            coalesce(AddDocumentCheck.ShiftNumber, (SELECT s.Number FROM DocumentShift s WHERE s.DocumentShiftGuid = v_shift), 0),
            coalesce(AddDocumentCheck.IsReturn, 0), AddDocumentCheck.ShopSapCode, AddDocumentCheck.Note,
            coalesce(AddDocumentCheck.DocumentCheckType, 0), coalesce(AddDocumentCheck.IsDMED, 0), AddDocumentCheck.CashierName);
    RETURN QUERY SELECT * FROM DocumentCheckView WHERE DocumentCheckGuid = v_guid;
END $$;

CREATE FUNCTION GetDocumentCheck(DocumentCheckGuid uuid DEFAULT NULL) RETURNS SETOF DocumentCheckView LANGUAGE sql STABLE AS
    'SELECT * FROM DocumentCheckView v WHERE v.DocumentCheckGuid = $1';
CREATE FUNCTION GetDocumentCheckWithGl(DocumentCheckGuid uuid DEFAULT NULL) RETURNS SETOF DocumentCheckView LANGUAGE sql STABLE AS
    'SELECT * FROM DocumentCheckView v WHERE v.DocumentCheckGuid = $1';
CREATE FUNCTION GetCheckLineItems(DocumentCheckGuid uuid DEFAULT NULL) RETURNS SETOF DocumentCheckLineItemView LANGUAGE sql STABLE AS
    'SELECT * FROM DocumentCheckLineItemView v WHERE v.DocumentCheckGuid = $1 ORDER BY v.OrderNumber';
-- The caller passes the line's guid under the name ProductBatchGuid.
CREATE FUNCTION GetCheckLineItem(ProductBatchGuid uuid DEFAULT NULL) RETURNS SETOF DocumentCheckLineItemView LANGUAGE sql STABLE AS
    'SELECT * FROM DocumentCheckLineItemView v WHERE v.DocumentCheckLineItemGuid = $1';
CREATE FUNCTION GetCheckPayments(DocumentCheckGuid uuid DEFAULT NULL)
    RETURNS TABLE (PaymentType int, Amount numeric, CreatedOn timestamp) LANGUAGE sql STABLE AS
    'SELECT p.PaymentType, p.Amount, p.CreatedOn::timestamp FROM DocumentCheckPayment p WHERE p.DocumentCheckGuid = $1 ORDER BY p.CreatedOn, p.PaymentType';

-- Adds a line with the given key: priced from its batch and unit, with its stock movement.
-- Discount is an amount off the line.
CREATE FUNCTION AddCheckLineItem(DocumentCheckLineItemGUID uuid DEFAULT NULL, ProductBatchGUID uuid DEFAULT NULL, ProductUnitGUID uuid DEFAULT NULL,
        UserName text DEFAULT NULL, Quantity numeric DEFAULT 1, TypeOperation int DEFAULT 0, DocumentCheckGuid uuid DEFAULT NULL,
        ShopType int DEFAULT 2, ProductLabel text DEFAULT NULL, Comment text DEFAULT NULL, Discount numeric DEFAULT 0)
    RETURNS SETOF DocumentCheckLineItemView LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_line uuid := coalesce(DocumentCheckLineItemGUID, newid()); v_cheque uuid := DocumentCheckGuid;
        v_unit uuid := coalesce(ProductUnitGUID, (SELECT u.ProductUnitInfoGuid FROM ProductUnitInfo u JOIN ProductBatch b ON b.ProductGuid = u.ProductGuid
                                                   WHERE b.ProductBatchGuid = AddCheckLineItem.ProductBatchGUID AND u.IsPrimary = 1));
BEGIN
    IF EXISTS (SELECT 1 FROM DocumentCheck c WHERE c.DocumentCheckGuid = v_cheque AND c.EndTime IS NOT NULL) THEN
        RAISE EXCEPTION 'Cheque % is closed', v_cheque;
    END IF;
    INSERT INTO DocumentCheckLineItem (DocumentCheckLineItemGuid, DocumentCheckGuid, OrderNumber, ProductBatchGuid, ProductUnitInfoGuid,
                                       DocumentTypeId, Quantity, AmountDiscount, ProductLabel, Comment, CreatedBy)
    VALUES (v_line, v_cheque, (SELECT coalesce(max(x.OrderNumber), 0) + 1 FROM DocumentCheckLineItem x WHERE x.DocumentCheckGuid = v_cheque),
            AddCheckLineItem.ProductBatchGUID, v_unit, coalesce(TypeOperation, 0), AddCheckLineItem.Quantity,
            coalesce(Discount, 0), nullif(AddCheckLineItem.ProductLabel, ''), AddCheckLineItem.Comment, UserName);
    PERFORM cheque_line_refresh(v_line, UserName);
    RETURN QUERY SELECT * FROM DocumentCheckLineItemView WHERE DocumentCheckLineItemGuid = v_line;
END $$;

CREATE FUNCTION UpdateCheckLineItemQuantityById(DocumentCheckLineItemGUID uuid DEFAULT NULL, Quantity numeric DEFAULT NULL,
        UserName text DEFAULT NULL, DocumentCheckGUID uuid DEFAULT NULL)
    RETURNS SETOF DocumentCheckLineItemView LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_line uuid := DocumentCheckLineItemGUID; v_qty numeric := Quantity;
BEGIN
    UPDATE DocumentCheckLineItem SET Quantity = v_qty WHERE DocumentCheckLineItemGuid = v_line;
    PERFORM cheque_line_refresh(v_line, UserName);
    RETURN QUERY SELECT * FROM DocumentCheckLineItemView WHERE DocumentCheckLineItemGuid = v_line;
END $$;

-- Removes a line's stock movement, serial numbers and label links (keyed by the line).
CREATE FUNCTION DeleteCheckPayments(DocumentCheckLineItemGUID uuid DEFAULT NULL) RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_line uuid := DocumentCheckLineItemGUID; n int;
BEGIN
    DELETE FROM StockOperationInfos WHERE SourceDocumentGuid = v_line;
    GET DIAGNOSTICS n = ROW_COUNT;
    DELETE FROM DocumentCheckLineItemSerialNumber WHERE DocumentCheckLineItemGuid = v_line;
    DELETE FROM DocumentCheckLineItemProductLabel WHERE DocumentCheckLineItemGuid = v_line;
    UPDATE DocumentInboundDeliveryLineItemProductLabel SET Sale = 0, DocumentCheckLineItemGuid = NULL WHERE DocumentCheckLineItemGuid = v_line;
    RETURN n;
END $$;

CREATE FUNCTION DeleteCheckLineItem(DocumentCheckGUID uuid DEFAULT NULL, DocumentCheckLineItemGUID uuid DEFAULT NULL, UserName text DEFAULT NULL)
    RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_line uuid := DocumentCheckLineItemGUID; v_cheque uuid := DocumentCheckGUID; n int;
BEGIN
    PERFORM DeleteCheckPayments(v_line);
    DELETE FROM DocumentCheckLineItem WHERE DocumentCheckLineItemGuid = v_line AND (v_cheque IS NULL OR DocumentCheckGuid = v_cheque);
    GET DIAGNOSTICS n = ROW_COUNT;
    PERFORM cheque_totals(v_cheque);
    RETURN n;
END $$;

-- Deletes an unpaid cheque with its lines, movements and payments.
CREATE FUNCTION DeleteCheck(DocumentCheckGuid uuid DEFAULT NULL, UserName text DEFAULT NULL) RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_cheque uuid := DocumentCheckGuid; n int;
BEGIN
    PERFORM DeleteCheckPayments(l.DocumentCheckLineItemGuid) FROM DocumentCheckLineItem l WHERE l.DocumentCheckGuid = v_cheque;
    DELETE FROM StockOperations WHERE StockOperationSourceDocGuid = v_cheque AND StockOperationSourceCode = '1';
    DELETE FROM DocumentCheck WHERE DocumentCheckGuid = v_cheque;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END $$;

CREATE FUNCTION CheckDelayed(DocumentCheckGuid uuid DEFAULT NULL) RETURNS int LANGUAGE sql AS
    'UPDATE DocumentCheck c SET Delayed = 1 WHERE c.DocumentCheckGuid = $1 RETURNING 1';
CREATE FUNCTION CheckUnDelayed(DocumentCheckGuid uuid DEFAULT NULL, UserName text DEFAULT NULL) RETURNS int LANGUAGE sql AS
    'UPDATE DocumentCheck c SET Delayed = 0, ModifiedBy = $2, ModifiedOn = getdate() WHERE c.DocumentCheckGuid = $1 RETURNING 1';

-- A batch's row of the stock list (main store first).
CREATE FUNCTION GetProductBatchInfo(ProductBatchGuid uuid DEFAULT NULL, DbName text DEFAULT NULL) RETURNS SETOF view_ProductBatchInfo
    LANGUAGE sql STABLE AS $$
    SELECT v.* FROM view_ProductBatchInfo v JOIN Stores s ON s.RowGuid = v.POSStoreGuid
    WHERE v.ProductBatchGuid = $1 ORDER BY s.IsMain DESC, v.Rest DESC $$;

-- Payment (ChequePaymentViewModel) ---------------------------------------------------------------

-- Records a cheque's payments, one row per payment type (cash 1000, the cashless type, cashback
-- use 6010), each row with the summary ChequePayment reads, and closes the cheque once the fiscal
-- module has signed it: an online payment is recorded before the provider pays and the module signs,
-- and is recorded again with the provider's type while the cheque is still open.
CREATE FUNCTION cheque_pay(p_cheque uuid, p_cashier text, p_card numeric, p_cash numeric, p_type int, p_cashback numeric, p_note text)
    RETURNS int LANGUAGE plpgsql AS $$
DECLARE c record;
BEGIN
    SELECT * INTO c FROM DocumentCheck WHERE DocumentCheckGuid = p_cheque FOR UPDATE;
    IF NOT FOUND THEN RAISE EXCEPTION 'Cheque % not found', p_cheque; END IF;
    DELETE FROM DocumentCheckPayment WHERE DocumentCheckGuid = p_cheque;
    INSERT INTO DocumentCheckPayment (DocumentCheckGuid, PaymentType, Amount, Cash, ATM, CashBack, Total, AmountBySale,
                                      AmountBySalesVat, AmountDiscount, Note, CreatedBy)
    SELECT p_cheque, t.type, t.amount, coalesce(p_cash, 0), coalesce(p_card, 0), coalesce(p_cashback, 0),
           coalesce(p_cash, 0) + coalesce(p_card, 0) + coalesce(p_cashback, 0), c.AmountSales,
           (SELECT coalesce(sum(AmountSalesVat), 0) FROM DocumentCheckLineItem WHERE DocumentCheckGuid = p_cheque),
           c.DiscountSales, p_note, p_cashier
    FROM (VALUES (1000, p_cash), (coalesce(p_type, 2000), p_card), (6010, p_cashback)) t(type, amount)
    WHERE coalesce(t.amount, 0) <> 0;
    UPDATE DocumentCheck SET EndTime = CASE WHEN c.FiscalSign <> '' THEN getdate() END, IsReady = CASE WHEN c.FiscalSign <> '' THEN 1 ELSE 0 END,
           Note = coalesce(p_note, Note), ModifiedBy = p_cashier, ModifiedOn = getdate()
     WHERE DocumentCheckGuid = p_cheque;
    RETURN 1;
END $$;

CREATE FUNCTION UpdateDocumentCheckPaymentByGuid(DocumentCheckGuid uuid DEFAULT NULL, CashierName text DEFAULT NULL,
        CardTran numeric DEFAULT 0, CashTran numeric DEFAULT 0, Note text DEFAULT NULL) RETURNS int LANGUAGE sql AS
    'SELECT cheque_pay($1, $2, $3, $4, 2000, 0, $5)';
CREATE FUNCTION UpdateDocumentCheckPaymentByGuidWithCashlessPayment(DocumentCheckGuid uuid DEFAULT NULL, CashierName text DEFAULT NULL,
        CardTran numeric DEFAULT 0, CashTran numeric DEFAULT 0, DocumentCheckPaymentType int DEFAULT 2000, Note text DEFAULT NULL)
    RETURNS int LANGUAGE sql AS 'SELECT cheque_pay($1, $2, $3, $4, $5, 0, $6)';
CREATE FUNCTION UpdateDocumentCheckPaymentByGuidWithCashBackAndCashlessPayment(DocumentCheckGuid uuid DEFAULT NULL, CashierName text DEFAULT NULL,
        CardTran numeric DEFAULT 0, CashTran numeric DEFAULT 0, DocumentCheckPaymentType int DEFAULT 2000, Note text DEFAULT NULL,
        CashBack numeric DEFAULT 0) RETURNS int LANGUAGE sql AS 'SELECT cheque_pay($1, $2, $3, $4, $5, $7, $6)';

-- Stores the fiscal module's signature of a cheque.
CREATE FUNCTION UpdateOFDSignByGuid(CashierName text DEFAULT NULL, DocumentCheckGuid uuid DEFAULT NULL, POSSerialNumber text DEFAULT NULL,
        ReceiptNumber text DEFAULT NULL, ReceiptTimeStamp timestamp DEFAULT NULL, FiscalSign text DEFAULT NULL, AppletVersion text DEFAULT NULL,
        OFDReceiptURL text DEFAULT NULL, OFDReceiptCode text DEFAULT NULL, ShiftNumber int DEFAULT NULL) RETURNS int LANGUAGE sql AS $$
    UPDATE DocumentCheck c SET TerminalID = $3, ReceiptSeq = $4, DateTime = $5, FiscalSign = $6, AppletVersion = $7,
           QRCodeURL = $8, FIMURL = $8, OFDReceiptCode = $9, HardwareGuid = $9, IsApproved = $10, ModifiedBy = $1, ModifiedOn = getdate()
     WHERE c.DocumentCheckGuid = $2 RETURNING 1 $$;

-- Non-empty when the cheque was already fiscalised.
CREATE FUNCTION IsSendedToOfdBefore(DocumentCheckGuid uuid DEFAULT NULL) RETURNS text LANGUAGE sql STABLE AS
    $$SELECT nullif(coalesce(c.FiscalSign, ''), '') FROM DocumentCheck c WHERE c.DocumentCheckGuid = $1$$;
CREATE FUNCTION GetReceiptSeq(DocumentCheckGuid uuid DEFAULT NULL) RETURNS SETOF int LANGUAGE sql STABLE AS
    $$SELECT c.ReceiptSeq::int FROM DocumentCheck c WHERE c.DocumentCheckGuid = $1 AND c.ReceiptSeq ~ '^[0-9]+$'$$;
CREATE FUNCTION GetProductSapCode(DocumentCheckLineItemGuid uuid DEFAULT NULL) RETURNS text LANGUAGE sql STABLE AS
    $$SELECT p.SapCode FROM DocumentCheckLineItem l JOIN ProductBatch b ON b.ProductBatchGuid = l.ProductBatchGuid
      JOIN Product p ON p.ProductGuid = b.ProductGuid WHERE l.DocumentCheckLineItemGuid = $1$$;
-- The cheque's loyalty customer (GrandCashManager writes MarketingUsers), or no row.
CREATE FUNCTION GetCashbackByDocumentCheckGuid(DocumentCheckGuid uuid DEFAULT NULL) RETURNS SETOF MarketingUsers LANGUAGE sql STABLE AS
    'SELECT * FROM MarketingUsers m WHERE m.DocumentCheckGuid = $1 ORDER BY m.MarketingUserId DESC LIMIT 1';

-- Scores (ScoreViewModel, SessionManager.GetUserScore) ------------------------------------------

-- The running score rules in the shape of ProductScoreSvod, batch rules first, each with the packs
-- the user sold under it (paid cheques, returns subtracted) and the score they give.
CREATE FUNCTION ProductScoreSvod(AppUserName text DEFAULT NULL)
    RETURNS TABLE (ProductGuid uuid, ProductName varchar, FactoryName varchar, ProductBatchCode varchar, ProductBatchGuid uuid,
                   DateFrom timestamp, DateTo timestamp, ScoreValue numeric, PlanQnt numeric, CalculatedScore numeric, SaleQnt numeric,
                   ScoreCalculateType smallint)
    LANGUAGE sql STABLE AS $$
    SELECT s.ProductGuid, p.ProductName, p.FactoryName, b.ProductBatchSapCode, s.ProductBatchGuid, s.DateFrom, s.DateTo, s.ScoreValue, s.PlanQnt,
           CASE s.ScoreCalculateType
                WHEN 0 THEN q.qnt * s.ScoreValue
                WHEN 1 THEN CASE WHEN q.qnt >= coalesce(s.PlanQnt, 0) THEN q.qnt * s.ScoreValue ELSE 0 END
                ELSE greatest(q.qnt - coalesce(s.PlanQnt, 0), 0) * s.ScoreValue END,
           q.qnt, s.ScoreCalculateType
    FROM ProductScore s
    JOIN Product p ON p.ProductGuid = s.ProductGuid
    LEFT JOIN ProductBatch b ON b.ProductBatchGuid = s.ProductBatchGuid
    CROSS JOIN LATERAL (
        SELECT coalesce(sum(l.QuantityTotal), 0) AS qnt
        FROM DocumentCheckLineItem l JOIN DocumentCheck c ON c.DocumentCheckGuid = l.DocumentCheckGuid
        WHERE c.CashierName = $1 AND c.EndTime IS NOT NULL AND l.ProductGuid = s.ProductGuid
          AND (s.ProductBatchGuid IS NULL OR l.ProductBatchGuid = s.ProductBatchGuid)
          AND (s.DateFrom IS NULL OR c.EndTime >= s.DateFrom) AND (s.DateTo IS NULL OR c.EndTime < s.DateTo + interval '1 day')) q
    WHERE (s.DateFrom IS NULL OR s.DateFrom <= getdate()) AND (s.DateTo IS NULL OR getdate() < s.DateTo + interval '1 day')
    ORDER BY s.ProductBatchGuid IS NULL, p.ProductName, b.ProductBatchSapCode $$;
