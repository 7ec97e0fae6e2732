-- The site's database (an Access database in the original, here SQLite through the Jet stand-in, stubs/OleDb.cs):
--   sqlite3 App_Data/dorralor.db < App_Data/schema.sql
-- Declared types the stand-in reads as Jet's field types: YESNO (Boolean, True stored as -1),
-- LONG / INTEGER (Int32; an AutoNumber is INTEGER PRIMARY KEY AUTOINCREMENT), DATETIME (DateTime, stored as
-- 'yyyy-MM-dd HH:mm:ss'), TEXT (String: Text and Memo; not MEMO, to which SQLite gives numeric affinity and would
-- store '007' as 7), CURRENCY (Decimal), DOUBLE (Double).

-- Settings (Sys.SetSysConfigCookie): the cookie carries every column of P_Code's row, one column per key a page
-- reads with Sys.GetSysConfigCookie (subkeys ignore case: UserName is username, DorralorText is
-- dorralortext). Switches are off, limits plain numbers, table-name keys name their tables. Version, the licence
-- and edition keys (KL, AP, Unlock, ASOSLEYIWO, the vendor date) are left out: the code's own "-1" stands;
-- so is delDb's garbled key (a cookie carries only ASCII names).
CREATE TABLE P_Code (
  SFXLPH TEXT, XMMC TEXT, KSKD TEXT, BAXX TEXT, QXMC TEXT, KCSJ TEXT, LXXZ TEXT, KMXZ TEXT, NLY TEXT, BMKSSJ TEXT, BMJSSJ TEXT,
  xxmc TEXT, xsname TEXT, keywords TEXT, tempname TEXT, linkurl TEXT, xsurl TEXT, InIsDel TEXT, NoticeRun TEXT, SignSuccessMsg TEXT, MESG TEXT,
  UserName TEXT, UserID TEXT, SysName TEXT, DepName TEXT, SchoolYear TEXT, schoolnum TEXT, activite TEXT, banner TEXT, sf TEXT, cs TEXT,
  ClassName TEXT, classtext TEXT, class_name TEXT, class_no TEXT, DorralorText TEXT,
  guideline1 TEXT, guideline2 TEXT, guideline3 TEXT, guideline4 TEXT, guideline5 TEXT, exam_room_1 TEXT, exam_room_2 TEXT, exam_room_3 TEXT,
  NewsClass TEXT, Class TEXT, Admin TEXT, ZhouQiTable TEXT, UserGz TEXT, ConnectionString TEXT, CurBktid TEXT, MaxClass TEXT,
  cs_formcount TEXT, cs_edittemp TEXT, cookbmclassrows TEXT, Server TEXT, Name TEXT, SqlUserName TEXT, SysError TEXT, LoginTime TEXT, LoginUrl TEXT,
  sysdisabled TEXT, SysConfig TEXT, torretec TEXT, IsReadOnly TEXT, DemoStatus TEXT, RoleName TEXT, UserConfig TEXT, userPermissionlst TEXT,
  WebPrintMode TEXT, msg39 TEXT, msg41 TEXT, msg42 TEXT
);
INSERT INTO P_Code VALUES (
  '', '', '', '', '', '', '', '', '', '', '',
  '示例学校', '网上报名系统', '网上报名', '', '', '127.0.0.1/', 'True', '欢迎使用网上报名系统', 'URL勿删除:Default.aspx', '系统维护中，暂停报名。',
  'admin', '1', '网上报名系统', '招生办', '2026', '2026', '1', '', '', '',
  '班级', '班级', '班级', '1', '报名',
  '报名', '报名', '报名', '报名', '报名', '考场', '考场', '考场',
  'NewsClass', 'NewsClass', 'admin', 'ZhouQi', '1', '1', '1', '100',
  '100', '0', '10', '127.0.0.1', 'dorralor', 'admin', '无', '', '',
  '', '', '', '', '', '', '', '',
  '', '0', '0', '0'
);

-- The dictionary row the settings cookie also reads (pid '0', fkey '17').
CREATE TABLE dicitm (
  pid TEXT, fkey TEXT, SEXREL TEXT, NATImp TEXT, CARTYP TEXT, EDUIVE TEXT, OCCTYP TEXT, FromType TEXT, PostType TEXT, MJTYP TEXT, ChuHuLeiBie TEXT
);
INSERT INTO dicitm VALUES ('0', '17', '', '', '', '', '', '', '', '', '');

-- Sys.WriteLog: insert into B_Baokao_Log values(type, user, cmd, target, 'True'/'False', time): exactly these 6 columns.
CREATE TABLE B_Baokao_Log (
  LogType TEXT, LogUser TEXT, LogCmd TEXT, LogTarget TEXT, LogSuccess YESNO, LogTime DATETIME
);

-- issue 5: admin/site_info.aspx, admin/log_sys_btn.aspx, Setup.aspx, DorraLor.aspx
CREATE TABLE X_SingleSheet (ID INTEGER PRIMARY KEY AUTOINCREMENT, SingleName TEXT, sitename TEXT, siteban TEXT, sitemail TEXT, copyright TEXT, keywords TEXT, siteurl TEXT, qq TEXT, tel TEXT, address TEXT);
INSERT INTO X_SingleSheet (SingleName, sitename, siteban, sitemail, copyright, keywords, siteurl, qq, tel, address) VALUES ('Setup', '', '', '', '', '', '', '', '', '');
CREATE TABLE X_City (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER, CityName TEXT);
INSERT INTO X_City (ID, ParentID, CityName) VALUES (1, -1, '北京'), (2, 1, '北京市'), (3, -1, '河北'), (4, 3, '石家庄市'), (5, 3, '保定市');
CREATE TABLE X_SysConfig (ID INTEGER PRIMARY KEY AUTOINCREMENT, IsUnlockSign YESNO, CloseInfo TEXT, IndexUrl TEXT, Notice TEXT, IsUseEmail YESNO, IsHaveKinescope YESNO, SingnUpInfo TEXT, ChildSp TEXT, ChildSpCity TEXT, IsNeedShenhe YESNO, WangYinAccounts TEXT, WangYinMd5 TEXT, ZhifuInfo TEXT, dorralorxy TEXT, CookiesName TEXT, zhuce_demo TEXT, ChooseClass_demo TEXT);
INSERT INTO X_SysConfig (ID, IsUnlockSign, CloseInfo, IndexUrl, Notice, IsUseEmail, IsHaveKinescope, SingnUpInfo, ChildSp, ChildSpCity, IsNeedShenhe, WangYinAccounts, WangYinMd5, ZhifuInfo, dorralorxy, CookiesName, zhuce_demo, ChooseClass_demo) VALUES (1, -1, '', '', '', 0, 0, '', '北京', '2', 0, '', '', '', '', '', '', '');
CREATE TABLE SYSCONFIG (ID INTEGER PRIMARY KEY AUTOINCREMENT, SerialNumber TEXT);
INSERT INTO SYSCONFIG (ID, SerialNumber) VALUES (1, '');
