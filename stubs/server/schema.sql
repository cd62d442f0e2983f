-- Stand-in database of the product's server: schema, procedures and seed data (MariaDB).
-- Procedure parameters carry the names the client's parameter tables use; columns are always
-- written with their table's alias, since an unqualified name is the parameter.
CREATE DATABASE IF NOT EXISTS rallelix CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'rallelix'@'localhost' IDENTIFIED BY 'rallelix';
CREATE USER IF NOT EXISTS 'rallelix'@'127.0.0.1' IDENTIFIED BY 'rallelix';
GRANT ALL ON rallelix.* TO 'rallelix'@'localhost';
GRANT ALL ON rallelix.* TO 'rallelix'@'127.0.0.1';
USE rallelix;

DROP TABLE IF EXISTS Users, MenuInfo, Notice, UserSchedule, BindingSource, SampleItem;
CREATE TABLE Users (UserID VARCHAR(20) PRIMARY KEY, UserName VARCHAR(50), Password CHAR(64), UserGroup VARCHAR(20), UserType VARCHAR(20));
CREATE TABLE MenuInfo (MenuID VARCHAR(20) PRIMARY KEY, PMenuID VARCHAR(20), MenuType VARCHAR(10), MenuName VARCHAR(100),
  ModuleID VARCHAR(50), FormID VARCHAR(50), AssemblyName VARCHAR(200), GroupCode VARCHAR(20), SortNo INT);
CREATE TABLE Notice (No BIGINT AUTO_INCREMENT PRIMARY KEY, Subject VARCHAR(200), CreateTime DATETIME, Type VARCHAR(10), Body TEXT);
CREATE TABLE UserSchedule (SchDate VARCHAR(8), UserID VARCHAR(20), Memo VARCHAR(2000), PRIMARY KEY (SchDate, UserID));
CREATE TABLE BindingSource (Name VARCHAR(50), Code VARCHAR(20), CodeName VARCHAR(100), SortNo INT, PRIMARY KEY (Name, Code));
CREATE TABLE SampleItem (ItemCode VARCHAR(20) PRIMARY KEY, ItemName VARCHAR(100), Qty INT, UseYN CHAR(1));

DROP PROCEDURE IF EXISTS BP_Login;
DROP PROCEDURE IF EXISTS BP_MenuInfo;
DROP PROCEDURE IF EXISTS BP_Notice_Q;
DROP PROCEDURE IF EXISTS BP_Notice_New_Q;
DROP PROCEDURE IF EXISTS BP_UserSchedule_Q;
DROP PROCEDURE IF EXISTS BP_UserSchedule_S;
DROP PROCEDURE IF EXISTS BP_BindingSource;
DROP PROCEDURE IF EXISTS BP_Sample_Q;
DROP PROCEDURE IF EXISTS BP_Sample_S;
DELIMITER //
CREATE PROCEDURE BP_Login(IN QueryType VARCHAR(1), IN UserID VARCHAR(20), IN Password VARCHAR(100))
BEGIN
  SELECT u.UserID, u.UserName, u.UserGroup, u.UserType FROM Users u WHERE u.UserID = UserID AND u.Password = SHA2(Password, 256);
END //
CREATE PROCEDURE BP_MenuInfo(IN QueryType VARCHAR(1), IN PMenuID VARCHAR(20), IN GroupCode VARCHAR(20), IN UserID VARCHAR(20), IN UserType VARCHAR(20))
BEGIN
  SELECT m.MenuID, m.PMenuID, m.MenuType, m.MenuName, m.ModuleID, m.FormID, m.AssemblyName FROM MenuInfo m
   WHERE m.PMenuID = PMenuID AND (m.GroupCode IS NULL OR m.GroupCode = GroupCode) ORDER BY m.SortNo;
END //
CREATE PROCEDURE BP_Notice_Q(IN QueryType VARCHAR(1))
BEGIN
  SELECT n.No, n.Subject, n.CreateTime, n.Type, n.Body FROM Notice n ORDER BY n.No DESC;
END //
CREATE PROCEDURE BP_Notice_New_Q(IN QueryType VARCHAR(1), IN No BIGINT)
BEGIN
  SELECT n.No, n.Subject, n.CreateTime, n.Type, n.Body FROM Notice n WHERE n.No > IFNULL(No, 0) ORDER BY n.No DESC LIMIT 1;
END //
CREATE PROCEDURE BP_UserSchedule_Q(IN QueryType VARCHAR(1), IN SchDate VARCHAR(8), IN UserID VARCHAR(20), IN Memo VARCHAR(2000))
BEGIN
  SELECT SchDate AS SchDate, UserID AS UserID,
         IFNULL((SELECT s.Memo FROM UserSchedule s WHERE s.SchDate = SchDate AND s.UserID = UserID), '') AS Memo;
END //
CREATE PROCEDURE BP_UserSchedule_S(IN QueryType VARCHAR(1), IN SchDate VARCHAR(8), IN UserID VARCHAR(20), IN Memo VARCHAR(2000))
BEGIN
  IF QueryType = 'D' THEN
    DELETE s FROM UserSchedule s WHERE s.SchDate = SchDate AND s.UserID = UserID;
  ELSE
    INSERT INTO UserSchedule (SchDate, UserID, Memo) VALUES (SchDate, UserID, Memo) ON DUPLICATE KEY UPDATE Memo = VALUES(Memo);
  END IF;
END //
CREATE PROCEDURE BP_BindingSource(IN QueryType VARCHAR(1), IN Name VARCHAR(50))
BEGIN
  SELECT b.Code, b.CodeName FROM BindingSource b WHERE b.Name = Name ORDER BY b.SortNo;
END //
CREATE PROCEDURE BP_Sample_Q(IN QueryType VARCHAR(1), IN ItemName VARCHAR(100))
BEGIN
  SELECT i.ItemCode, i.ItemName, i.Qty, i.UseYN FROM SampleItem i WHERE i.ItemName LIKE CONCAT('%', IFNULL(ItemName, ''), '%') ORDER BY i.ItemCode;
END //
CREATE PROCEDURE BP_Sample_S(IN QueryType VARCHAR(1), IN ItemCode VARCHAR(20), IN ItemName VARCHAR(100), IN Qty INT, IN UseYN CHAR(1), IN UserID VARCHAR(20))
BEGIN
  IF QueryType = 'N' THEN
    INSERT INTO SampleItem (ItemCode, ItemName, Qty, UseYN) VALUES (ItemCode, ItemName, Qty, UseYN);
  ELSEIF QueryType = 'U' THEN
    UPDATE SampleItem i SET i.ItemName = ItemName, i.Qty = Qty, i.UseYN = UseYN WHERE i.ItemCode = ItemCode;
  ELSEIF QueryType = 'D' THEN
    DELETE i FROM SampleItem i WHERE i.ItemCode = ItemCode;
  END IF;
END //
DELIMITER ;

INSERT INTO Users VALUES ('admin', '관리자', SHA2('admin123', 256), 'ADMIN', 'A'), ('user1', '사용자', SHA2('user123', 256), 'USER', 'U');
INSERT INTO MenuInfo VALUES
 ('G01', 'Root', 'Group', '기초정보', NULL, NULL, NULL, NULL, 1),
 ('F01', 'G01', 'Form', '품목 관리', 'Sample', 'SampleForm', 'Rallelix.Sample.SampleForm.dll', NULL, 1),
 ('G02', 'Root', 'Group', '관리자', NULL, NULL, NULL, 'ADMIN', 2),
 ('F02', 'G02', 'Form', '품목 관리(관리자)', 'Sample', 'SampleForm', 'Rallelix.Sample.SampleForm.dll', 'ADMIN', 1);
INSERT INTO Notice (Subject, CreateTime, Type, Body) VALUES
 ('시스템 오픈 안내', '2026-12-01 09:00:00', 'text', '시스템이 오픈되었습니다.'),
 ('정기 점검 안내', '2026-12-10 18:00:00', 'html', '&lt;b&gt;12월 20일&lt;/b&gt; 정기 점검이 있습니다.');
INSERT INTO UserSchedule VALUES (DATE_FORMAT(CURDATE(), '%Y%m%d'), 'admin', '팀 회의 10:00');
INSERT INTO BindingSource VALUES ('UseYN', 'Y', '사용', 1), ('UseYN', 'N', '미사용', 2);
INSERT INTO SampleItem VALUES ('A001', '볼트', 100, 'Y'), ('A002', '너트', 250, 'Y'), ('B001', '와셔', 0, 'N');
