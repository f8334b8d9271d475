-- Selling: an open cheque's payment summary, and the retail promotion "2001"
-- (RetailIncentive2001Manager) with its usp_* procedures and a sample promotion.

-- Payment summary of an open cheque ---------------------------------------------------------------

-- ChequePaymentViewModel reads a cheque's DocumentCheckPayment row (as ChequePayment) before the
-- cheque is paid: an open cheque keeps one row of PaymentType 0, without an amount, that follows
-- its totals. Paying (cheque_pay) replaces it with the payments, each carrying the summary.
CREATE FUNCTION cheque_payment_summary() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    IF NEW.EndTime IS NULL THEN
        DELETE FROM DocumentCheckPayment WHERE DocumentCheckGuid = NEW.DocumentCheckGuid AND PaymentType = 0;
        INSERT INTO DocumentCheckPayment (DocumentCheckGuid, PaymentType, Amount, Total, AmountBySale, AmountBySalesVat, AmountDiscount,
                                          Note, CreatedBy)
        SELECT NEW.DocumentCheckGuid, 0, 0, NEW.TotalSales, NEW.AmountSales,
               (SELECT coalesce(sum(l.AmountSalesVat), 0) FROM DocumentCheckLineItem l WHERE l.DocumentCheckGuid = NEW.DocumentCheckGuid),
               NEW.DiscountSales, NEW.Note, NEW.CashierName;
    END IF;
    RETURN NULL;
END $$;
CREATE TRIGGER cheque_payment_summary AFTER INSERT OR UPDATE OF TotalSales, AmountSales, DiscountSales, EndTime ON DocumentCheck
    FOR EACH ROW EXECUTE FUNCTION cheque_payment_summary();

-- Retail promotion 2001 ---------------------------------------------------------------------------

-- What must be bought: one row per product of a buy group of an offer, flat as
-- RetailIncentive2001ModelBuy reads it. Quantities are in the row's unit (UnitCode, a unit's
-- UnitSapCode).
CREATE TABLE RetailIncentiveBuy (
    RetailIncentiveOfferBuyProductGroupProductGuid uuid PRIMARY KEY DEFAULT newid(),
    RetailIncentiveGuid                            uuid NOT NULL,
    RetailIncentiveOfferGuid                       uuid NOT NULL,
    RetailIncentiveOfferBuyGuid                    uuid NOT NULL,
    RetailIncentiveOfferBuyProductGroupGuid        uuid NOT NULL,
    RowNumber                                      int NOT NULL DEFAULT 0,
    ProductGuid                                    uuid NOT NULL,
    RetailEventID                                  varchar(50),
    TypeCode                                       int,
    RetailEventTypeCode                            int,
    PlanningCurrencyCode                           varchar(3) DEFAULT 'UZS',
    StartDate                                      timestamp(3),
    EndDate                                        timestamp(3),
    Description                                    varchar(500),
    RetailIncetiveOfferId                          varchar(50),
    AlternativeRetailIncentiveOfferID              varchar(50),
    CategoryCode                                   int,
    TargetTypeCode                                 int,
    ActivationStatusCode                           int NOT NULL DEFAULT 2,      -- 2 active
    GrantingMaximumNumberValue                     int,
    AndOrBusinessRuleExpressionTypeCode            varchar(10) NOT NULL DEFAULT 'And',
    RequirementMinimumAmount                       numeric(18,2),
    RequirementQuantityDecimalValue                numeric(18,3),
    RetailBonusBuyProductSelectionConditionCode    varchar(20) NOT NULL DEFAULT 'Contain',
    RetailIncentiveOfferDiscountTypeCode           int,
    DiscountPercent                                numeric(5,2),
    SalesPriceBaseQuantity                         numeric(18,3),
    DiscountAmount                                 numeric(18,2),
    PriceAmount                                    numeric(18,2),
    GroupRequirementMinimumAmount                  numeric(18,2),
    InternalID                                     varchar(50),
    StandardID                                     varchar(50),
    UnitCode                                       varchar(20)
);

-- What is granted: one row per product of a reward group, flat as RetailIncentive2001ModelGet reads
-- it. GroupRetailIncentiveOfferDiscountTypeCode: 2 pay PriceAmount, 3 free, 4 GroupDiscountPercent
-- off; IntervalBoundaryTypeCode 1 or 9 grants the lower quantity, otherwise the upper one.
CREATE TABLE RetailIncentiveGet (
    RetailIncentiveOfferGetProductGroupProductGuid uuid PRIMARY KEY DEFAULT newid(),
    RetailIncentiveGuid                            uuid NOT NULL,
    RetailIncentiveOfferGuid                       uuid NOT NULL,
    RetailIncentiveOfferGetGuid                    uuid,
    RetailIncentiveOfferGetProductGroupGuid        uuid,
    RowNumber                                      int NOT NULL DEFAULT 0,
    ProductGuid                                    uuid,
    RetailEventID                                  varchar(50),
    TypeCode                                       int,
    RetailEventTypeCode                            int,
    PlanningCurrencyCode                           varchar(3) DEFAULT 'UZS',
    StartDate                                      timestamp(3),
    EndDate                                        timestamp(3),
    Description                                    varchar(500),
    RetailIncetiveOfferId                          varchar(50),
    AlternativeRetailIncentiveOfferID              varchar(50),
    CategoryCode                                   int,
    TargetTypeCode                                 int,
    ActivationStatusCode                           int NOT NULL DEFAULT 2,
    GrantingMaximumNumberValue                     int,
    AndOrBusinessRuleExpressionTypeCode            varchar(10) NOT NULL DEFAULT 'And',
    GroupRetailIncentiveOfferDiscountTypeCode      int,
    PriceAmount                                    numeric(18,2) NOT NULL DEFAULT 0,
    RetailIncentiveOfferConditionCode              varchar(20),
    DiscountPercent                                numeric(5,2),
    IntervalBoundaryTypeCode                       int,
    GrantedQuantityLowerBoundaryDecimalValue       numeric(18,3),
    GrantedQuantityUpperBoundaryDecimalValue       numeric(18,3),
    GroupDiscountPercent                           numeric(5,2),
    GroupRetailIncentiveOfferConditionCode         int NOT NULL DEFAULT 0,
    SalesPriceBaseQuantity                         numeric(18,3),
    DiscountAmount                                 numeric(18,2),
    GroupPriceAmount                               numeric(18,2),
    InternalID                                     varchar(50),
    StandardID                                     varchar(50),
    UnitCode                                       varchar(20)
);

-- Cheque lines the promotion granted: a cheque gets the promotion once.
CREATE TABLE RetailIncentiveLineItem (
    DocumentCheckLineItemGuid   uuid PRIMARY KEY REFERENCES DocumentCheckLineItem ON DELETE CASCADE,
    DocumentCheckGuid           uuid NOT NULL,
    CreatedBy                   varchar(150),
    CreatedOn                   timestamp(3) NOT NULL DEFAULT getdate()
);

-- The running promotions' buy rows that name a product of the open sale cheque, unless the cheque
-- has had its promotion.
CREATE FUNCTION usp_RetailIncentiveCheck_BuyAll_Select(DocumentCheckGuid uuid DEFAULT NULL)
    RETURNS TABLE (RetailIncentiveGuid uuid, RetailIncentiveOfferGuid uuid, RetailIncentiveOfferBuyGuid uuid,
                   RetailIncentiveOfferBuyProductGroupGuid uuid, RetailIncentiveOfferBuyProductGroupProductGuid uuid, RowNumber int,
                   ProductGuid uuid, ProductSapCode varchar, ProductName varchar, RetailEventID varchar, TypeCode int, RetailEventTypeCode int,
                   PlanningCurrencyCode varchar, StartDate timestamp, EndDate timestamp, Description varchar, RetailIncetiveOfferId varchar,
                   AlternativeRetailIncentiveOfferID varchar, CategoryCode int, TargetTypeCode int, ActivationStatusCode int,
                   GrantingMaximumNumberValue int, AndOrBusinessRuleExpressionTypeCode varchar, RequirementMinimumAmount numeric,
                   RequirementQuantityDecimalValue numeric, RetailBonusBuyProductSelectionConditionCode varchar,
                   RetailIncentiveOfferDiscountTypeCode int, DiscountPercent numeric, SalesPriceBaseQuantity numeric, DiscountAmount numeric,
                   PriceAmount numeric, GroupRequirementMinimumAmount numeric, InternalID varchar, StandardID varchar, UnitCode varchar,
                   UnitName varchar)
    LANGUAGE sql STABLE AS $$
    SELECT b.RetailIncentiveGuid, b.RetailIncentiveOfferGuid, b.RetailIncentiveOfferBuyGuid, b.RetailIncentiveOfferBuyProductGroupGuid,
           b.RetailIncentiveOfferBuyProductGroupProductGuid, b.RowNumber, b.ProductGuid, p.SapCode, p.ProductName, b.RetailEventID, b.TypeCode,
           b.RetailEventTypeCode, b.PlanningCurrencyCode, b.StartDate, b.EndDate, b.Description, b.RetailIncetiveOfferId,
           b.AlternativeRetailIncentiveOfferID, b.CategoryCode, b.TargetTypeCode, b.ActivationStatusCode, b.GrantingMaximumNumberValue,
           b.AndOrBusinessRuleExpressionTypeCode, b.RequirementMinimumAmount, b.RequirementQuantityDecimalValue,
           b.RetailBonusBuyProductSelectionConditionCode, b.RetailIncentiveOfferDiscountTypeCode, b.DiscountPercent, b.SalesPriceBaseQuantity,
           b.DiscountAmount, b.PriceAmount, b.GroupRequirementMinimumAmount, b.InternalID, b.StandardID, b.UnitCode,
           (SELECT min(u.ProductUnitInfoName) FROM ProductUnitInfo u WHERE u.ProductGuid = b.ProductGuid AND u.UnitSapCode = b.UnitCode)
    FROM RetailIncentiveBuy b
    JOIN Product p ON p.ProductGuid = b.ProductGuid
    JOIN DocumentCheck c ON c.DocumentCheckGuid = $1 AND c.IsReturn = 0 AND c.EndTime IS NULL
    WHERE b.ActivationStatusCode = 2 AND getdate() BETWEEN coalesce(b.StartDate, '-infinity') AND coalesce(b.EndDate, 'infinity')
      AND EXISTS (SELECT 1 FROM RetailIncentiveBuy o JOIN DocumentCheckLineItem l ON l.ProductGuid = o.ProductGuid
                  WHERE o.RetailIncentiveOfferGuid = b.RetailIncentiveOfferGuid AND l.DocumentCheckGuid = $1)
      AND NOT EXISTS (SELECT 1 FROM RetailIncentiveLineItem r WHERE r.DocumentCheckGuid = $1)
    ORDER BY b.RetailIncentiveGuid, b.RowNumber $$;

-- The cheque's products in the order they were added, with the packs of each.
CREATE FUNCTION usp_DocumentCheck_SelectLineItems(DocumentCheckGuid uuid DEFAULT NULL)
    RETURNS TABLE (ProductGuid uuid, QuantityDecimal numeric) LANGUAGE sql STABLE AS $$
    SELECT l.ProductGuid, sum(l.QuantityTotal) FROM DocumentCheckLineItem l WHERE l.DocumentCheckGuid = $1
    GROUP BY l.ProductGuid ORDER BY min(l.OrderNumber) $$;

CREATE FUNCTION usp_RetailIncentiveCheck_GetAll_Select(RetailIncentiveGuid uuid DEFAULT NULL)
    RETURNS TABLE (MyPrRetailIncentiveGuidoperty uuid, RetailIncentiveOfferGuid uuid, RetailIncentiveOfferGetGuid uuid,
                   RetailIncentiveOfferGetProductGroupGuid uuid, RetailIncentiveOfferGetProductGroupProductGuid uuid, RowNumber int,
                   ProductGuid uuid, ProductName varchar, ProductSapCode varchar, RetailEventID varchar, TypeCode int, RetailEventTypeCode int,
                   PlanningCurrencyCode varchar, StartDate timestamp, EndDate timestamp, Description varchar, RetailIncetiveOfferId varchar,
                   AlternativeRetailIncentiveOfferID varchar, CategoryCode int, TargetTypeCode int, ActivationStatusCode int,
                   GrantingMaximumNumberValue int, AndOrBusinessRuleExpressionTypeCode varchar, GroupRetailIncentiveOfferDiscountTypeCode int,
                   PriceAmount numeric, RetailIncentiveOfferConditionCode varchar, DiscountPercent numeric, IntervalBoundaryTypeCode int,
                   GrantedQuantityLowerBoundaryDecimalValue numeric, GrantedQuantityUpperBoundaryDecimalValue numeric, GroupDiscountPercent numeric,
                   GroupRetailIncentiveOfferConditionCode int, SalesPriceBaseQuantity numeric, DiscountAmount numeric, GroupPriceAmount numeric,
                   InternalID varchar, StandardID varchar, UnitCode varchar, UnitName varchar)
    LANGUAGE sql STABLE AS $$
    SELECT g.RetailIncentiveGuid, g.RetailIncentiveOfferGuid, g.RetailIncentiveOfferGetGuid, g.RetailIncentiveOfferGetProductGroupGuid,
           g.RetailIncentiveOfferGetProductGroupProductGuid, g.RowNumber, g.ProductGuid, p.ProductName, p.SapCode, g.RetailEventID, g.TypeCode,
           g.RetailEventTypeCode, g.PlanningCurrencyCode, g.StartDate, g.EndDate, g.Description, g.RetailIncetiveOfferId,
           g.AlternativeRetailIncentiveOfferID, g.CategoryCode, g.TargetTypeCode, g.ActivationStatusCode, g.GrantingMaximumNumberValue,
           g.AndOrBusinessRuleExpressionTypeCode, g.GroupRetailIncentiveOfferDiscountTypeCode, g.PriceAmount, g.RetailIncentiveOfferConditionCode,
           g.DiscountPercent, g.IntervalBoundaryTypeCode, g.GrantedQuantityLowerBoundaryDecimalValue, g.GrantedQuantityUpperBoundaryDecimalValue,
           g.GroupDiscountPercent, g.GroupRetailIncentiveOfferConditionCode, g.SalesPriceBaseQuantity, g.DiscountAmount, g.GroupPriceAmount,
           g.InternalID, g.StandardID, g.UnitCode,
           (SELECT min(u.ProductUnitInfoName) FROM ProductUnitInfo u WHERE u.ProductGuid = g.ProductGuid AND u.UnitSapCode = g.UnitCode)
    FROM RetailIncentiveGet g LEFT JOIN Product p ON p.ProductGuid = g.ProductGuid
    WHERE g.RetailIncentiveGuid = $1
    ORDER BY g.RowNumber $$;

-- A granted line's discount per unit: the line is repriced with it and marked as the promotion's.
CREATE FUNCTION usp_DocumentCheckLineItem_RetailIncentive_Update(Quantity numeric DEFAULT NULL, Discount numeric DEFAULT 0,
        UserName text DEFAULT NULL, DocumentCheckLineItemGuid uuid DEFAULT NULL) RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_line uuid := DocumentCheckLineItemGuid; v_qty numeric := Quantity; v_discount numeric := Discount; v_user text := UserName;
BEGIN
    UPDATE DocumentCheckLineItem SET Quantity = v_qty, AmountDiscount = round(v_discount * v_qty, 2) WHERE DocumentCheckLineItemGuid = v_line;
    PERFORM cheque_line_refresh(v_line, v_user);
    INSERT INTO RetailIncentiveLineItem (DocumentCheckLineItemGuid, DocumentCheckGuid, CreatedBy)
    SELECT l.DocumentCheckLineItemGuid, l.DocumentCheckGuid, v_user FROM DocumentCheckLineItem l WHERE l.DocumentCheckLineItemGuid = v_line
    ON CONFLICT DO NOTHING;
    RETURN 1;
END $$;

-- A product's unit by its SAP code.
CREATE FUNCTION usp_GetProductUnitInfoByProductGuid(productGuid uuid DEFAULT NULL, unitSapCode text DEFAULT NULL)
    RETURNS TABLE (ProductGuid uuid, ProductUnitInfoGuid uuid, UnitNumerator numeric, UnitDenominator numeric) LANGUAGE sql STABLE AS $$
    SELECT u.ProductGuid, u.ProductUnitInfoGuid, u.UnitNumerator, u.UnitDenominator FROM ProductUnitInfo u
    WHERE u.ProductGuid = $1 AND u.UnitSapCode = $2 $$;

-- Sample promotion: three packs of activated charcoal (a...03) bought, a fourth for free.
INSERT INTO RetailIncentiveBuy (RetailIncentiveGuid, RetailIncentiveOfferGuid, RetailIncentiveOfferBuyGuid, RetailIncentiveOfferBuyProductGroupGuid,
                                RowNumber, ProductGuid, RetailEventID, TypeCode, RetailEventTypeCode, StartDate, EndDate, Description,
                                RetailIncetiveOfferId, RequirementQuantityDecimalValue, UnitCode)
VALUES ('2c000000-0000-0000-0000-000000000001', '2c000000-0000-0000-0000-000000000002', '2c000000-0000-0000-0000-000000000003',
        '2c000000-0000-0000-0000-000000000004', 1, 'a0000000-0000-0000-0000-000000000003', 'RE-2001-1', 2001, 2001,
        date_trunc('month', getdate()), date_trunc('month', getdate()) + interval '1 year', '3+1: активированный уголь', 'OF-1', 3, 'PAK');
INSERT INTO RetailIncentiveGet (RetailIncentiveGuid, RetailIncentiveOfferGuid, RetailIncentiveOfferGetGuid, RetailIncentiveOfferGetProductGroupGuid,
                                RowNumber, ProductGuid, RetailEventID, TypeCode, RetailEventTypeCode, StartDate, EndDate, Description,
                                RetailIncetiveOfferId, GroupRetailIncentiveOfferDiscountTypeCode, IntervalBoundaryTypeCode,
                                GrantedQuantityLowerBoundaryDecimalValue, GrantedQuantityUpperBoundaryDecimalValue, UnitCode)
VALUES ('2c000000-0000-0000-0000-000000000001', '2c000000-0000-0000-0000-000000000002', '2c000000-0000-0000-0000-000000000005',
        '2c000000-0000-0000-0000-000000000006', 1, 'a0000000-0000-0000-0000-000000000003', 'RE-2001-1', 2001, 2001,
        date_trunc('month', getdate()), date_trunc('month', getdate()) + interval '1 year', '3+1: активированный уголь', 'OF-1', 3, 1, 1, 1, 'PAK');
