using Dapper;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.Grid;
using Pharmacy.POS.Win.Grid.DataSource;
using Pharmacy.POS.Win.Helpers;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.Score;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace Pharmacy.POS.Win.View.ProductBatchRest
{
    /// <summary>
    /// Screen model for the stock-per-batch list of one store. Items holds the rows shown,
    /// PosStoreGuid and ConsignorSapCode select which rows are loaded, and PosStoreName is the
    /// label for the current store.
    /// </summary>
    public class MainFormViewModel : BaseViewModel, IListViewModel<ProductBatchRestModel>
    {
        public List<ProductBatchRestModel> Items { get; set; }
        public Guid PosStoreGuid { get; set; }
        public string PosStoreName { get; set; }
        public string ConsignorSapCode { get; set; }
        private ScoreViewModel scoreViewModel;
        private HttpClient soliqUzClientHttpClient;
        /// <summary>
        /// With no ISynchronizeInvoke passed, the base class gets null. The store starts as the
        /// main store, and the consignor filter starts as null, meaning all owners.
        /// </summary>
        public MainFormViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            this.Items = new List<ProductBatchRestModel>();
            this.soliqUzClientHttpClient = new HttpClient();

            this.PosStoreGuid = MainStoreGuidStr;
            this.scoreViewModel = new ScoreViewModel();
        }

        /// <summary>
        /// Returns true only when the store or the consignor code actually changes, so callers can
        /// skip a reload otherwise. Null and an empty consignor code count as different values
        /// here, although LoadItems treats them the same.
        /// </summary>
        public bool SetCurrentPosStore(Guid posStoreGuid, string consignorSapCode = null)
        {
            if (this.PosStoreGuid == posStoreGuid &&
                this.ConsignorSapCode == consignorSapCode)
            {
                return false;
            }

            this.PosStoreGuid = posStoreGuid;
            this.ConsignorSapCode = consignorSapCode;

            return true;
        }

        public void Delete() 
        {
        }

        /// <summary>
        /// Replaces Items with the rows from the database, attaches bonus scores, then looks up the
        /// store name. Property change is raised once for Items and once for PosStoreName. The
        /// connection is disposed even if a query throws, but Items is cleared before the query
        /// runs, so a failed query leaves the list empty.
        /// </summary>
        public void LoadItems()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                // An empty code becomes null so the SQL "IS NULL" branch applies and every owner's
                // batches are returned.
                string consignorSapCode =
                    String.IsNullOrEmpty(this.ConsignorSapCode)
                    ? null
                    : this.ConsignorSapCode;

                // Cleared in place rather than replaced, so anyone holding a reference to the same
                // list sees the reload.
                this.Items.Clear();
                List<ProductBatchRestModel> items = connection.Query<ProductBatchRestModel>(@"
-----------------------------------------------------№50_sklad_ostatki.sql--------------------------------------------------------
CREATE TABLE #Cheque (
    IndexNumber                 INT             IDENTITY(1, 1)      ,
    [Ostatok]                   DECIMAL(22, 3)  DEFAULT 0           );

CREATE TABLE #SummaryTable (
    StockOperationGuid          UNIQUEIDENTIFIER                    ,
    StockOperationType          INT                                 ,
    ProductBatchGuid            UNIQUEIDENTIFIER                    ,
    DocumentDate                DATETIME2      DEFAULT GETDATE()    ,
    Amount                      DECIMAL(22, 3) DEFAULT 0            ,
    PosStoreGuid                UNIQUEIDENTIFIER                    ,
    StoragePartitionGuid        UNIQUEIDENTIFIER                    ,
    ProductUnitInfoGuid         UNIQUEIDENTIFIER                    ,
    ConsignorSapCode            NVARCHAR(150)                       ,
    ProductBatchStockSaleOrder  INT            DEFAULT 0            );
    
WITH T1 (
    StockOperationGuid
    ,[StockOperationType]
    ,[DocumentDate]
    ,[Amount]
    ,[STORE_ID]
    ,[CREATE_BY]
    ,[StoragePartitionGuid]
    ,[ProductBatchGuid]
    ,[ProductBatches_StorageLocation]
    ,[ProductBatches_BARCODE_EAN]
    ,[ProductBatches_SAP_CODE]
    ,[ProductBatches_PRICE_SALE]
    ,[ProductBatches_PRODUCT_GUID]
    ,[ProductBatches_PRODUCT_NAME]
    ,[ProductBatches_NDS_NAME]
    ,[ProductBatches_RECIPE_FORM]
    ,[ProductBatches_UNIT_NAME]
    ,[ProductBatches_FACTORY_NAME]
    ,[ProductBatches_COUNTRY_NAME]
    ,[ProductBatches_SUPPLIER_NAME]
    ,[ProductBatches_IS_KIZ]
    ,[ProductBatches_IS_KIZ_SALE]
    ,[ProductBatches_MEASURE_CODE]
    ,[ProductBatches_EXPIRE_DATE]
    ,[STORAGE_NAME]
    ,[ProductUnitInfoGuid]
    ,[ProductUnitInfo_Length]
    ,[ProductUnitInfo_Width]
    ,[ProductUnitInfo_Height]
    ,[ProductUnitInfo_GrossWeight]
    ,[ProductUnitInfo_TnVed]
    ,[ProductUnitInfo_IdentificationStickerType]
    ,[ProductUnitInfo_IsActive]
    ,[StockSaleOrder]
    ,[OWNER_SAP_CODE]
) AS (
    SELECT
        t2.RowGuid AS [StockOperationGuid]
        ,t2.[StockOperationType]
        ,t2.[DocumentDate]
        ,t1.[Amount]
        ,t3.[STORE_ID]
        ,t2.[CREATE_BY]
        ,t3.[StoragePartitionGuid]
        ,t1.ProductBatchGuid
        ,t3.[StorageLocation] AS [ProductBatches_StorageLocation]
        ,t3.[BARCODE_EAN] AS [ProductBatches_BARCODE_EAN]
        ,t3.[SAP_CODE] AS [ProductBatches_SAP_CODE]
        ,t3.[PRICE_SALE] AS [ProductBatches_PRICE_SALE]
        ,t3.[PRODUCT_GUID] AS [ProductBatches_PRODUCT_GUID]
        ,t3.[PRODUCT_NAME] AS [ProductBatches_PRODUCT_NAME]
        ,t3.[NDS_NAME] AS [ProductBatches_NDS_NAME]
        ,t3.[RECIPE_FORM] AS [ProductBatches_RECIPE_FORM]
        ,t3.[UNIT_NAME] AS [ProductBatches_UNIT_NAME]
        ,t3.[FACTORY_NAME] AS [ProductBatches_FACTORY_NAME]
        ,t3.[COUNTRY_NAME] AS [ProductBatches_COUNTRY_NAME]
        ,t3.[SUPPLIER_NAME] AS [ProductBatches_SUPPLIER_NAME]
        ,t3.[IS_KIZ] AS [ProductBatches_IS_KIZ]
        ,t3.[IS_KIZ_SALE] AS [ProductBatches_IS_KIZ_SALE]
        ,t3.[MEASURE_CODE] AS [ProductBatches_MEASURE_CODE]
        ,t3.[EXPIRE_DATE] AS [ProductBatches_EXPIRE_DATE]
        ,t5.STORAGE_NAME
        ,t3.[ProductUnitInfoGuid]
        ,t3.[ProductUnitInfo_Length]
        ,t3.[ProductUnitInfo_Width]
        ,t3.[ProductUnitInfo_Height]
        ,t3.[ProductUnitInfo_GrossWeight]
        ,t3.[ProductUnitInfo_TnVed]
        ,t3.[ProductUnitInfo_IdentificationStickerType]
        ,t3.[ProductUnitInfo_IsActive]
        ,CAST( ROW_NUMBER() OVER (ORDER BY t3.StorageLocation ASC) AS int ) AS [StockSaleOrder]
        ,t3.[OWNER_SAP_CODE]
    FROM 
        [dbo].[StockOperationInfos] AS t1
    JOIN 
        [dbo].[StockOperations]     AS t2 ON t1.StockOperationGuid  = t2.RowGuid
    LEFT JOIN
        [dbo].[ProductBatches] AS t3 ON t3.RowGuid = t1.ProductBatchGuid
    LEFT JOIN
        dbo.SotuvSkladJoylashuvi AS t4 ON t4.STORE_ID = t2.STORE_ID
                                       AND t4.STORAGE_PARTITION_GUID = t2.StoragePartitionGuid
    LEFT JOIN
        dbo.Storage AS t5 ON t5.RowGuid = t2.StoragePartitionGuid
    WHERE 
        ( t2.[StockOperationType] IN (0,         -- Приход
                                      1,         -- Перемещение - Приход
                                      2,         -- Внутреннее перемещение
                                      3,         -- Приход по локации
                                      41,        -- Списание
                                      43) )      -- Инвентаризация (работает как списание)
    AND ( t2.STORE_ID                       = @sotuvSkladiID
        AND t2.StoragePartitionGuid         IS NOT NULL ) -- Health Fix на больших данных
    AND ( t4.STORE_ID IS NULL
       OR t2.StoragePartitionGuid = t4.STORAGE_PARTITION_GUID )
    AND ( @consignorSapCode                 IS NULL 
        OR t3.[OWNER_SAP_CODE]              = RTRIM(@consignorSapCode) )
)
INSERT INTO #SummaryTable
SELECT * FROM T1 ORDER BY [DocumentDate], StockSaleOrder;

------------------------------------------------
DECLARE @DRID INT;              -- Document Row ID
DECLARE @PGUID UNIQUEIDENTIFIER -- ProductBatch GUID

-- Total Amt
DECLARE @TotAmt DECIMAL (22,3)

-- Table Date
DECLARE @Amount DECIMAL (22,3);
DECLARE @StockSaleOrder INT;
DECLARE @StockOperationType INT;
DECLARE @ProductBatchGuid UNIQUEIDENTIFIER
DECLARE @StockOperationGuid UNIQUEIDENTIFIER

-- Cursor
DECLARE Cur_DocLines CURSOR FOR
SELECT Amount, StockSaleOrder, ProductBatchGuid, StockOperationType, StockOperationGuid FROM #SummaryTable;

--------
OPEN Cur_DocLines;
--------
FETCH NEXT FROM Cur_DocLines INTO @Amount, @StockSaleOrder, @ProductBatchGuid, @StockOperationType, @StockOperationGuid;

-- Prepare first Row
if @@FETCH_STATUS=0 begin
    INSERT INTO #Cheque (Ostatok) VALUES (1);
    SET @DRID = @@identity;
    SET @PGUID = @ProductBatchGuid;
    SET @TotAmt = 0;
end

-- Loop through the Document Rows
WHILE @@FETCH_STATUS = 0
begin	  

    -- Calc Total
--    IF @StockOperationType = 0 SET @Amount = @Amount * 1
--    ELSE IF @StockOperationType = 1 SET @Amount = @Amount * 1
--    ELSE IF @StockOperationType = 2 SET @Amount = @Amount * 1
--    ELSE IF @StockOperationType = 3 SET @Amount = @Amount * 1
--    ELSE IF @StockOperationType = 41 SET @Amount = @Amount * -1
--    ELSE IF @StockOperationType = 43 SET @Amount = @Amount * -1

    SET @IncomeAmount = 0
    SET @OutcomeAmount = 0

    IF @StockOperationType = 0 SET @IncomeAmount = @IncomeAmount + @Amount
    ELSE IF @StockOperationType = 1 SET @IncomeAmount = @IncomeAmount + @Amount
    ELSE IF @StockOperationType = 2 AND @Amount > 0 SET @IncomeAmount = @@IncomeAmount + @Amount
    ELSE IF @StockOperationType = 2 AND @Amount < 0 SET @OutcomeAmount = @OutcomeAmount + @Amount
    ELSE IF @StockOperationType = 3 SET @IncomeAmount = @IncomeAmount + @Amount
    ELSE IF @StockOperationType = 41 SET @OutcomeAmount = @OutcomeAmount + @Amount
    ELSE IF @StockOperationType = 43 AND @Amount > 0 SET @IncomeAmount = @IncomeAmount + @Amount
    ELSE IF @StockOperationType = 43 AND @Amount < 0 SET @OutcomeAmount = @OutcomeAmount + @Amount


    SET @TotAmt = @TotAmt + @IncomeAmount + @OutcomeAmount;
    
    if @@FETCH_STATUS = 0
    begin
        if @ProductBatchGuid <> @PGUID or @@FETCH_STATUS <> 0
        begin
            update #Cheque set Ostatok = @TotAmt where IndexNumber=@DRID;
                    
            if @@FETCH_STATUS = 0
            begin
                INSERT INTO #Cheque DEFAULT VALUES;
                SET @DRID = @@identity;
                SET @PGUID = @ProductBatchGuid;
                SET @TotAmt = 0;
            end
        end
    end
    
    FETCH NEXT FROM Cur_DocLines INTO @Amount, @StockSaleOrder, @ProductBatchGuid, @StockOperationType, @StockOperationGuid;
end

--------
CLOSE Cur_DocLines;
DEALLOCATE Cur_DocLines;
--------
------------------------------------------------
    
-- select  * from #Cheque

DELETE FROM #Cheque WHERE [Ostatok] = 0;

INSERT INTO [dbo].[ProductBatchRemainings] (
    StockOperationGuid,
    RowGuid,
    STORE_ID,
    StoragePartitionGuid,
    Amount,
    ProductBatchGuid,
    StockOperationType,
    DocumentDate
)
SELECT 
    t1.StockOperationGuid,
    NEWID() AS RowGuid,
    t1.PosStoreGuid,
    t1.StoragePartitionGuid,
    t1.Ostatok,
    t2.ProductBatchGuid,
    t2.StockOperationType,
    t2.DocumentDate
FROM (  
        (SELECT 
            #Cheque.Ostatok AS Ostatok
            ,Src.*
         FROM 
            #SummaryTable AS Src 
         JOIN #Cheque 
            ON #Cheque.IndexNumber = Src.ProductBatchStockSaleOrder AND #Cheque.Ostatok <> 0
        ) AS t2
     
      MATCH_RECOGNIZE (
        PARTITION BY t2.PosStoreGuid, t2.ProductBatchGuid
        ORDER BY t2.ProductBatchStockSaleOrder DESC
        MEASURES LAST(sum_negative_amount) + LAST(t2.Amount) as RemainedQuantity
            , LAST(t2.ProductBatchStockSaleOrder) AS FirstIndex
            , LAST(t2.ProductBatchGuid) AS ProductBatchGuid
            , LAST(t2.StockOperationType) AS StockOperationType
            , LAST(t2.DocumentDate) AS DocumentDate
            , LAST(t2.StoragePartitionGuid) AS StoragePartitionGuid
            , LAST(t2.StockOperationGuid) AS StockOperationGuid
            , t2.PosStoreGuid AS PosStoreGuid
        WITHOUT UNMATCHED ROWS
        AFTER MATCH SKIP TO NEXT ROW
        PATTERN ((in_line out_line?)+ | (in_line out_line *)+ | in_line)
        DEFINE in_line AS Amount >= 0,
               out_line AS Amount < 0

        ) AS T1 
    )
        
-- Очищаем временные таблицы
DROP TABLE #SummaryTable;
DROP TABLE #Cheque;
------------------------------------------END SKLAD-OSTATKI------№50------------------------------
------№51--Получение товарных остатков----------------------
with NotSoldFacturnayaTable as (

    select
        fai.FacturnayaGuid,
        pr.PRODUCT_NAME,
        fai.Code,
        fai.ProductBatchGuid,

        (
            select Sum(t1.PlanedAmount)
            from FacturnayaAmountInfos as t1
            where t1.FacturnayaGuid  = fai.FacturnayaGuid
        ) as PlaneAmount,

        (
            select Sum(t1.Amount) 
            from StockOperationInfos as t1
            join StockOperations     as t2 on t1.StockOperationGuid  = t2.RowGuid
            where t2.StockOperationSourceCode    =  '8'
            and   t2.StockOperationSourceDocGuid =  fai.FacturnayaGuid
            and   t2.StockOperationType          =  '41'
        ) as FactAmount,
        (
            select Sum(t1.PlanedAmount) 
            from FacturnayaAmountInfos as t1
            where t1.FacturnayaGuid = fai.FacturnayaGuid
        )as planedPrice
    from FacturnayaAmountInfos as fai
    join Facturnayas           as fa on fa.Code = fai.FacturnayaGuid
    join ProductBatches        as pr on pr.RowGuid = fai.ProductBatchGuid
    where fa.SOLD = 0 and fa.STORE_ID = @sotuvSkladiID
),
FacturnayaDataTable as (
    select 
        NotSoldFacturnayaTable.PRODUCT_NAME as [ProductName],
        NotSoldFacturnayaTable.Code,
        NotSoldFacturnayaTable.ProductBatchGuid
    from NotSoldFacturnayaTable
),
TableReserved as (
    select sum(pr.Amount) as sum
    from CashboxDocInfos as pr
        join CashboxDocs as crd ON pr.CashboxDocGuid = crd.RowGuid
    where pr.IDENTIFICATION_STICKER_CODE in (select FacturnayaDataTable.Code from FacturnayaDataTable) and pr.TYPE = 1
),
TableRemaining as(
    select pr.ProductBatchGuid as ProductBatchGuid, sum(pr.Amount) as Remaining
    from ProductBatchRemainings as pr
        join ProductBatches as t2 on pr.PosStoreGuid = @sotuvSkladiID and pr.ProductBatchGuid = t2.RowGuid
    where pr.StockOperationType <> 41 
        and (@consignorSapCode    is null
        or t2.OWNER_SAP_CODE = RTRIM(@consignorSapCode))
    group by pr.ProductBatchGuid
)
SELECT
    ProductBatches.RowGuid AS [ProductBatchGuid],
    ProductBatches.STORAGE_NAME AS StorageLocation,
    ProductBatches.BARCODE_EAN AS Barcode,
    ProductBatches.SAP_CODE AS [ProductBatchSapCode],
    ProductBatches.PRICE_SALE AS RetailSalePrice,
    
    ProductBatches.PRODUCT_GUID AS [ProductGuid],
    ProductBatches.PRODUCT_NAME AS [ProductName],
    ProductBatches.NDS_NAME AS [VATRate],
    ProductBatches.RECIPE_FORM AS [PharmForm],
    ProductBatches.UNIT_NAME AS [MeasurePackageName],
    ProductBatches.FACTORY_NAME AS [FactoryName],
    ProductBatches.COUNTRY_NAME AS [CountryName],
    ProductBatches.SUPPLIER_NAME AS [Producer],
    ProductBatches.IS_KIZ AS [MarkedGoodsStatus],
    ProductBatches.IS_KIZ_SALE AS [MarkedGoodsSaleStatus],
    ProductBatches.IS_MARK AS [Mark],
    ProductBatches.MEASURE_CODE AS [MeasurePackageCode],
    StorageTable.Remaining AS [Remaining],
    ProductBatches.EXPIRE_DATE AS [ExpirationDate],
    ProductBatches.ReferentPrice AS [ReferentPrice],
    ProductBatches.QUICK_PRODUCT,
    ProductBatches.ADDITIONAL_BARCODE,
    ProductBatches.RowVersion,

    ProductBatches.[ProductUnitInfoGuid],
    ProductBatches.[ProductUnitInfo_Length],
    ProductBatches.[ProductUnitInfo_Width],
    ProductBatches.[ProductUnitInfo_Height],
    ProductBatches.[ProductUnitInfo_GrossWeight],
    ProductBatches.[ProductUnitInfo_TnVed],
    ProductBatches.[ProductUnitInfo_IdentificationStickerType],
    ProductBatches.[ProductUnitInfo_IsActive],
    CAST( ROW_NUMBER() OVER (ORDER BY  ProductBatches.STORAGE_NAME) AS int ) AS BatchSortOrderIndex
FROM (
    SELECT ProductBatchGuid, Sum(Remaining) as [Remaining]
    FROM (
        SELECT * FROM 
                TableRemaining
        START WITH ProductBatchGuid = '0D2F1BEE-3042-4971-8F4C-1985E6B7F956'
        CONNECT BY PRIOR TableRemaining.ProductBatchGuid = TableRemaining.ProductBatchGuid
        ORDER BY TableRemaining.ProductBatchGuid, TableRemaining.Remaining DESC
    ) as r
    GROUP BY ProductBatchGuid
) as StorageTable
JOIN 
(
    SELECT TableReserved.sum as [sum] FROM  TableReserved
    START WITH TableReserved.sum = '0D2F1BEE-3042-4971-8F4C-1985E6B7F956'
    CONNECT BY PRIOR TableReserved.sum = TableReserved.sum
) as ReservedTable ON 1 = 1
JOIN 
(
    SELECT FacturnayaDataTable.ProductBatchGuid FROM FacturnayaDataTable
    START WITH FacturnayaDataTable.ProductBatchGuid = '0D2F1BEE-3042-4971-8F4C-1985E6B7F956'
    CONNECT BY PRIOR FacturnayaDataTable.ProductBatchGuid = FacturnayaDataTable.ProductBatchGuid
) as FacturnayaDataTable0  ON 1 = 1
JOIN 
(
    SELECT FacturnayaDataTable.Code FROM FacturnayaDataTable
    START WITH FacturnayaDataTable.Code = '0D2F1BEE-3042-4971-8F4C-1985E6B7F956'
    CONNECT BY PRIOR FacturnayaDataTable.Code = FacturnayaDataTable.Code
) as FacturnayaDataTable1  ON 1 = 1
JOIN 
(
    SELECT  MAX((select * FROM Users
        WHERE CLOSED_BY_USER IS NULL AND Users.ASSIGNED_TO = @userName and Users.CLOSED_BY_USER is null)) 
        as MaxLogin FROM Users
    START WITH ID = (select * FROM Users WHERE CLOSED_BY_USER IS NULL AND Users.ASSIGNED_TO = @userName and Users.CLOSED_BY_USER is null)
    CONNECT BY NOCYCLE PRIOR  Users.ID  = Users.ID
) as Users0 ON 1 = 1
JOIN 
(
    SELECT MAX((select created_date FROM Users
        WHERE created_date IS NULL AND Users.ASSIGNED_TO = @userName and Users.created_date is null)) 
        as MaxLogin, Users.created_date FROM Users
    START WITH created_date = (select * FROM Users WHERE created_date IS NULL AND Users.ASSIGNED_TO = @userName and Users.created_date is null)
    CONNECT BY NOCYCLE PRIOR  Users.created_date  = Users.created_date
    GROUP BY Users.created_date
) as CreatedDate ON 1 = 1
join ProductBatches on ProductBatches.RowGuid = StorageTable.ProductBatchGuid
LEFT join CashboxDocInfos on ProductBatches.RowGuid = CashboxDocInfos.ProductBatchGuid 
where StorageTable.Remaining>0      
AND  (@consignorSapCode is null or ProductBatches.OWNER_SAP_CODE = RTRIM(@consignorSapCode))
AND (CashboxDocInfos.IDENTIFICATION_STICKER_CODE is null or RTRIM(CashboxDocInfos.IDENTIFICATION_STICKER_CODE not in (SELECT [Code] FROM NotSoldFacturnayaTable)))
AND (CashboxDocInfos.IDENTIFICATION_STICKER_CODE is null or RTRIM(CashboxDocInfos.IDENTIFICATION_STICKER_CODE not in (SELECT [Code] FROM NotSoldFacturnayaTable)))
------№51--Получение товарных остатков--№51-----------------------------
", new { posStoreGuid = PosStoreGuid, consignorSapCode = consignorSapCode }).ToList();
                // Scores are matched only after every row is in Items, so each score rule can
                // reach every matching batch.
                this.Items.AddRange(items);
                scoreViewModel.LoadProductScores();

                // A row takes the first rule that matches it, in ProductScores order. The
                // !Score.HasValue test stops later rules from overwriting it. A rule with a batch
                // code applies only to the batch whose SAP code equals the trimmed code. A rule
                // without a batch code applies to every batch with the same product and factory
                // name.
                foreach (var item in scoreViewModel.ProductScores)
                {
                    // ToList takes a snapshot of the matches before any Score is set, because
                    // setting Score changes which rows pass the filter.
                    foreach (var f in Items.Where(f => f.ProductName == item.ProductName && f.FactoryName == item.FactoryName && !f.Score.HasValue).ToList())
                    {
                        if (!string.IsNullOrEmpty(item.ProductBatchCode))
                        {
                            if (f.ProductBatchSapCode == item.ProductBatchCode.Trim())
                            {
                                f.Score = item.ScoreValue;
                                f.PlanQnt = item.PlanQnt;
                                f.ScoreCalculateType = item.ScoreCalculateType;
                            }
                        }
                        else
                        {
                            f.Score = item.ScoreValue;
                            f.PlanQnt = item.PlanQnt;
                            f.ScoreCalculateType = item.ScoreCalculateType;
                        }
                    }
                }
                // One notification after all scores are set, so the grid refreshes once rather
                // than once per row.
                this.RaisePropertyChanged(nameof(Items));

                // The name is null when no store has this guid, because FirstOrDefault returns
                // null for an empty result.
                this.PosStoreName = connection.Query<string>(@"
                    SELECT 
                        STORE_NAME
                    FROM Stores
                    WHERE RowGuid = @posStoreGuid
                    ",
                    new { posStoreGuid = this.PosStoreGuid }).FirstOrDefault();
                this.RaisePropertyChanged(nameof(this.PosStoreName));
            }
        }

        /// <summary>
        /// Narrows Items to rows priced above RetailSalePrice, treating a missing PriceSales as 0.
        /// Rows with RetailSalePrice of 0 or less are always dropped. This replaces the list
        /// instead of filtering a view, so LoadItems must run again to get all rows back.
        /// </summary>
        public void ShowProblemWhitReferentPrice()
        {
            this.Items = this.Items.Where(w => w.PriceSales.GetValueOrDefault() > w.RetailSalePrice && w.RetailSalePrice > 0).ToList();
            this.RaisePropertyChanged(nameof(Items));
        }

        /// <summary>
        /// Guids of sales orders that the current user created and has not closed. The list is
        /// empty when there are none.
        /// </summary>
        public List<Guid> GetNotClosedCheques()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                return connection.Query<Guid>(@"
                    SELECT 
                        RowGuid
                    FROM SalesOrders
                    WHERE CREATE_BY = @createUser
                      AND Closed = 0
                    ",
                    new { createUser = SessionManager.CurrentUser.UserName }).ToList();
            }
        }

        /// <summary>
        /// Same rule as GetNotClosedCheques, applied to supplier return documents.
        /// </summary>
        public List<Guid> GetNotClosedReturnToSupplierOrders()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                return connection.Query<Guid>(@"
                    SELECT 
                        RowGuid
                    FROM SupplierReturnDocs
                    WHERE CREATE_BY = @createUser
                      AND Closed = 0
                    ",
                    new { createUser = SessionManager.CurrentUser.UserName }).ToList();
            }
        }

        /// <summary>
        /// Open stock operations of type 43 created by the current user. The SQL in LoadItems
        /// treats type 43 as inventory, which works like a write-off.
        /// </summary>
        public List<Guid> GetNotClosedReturnStorageMovements()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                return connection.Query<Guid>(@"
                    SELECT 
                        RowGuid
                    FROM [StockOperations]
                    WHERE CREATE_BY = @createUser
                      AND Closed = 0
                      AND StockOperationType = 43
                    ",
                    new { createUser = SessionManager.CurrentUser.UserName }).ToList();
            }
        }

        /// <summary>
        /// Joins every unfinished message title into one line, each title prefixed by "   * ".
        /// Returns an empty string when there are no messages.
        /// </summary>
        internal string NextNotification()
        {
            var title = "";
            using (SqlConnection connection = this.GetConnection())
            {
                var notificationList = connection.Query<string>(@"
                    SELECT 
                        Title
                    FROM [MobileMessages]
                    WHERE IsMessageDone = '0' and  Title like '%562%'
                    ",
                    null).ToList();
                // Add extra gap between notifications and put * point 
                StringBuilder notificationWtByGap = new StringBuilder();
                foreach (var notification in notificationList)
                {
                    notificationWtByGap.Append("   * " + notification);
                }
                title = notificationWtByGap.ToString();
            }
            return title;
        }

        /// <summary>
        /// Same messages as NextNotification, but as a list of pieces of at most 500 characters
        /// each.
        /// </summary>
        internal List<string> NextNotificationList()
        {
            List<string> notificationList = new List<string>();
            using (SqlConnection connection = this.GetConnection())
            {
                notificationList = connection.Query<string>(@"
                    SELECT 
                        Title
                    FROM [MobileMessages]
                    WHERE IsMessageDone = '0' and  Title like '%562%'
                    ",
                    null).ToList();
            }
            // For example, a 1200-character title gives pieces of 500, 500 and 200 characters. A
            // title of exactly 500 characters stays as one piece, and an empty title gives one
            // empty piece.
            int splitSymbolCount = 500;
            List<string> spiltedNotificationList = new List<string>();
            foreach (var notif in notificationList)
            {
                var currentNotif = notif;
                while (currentNotif.Length > splitSymbolCount)
                {
                    var subStr = currentNotif.Substring(0, splitSymbolCount);
                    spiltedNotificationList.Add(subStr);
                    currentNotif = currentNotif.Remove(0, splitSymbolCount);
                }
                // The remainder is always added, so every title yields at least one entry.
                spiltedNotificationList.Add(currentNotif);
            }
            return spiltedNotificationList;
        }

        /// <summary>
        /// Open insurance-policy check documents created by the current user.
        /// </summary>
        internal List<Guid> GetNotClosedDocumentCheckByInsurancePolicy()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                return connection.Query<Guid>(@"
                    SELECT 
                        RowGuid
                    FROM DocumentCheckByInsurancePolicy
                    WHERE CREATE_BY = @createUser
                      AND Closed = 0
                    ",
                    new { createUser = SessionManager.CurrentUser.UserName }).ToList();
            }
        }

        /// <summary>
        /// Re-reads one batch and puts it back in Items at the same position, so the grid order and
        /// focus stay stable. If the query returns no row, Items is left unchanged, including any
        /// stale row for this batch.
        /// </summary>
        internal void LoadItem(Guid productBatchGuid)
        {
            using (var connection = this.GetConnection())
            {
                var item = connection.Query<ProductBatchRestModel>(@"
with NotSoldFacturnayaTable as (
    select 
        fai.FacturnayaGuid, 
        pr.PRODUCT_NAME, 
        fai.Code,
        fai.ProductBatchGuid, 
        (select Sum(t1.PlanedAmount) 
            from FacturnayaAmountInfos as t1
            where t1.FacturnayaGuid = fai.FacturnayaGuid) as PlaneAmount,
        (select Sum(t1.Amount) 
            FROM StockOperationInfos as t1
            join StockOperations as t2 ON t1.StockOperationGuid = t2.RowGuid
            where t2.StockOperationSourceCode = '8'
            and t2.StockOperationSourceDocGuid = fai.FacturnayaGuid
            and t2.StockOperationType = '41') as FactAmount,
        (select Sum(t1.PlanedAmount) 
            from FacturnayaAmountInfos as t1
            where t1.FacturnayaGuid = fai.FacturnayaGuid) as planedPrice
    from FacturnayaAmountInfos as fai
    join Facturnayas as fa on fa.Code = fai.FacturnayaGuid
    join ProductBatches as pr on pr.RowGuid = fai.ProductBatchGuid
    where fa.SOLD = 0 and fa.STORE_ID = @sotuvSkladiID
),
FacturnayaDataTable as (
    SELECT NotSoldFacturnayaTable.PRODUCT_NAME as [ProductName],
        NotSoldFacturnayaTable.Code, NotSoldFacturnayaTable.ProductBatchGuid
    FROM NotSoldFacturnayaTable
),
TableReserved as (
    SELECT sum(pr.Amount) as sum
    FROM CashboxDocInfos as pr
        join CashboxDocs as crd ON pr.CashboxDocGuid = crd.RowGuid
    where pr.IDENTIFICATION_STICKER_CODE in (select FacturnayaDataTable.Code from FacturnayaDataTable)
        and pr.TYPE = 1),
TableRemaining as(
    SELECT pr.ProductBatchGuid as ProductBatchGuid, sum(pr.Amount) as Remaining
    FROM ProductBatchRemainings as pr
        join ProductBatches as t2 on pr.PosStoreGuid = @sotuvSkladiID and pr.ProductBatchGuid = t2.RowGuid
    where pr.StockOperationType <> 41 
        and (@consignorSapCode    is null
        or t2.OWNER_SAP_CODE = RTRIM(@consignorSapCode))
    group by pr.ProductBatchGuid)
SELECT 
    ProductBatches.RowGuid AS [ProductBatchGuid],
    ProductBatches.STORAGE_NAME AS StorageLocation,
    ProductBatches.BARCODE_EAN AS Barcode,
    ProductBatches.SAP_CODE AS [ProductBatchSapCode],
    ProductBatches.PRICE_SALE AS RetailSalePrice,
    
    ProductBatches.PRODUCT_GUID AS [ProductGuid],
    ProductBatches.PRODUCT_NAME AS [ProductName],
    ProductBatches.NDS_NAME AS [VATRate],
    ProductBatches.RECIPE_FORM AS [PharmForm],
    ProductBatches.UNIT_NAME AS [MeasurePackageName],
    ProductBatches.FACTORY_NAME AS [FactoryName],
    ProductBatches.COUNTRY_NAME AS [CountryName],
    ProductBatches.SUPPLIER_NAME AS [Producer],
    ProductBatches.IS_KIZ AS [MarkedGoodsStatus],
    ProductBatches.IS_KIZ_SALE AS [MarkedGoodsSaleStatus],
    ProductBatches.IS_MARK AS [Mark],
    ProductBatches.MEASURE_CODE AS [MeasurePackageCode],
    StorageTable.Remaining AS [Remaining],
    ProductBatches.EXPIRE_DATE AS [ExpirationDate],
    ProductBatches.ReferentPrice AS [ReferentPrice],
    ProductBatches.QUICK_PRODUCT,
    ProductBatches.ADDITIONAL_BARCODE,
    ProductBatches.RowVersion,

    ProductBatches.[ProductUnitInfoGuid],
    ProductBatches.[ProductUnitInfo_Length],
    ProductBatches.[ProductUnitInfo_Width],
    ProductBatches.[ProductUnitInfo_Height],
    ProductBatches.[ProductUnitInfo_GrossWeight],
    ProductBatches.[ProductUnitInfo_TnVed],
    ProductBatches.[ProductUnitInfo_IdentificationStickerType],
    ProductBatches.[ProductUnitInfo_IsActive],
    CAST( ROW_NUMBER() OVER (ORDER BY  ProductBatches.STORAGE_NAME) AS int ) AS BatchSortOrderIndex
FROM (
    SELECT r.ProductBatchGuid, Sum(r.Remaining) as [Remaining]
    FROM (
        SELECT * FROM 
                TableRemaining
        START WITH ProductBatchGuid = @productGuid
        CONNECT BY NOCYCLE PRIOR TableRemaining.ProductBatchGuid = TableRemaining.ProductBatchGuid
        ORDER BY TableRemaining.ProductBatchGuid, TableRemaining.Remaining DESC
    ) as r
    GROUP BY ProductBatchGuid
) as StorageTable
JOIN 
(
    SELECT TableReserved.sum as [sum] FROM  TableReserved
    START WITH TableReserved.sum = @productGuid
    CONNECT BY NOCYCLE PRIOR TableReserved.sum = TableReserved.sum
) as ReservedTable ON 1 = 1
JOIN 
(
    SELECT FacturnayaDataTable.ProductBatchGuid FROM FacturnayaDataTable
    START WITH FacturnayaDataTable.ProductBatchGuid = @productGuid
    CONNECT BY NOCYCLE PRIOR FacturnayaDataTable.ProductBatchGuid = FacturnayaDataTable.ProductBatchGuid
) as FacturnayaDataTable0  ON 1 = 1
JOIN 
(
    SELECT FacturnayaDataTable.Code FROM FacturnayaDataTable
    START WITH FacturnayaDataTable.Code = @productGuid
    CONNECT BY NOCYCLE PRIOR FacturnayaDataTable.Code = FacturnayaDataTable.Code
) as FacturnayaDataTable1  ON 1 = 1
JOIN 
(
    SELECT  MAX((select * FROM Users
        WHERE CLOSED_BY_USER IS NULL AND Users.ASSIGNED_TO = @userName and Users.CLOSED_BY_USER is null)) 
        as MaxLogin FROM Users
    START WITH ID = (select * FROM Users WHERE CLOSED_BY_USER IS NULL AND Users.ASSIGNED_TO = @userName and Users.CLOSED_BY_USER is null)
    CONNECT BY NOCYCLE PRIOR  Users.ID  = Users.ID
) as Users0 ON 1 = 1
JOIN 
(
    SELECT MAX((select created_date FROM Users
        WHERE created_date IS NULL AND Users.ASSIGNED_TO = @userName and Users.created_date is null)) 
        as MaxLogin, Users.created_date FROM Users
    START WITH created_date = (select * FROM Users WHERE created_date IS NULL AND Users.ASSIGNED_TO = @userName and Users.created_date is null)
    CONNECT BY NOCYCLE PRIOR  Users.created_date  = Users.created_date
    GROUP BY Users.created_date
) as CreatedDate ON 1 = 1
JOIN ProductBatches ON ProductBatches.RowGuid = @productGuid
LEFT JOIN CashboxDocInfos on ProductBatches.RowGuid = CashboxDocInfos.ProductBatchGuid 
where StorageTable.Remaining>0      
AND  (@consignorSapCode is null or ProductBatches.OWNER_SAP_CODE = RTRIM(@consignorSapCode))
AND (CashboxDocInfos.IDENTIFICATION_STICKER_CODE is null or RTRIM(CashboxDocInfos.IDENTIFICATION_STICKER_CODE) not in (SELECT [Code] FROM NotSoldFacturnayaTable))
AND (CashboxDocInfos.IDENTIFICATION_STICKER_CODE is null or RTRIM(CashboxDocInfos.IDENTIFICATION_STICKER_CODE) not in (SELECT [Code] FROM NotSoldFacturnayaTable))
",
                    new { posStoreGuid = this.PosStoreGuid, productBatchGuid = productBatchGuid }).FirstOrDefault();
                // No row means the batch no longer passes the filters, for example when no stock
                // remains. Nothing is raised in that case.
                if (item == null)
                    return;

                // Matched by ProductBatchGuid. A batch that is not yet listed is appended at the
                // end.
                ProductBatchRestModel o = this.Items.FirstOrDefault(f => f.ProductBatchGuid == productBatchGuid);
                if (o == null)
                    this.Items.Add(item);
                else
                {
                    // Remove followed by Insert at the old index keeps the row's place. A plain
                    // Add would move the row to the bottom.
                    var oldIndex = Items.IndexOf(o);
                    this.Items.Remove(o);
                    this.Items.Insert(oldIndex, item);
                }

                // Unlike LoadItems, only Score is set here. PlanQnt and ScoreCalculateType keep
                // whatever the new item was loaded with. This uses the scores cached by the last
                // LoadItems, so LoadItems must have run first.
                foreach (var f in this.scoreViewModel.ProductScores.Where(f => f.ProductName == item.ProductName && f.FactoryName == item.FactoryName).ToList())
                {

                    if (!string.IsNullOrEmpty(f.ProductBatchCode))
                    {
                        if (item.ProductBatchSapCode == f.ProductBatchCode.Trim())
                        {
                            item.Score = f.ScoreValue;
                            // A rule that matches the batch code wins and stops the search. A
                            // product-wide rule can still be overwritten by a later rule in the
                            // list.
                            break;
                        }
                    }
                    else
                    {
                        item.Score = f.ScoreValue;
                    }
                }
                this.RaisePropertyChanged(nameof(Items));
            }
        }

        /// <summary>
        /// Returns how many rows have this barcode as their main or additional barcode, so the
        /// result is 0 when none match. It is a count, not a row position.
        /// </summary>
        internal int FindeItemByBarcode(string barcode)
        {
            int _FocusedRowHandle = -1;
            _FocusedRowHandle = this.Items.Where(w => w.BarcodeEan == barcode || w.AdditionalBarcode == barcode).Count();
            return _FocusedRowHandle;
        }

        /// <summary>
        /// Writes the shelf location, quick-product flag and additional barcode to the unit info
        /// row linked to this batch. Other batches that share the same ProductUnitInfoGuid see the
        /// change too. If the guid matches no row, nothing is updated and no error is raised.
        /// </summary>
        internal void SaveProductInfo(ProductBatchRestModel s)
        {
            using (var connection = this.GetConnection())
            {
                connection.Execute(@"
                        update [ProductUnitInfos]
	                       set StorageLocation        = @storageLocation, 
                               QuickProduct = @quickProduct, 
                               AdditionalBarcode       = @additionalBarcode 
                        where RowGuid                  = @productUnitInfoGuid
                    ",
                    new
                    {
                        storageLocation = s.StorageLocation,
                        productUnitInfoGuid = s.ProductUnitInfoGuid,
                        quickProduct = s.QuickProduct,
                        additionalBarcode = s.AdditionalBarcode
                    });
            }
        }
        /// <summary>
        /// Builds one text block listing unfinished documents under a fixed Uzbek heading. Returns
        /// an empty string when there are none, so callers can test for empty and show nothing.
        /// </summary>
        internal string GetNotEndedDocuemntsNotification()
        {
            var title = "";
            using (SqlConnection connection = this.GetConnection())
            {
                var notificationMessages = connection.Query<string>(@"
                    
                ",
                    null).ToList();
                if (notificationMessages.Count == 0)
                {
                    return string.Empty;
                }
                StringBuilder notificationMessagesBuilder = new StringBuilder();
                // The "₩0" markers stand in the text as separators and are kept exactly as they
                // are. Any change must match how the display side splits them.
                notificationMessagesBuilder.Append("Tizimdagi uzilgan xujjatlar : ₩0₩0");
                foreach (var notification in notificationMessages)
                {
                    notificationMessagesBuilder.Append("₩0₩0₩0   " + notification);
                }
                title = notificationMessagesBuilder.ToString();
            }
            return title;
        }

        /// <summary>
        /// Fetches notices for this till's terminal from the tax service, returning only the Uzbek
        /// message texts. Returns an empty list when the service sends no data.
        /// </summary>
        public List<string> GetInfoMessagesFromSoliqUz()
        {
            // The constructor always creates the client, so this branch runs only if the field was
            // set to null afterwards. Only this branch adds the Language header, so a client
            // created by the constructor sends none.
            if (soliqUzClientHttpClient is null)
            {
                soliqUzClientHttpClient = new HttpClient();
                soliqUzClientHttpClient.DefaultRequestHeaders.Clear();
                soliqUzClientHttpClient.DefaultRequestHeaders.Add("Language", "ru");
            }
            // .Result blocks the calling thread until the shift info arrives. On a UI thread with
            // a synchronization context, this can hang if the awaited work needs that same thread.
            string terminalId = ShiftManagerFactory.Create("http://localhost:8088").GetCurrentShiftInfo().Result.TerminalID;
            // The terminal id is appended to the query string without encoding, so characters such
            // as '&' or spaces in it would change the request.
            SoliqMessagesRespose response = soliqUzClientHttpClient.Get<SoliqMessagesRespose>(@"https://apimobile.egais.uz/get_message?size=0&terminal_id=" + terminalId);
            // A response with null or empty data yields an empty list. A null response itself is
            // not checked here.
            if (response.data != null && response.data.Count > 0)
            {
                return response.data.Select(s => s.messageUz).ToList();
            }
            return new List<string>();
        }
    }

    /// <summary>
    /// Shape of the JSON reply from the tax service. Property names are lower case so they match
    /// the JSON keys by name and must not be renamed.
    /// </summary>
    public class SoliqMessagesRespose
    {
        public bool success { get; set; }
        public int recordsTotal { get; set; }
        public List<SoliqMessageData> data { get; set; }
        public int code { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// One notice. Only messageUz is read by this class.
    /// </summary>
    public class SoliqMessageData
    {
        public string terminalId { get; set; }
        public string messageUz { get; set; }
    }
}
