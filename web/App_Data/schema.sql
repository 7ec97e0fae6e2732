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

-- issue 6: administrator/ChannelManage.aspx, ChannelShow.aspx, administrator/articleManage.aspx, ArticleShow.aspx,
-- soft_help/HelpCenter.aspx, Gbook.aspx, administrator/GbookAdmin.aspx
-- Channels: ChannelShow's columns; ChannelManage writes cname/cconnect/cRedirectUrl/corder and modules ('stop' = not
-- in use) and keeps its own ChannelType (1 internal, 2 external link), OpenType and IsSystem. showtype: labelXy shows
-- cconnect, newsXy lists the channel's tblNews rows.
CREATE TABLE tblChannel (
  id INTEGER PRIMARY KEY AUTOINCREMENT, cname TEXT, cconnect TEXT, showtype TEXT DEFAULT 'labelXy', modules TEXT,
  cRedirectUrl TEXT, corder LONG, ChannelType TEXT, OpenType TEXT, IsSystem YESNO DEFAULT 0
);
INSERT INTO tblChannel (cname, cconnect, modules, cRedirectUrl, corder, ChannelType, OpenType, IsSystem)
  VALUES ('网站公告', '欢迎使用网上报名系统。', '', '', 0, '1', '_self', -1);
CREATE TABLE tblNews (
  id INTEGER PRIMARY KEY AUTOINCREMENT, cSortID LONG, ctitle TEXT, cconnect TEXT, image_url TEXT, pltj LONG,
  csendtime DATETIME, corder LONG, viy LONG
);
-- Articles (articleManage writes, ArticleShow reads) and their categories.
CREATE TABLE dimac_ArticleSort (Article_slt INTEGER PRIMARY KEY AUTOINCREMENT, Article_sltName TEXT);
INSERT INTO dimac_ArticleSort (Article_slt, Article_sltName) VALUES (1, '新闻公告'), (2, '报名须知');
CREATE TABLE dimac_Article (
  Article_ID INTEGER PRIMARY KEY AUTOINCREMENT, Article_slt LONG, Article_Title TEXT, Article_Author TEXT, Article_link TEXT,
  Article_Time DATETIME, Article_Content TEXT, Article_IsLock YESNO DEFAULT 0
);
-- Help entries (HelpCenter lists the newest first).
CREATE TABLE ff_help (n_id INTEGER PRIMARY KEY AUTOINCREMENT, n_title TEXT, n_content TEXT);
-- Guestbook: one store, table Gbook (GbookAdmin reads and writes it, Gbook.aspx posts into it); Gbook.aspx reads it
-- through the view 留言 (显示本条留言 = approved, 隐藏留言 = private, 答 = the administrator's reply).
CREATE TABLE Gbook (
  GbookID INTEGER PRIMARY KEY AUTOINCREMENT, GbookName TEXT, GbookTitle TEXT, GbookContact TEXT, GbookContent TEXT,
  GbookBack TEXT, GBookQQH YESNO DEFAULT 0, GbookCheck YESNO DEFAULT 0, gbookState YESNO DEFAULT 0,
  GbookTime DATETIME, GbookHead TEXT
);
CREATE VIEW 留言 AS SELECT GbookID AS ID, GbookName AS 姓名, GbookTitle AS 问, GbookBack AS 答, GbookContent AS 留言,
  GbookCheck AS 显示本条留言, GBookQQH AS 隐藏留言, GbookTime AS 时间, GbookHead AS 头像 FROM Gbook;
