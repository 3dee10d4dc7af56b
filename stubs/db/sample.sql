-- Sample rows for the ERP stand-in: customers, goods, sale-out orders of the last days, and a program user.
INSERT INTO erp_customer VALUES
('C001', 'KH001', '杭州康宁大药房有限公司', '91330106MA2GL4KX7Q', '杭州市西湖区文三路100号', '0571-88881234', '中国工商银行杭州文三路支行', '1202021109900012345', 'kangning@example.com', '13800000001', 0),
('C002', 'KH002', '宁波惠民医药连锁有限公司', '91330203MA2CJ8W15U', '宁波市海曙区中山西路58号', '0574-87654321', '中国银行宁波海曙支行', '3561 5820 1234', 'huimin@example.com', '13800000002', 1),
('C003', 'KH003', '温州安康诊所', '92330302MA2HQ12D4X', '温州市鹿城区人民路8号', '0577-88223344', '中国农业银行温州鹿城支行', '19200101040012345', 'ankang@example.com', '13800000003', 0),
('C004', 'KH004', '绍兴仁和医药有限公司', '91330602MA2BT7N36R', '绍兴市越城区解放北路20号', '0575-85112233', '中国建设银行绍兴分行', '33050165123500001234', 'renhe@example.com', '13800000004', 0);

-- Price excludes tax; Rate is a fraction.
INSERT INTO erp_goods VALUES
('SP0000001', 'YP001', '阿莫西林胶囊', '0.25g*24粒', '盒', 18, '华北某制药有限公司', '国药准字H00000001', '胶囊剂', 0.13, '1', 'AMXLJN', '1070301010000000000'),
('SP0000002', 'YP002', '板蓝根颗粒', '10g*20袋', '盒', 12, '广州某药业有限公司', '国药准字Z00000002', '颗粒剂', 0.13, '1', 'BLGKL', '1070302020000000000'),
('SP0000003', 'YP003', '维生素C片', '0.1g*100片', '瓶', 5, '东北某制药有限公司', '国药准字H00000003', '片剂', 0.13, '1', 'WSSCP', '1070301010000000000'),
('SP0000004', 'YP004', '医用外科口罩', '17.5cm*9.5cm*10只', '包', 8, '浙江某卫材有限公司', '浙械注准00000004', '器械', 0.13, '1', 'YYWKKZ', '1090511010000000000'),
('SP0000005', 'YP005', '当归', '饮片500g', '袋', 45, '安徽某中药饮片有限公司', '', '饮片', 0.09, '1', 'DG', '1070303000000000000'),
('SP0000006', 'YP006', '布洛芬缓释胶囊', '0.3g*20粒', '盒', 15, '江苏某制药有限公司', '国药准字H00000006', '胶囊剂', 0.13, '0', 'BLFHSJN', '1070301010000000000');

-- Dates holds the age in days here and becomes 'yyyy-MM-dd' below, kept within the current month (the list's default range); KpDate = Dates.
INSERT INTO erp_saleout_mt(OrderNo, EntId, OrderType, FpType, Fplxdm, Dates, OnTime, CustomerId, SalesMan, Remark, Remark2, YOrderNo, BillCode) VALUES
('XSA0000001', 'E001', 'XSA', '电子普通发票', '026', '1', '09:12:30', 'C001', '张伟', '', '随货同行单SH0000001', 'XD0000001', 'CK0000001'),
('XSA0000002', 'E001', 'XSA', '电子普通发票', '026', '2', '14:05:10', 'C001', '张伟', '月结', '随货同行单SH0000002', 'XD0000002', 'CK0000002'),
('XSC0000001', 'E001', 'XSC', '电子普通发票', '026', '1', '16:40:00', 'C001', '张伟', '退货', '', 'XD0000001', 'TH0000001'),
('XSA0000003', 'E001', 'XSA', '电子专用发票', '002', '3', '10:20:45', 'C002', '李娜', '', '随货同行单SH0000003', 'XD0000003', 'CK0000003'),
('XSA0000004', 'E001', 'XSA', '电子普通发票', '026', '5', '11:00:00', 'C003', '王强', '', '', 'XD0000004', 'CK0000004'),
('XSA0000005', 'E001', 'XSA', '自动电子普通发票', '026', '1', '08:30:00', 'C002', '李娜', '自动开票', '', 'XD0000005', 'CK0000005'),
('XSB0000001', 'E001', 'XSB', '自动电子普通发票', '026', '1', '08:45:00', 'C002', '李娜', '退补差价', '', 'XD0000005', 'TB0000001'),
('XSA0000006', 'E002', 'XSA', '电子普通发票', '026', '2', '15:30:00', 'C004', '赵敏', '', '', 'XD0000006', 'CK0000006'),
('XSA0000007', 'E001', 'XSA', '电子普通发票', '026', '8', '13:15:20', 'C003', '王强', '', '', 'XD0000007', 'CK0000007'),
('XSA0000011', 'E001', 'XSA', '电子普通发票', '026', '2', '09:00:00', 'C003', '王强', '', '', 'XD0000011', 'CK0000011'),
('XSC0000011', 'E001', 'XSC', '电子普通发票', '026', '1', '10:00:00', 'C003', '王强', '退货', '', 'XD0000011', 'TH0000011'),
('XSA0000012', 'E001', 'XSA', '电子普通发票', '026', '2', '09:10:00', 'C002', '李娜', '', '', 'XD0000012', 'CK0000012'),
('XSA0000013', 'E001', 'XSA', '电子普通发票', '026', '2', '09:20:00', 'C001', '张伟', '', '', 'XD0000013', 'CK0000013'),
('XSA0000014', 'E001', 'XSA', '电子普通发票', '026', '2', '09:30:00', 'C003', '王强', '', '', 'XD0000014', 'CK0000014'),
('XSA0000015', 'E001', 'XSA', '电子普通发票', '026', '2', '09:40:00', 'C003', '王强', '', '', 'XD0000015', 'CK0000015'),
('XSA0000016', 'E001', 'XSA', '电子普通发票', '026', '2', '09:50:00', 'C002', '李娜', '', '', 'XD0000016', 'CK0000016'),
('XSA0000021', 'E001', 'XSA', '电子普通发票', '026', '3', '11:30:00', 'C004', '赵敏', '', '', 'XD0000021', 'CK0000021'),
('XSA0000022', 'E001', 'XSA', '自动电子普通发票', '026', '1', '08:40:00', 'C001', '张伟', '自动开票', '', 'XD0000022', 'CK0000022');
UPDATE erp_saleout_mt m SET m.Dates = DATE_FORMAT(GREATEST(CURDATE() - INTERVAL m.Dates DAY, CURDATE() - INTERVAL DAY(CURDATE()) - 1 DAY), '%Y-%m-%d'),
  m.KpDate = m.Dates;

-- Lines give Num, Price and Rate; the amounts follow (Amount + Tax = TaxAmount).
INSERT INTO erp_saleout_dt(OrderNo, OrderSn, GoodsId, Num, Price, Rate, Pihao, Remark) VALUES
('XSA0000001', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000001', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''),
('XSA0000002', 1, 'SP0000002', 5, 12, 0.13, 'B230902', ''), ('XSA0000002', 2, 'SP0000004', 10, 8, 0.13, 'B231001', ''),
('XSC0000001', 1, 'SP0000001', -2, 18, 0.13, 'B230801', ''),
('XSA0000003', 1, 'SP0000001', 30, 18, 0.13, 'B230801', ''), ('XSA0000003', 2, 'SP0000002', 20, 12, 0.13, 'B230902', ''),
('XSA0000003', 3, 'SP0000005', 2, 45, 0.09, 'B230520', ''),
('XSA0000004', 1, 'SP0000003', 50, 5, 0.13, 'B230715', ''),
('XSA0000005', 1, 'SP0000002', 10, 12, 0.13, 'B230902', ''), ('XSA0000005', 2, 'SP0000004', 5, 8, 0.13, 'B231001', ''),
('XSB0000001', 1, 'SP0000002', -1, 12, 0.13, 'B230902', '退补差价'),
('XSA0000006', 1, 'SP0000003', 10, 5, 0.13, 'B230715', ''),
('XSA0000007', 1, 'SP0000004', 20, 8, 0.13, 'B231001', ''),
('XSA0000011', 1, 'SP0000001', 6, 18, 0.13, 'B230801', ''), ('XSC0000011', 1, 'SP0000001', -6, 18, 0.13, 'B230801', ''),
('XSA0000012', 1, 'SP0000003', 40, 5, 0.13, 'B230715', ''),
('XSA0000013', 1, 'SP0000002', 8, 12, 0.13, 'B230902', ''),
('XSA0000014', 1, 'SP0000004', 15, 8, 0.13, 'B231001', ''),
('XSA0000015', 1, 'SP0000003', 12, 5, 0.13, 'B230715', ''),
('XSA0000016', 1, 'SP0000001', 4, 18, 0.13, 'B230801', ''),
('XSA0000021', 1, 'SP0000002', 10, 12, 0.13, 'B230902', ''), ('XSA0000021', 2, 'SP0000004', 10, 8, 0.13, 'B231001', ''),
('XSA0000022', 1, 'SP0000003', 6, 5, 0.13, 'B230715', '');
UPDATE erp_saleout_dt t SET t.TaxPrice = ROUND(t.Price * (1 + t.Rate), 8), t.Amount = ROUND(t.Num * t.Price, 2),
  t.TaxAmount = ROUND(t.Num * t.TaxPrice, 2), t.Tax = t.TaxAmount - t.Amount;

-- User Us000000001, user name admin / password admin123, stored as FunEncryption.Md5To16 stores it (characters 9-24 of the lower-case MD5 hex).
INSERT INTO SKFP_Users(UserId, EntId, UserName, PassWord, RoleCode, Name, TaxTel, TimeSpan, LoginStatus, Status, AddTime)
VALUES('Us000000001', 'E001', 'admin', SUBSTRING(MD5('admin123'), 9, 16), '000000', '开票员', '', '', '', 1, DATE_FORMAT(NOW(), '%Y-%m-%d %H:%i:%s'));

-- One incoming invoice (rows the tax platform supplies; the program only reads and updates them).
INSERT INTO SKFP_OrderPretreatmentJxMt VALUES('24332000000012345678', '电子普通发票', '82', 0, 0,
  DATE_FORMAT(GREATEST(NOW() - INTERVAL 2 DAY, CURDATE() - INTERVAL DAY(CURDATE()) - 1 DAY), '%Y-%m-%d %H:%i:%s'), '91330100MA27XK0P5E', '杭州某医药批发有限公司', '示例医药有限公司',
  500.00, 65.00, 565.00, '陈静', '', '', '', '', '未打印');
INSERT INTO SKFP_OrderPretreatmentJxDt VALUES
('24332000000012345678', 1, 0, '1070301010000000000', '*化学药品制剂*阿莫西林胶囊', '0.25g*24粒', '盒', 20, 15, 300.00, 0.13, 39.00),
('24332000000012345678', 2, 0, '1070302020000000000', '*中成药*板蓝根颗粒', '10g*20袋', '盒', 20, 10, 200.00, 0.13, 26.00);

-- Partial returns against invoices to buyers with a tax number: their red confirmations wait for the buyer.
INSERT INTO erp_saleout_mt(OrderNo, EntId, OrderType, FpType, Fplxdm, Dates, OnTime, KpDate, CustomerId, SalesMan, Remark, Remark2, YOrderNo, BillCode) VALUES
('XSA0000161', 'E001', 'XSA', '电子普通发票', '026', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), '08:10:00', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), 'C001', '张伟', '', '', 'XD0000161', 'CK0000161'),
('XSC0000161', 'E001', 'XSC', '电子普通发票', '026', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), '08:20:00', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), 'C001', '张伟', '退货', '', 'XD0000161', 'TH0000161'),
('XSA0000162', 'E001', 'XSA', '电子普通发票', '026', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), '08:30:00', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), 'C004', '赵敏', '', '', 'XD0000162', 'CK0000162'),
('XSC0000162', 'E001', 'XSC', '电子普通发票', '026', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), '08:40:00', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), 'C004', '赵敏', '退货', '', 'XD0000162', 'TH0000162');
INSERT INTO erp_saleout_dt(OrderNo, OrderSn, GoodsId, Num, Price, Rate, Pihao, Remark) VALUES
('XSA0000161', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSC0000161', 1, 'SP0000001', -3, 18, 0.13, 'B230801', ''),
('XSA0000162', 1, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSC0000162', 1, 'SP0000003', -4, 5, 0.13, 'B230715', '');
UPDATE erp_saleout_dt t SET t.TaxPrice = ROUND(t.Price * (1 + t.Rate), 8), t.Amount = ROUND(t.Num * t.Price, 2),
  t.TaxAmount = ROUND(t.Num * t.TaxPrice, 2), t.Tax = t.TaxAmount - t.Amount WHERE t.OrderNo LIKE 'XS_000016_';

-- Partial returns (one goods of a two-goods sale) on each platform, a red invoice recorded from elsewhere (负数票回写) and a batch on
-- Nuonuo. KH005 is a private buyer without a tax number. Dated today.
INSERT INTO erp_customer VALUES ('C005', 'KH005', '李明', '', '', '', '', '', 'liming@example.com', '13800000005', 0);
INSERT INTO erp_saleout_mt(OrderNo, EntId, OrderType, FpType, Fplxdm, Dates, OnTime, KpDate, CustomerId, SalesMan, Remark, Remark2, YOrderNo, BillCode)
SELECT o.OrderNo, 'E001', LEFT(o.OrderNo, 3), '电子普通发票', '026', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), '10:00:00', DATE_FORMAT(CURDATE(), '%Y-%m-%d'),
  o.CustomerId, '王强', IF(o.OrderNo LIKE 'XSC%', '退货', ''), '', CONCAT('XD', SUBSTRING(o.OrderNo, 4)), CONCAT(IF(o.OrderNo LIKE 'XSC%', 'TH', 'CK'), SUBSTRING(o.OrderNo, 4))
FROM (SELECT 'XSA0000031' AS OrderNo, 'C005' AS CustomerId UNION ALL SELECT 'XSC0000031', 'C005' UNION ALL SELECT 'XSA0000032', 'C003'
  UNION ALL SELECT 'XSC0000032', 'C003' UNION ALL SELECT 'XSA0000033', 'C003' UNION ALL SELECT 'XSC0000033', 'C003' UNION ALL SELECT 'XSA0000034', 'C005'
  UNION ALL SELECT 'XSC0000034', 'C005' UNION ALL SELECT 'XSA0000035', 'C003') o;
INSERT INTO erp_saleout_dt(OrderNo, OrderSn, GoodsId, Num, Price, Rate, Pihao, Remark) VALUES
('XSA0000031', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000031', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSC0000031', 1, 'SP0000001', -2, 18, 0.13, 'B230801', ''),
('XSA0000032', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000032', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSC0000032', 1, 'SP0000001', -2, 18, 0.13, 'B230801', ''),
('XSA0000033', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000033', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSC0000033', 1, 'SP0000001', -2, 18, 0.13, 'B230801', ''),
('XSA0000034', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000034', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSC0000034', 1, 'SP0000003', -4, 5, 0.13, 'B230715', ''),
('XSA0000035', 1, 'SP0000002', 3, 12, 0.13, 'B230902', '');
UPDATE erp_saleout_dt t SET t.TaxPrice = ROUND(t.Price * (1 + t.Rate), 8), t.Amount = ROUND(t.Num * t.Price, 2),
  t.TaxAmount = ROUND(t.Num * t.TaxPrice, 2), t.Tax = t.TaxAmount - t.Amount WHERE t.OrderNo BETWEEN 'XSA0000031' AND 'XSC0000035' AND t.Amount IS NULL;

-- Orders of today for the split and discount tests (issues 12 and 20).
INSERT INTO erp_saleout_mt(OrderNo, EntId, OrderType, FpType, Fplxdm, Dates, OnTime, CustomerId, SalesMan, Remark, Remark2, YOrderNo, BillCode) VALUES
('XSA0000121', 'E001', 'XSA', '电子普通发票', '026', '0', '10:10:00', 'C003', '王强', '', '', 'XD0000121', 'CK0000121'),
('XSA0000122', 'E001', 'XSA', '电子普通发票', '026', '0', '10:20:00', 'C003', '王强', '', '', 'XD0000122', 'CK0000122'),
('XSA0000123', 'E001', 'XSA', '电子普通发票', '026', '0', '10:30:00', 'C001', '张伟', '', '', 'XD0000123', 'CK0000123'),
('XSA0000124', 'E001', 'XSA', '电子普通发票', '026', '0', '10:40:00', 'C001', '张伟', '', '', 'XD0000124', 'CK0000124'),
('XSA0000125', 'E001', 'XSA', '电子普通发票', '026', '0', '10:50:00', 'C002', '李娜', '', '', 'XD0000125', 'CK0000125'),
('XSA0000126', 'E001', 'XSA', '电子普通发票', '026', '0', '11:00:00', 'C002', '李娜', '', '', 'XD0000126', 'CK0000126'),
('XSA0000127', 'E001', 'XSA', '电子普通发票', '026', '0', '11:10:00', 'C003', '王强', '', '', 'XD0000127', 'CK0000127'),
('XSA0000128', 'E001', 'XSA', '电子普通发票', '026', '0', '11:20:00', 'C001', '张伟', '', '', 'XD0000128', 'CK0000128'),
('XSA0000129', 'E001', 'XSA', '电子普通发票', '026', '0', '11:30:00', 'C001', '张伟', '', '', 'XD0000129', 'CK0000129');
UPDATE erp_saleout_mt m SET m.Dates = DATE_FORMAT(CURDATE(), '%Y-%m-%d'), m.KpDate = m.Dates WHERE m.OrderNo LIKE 'XSA00001__';
INSERT INTO erp_saleout_dt(OrderNo, OrderSn, GoodsId, Num, Price, Rate, Pihao, Remark) VALUES
('XSA0000121', 1, 'SP0000001', 4, 18, 0.13, 'B230801', ''), ('XSA0000121', 2, 'SP0000004', 5, 8, 0.13, 'B231001', ''),
('XSA0000122', 1, 'SP0000002', 10, 12, 0.13, 'B230902', ''), ('XSA0000122', 2, 'SP0000003', 6, 5, 0.13, 'B230715', ''),
('XSA0000123', 1, 'SP0000001', 6, 18, 0.13, 'B230801', ''), ('XSA0000124', 1, 'SP0000004', 12, 8, 0.13, 'B231001', ''),
('XSA0000125', 1, 'SP0000001', 30, 18, 0.13, 'B230801', ''), ('XSA0000125', 2, 'SP0000002', 20, 12, 0.13, 'B230902', ''),
('XSA0000125', 3, 'SP0000005', 2, 45, 0.09, 'B230520', ''),
('XSA0000126', 1, 'SP0000002', 10, 12, 0.13, 'B230902', ''), ('XSA0000126', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''),
('XSA0000126', 3, 'SP0000004', 10, 8, 0.13, 'B231001', ''),
('XSA0000127', 1, 'SP0000001', 15, 18, 0.13, 'B230801', ''), ('XSA0000127', 2, 'SP0000002', 25, 12, 0.13, 'B230902', ''),
('XSA0000128', 1, 'SP0000001', 4, 18, 0.13, 'B230801', ''), ('XSA0000128', 2, 'SP0000003', 6, 5, 0.13, 'B230715', ''),
('XSA0000128', 3, 'SP0000004', 5, 8, 0.13, 'B231001', ''),
('XSA0000129', 1, 'SP0000001', 4, 18, 0.13, 'B230801', ''), ('XSA0000129', 2, 'SP0000003', 6, 5, 0.13, 'B230715', ''),
('XSA0000129', 3, 'SP0000004', 5, 8, 0.13, 'B231001', '');
UPDATE erp_saleout_dt t SET t.TaxPrice = ROUND(t.Price * (1 + t.Rate), 8), t.Amount = ROUND(t.Num * t.Price, 2),
  t.TaxAmount = ROUND(t.Num * t.TaxPrice, 2), t.Tax = t.TaxAmount - t.Amount WHERE t.OrderNo LIKE 'XSA00001__';

-- 54 more one-line orders of today (XSA000000001 to XSA000000054), so that the 70 orders of the sale-out list run past a page of 50;
-- the list numbers its pages by order number, descending, so the orders above stay on the first page.
INSERT INTO erp_saleout_mt(OrderNo, EntId, OrderType, FpType, Fplxdm, Dates, OnTime, KpDate, CustomerId, SalesMan, Remark, Remark2, YOrderNo, BillCode)
SELECT CONCAT('XSA000000', LPAD(seq, 3, '0')), 'E001', 'XSA', '电子普通发票', '026', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), SEC_TO_TIME(43200 + 60 * seq),
  DATE_FORMAT(CURDATE(), '%Y-%m-%d'), 'C004', '赵敏', '', '', CONCAT('XD000000', LPAD(seq, 3, '0')), CONCAT('CK000000', LPAD(seq, 3, '0')) FROM seq_1_to_54;
INSERT INTO erp_saleout_dt(OrderNo, OrderSn, GoodsId, Num, Price, TaxPrice, Amount, Tax, TaxAmount, Rate, Pihao, Remark)
SELECT CONCAT('XSA000000', LPAD(seq, 3, '0')), 1, 'SP0000003', seq, 5, 5.65, 5 * seq, 0.65 * seq, 5.65 * seq, 0.13, 'B230715', '' FROM seq_1_to_54;

-- Red invoices by 自动开票 of a negative XSA order (−2 × the blue invoice's second line; the test puts the blue number in YFPHM) on Zy
-- to a buyer without (KH005) and with a tax number, and on Baiwang; a batch of a blue and a return order on Baiwang. Dated today.
INSERT INTO erp_saleout_mt(OrderNo, EntId, OrderType, FpType, Fplxdm, Dates, OnTime, KpDate, CustomerId, SalesMan, Remark, Remark2, YOrderNo, BillCode)
SELECT o.OrderNo, 'E001', LEFT(o.OrderNo, 3), CONCAT(o.Auto, '电子普通发票'), '026', DATE_FORMAT(CURDATE(), '%Y-%m-%d'), '10:00:00', DATE_FORMAT(CURDATE(), '%Y-%m-%d'),
  o.CustomerId, '赵敏', IF(o.OrderNo LIKE 'XSC%', '退货', ''), '', CONCAT('XD', SUBSTRING(o.OrderNo, 4)), CONCAT(IF(o.OrderNo LIKE 'XSC%', 'TH', 'CK'), SUBSTRING(o.OrderNo, 4))
FROM (SELECT 'XSA0000191' AS OrderNo, 'C005' AS CustomerId, '' AS Auto UNION ALL SELECT 'XSA0000192', 'C005', '自动' UNION ALL SELECT 'XSA0000193', 'C004', ''
  UNION ALL SELECT 'XSA0000194', 'C004', '自动' UNION ALL SELECT 'XSA0000195', 'C004', '' UNION ALL SELECT 'XSA0000196', 'C004', '自动'
  UNION ALL SELECT 'XSA0000197', 'C004', '' UNION ALL SELECT 'XSC0000197', 'C004', '' UNION ALL SELECT 'XSA0000198', 'C004', '') o;
INSERT INTO erp_saleout_dt(OrderNo, OrderSn, GoodsId, Num, Price, Rate, Pihao, Remark) VALUES
('XSA0000191', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000191', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSA0000192', 1, 'SP0000001', -2, 18, 0.13, 'B230801', ''),
('XSA0000193', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000193', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSA0000194', 1, 'SP0000001', -2, 18, 0.13, 'B230801', ''),
('XSA0000195', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000195', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSA0000196', 1, 'SP0000001', -2, 18, 0.13, 'B230801', ''),
('XSA0000197', 1, 'SP0000001', 10, 18, 0.13, 'B230801', ''), ('XSA0000197', 2, 'SP0000003', 20, 5, 0.13, 'B230715', ''), ('XSC0000197', 1, 'SP0000001', -2, 18, 0.13, 'B230801', ''),
('XSA0000198', 1, 'SP0000002', 3, 12, 0.13, 'B230902', '');
UPDATE erp_saleout_dt t SET t.TaxPrice = ROUND(t.Price * (1 + t.Rate), 8), t.Amount = ROUND(t.Num * t.Price, 2),
  t.TaxAmount = ROUND(t.Num * t.TaxPrice, 2), t.Tax = t.TaxAmount - t.Amount WHERE t.OrderNo LIKE 'XS_000019_';
