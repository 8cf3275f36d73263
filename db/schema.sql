-- FruitBox schema: SQL that SQL Server and the SQLite stand-in both take. New rows get MAX(ID)+1.
CREATE TABLE Kala (ID int NOT NULL PRIMARY KEY, Name nvarchar(100) NOT NULL);
CREATE TABLE Kharid (ID int NOT NULL PRIMARY KEY, Kala_ID int NOT NULL, Tedad decimal(18,3) NOT NULL, Vazn decimal(18,3) NOT NULL);
CREATE TABLE kala_to_kala (Furush_ID int NOT NULL, Parent_kala_id int NOT NULL, child_kala_id int NOT NULL);
CREATE TABLE Moshtari (ID int NOT NULL PRIMARY KEY, Name nvarchar(100), Family nvarchar(100));
CREATE TABLE Bank (ID int NOT NULL PRIMARY KEY, Name nvarchar(100) NOT NULL);
CREATE TABLE Bank_Hesab (ID int NOT NULL PRIMARY KEY, Bank_ID int NOT NULL, Shobe nvarchar(100), SahebHesab nvarchar(100),
  Sh_Hesab nvarchar(50), Tel nvarchar(50), Address nvarchar(200));
CREATE TABLE dpType (ID int NOT NULL PRIMARY KEY, Name nvarchar(100) NOT NULL, type int NOT NULL);
CREATE TABLE sanad (ID int NOT NULL PRIMARY KEY, bed bigint, bes bigint);
CREATE TABLE CheckBarg (ID int NOT NULL PRIMARY KEY, ShomareBarg nvarchar(20), BankHesab_ID int);
CREATE TABLE DaryaftPardakht (ID int NOT NULL PRIMARY KEY, dpType_ID int NOT NULL, Tarikh date, Tarikh_Fa nvarchar(10),
  Moshtari_ID int, Mablagh bigint, Tozih nvarchar(200), BankHesab_ID int, Parent_ID int, sanadbed_id int, sanadbes_id int,
  PardakhtCheck_ID int, Check_Status int, Sh_Check nvarchar(50), CheckBank_ID int, Check_Shobe nvarchar(100),
  Check_ShomareHesab nvarchar(50), Check_Sarresid date, Check_Sarresid_Fa nvarchar(10), CheckBarg_ID int);
-- type 1: received, 2: paid. 13: a cash payment, 10: its cash row (Parent_ID = the 13 row), 29: card to card.
INSERT INTO dpType (ID, Name, type) VALUES (2, N'دریافت چک', 1), (10, N'نقد', 2), (13, N'پرداخت نقد', 2), (29, N'کارت به کارت', 2);
