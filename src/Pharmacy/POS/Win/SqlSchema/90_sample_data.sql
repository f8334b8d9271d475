-- Sample data for the start and the tests. Fixed guids, so tests can name the rows:
--   organization  b0000000-...-000000000001      cashier  c0000000-...-000000000001 (password 1234)
--   main store    00000000-0000-0000-0000-00000000b18e (BaseViewModel.MainStoreGuidStr), second store 5...02
--   products      a0000000-...-00000000000N, their packs e...0N, pieces f...0N, batches d...0N
--   shift         51000000-...-000000000001, opened when the database was made (tests that need
--                 "today" set its BeginTime)

INSERT INTO BusinessPartner (BusinessPartnerGuid, OranizationType, SapCode, BusinessPartnerTypeSapCode, RegionSapCode, Name, TaxNumberINN,
                             AddressHouse, Phone, TradeMark, CanChangeSalesPrice, CanReturnFromCustomer, CanReturnToSupplier, CanStorageMovement)
VALUES ('b0000000-0000-0000-0000-000000000001', 0, 'A001', 'PHAR', 'TAS', 'Dorixona Shifo MChJ', '301234567',
        'Toshkent sh., Amir Temur ko''chasi, 1', '+998 71 200 00 01', 'Shifo', 0, 1, 1, 1),
       ('b0000000-0000-0000-0000-000000000002', 2, 'S100', 'SUPP', 'TAS', 'Farm Distribyutor MChJ', '302345678',
        'Toshkent sh., Chilonzor, 5', '+998 71 200 00 02', NULL, 0, 0, 0, 0);

INSERT INTO PosUser (PosUserGuid, Surname, Name, MiddleName, UserSecret, IsActive, CanReturnFromCustomer, CanReturnToSupplier, CanStorageMovement)
VALUES ('c0000000-0000-0000-0000-000000000001', 'Karimova', 'Dilnoza', 'Rustamovna', '1234', 1, 1, 1, 1),
       ('c0000000-0000-0000-0000-000000000002', 'Aliyev', 'Bobur', 'Anvarovich', '9999', 0, 0, 0, 0);   -- blocked user

INSERT INTO Stores (RowGuid, STORE_NAME, SapCode, IsMain)
VALUES ('00000000-0000-0000-0000-00000000b18e', 'Asosiy ombor', 1, 1),
       ('50000000-0000-0000-0000-000000000002', 'Ikkinchi ombor', 2, 0);

INSERT INTO Product (ProductGuid, ProductName, Code, SapCode, FactoryName, Country, GroupName, ProductForm, Category, InternationalName,
                     ReceiptType, SavingTemperature, ProductClassCodeOFD, ProductBarcodeOFD, TasnifPackageCode, TasnifPackageCodeName,
                     VatPercent, ShouldScanProductLabel)
VALUES ('a0000000-0000-0000-0000-000000000001', 'Paracetamol 500 mg tab. N10', '1001', '000000000010001001', 'Nika Pharm', 'Uzbekistan',
        'Analgesics', 'tablets', 'Medicines', 'Paracetamol', 'OTC', '15-25 C', '03004001001000000', '4780000100011', '1516133', 'pack', 12, 0),
       ('a0000000-0000-0000-0000-000000000002', 'Aspirin Cardio 100 mg tab. N28', '1002', '000000000010001002', 'Bayer', 'Germany',
        'Antiplatelets', 'tablets', 'Medicines', 'Acetylsalicylic acid', 'OTC', '15-25 C', '03004001002000000', '4008500100022', '1516133', 'pack', 12, 1),
       ('a0000000-0000-0000-0000-000000000003', 'Activated charcoal 250 mg tab. N10', '1003', '000000000010001003', 'Remedy Group', 'Uzbekistan',
        'Adsorbents', 'tablets', 'Medicines', 'Activated charcoal', 'OTC', '15-25 C', '03004001003000000', '4780000100035', '1516133', 'pack', 12, 0),
       ('a0000000-0000-0000-0000-000000000004', 'Vitamin C drops 30 ml', '1004', '000000000010001004', 'Dentafill Plyus', 'Uzbekistan',
        'Vitamins', 'drops', 'Vitamins', 'Ascorbic acid', 'OTC', '2-8 C', '03004001004000000', '4780000100042', '1516134', 'bottle', 12, 0),
       ('a0000000-0000-0000-0000-000000000005', 'Ibuprofen 200 mg tab. N20', '1005', '000000000010001005', 'Borimed', 'Belarus',
        'NSAIDs', 'tablets', 'Medicines', 'Ibuprofen', 'OTC', '15-25 C', '03004001005000000', '4810000100059', '1516133', 'pack', 12, 0);

-- Packs (primary units) and pieces (a blister of 10 tablets: 1/10 pack; the vitamin drops have none).
INSERT INTO ProductUnitInfo (ProductUnitInfoGuid, ProductGuid, ProductUnitInfoName, UnitSapCode, UnitNumerator, UnitDenominator, IsPrimary,
                             StorageLocation, QuickProduct, AdditionalBarcode)
VALUES ('e0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001', 'pack', 'PAK', 1, 1, 1, 'A-1', 0, NULL),
       ('f0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001', 'tablet', 'PCE', 1, 10, 0, NULL, 0, NULL),
       ('e0000000-0000-0000-0000-000000000002', 'a0000000-0000-0000-0000-000000000002', 'pack', 'PAK', 1, 1, 1, 'A-2', 0, NULL),
       ('f0000000-0000-0000-0000-000000000002', 'a0000000-0000-0000-0000-000000000002', 'tablet', 'PCE', 1, 28, 0, NULL, 0, NULL),
       ('e0000000-0000-0000-0000-000000000003', 'a0000000-0000-0000-0000-000000000003', 'pack', 'PAK', 1, 1, 1, 'K-1', 1, '2000000000031'),
       ('f0000000-0000-0000-0000-000000000003', 'a0000000-0000-0000-0000-000000000003', 'tablet', 'PCE', 1, 10, 0, NULL, 0, NULL),
       ('e0000000-0000-0000-0000-000000000004', 'a0000000-0000-0000-0000-000000000004', 'bottle', 'BOT', 1, 1, 1, 'H-1', 0, NULL),
       ('e0000000-0000-0000-0000-000000000005', 'a0000000-0000-0000-0000-000000000005', 'pack', 'PAK', 1, 1, 1, 'A-3', 0, NULL),
       ('f0000000-0000-0000-0000-000000000005', 'a0000000-0000-0000-0000-000000000005', 'tablet', 'PCE', 1, 20, 0, NULL, 0, NULL);

INSERT INTO ProductBarcode (ProductGuid, ProductUnitInfoGuid, Barcode)
VALUES ('a0000000-0000-0000-0000-000000000001', 'e0000000-0000-0000-0000-000000000001', '4780000100011'),
       ('a0000000-0000-0000-0000-000000000002', 'e0000000-0000-0000-0000-000000000002', '4008500100022'),
       ('a0000000-0000-0000-0000-000000000003', 'e0000000-0000-0000-0000-000000000003', '4780000100035'),
       ('a0000000-0000-0000-0000-000000000004', 'e0000000-0000-0000-0000-000000000004', '4780000100042'),
       ('a0000000-0000-0000-0000-000000000005', 'e0000000-0000-0000-0000-000000000005', '4810000100059');

-- Batches; the vitamin drops expire in 20 days from when the database is made, and their store
-- price (15500, below) is above their own sale price.
INSERT INTO ProductBatch (ProductBatchGuid, ProductGuid, ProductBatchCode, ProductBatchSapCode, Series, ManufactureDate, ExpirationDate,
                          BarcodeEan, ConsignorSapCode, SupplierName, PriceBuy, PriceSale)
VALUES ('d0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001', 'PB-0001', '0000100001', 'PR2401',
        date_trunc('day', getdate()) - interval '6 months', date_trunc('day', getdate()) + interval '2 years', '4780000100011', 'A001', 'Farm Distribyutor MChJ', 4000, 5000),
       ('d0000000-0000-0000-0000-000000000002', 'a0000000-0000-0000-0000-000000000002', 'PB-0002', '0000100002', 'BTA55K',
        date_trunc('day', getdate()) - interval '3 months', date_trunc('day', getdate()) + interval '3 years', '4008500100022', 'A001', 'Farm Distribyutor MChJ', 32000, 42000),
       ('d0000000-0000-0000-0000-000000000003', 'a0000000-0000-0000-0000-000000000003', 'PB-0003', '0000100003', 'AC0912',
        date_trunc('day', getdate()) - interval '1 year', date_trunc('day', getdate()) + interval '1 year', '4780000100035', 'A001', 'Farm Distribyutor MChJ', 1500, 2000),
       ('d0000000-0000-0000-0000-000000000004', 'a0000000-0000-0000-0000-000000000004', 'PB-0004', '0000100004', 'VC0107',
        date_trunc('day', getdate()) - interval '2 years', date_trunc('day', getdate()) + interval '20 days', '4780000100042', 'A001', 'Farm Distribyutor MChJ', 12000, 15000),
       ('d0000000-0000-0000-0000-000000000005', 'a0000000-0000-0000-0000-000000000005', 'PB-0005', '0000100005', 'IB2311',
        date_trunc('day', getdate()) - interval '8 months', date_trunc('day', getdate()) + interval '16 months', '4810000100059', 'A001', 'Farm Distribyutor MChJ', 7000, 9800),
       ('d0000000-0000-0000-0000-000000000006', 'a0000000-0000-0000-0000-000000000005', 'PB-0006', '0000100006', 'IB2402',
        date_trunc('day', getdate()) - interval '2 months', date_trunc('day', getdate()) + interval '22 months', '4810000100059', 'A001', 'Farm Distribyutor MChJ', 7500, 10500);

-- Retail prices (price type 870F625D-...), per pack.
INSERT INTO ProductPrice (ProductBatchGuid, PriceSales)
VALUES ('d0000000-0000-0000-0000-000000000001', 5000), ('d0000000-0000-0000-0000-000000000002', 42000),
       ('d0000000-0000-0000-0000-000000000003', 2000), ('d0000000-0000-0000-0000-000000000004', 15500),
       ('d0000000-0000-0000-0000-000000000005', 9800), ('d0000000-0000-0000-0000-000000000006', 10500);

-- Stock: a receipt into the main store, then a transfer of some of it to the second store.
INSERT INTO StockOperations (RowGuid, StockOperationType, DocumentNumber, DocumentDate, STORE_ID, CREATE_BY, Closed)
VALUES ('60000000-0000-0000-0000-000000000001', 0, 'IN-1', getdate() - interval '1 day', '00000000-0000-0000-0000-00000000b18e', 'Karimova Dilnoza Rustamovna', 1),
       ('60000000-0000-0000-0000-000000000002', 2, 'MV-1', getdate() - interval '1 day', '00000000-0000-0000-0000-00000000b18e', 'Karimova Dilnoza Rustamovna', 1),
       ('60000000-0000-0000-0000-000000000003', 1, 'MV-1', getdate() - interval '1 day', '50000000-0000-0000-0000-000000000002', 'Karimova Dilnoza Rustamovna', 1);
INSERT INTO StockOperationInfos (StockOperationGuid, ProductBatchGuid, ProductUnitInfoGuid, Quantity, Amount)
VALUES ('60000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000001', 'e0000000-0000-0000-0000-000000000001', 60, 60),
       ('60000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000002', 'e0000000-0000-0000-0000-000000000002', 5, 5),
       ('60000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000003', 'e0000000-0000-0000-0000-000000000003', 100, 100),
       ('60000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000004', 'e0000000-0000-0000-0000-000000000004', 8, 8),
       ('60000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000005', 'e0000000-0000-0000-0000-000000000005', 30, 30),
       ('60000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000006', 'e0000000-0000-0000-0000-000000000005', 15, 15),
       ('60000000-0000-0000-0000-000000000002', 'd0000000-0000-0000-0000-000000000001', 'e0000000-0000-0000-0000-000000000001', -10, -10),
       ('60000000-0000-0000-0000-000000000003', 'd0000000-0000-0000-0000-000000000001', 'e0000000-0000-0000-0000-000000000001', 10, 10);

-- Marking labels received with the marked product's batch (one per pack).
INSERT INTO DocumentInboundDeliveryLineItemProductLabel (ProductBatchGuid, ProductLabel, Sale, CreatedBy, ModifiedBy)
SELECT 'd0000000-0000-0000-0000-000000000002', '0104008500100022215' || lpad(n::text, 8, '0') || '93ABCD', 0,
       'b0000000-0000-0000-0000-000000000002', 'b0000000-0000-0000-0000-000000000002'
FROM generate_series(1, 5) n;

-- The shift the cashier works in, opened when the database was made.
INSERT INTO DocumentShift (DocumentShiftGuid, BusinessPartnerGuid, ShopSapCode, CashierName, CashNumber, BeginTime, BeginAmountInCash,
                           CreatedBy, CreatedOn)
VALUES ('51000000-0000-0000-0000-000000000001', 'b0000000-0000-0000-0000-000000000001', 'A001', 'Karimova Dilnoza Rustamovna', 1,
        getdate(), 100000, 'Karimova Dilnoza Rustamovna', getdate());

-- Score rules of this month: 300 points a pack of paracetamol (every pack), 1000 a pack of the
-- newer ibuprofen batch over a plan of 5 packs.
INSERT INTO ProductScore (ProductGuid, ProductBatchGuid, DateFrom, DateTo, ScoreValue, PlanQnt, ScoreCalculateType)
VALUES ('a0000000-0000-0000-0000-000000000001', NULL, date_trunc('month', getdate()), date_trunc('month', getdate()) + interval '1 month - 1 day', 300, 0, 0),
       ('a0000000-0000-0000-0000-000000000005', 'd0000000-0000-0000-0000-000000000006', date_trunc('month', getdate()),
        date_trunc('month', getdate()) + interval '1 month - 1 day', 1000, 5, 2);

-- A message for the tills, scrolling in the main window (the window lists those with 562 in them);
-- the tax office's notices follow it.
INSERT INTO MobileMessages (Title) VALUES ('Приказ №562: проверьте сроки годности препаратов на витрине');
