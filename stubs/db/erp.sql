-- Stands in for the customer's ERP database side (SQL Server/Oracle): ERP tables, sale-out/goods views, sysobjects, SKFP_* procedures.
CREATE TABLE erp_customer(
  CustomerId varchar(20) NOT NULL PRIMARY KEY, CustomerCode varchar(20), CustomerName varchar(100), TaxNum varchar(30),
  Address varchar(100), Telephone varchar(30), BankName varchar(100), BankAccount varchar(50),
  Email varchar(100), Mobile varchar(20), IsPrint int NOT NULL DEFAULT 0);

CREATE TABLE erp_goods(
  GoodsId varchar(11) NOT NULL PRIMARY KEY, GoodsCode varchar(30), GoodsName varchar(100), GoodsSpec varchar(100), Unit varchar(20),
  Price decimal(18,6), Manufacturer varchar(100), Approvalno varchar(50), Formula varchar(30), Rate decimal(6,4),
  GoodStatus varchar(2), Logogram varchar(30), Spflbm varchar(19));

CREATE TABLE erp_saleout_mt(
  OrderNo varchar(14) NOT NULL PRIMARY KEY, EntId varchar(11), OrderType varchar(3), FpType varchar(50), Fplxdm varchar(10),
  Dates varchar(10), OnTime varchar(8), KpDate varchar(10), CustomerId varchar(20), SalesMan varchar(30),
  Remark varchar(200), Remark2 varchar(200), YOrderNo varchar(20), BillCode varchar(30), Fphxz int NOT NULL DEFAULT 0,
  YFPHM varchar(50) NOT NULL DEFAULT '', zykpy varchar(30) NOT NULL DEFAULT '',
  HZYL1 varchar(300), HZYL2 varchar(300), HZYL3 varchar(300), HZYL4 varchar(300), HZYL5 varchar(300),
  Invoiced int NOT NULL DEFAULT 0, Hidden int NOT NULL DEFAULT 0, Fpqqlsh varchar(20), Fphm varchar(50));

CREATE TABLE erp_saleout_dt(
  OrderNo varchar(14) NOT NULL, OrderSn int NOT NULL, GoodsId varchar(11), Num decimal(18,6), YkNum decimal(18,6) NOT NULL DEFAULT 0,
  Price decimal(20,8), TaxPrice decimal(20,8), Amount decimal(14,2), Tax decimal(14,2), TaxAmount decimal(14,2), Rate decimal(6,4),
  Pihao varchar(50), ZeroRateFlag varchar(10) NOT NULL DEFAULT '', zr varchar(200), Remark varchar(200), Fphxz int NOT NULL DEFAULT 0,
  MXYL1 varchar(300), MXYL2 varchar(300), MXYL3 varchar(300), MXYL4 varchar(300), MXYL5 varchar(300),
  PRIMARY KEY(OrderNo, OrderSn));

-- Orders still to invoice: neither invoiced nor hidden; totals are the sums of the lines.
CREATE VIEW view_skfp_saleoutmt AS
SELECT m.EntId, m.OrderNo, m.OrderType,
  CASE m.OrderType WHEN 'XSA' THEN '销售出库' WHEN 'XSC' THEN '销售退货' WHEN 'XSB' THEN '销售退补' ELSE m.OrderType END AS OrderTypeName,
  m.FpType, m.Dates, m.OnTime, m.KpDate, c.CustomerCode AS BusinessCode, c.CustomerName AS BusinessName,
  CONCAT(c.Address, ' ', c.Telephone) AS GhdzAndDh, CONCAT(c.BankName, ' ', c.BankAccount) AS GhNumber, m.SalesMan,
  d.Amount, d.Tax, d.TaxAmount, d.YkAmount, c.TaxNum, m.CustomerId AS BusinessId, m.Fplxdm, m.Remark, m.Remark2,
  m.YOrderNo, m.BillCode, m.Fphxz, m.YFPHM, m.zykpy, m.HZYL1, m.HZYL2, m.HZYL3, m.HZYL4, m.HZYL5
FROM erp_saleout_mt m
JOIN erp_customer c ON c.CustomerId = m.CustomerId
JOIN (SELECT t.OrderNo, SUM(t.Amount) AS Amount, SUM(t.Tax) AS Tax, SUM(t.TaxAmount) AS TaxAmount,
        ROUND(SUM(t.YkNum * t.TaxPrice), 2) AS YkAmount
      FROM erp_saleout_dt t GROUP BY t.OrderNo) d ON d.OrderNo = m.OrderNo
WHERE m.Invoiced = 0 AND m.Hidden = 0;

CREATE VIEW view_skfp_saleoutdt AS
SELECT m.EntId, t.OrderNo, t.OrderSn, m.OrderType, t.GoodsId, g.GoodsCode, g.GoodsName, g.GoodsSpec, g.Unit, g.Spflbm,
  t.Num, t.YkNum, t.Price, t.TaxPrice, t.Amount, t.Tax, t.TaxAmount, t.Rate, t.Rate AS TaxRate, t.Pihao, t.ZeroRateFlag,
  t.zr, t.Remark, t.Fphxz, CAST(t.OrderSn AS CHAR) AS RowNum, t.OrderNo AS SourceSN, m.OrderType AS SourceType,
  CAST(t.OrderSn AS CHAR) AS SourceRowNum,
  t.MXYL1, t.MXYL2, t.MXYL3, t.MXYL4, t.MXYL5
FROM erp_saleout_dt t
JOIN erp_saleout_mt m ON m.OrderNo = t.OrderNo
JOIN erp_goods g ON g.GoodsId = t.GoodsId;

CREATE VIEW view_skfp_goodsdoc AS
SELECT g.GoodsId, g.GoodsCode, g.GoodsName, g.GoodsSpec, g.Unit, g.Price, g.Manufacturer, g.Approvalno, g.Formula, g.Rate,
  g.GoodStatus, g.Logogram, g.Spflbm
FROM erp_goods g;

-- SQL Server's catalogue as the program queries it (name, type 'P' procedure / 'U' table / 'V' view).
CREATE VIEW sysobjects AS
SELECT r.ROUTINE_NAME AS name, 'P' AS type FROM information_schema.ROUTINES r
WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_TYPE = 'PROCEDURE'
UNION ALL
SELECT t.TABLE_NAME, IF(t.TABLE_TYPE = 'VIEW', 'V', 'U') FROM information_schema.TABLES t
WHERE t.TABLE_SCHEMA = DATABASE();

-- Procedures keep the SQL Server parameter names; every column is qualified, as a bare name equal to a parameter means the parameter.
DELIMITER //
-- Marks the ERP orders of an invoice request invoiced (1) or open again (0).
CREATE PROCEDURE erp_saleout_mark(p_fpqqlsh varchar(20), p_invoiced int)
BEGIN
  UPDATE erp_saleout_mt e JOIN SKFP_OrderRelationship r ON r.OrderNo = e.OrderNo
    LEFT JOIN SKFP_OrderInvoice i ON i.Fpqqlsh = r.Fpqqlsh
    SET e.Invoiced = p_invoiced, e.Fpqqlsh = IF(p_invoiced = 1, r.Fpqqlsh, NULL), e.Fphm = IF(p_invoiced = 1, i.Fphm, NULL)
    WHERE r.Fpqqlsh = p_fpqqlsh;
  UPDATE erp_saleout_dt t JOIN SKFP_OrderRelationship r ON r.OrderNo = t.OrderNo
    SET t.YkNum = IF(p_invoiced = 1, t.Num, 0)
    WHERE r.Fpqqlsh = p_fpqqlsh;
END //

-- Invoice written back: its orders are invoiced; a red reversal (KpType 2) opens them again.
CREATE PROCEDURE SKFP_ErpOrderUpdate(fpqqlsh varchar(20))
BEGIN
  IF EXISTS(SELECT 1 FROM SKFP_OrderPretreatmentMt m WHERE m.Fpqqlsh = fpqqlsh AND m.KpType = 2) THEN
    CALL erp_saleout_mark(fpqqlsh, 0);
  ELSE
    CALL erp_saleout_mark(fpqqlsh, 1);
  END IF;
END //

-- Buyer e-mail/telephone of a request, read or written on the ERP customer; extra info; otherwise a repair of the order marks.
CREATE PROCEDURE SKFP_EepInvoiceUp(fpqqlsh varchar(20), fptype varchar(50), fpEmail varchar(100), fptelephone varchar(20))
BEGIN
  IF fptype = '读取email' THEN
    SELECT c.Email AS email FROM SKFP_OrderPretreatmentMt m JOIN erp_customer c ON c.CustomerId = m.BusinessId WHERE m.Fpqqlsh = fpqqlsh;
  ELSEIF fptype = '读取telephone' THEN
    SELECT c.Mobile AS email FROM SKFP_OrderPretreatmentMt m JOIN erp_customer c ON c.CustomerId = m.BusinessId WHERE m.Fpqqlsh = fpqqlsh;
  ELSEIF fptype = '回写email' THEN
    UPDATE erp_customer c JOIN SKFP_OrderPretreatmentMt m ON m.BusinessId = c.CustomerId SET c.Email = fpEmail WHERE m.Fpqqlsh = fpqqlsh;
  ELSEIF fptype = '回写telephone' THEN
    UPDATE erp_customer c JOIN SKFP_OrderPretreatmentMt m ON m.BusinessId = c.CustomerId SET c.Mobile = fptelephone WHERE m.Fpqqlsh = fpqqlsh;
  ELSEIF fptype = '获取附加信息' THEN
    SELECT '出库单号' AS fjxxid, GROUP_CONCAT(r.OrderNo ORDER BY r.OrderNo SEPARATOR ',') AS fjxxnr
    FROM SKFP_OrderRelationship r WHERE r.Fpqqlsh = fpqqlsh HAVING COUNT(*) > 0;
  ELSEIF EXISTS(SELECT 1 FROM SKFP_OrderInvoice i WHERE i.Fpqqlsh = fpqqlsh AND i.Fphm <> '') THEN
    CALL SKFP_ErpOrderUpdate(fpqqlsh);
  ELSE
    CALL erp_saleout_mark(fpqqlsh, 0);
  END IF;
END //

-- A request line edited on the invoicing screen (name, spec, unit, quantity, price; totals kept), or a goods item's status.
CREATE PROCEDURE SKFP_EepInvoiceDtUp(fpqqlsh varchar(20), sortid varchar(10), fptype varchar(50), goodsname varchar(200),
  goodsspec varchar(100), unit varchar(20), num varchar(30), price varchar(30), username varchar(50), spid varchar(11), status varchar(2))
BEGIN
  IF spid IS NOT NULL THEN
    UPDATE erp_goods g SET g.GoodStatus = status WHERE g.GoodsId = spid;
  ELSE
    UPDATE SKFP_OrderPretreatmentDt d
      SET d.GoodsName = goodsname, d.GoodsSpec = goodsspec, d.Unit = unit, d.Num = CAST(num AS DECIMAL(18,6)),
          d.Price = CAST(price AS DECIMAL(20,8)), d.TaxPrice = ROUND(d.TaxAmount / CAST(num AS DECIMAL(18,6)), 8)
      WHERE d.Fpqqlsh = fpqqlsh AND d.SortId = CAST(sortid AS SIGNED);
  END IF;
END //

-- Whether the invoice of a request goes to paper: the customer's print flag.
CREATE PROCEDURE SKFP_CHECK_IS_PRINT(Fpqqlsh varchar(20))
BEGIN
  SELECT CAST(c.IsPrint AS CHAR) AS isprint FROM SKFP_OrderPretreatmentMt m JOIN erp_customer c ON c.CustomerId = m.BusinessId
  WHERE m.Fpqqlsh = Fpqqlsh;
END //

-- Hides an order from the list to invoice and clears its invoice marks.
CREATE PROCEDURE SKFP_Eepdjbhdelete(DJBH varchar(50))
BEGIN
  UPDATE erp_saleout_mt e SET e.Hidden = 1, e.Invoiced = 0, e.Fpqqlsh = NULL, e.Fphm = NULL WHERE e.OrderNo = DJBH;
  UPDATE erp_saleout_dt t SET t.YkNum = 0 WHERE t.OrderNo = DJBH;
END //
DELIMITER ;
