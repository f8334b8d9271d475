-- Views over the core tables: stock rests, the stock list's rows, cheque lines and headers with what
-- their classes show.

-- Rest of a batch in a store: the sum of its signed stock movements, in primary units.
CREATE VIEW ProductBatchRest AS
    SELECT o.STORE_ID AS PosStoreGuid, i.ProductBatchGuid, sum(i.Amount) AS Rest
    FROM StockOperationInfos i JOIN StockOperations o ON o.RowGuid = i.StockOperationGuid
    GROUP BY o.STORE_ID, i.ProductBatchGuid;

-- A product's smallest unit other than its pack ("piece"), with the pieces in one pack.
CREATE VIEW ProductPieceUnit AS
    SELECT DISTINCT ON (ProductGuid) ProductGuid, ProductUnitInfoGuid, ProductUnitInfoName,
           round(UnitDenominator / UnitNumerator, 3) AS PiecesPerPack
    FROM ProductUnitInfo WHERE IsPrimary = 0
    ORDER BY ProductGuid, UnitDenominator / UnitNumerator DESC;

-- One row per batch and store, in the shape of ProductBatchRestModel / ProductBatchInfo (the stock
-- list and the quantity dialog). The batch's rest as the quantity dialog and the add-all-quantity modes read it: UnitRest the whole
-- packs, PieceUnitRest the pieces of an opened pack (ProductBatchRestModel), which together are the
-- rest, not the rest counted twice. UnitQuantity and PiecesQuantity are what the cashier enters in
-- the dialog: they start at nothing, not at the rest.
CREATE VIEW view_ProductBatchInfo AS
    SELECT r.PosStoreGuid AS POSStoreGuid, r.PosStoreGuid AS StoreGuid,
           b.ProductBatchGuid, b.ProductBatchCode, b.ProductBatchSapCode,
           p.ProductName, p.FactoryName, r.Rest AS QuantityActual, r.Rest, b.Series, b.ExpirationDate, b.PriceBuy,
           pr.PriceSales, coalesce(b.BarcodeEan, (SELECT min(Barcode) FROM ProductBarcode x WHERE x.ProductGuid = p.ProductGuid)) AS BarcodeEan,
           u.ProductUnitInfoName AS UnitName, p.GroupName, p.ProductForm, p.Country, p.Category, p.InternationalName,
           p.Brand, p.PharmachologicEffect, p.ReceiptType, b.SupplierName, p.SavingTemperature, p.UsingType,
           trunc(r.Rest) AS UnitRest, (r.Rest - trunc(r.Rest)) * pc.PiecesPerPack AS PieceUnitRest,
           u.ProductUnitInfoGuid, pc.ProductUnitInfoGuid AS PieceProductUnitInfoGuid, pc.ProductUnitInfoName AS PieceUnitName,
           pr.PriceSalesDiscount, pr.PriceSalesExtraCharge, p.IsVatIncludedOnSales, b.ConsignorSapCode,
           b.DocumentDate, b.SignedDate, round(pr.PriceSales / pc.PiecesPerPack, 2) AS PiecePriceSales,
           u.StorageLocation, u.QuickProduct, b.IsBlocked, u.AdditionalBarcode, p.ProductGuid, p.ProductClassCodeOFD,
           p.ShouldScanProductLabel, b.PriceSale AS RetailSalePrice,
           0::numeric AS UnitQuantity, 0::numeric AS PiecesQuantity
    FROM ProductBatchRest r
    JOIN ProductBatch b ON b.ProductBatchGuid = r.ProductBatchGuid
    JOIN Product p ON p.ProductGuid = b.ProductGuid
    JOIN ProductUnitInfo u ON u.ProductGuid = p.ProductGuid AND u.IsPrimary = 1
    LEFT JOIN ProductPieceUnit pc ON pc.ProductGuid = p.ProductGuid
    LEFT JOIN ProductPrice pr ON pr.ProductBatchGuid = b.ProductBatchGuid AND pr.PriceTypeGuid = '870F625D-F469-4D10-ADEA-B8C3B4FE20FE';

-- Cheque lines with what DocumentCheckLineItem shows (product, factory, unit, series, barcodes).
CREATE VIEW DocumentCheckLineItemView AS
    SELECT l.*, p.ProductName AS ProductDisplayName, p.ProductName AS ProductDisplayNameForCheque,
           p.FactoryName AS ProductFactoryDisplayName, b.ProductBatchSapCode, b.ProductBatchCode,
           u.ProductUnitInfoName AS ProductUnit, u.UnitSapCode AS ProductUnitSapCode, b.Series, b.ExpirationDate,
           coalesce((SELECT min(Barcode) FROM ProductBarcode x WHERE x.ProductGuid = p.ProductGuid), b.BarcodeEan) AS ProductBarcode,
           p.ProductBarcodeOFD, p.ProductClassCodeOFD, p.TasnifPackageCode, p.TasnifPackageCodeName,
           p.SapCode AS ProductSapCode
    FROM DocumentCheckLineItem l
    JOIN ProductBatch b ON b.ProductBatchGuid = l.ProductBatchGuid
    JOIN Product p ON p.ProductGuid = b.ProductGuid
    JOIN ProductUnitInfo u ON u.ProductUnitInfoGuid = l.ProductUnitInfoGuid;

-- Cheque headers with the counts and payment totals DocumentCheck shows.
CREATE VIEW DocumentCheckView AS
    SELECT c.*,
           (SELECT count(*) FROM DocumentCheckLineItem l WHERE l.DocumentCheckGuid = c.DocumentCheckGuid)::int AS ItemsCount,
           (SELECT sum(Amount) FROM DocumentCheckPayment x WHERE x.DocumentCheckGuid = c.DocumentCheckGuid AND x.PaymentType = 1000) AS TotalCash,
           (SELECT sum(Amount) FROM DocumentCheckPayment x WHERE x.DocumentCheckGuid = c.DocumentCheckGuid AND x.PaymentType = 2000) AS TotalATM,
           (SELECT sum(Amount) FROM DocumentCheckPayment x WHERE x.DocumentCheckGuid = c.DocumentCheckGuid AND x.PaymentType = 4000) AS ClickPass,
           (SELECT sum(Amount) FROM DocumentCheckPayment x WHERE x.DocumentCheckGuid = c.DocumentCheckGuid AND x.PaymentType = 4010) AS PaymeGo,
           (SELECT sum(Amount) FROM DocumentCheckPayment x WHERE x.DocumentCheckGuid = c.DocumentCheckGuid AND x.PaymentType = 4020) AS Uzum,
           (SELECT sum(Amount) FROM DocumentCheckPayment x WHERE x.DocumentCheckGuid = c.DocumentCheckGuid AND x.PaymentType = 8000) AS GoPharmOnline,
           (SELECT sum(Amount) FROM DocumentCheckPayment x WHERE x.DocumentCheckGuid = c.DocumentCheckGuid AND x.PaymentType = 8010) AS GoPharmOnlineAtmos,
           (SELECT sum(AmountSalesVat) FROM DocumentCheckLineItem l WHERE l.DocumentCheckGuid = c.DocumentCheckGuid) AS TotalVatSales,
           (SELECT sum(TotalSales - AmountSalesVat) FROM DocumentCheckLineItem l WHERE l.DocumentCheckGuid = c.DocumentCheckGuid) AS TotalWithoutVatSales,
           (c.EndTime IS NULL)::int::smallint AS IsOpen
    FROM DocumentCheck c;
