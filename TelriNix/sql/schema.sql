-- The program's own SKFP_* tables (columns of the 005 Table* classes and of FunCheckColumn); dates are 'yyyy-MM-dd HH:mm:ss' text.
CREATE TABLE SKFP_OrderPretreatmentMt(
  Fpqqlsh varchar(20) NOT NULL, Fplxdm varchar(10), FpType varchar(50), KpType int,
  Ghdwsbh varchar(30), Ghdwmch varchar(200), GhdzAndDh varchar(200), GhNumber varchar(200),
  ywy varchar(30), skr varchar(30), fhr varchar(30),
  Amount decimal(14,2), Tax decimal(14,2), TaxAmount decimal(14,2), Email varchar(30),
  BusinessCode varchar(50), BusinessId varchar(50), Status int, Fphm varchar(50), Remark varchar(500), OrderType varchar(10),
  AddTime varchar(19), Lastmodifytime varchar(19), YFpqqlsh varchar(20), RedConfirmOrder varchar(50), UserId varchar(30),
  KPLY varchar(30), EntId varchar(30),
  HZYL1 varchar(300), HZYL2 varchar(300), HZYL3 varchar(300), HZYL4 varchar(300), HZYL5 varchar(300),
  zykpy varchar(30), PrintStatus varchar(30),
  PRIMARY KEY(Fpqqlsh));

CREATE TABLE SKFP_OrderPretreatmentDt(
  Fpqqlsh varchar(20) NOT NULL, SortId int, Fphxz int, Spflbm varchar(19), GoodsCode varchar(30), GoodsName varchar(200),
  GoodsSpec varchar(100), Unit varchar(20), Num decimal(18,6), Price decimal(20,8), TaxPrice decimal(20,8),
  Amount decimal(14,2), TaxAmount decimal(14,2), Rate decimal(6,4), Tax decimal(14,2), Hsbz int, GoodsId varchar(30),
  Pihao varchar(150), HH int, ZeroRateFlag varchar(10), EntId varchar(30),
  RAWNUM decimal(14,2), RAWPRICE decimal(14,6), RAWTAXPRICE decimal(14,6), ZR varchar(200));

CREATE TABLE SKFP_OrderRelationship(
  Fpqqlsh varchar(20) NOT NULL, OrderNo varchar(30) NOT NULL, Fphm varchar(50), Status int,
  AddTime varchar(19), Lastmodifytime varchar(19), KpType int, EntId varchar(30));

CREATE TABLE SKFP_OrderRelationshipDt(
  Fpqqlsh char(20) NOT NULL, OrderNo char(14) NOT NULL, SortId int NOT NULL, GoodsId char(11) NOT NULL,
  Pihao varchar(150) NULL, AddTime varchar(19) NULL, Entid varchar(30));

CREATE TABLE SKFP_OrderOldData(
  Fpqqlsh char(20) NOT NULL, OrderNo char(14) NOT NULL, OrderSn int NOT NULL, SortId int NOT NULL, GoodsId char(11) NOT NULL,
  Pihao varchar(150) NULL, AddTime varchar(19) NULL, Num decimal(18,6) NULL, Price decimal(20,8) NULL, Amount decimal(14,2) NULL,
  Rate decimal(6,2) NULL, Tax decimal(14,2) NULL, TaxPrice decimal(20,8) NULL, TaxAmount decimal(14,2) NULL,
  Entid varchar(30) NULL, zrBS varchar(30) NULL);

CREATE TABLE SKFP_OrderInvoice(
  Fpqqlsh varchar(20) NOT NULL, Fplxdm varchar(10), KpTime varchar(19), Fphm varchar(50), FileName varchar(200),
  FilePath varchar(300), OfdFilePath varchar(300), XmlFilePath varchar(300), EWM varchar(100),
  zzfphm varchar(50), zzfpdm varchar(50), FileUrl varchar(300), Email varchar(30), ApiOrder varchar(50),
  Status int, Lastmodifytime varchar(19),
  HZYL1 varchar(300), HZYL2 varchar(300), HZYL3 varchar(300), HZYL4 varchar(300), HZYL5 varchar(300),
  PRIMARY KEY(Fpqqlsh));

CREATE TABLE SKFP_Users(
  UserId varchar(30) NOT NULL, EntId varchar(30), UserName varchar(50), PassWord varchar(50), RoleCode varchar(20),
  Name varchar(100), TaxTel varchar(50), TimeSpan varchar(50), LoginStatus varchar(50), Status int, AddTime varchar(19),
  PRIMARY KEY(UserId));

CREATE TABLE SKFP_MaxCode(
  CodeType varchar(20) NOT NULL, MaxCode int, Remark varchar(100),
  PRIMARY KEY(CodeType));

CREATE TABLE SKFP_InvoiceRedConfirm(
  ApiOrder varchar(50) NOT NULL, Fpqqlsh varchar(20), RedConfirmNo varchar(50), RedConfirmUuid varchar(64),
  OriginalInvoiceNo varchar(50), RedInvoiceCode varchar(50), RedInvoiceNo varchar(50), RedInvoiceDate varchar(19),
  ConfirmState varchar(20), Status int, AddTime varchar(19), Lastmodifytime varchar(19),
  PRIMARY KEY(ApiOrder));

CREATE TABLE SKFP_AutomaticTask(
  OrderNo char(14) NOT NULL, Fpqqlsh char(20) NULL, AddTime varchar(19) NULL, Status int, Message varchar(300),
  Lastmodifytime varchar(19), UserId char(11), EntId char(11),
  constraint PK_SKFP_AutomaticTask PRIMARY KEY(OrderNo));

CREATE TABLE SKFP_GoodsRatePolicy(
  EntId varchar(11) NOT NULL, GoodsId char(11) NOT NULL, StartDate varchar(10), EndDate varchar(10), Status int,
  Rate decimal(4,2), YhRate decimal(4,2), PolicyType varchar(30), PolicyName varchar(30),
  AddTime varchar(19), Lastmodifytime varchar(19),
  constraint SKFP_GoodsRatePolicy_Key PRIMARY KEY(EntId,GoodsId));

CREATE TABLE SKFP_OrderPretreatmentJxMt(
  Fphm varchar(50) NOT NULL, FpType varchar(50), fplxdm varchar(10), KpType int, Status int, AddTime varchar(19),
  xhdwdm varchar(30), xhdwmc varchar(200), Ghdwmch varchar(200), Amount decimal(14,2), Tax decimal(14,2), TaxAmount decimal(14,2),
  KPY varchar(30), YFpqqlsh varchar(20), pdfurl varchar(300), ofdurl varchar(300), xmlurl varchar(300), PrintStatus varchar(30),
  PRIMARY KEY(Fphm));

CREATE TABLE SKFP_OrderPretreatmentJxDt(
  Fphm varchar(50) NOT NULL, xh int NOT NULL, fphxz int, spbm varchar(19), spmc varchar(200), ggxh varchar(100), dw varchar(20),
  spsl decimal(18,6), spdj decimal(20,8), je decimal(14,2), sl decimal(6,4), se decimal(14,2),
  PRIMARY KEY(Fphm, xh));

INSERT INTO SKFP_MaxCode(CodeType, MaxCode, Remark) VALUES('LSH', 0, '发票请求流水号');
