-- Seed for the SQL Server stand-in: goods, banks, bank accounts, customers, purchase rows.
INSERT INTO Kala (ID, Name) VALUES (1, N'سیب'), (2, N'پرتقال'), (3, N'خیار'), (4, N'سیب درجه یک'), (5, N'پرتقال بسته بندی');
INSERT INTO Kharid (ID, Kala_ID, Tedad, Vazn) VALUES (1, 1, 100, 1000), (2, 2, 80, 900), (3, 3, 50, 400);
INSERT INTO Moshtari (ID, Name, Family) VALUES (1, N'علی', N'رضایی'), (2, N'حسن', N'کریمی'), (3, N'مریم', N'احمدی');
INSERT INTO Bank (ID, Name) VALUES (1, N'ملی'), (2, N'ملت'), (3, N'صادرات');
INSERT INTO Bank_Hesab (ID, Bank_ID, Shobe, SahebHesab, Sh_Hesab, Tel, Address) VALUES
  (1, 1, N'میدان میوه', N'شرکت', N'0101234567001', N'021-55001122', N'تهران، میدان میوه و تره بار'),
  (2, 2, N'مرکزی', N'شرکت', N'4455667788', N'021-66003344', N'تهران، خیابان انقلاب');
