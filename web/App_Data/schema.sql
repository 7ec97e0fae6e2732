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
  'T09基本信息', 'T09基本信息', 'T30用户档案', 'ZhouQi', '1', '1', '1', '100',
  '100', '1', '10', '127.0.0.1', 'dorralor', 'admin', '无', '', '',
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

-- issue 7: administrator/ClassManage.aspx, administrator/TempManage2.aspx
-- Registration classes (ClassManage): a class belongs to the batch BktID (setting CurBktid); StartTime/EndTime are
-- text (the list writes its status into them); AdminUsers holds dt_admin ids "1|2|" or "admin".
CREATE TABLE dt_DorralorClass (
  Classid INTEGER PRIMARY KEY AUTOINCREMENT, classname TEXT, Sort LONG, InputTempID LONG, Cardtemp1 TEXT, Cardtemp2 TEXT,
  ClassMoneyNo TEXT, InfoRemark TEXT, StartTime TEXT, EndTime TEXT, UserPageSize TEXT, AdminPageSize TEXT, AdminUsers TEXT, BktID LONG
);
-- Input templates a class uses: T{i} the field's type, C{i} "title|type".
CREATE TABLE dt_DorralorInputTemplet (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, Tempname TEXT,
  T1 TEXT, T2 TEXT, T3 TEXT, T4 TEXT, T5 TEXT, T6 TEXT, T7 TEXT, T8 TEXT, T9 TEXT, T10 TEXT, T11 TEXT, T12 TEXT, T13 TEXT, T14 TEXT, T15 TEXT, T16 TEXT, T17 TEXT, T18 TEXT, T19 TEXT, T20 TEXT, T21 TEXT, T22 TEXT, T23 TEXT, T24 TEXT, T25 TEXT, T26 TEXT, T27 TEXT, T28 TEXT, T29 TEXT, T30 TEXT,
  C1 TEXT, C2 TEXT, C3 TEXT, C4 TEXT, C5 TEXT, C6 TEXT, C7 TEXT, C8 TEXT, C9 TEXT, C10 TEXT, C11 TEXT, C12 TEXT, C13 TEXT, C14 TEXT, C15 TEXT, C16 TEXT, C17 TEXT, C18 TEXT, C19 TEXT, C20 TEXT, C21 TEXT, C22 TEXT, C23 TEXT, C24 TEXT, C25 TEXT, C26 TEXT, C27 TEXT, C28 TEXT, C29 TEXT, C30 TEXT
);
INSERT INTO dt_DorralorInputTemplet VALUES (1, '默认报名模板',
  'input', 'input', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text', 'text',
  '姓名|input', '身份证号|input', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label', '|label');
-- The admins a class can be given.
CREATE TABLE dt_admin (id INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT, IsSuper YESNO, IsManage YESNO, IsMember YESNO);
INSERT INTO dt_admin VALUES (1, 'admin', -1, 0, 0);
-- Registrations by class (a class is not deleted while it has some).
CREATE TABLE dt_dorralor (id INTEGER PRIMARY KEY AUTOINCREMENT, Classid LONG);
-- The sign-up links (ClassManage ?m=sc): ConfigValue lists dt_Class cnames "cname|cname|".
CREATE TABLE dt_ConfigSystem (id INTEGER PRIMARY KEY AUTOINCREMENT, configtitle TEXT, ConfigValue TEXT);
INSERT INTO dt_ConfigSystem VALUES (1, '配置网址', 'bm|');
CREATE TABLE dt_Class (id INTEGER PRIMARY KEY AUTOINCREMENT, cname TEXT, isout YESNO, ename TEXT, chinesename TEXT);
INSERT INTO dt_Class VALUES (1, 'bm', -1, 'baoming', '网上报名');
-- Registration-form templates (TempManage2): 41 columns in this order (positional INSERT); Form{n} holds
-- "label|type|required|shown|default|hint|items#items". ds_id <= cs_edittemp are the built-in templates.
CREATE TABLE ds_template (
  ds_tmpname TEXT, ds_id LONG, ds_pic TEXT, ds_psd TEXT, ds_tmpname1 TEXT, ds_city TEXT, ds_email TEXT, ds_Mobie TEXT, ds_qq TEXT, ds_tel TEXT,
  Form1 TEXT, Form2 TEXT, Form3 TEXT, Form4 TEXT, Form5 TEXT, Form6 TEXT, Form7 TEXT, Form8 TEXT, Form9 TEXT, Form10 TEXT, Form11 TEXT, Form12 TEXT, Form13 TEXT, Form14 TEXT, Form15 TEXT, Form16 TEXT, Form17 TEXT, Form18 TEXT, Form19 TEXT, Form20 TEXT, Form21 TEXT, Form22 TEXT, Form23 TEXT, Form24 TEXT, Form25 TEXT, Form26 TEXT, Form27 TEXT, Form28 TEXT, Form29 TEXT, Form30 TEXT,
  ds_isfinal TEXT
);
INSERT INTO ds_template VALUES ('标准登记表', 1, '照片', '密码', '标准登记表', '所在城市', '电子邮件', '手机', 'QQ', '电话',
  '姓名|文本框|必填|显示|无|请填写姓名|无',
  '性别|下拉框|必填|显示|男|请选择性别|男#女',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '无|无|选填|隐藏|无|无|无',
  '否');
-- Registrations by template (a template is not deleted while it has some).
CREATE TABLE ds_dorralor (id INTEGER PRIMARY KEY AUTOINCREMENT, ds_sheng LONG);

-- issue 8: administrator/UserInfoAdd.aspx, administrator/UserInfoAdd_None_.aspx
-- T09基本信息 holds the sign-up categories and the sign-up records (Sys.SysTableList(10), the table the trial check
-- counts: never more than 10 rows here). A category row: a001 name, A131 school year (setting SchoolYear), A080_id Null,
-- A142 its T33 access classes; the labels of the fixed fields in the columns their values take in a record (A003 ID
-- card, A004 photo, A012 password, A005 e-mail, A010 mobile, A009 tel, A076 QQ, A080 city; empty = hidden); F1..F30
-- the edit page's fields "title|type|level|?|default|remark|opt1&opt2" (下拉/多选/单行/显示/多行; empty = hidden);
-- ClassName, TypeName, Types (5), Content (→ ZhouQi.Dycolumn), Px ("|"-list of T30 ids) for UserInfoAdd (settings
-- NewsClass and Class name this table). A record: a001 name, A002/A140_id its category, A003 ID card, A004 photo,
-- A005 e-mail, A006 pay info, A007 remark, A009 tel, A009_id its T30 account, A010 mobile, a011 audited, A012 password
-- (MySecurity.MD5), A045 fee, A076 QQ, A080 city, A134 paid, A142 the category's access classes, A/B/C/D/E1..30 the fields.
CREATE TABLE [T09基本信息] (
  id INTEGER PRIMARY KEY AUTOINCREMENT, a001 TEXT, A002 LONG, A003 TEXT, A004 TEXT, A005 TEXT, A006 TEXT, A007 TEXT,
  A009 TEXT, A009_id LONG, A010 TEXT, a011 YESNO NOT NULL DEFAULT 0, A012 TEXT, A045 TEXT, A076 TEXT, A080 TEXT,
  A080_id LONG, A131 TEXT, A134 TEXT, A140_id LONG, A142 TEXT, A1 TEXT, A2 TEXT, A3 TEXT,
  A4 TEXT, A5 TEXT, A6 TEXT, A7 TEXT, A8 TEXT, A9 TEXT, A10 TEXT, A11 TEXT,
  A12 TEXT, A13 TEXT, A14 TEXT, A15 TEXT, A16 TEXT, A17 TEXT, A18 TEXT, A19 TEXT,
  A20 TEXT, A21 TEXT, A22 TEXT, A23 TEXT, A24 TEXT, A25 TEXT, A26 TEXT, A27 TEXT,
  A28 TEXT, A29 TEXT, A30 TEXT, B1 TEXT, B2 TEXT, B3 TEXT, B4 TEXT, B5 TEXT,
  B6 TEXT, B7 TEXT, B8 TEXT, B9 TEXT, B10 TEXT, B11 TEXT, B12 TEXT, B13 TEXT,
  B14 TEXT, B15 TEXT, B16 TEXT, B17 TEXT, B18 TEXT, B19 TEXT, B20 TEXT, B21 TEXT,
  B22 TEXT, B23 TEXT, B24 TEXT, B25 TEXT, B26 TEXT, B27 TEXT, B28 TEXT, B29 TEXT,
  B30 TEXT, C1 TEXT, C2 TEXT, C3 TEXT, C4 TEXT, C5 TEXT, C6 TEXT, C7 TEXT,
  C8 TEXT, C9 TEXT, C10 TEXT, C11 TEXT, C12 TEXT, C13 TEXT, C14 TEXT, C15 TEXT,
  C16 TEXT, C17 TEXT, C18 TEXT, C19 TEXT, C20 TEXT, C21 TEXT, C22 TEXT, C23 TEXT,
  C24 TEXT, C25 TEXT, C26 TEXT, C27 TEXT, C28 TEXT, C29 TEXT, C30 TEXT, D1 TEXT,
  D2 TEXT, D3 TEXT, D4 TEXT, D5 TEXT, D6 TEXT, D7 TEXT, D8 TEXT, D9 TEXT,
  D10 TEXT, D11 TEXT, D12 TEXT, D13 TEXT, D14 TEXT, D15 TEXT, D16 TEXT, D17 TEXT,
  D18 TEXT, D19 TEXT, D20 TEXT, D21 TEXT, D22 TEXT, D23 TEXT, D24 TEXT, D25 TEXT,
  D26 TEXT, D27 TEXT, D28 TEXT, D29 TEXT, D30 TEXT, E1 TEXT, E2 TEXT, E3 TEXT,
  E4 TEXT, E5 TEXT, E6 TEXT, E7 TEXT, E8 TEXT, E9 TEXT, E10 TEXT, E11 TEXT,
  E12 TEXT, E13 TEXT, E14 TEXT, E15 TEXT, E16 TEXT, E17 TEXT, E18 TEXT, E19 TEXT,
  E20 TEXT, E21 TEXT, E22 TEXT, E23 TEXT, E24 TEXT, E25 TEXT, E26 TEXT, E27 TEXT,
  E28 TEXT, E29 TEXT, E30 TEXT, F1 TEXT, F2 TEXT, F3 TEXT, F4 TEXT, F5 TEXT,
  F6 TEXT, F7 TEXT, F8 TEXT, F9 TEXT, F10 TEXT, F11 TEXT, F12 TEXT, F13 TEXT,
  F14 TEXT, F15 TEXT, F16 TEXT, F17 TEXT, F18 TEXT, F19 TEXT, F20 TEXT, F21 TEXT,
  F22 TEXT, F23 TEXT, F24 TEXT, F25 TEXT, F26 TEXT, F27 TEXT, F28 TEXT, F29 TEXT,
  F30 TEXT, ClassName TEXT, TypeName TEXT, Types LONG, Content LONG, Px TEXT
);
INSERT INTO [T09基本信息] (a001, A003, A004, A005, A009, A010, A012, A076, A080, A131, A142, F1, F2, F3, F4, ClassName, TypeName, Types, Content, Px)
VALUES ('示例报名', '身份证号', '照片', '电子邮箱', '电话', '手机', '密码', 'QQ', '城市', '2026', '|1|',
  '学历|下拉|1|0|本科|请选择学历|专科&本科&研究生', '工作单位|单行|1|0|||', '特长|多选|1|0||可多选|唱歌&跳舞&书法', '个人简介|多行|1|0|||',
  '|1|', '示例报名', 5, 1, '|1|');
-- the staff accounts (setting Admin names this table for UserInfoAdd: Name, Admin = login name, powertype 0 管理员 /
-- 1 监督员 / 2 录入员); a126 the account (login) name, a100 role code (1 登录员, 2 缴费专员, 5 管理员), a132 password
-- (MySecurity.MD5), A137 'A' = active. The seed account is the login dly (登陆员) with password 123456.
CREATE TABLE [T30用户档案] (
  id INTEGER PRIMARY KEY AUTOINCREMENT, a126 TEXT, a100 TEXT, a132 TEXT, a080 LONG, A131_id LONG, A137 TEXT, Name TEXT, Admin TEXT, powertype LONG
);
INSERT INTO [T30用户档案] (a126, a100, a132, a080, A137, Name, Admin, powertype)
VALUES ('dly', '1', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 0, 'A', '登陆员', 'dly', 2);
-- who is contact (联系人) of which access class
CREATE TABLE [T33用户权限] (id INTEGER PRIMARY KEY AUTOINCREMENT, AccessUser LONG, AccessCy TEXT, AccessClass LONG);
INSERT INTO [T33用户权限] (AccessUser, AccessCy, AccessClass) VALUES (1, '联系人', 1);
-- Sys.CheckIsClassAdmin: the admins (by login name) an id list names
CREATE TABLE IF NOT EXISTS Baokao_Admin (Admin_id LONG, Admin_Name TEXT);
INSERT INTO Baokao_Admin (Admin_id, Admin_Name) VALUES (1, 'dly');
-- UserInfoAdd's form of a category (setting ZhouQiTable): labels of the fixed fields (empty = hidden) and Zd1..Zd30
-- "title|type|level|?|default|hint|opt1&opt2" (单选/复选/录入/文本域/浏览器; 无 = hidden or none)
CREATE TABLE ZhouQi (
  Dycolumn LONG, IdPort TEXT, UpPic TEXT, Psd TEXT, Email TEXT, Mobie TEXT, Tel TEXT, Qq TEXT, City TEXT,
  Zd1 TEXT, Zd2 TEXT, Zd3 TEXT, Zd4 TEXT, Zd5 TEXT, Zd6 TEXT, Zd7 TEXT, Zd8 TEXT, Zd9 TEXT, Zd10 TEXT,
  Zd11 TEXT, Zd12 TEXT, Zd13 TEXT, Zd14 TEXT, Zd15 TEXT, Zd16 TEXT, Zd17 TEXT, Zd18 TEXT, Zd19 TEXT, Zd20 TEXT,
  Zd21 TEXT, Zd22 TEXT, Zd23 TEXT, Zd24 TEXT, Zd25 TEXT, Zd26 TEXT, Zd27 TEXT, Zd28 TEXT, Zd29 TEXT, Zd30 TEXT
);
INSERT INTO ZhouQi VALUES (1, '身份证号', '照片', '密码', '电子邮箱', '手机', '电话', 'QQ', '城市',
  '学历|单选|1|0|本科|请选择学历|专科&本科&研究生', '工作单位|录入|1|0|无|无|无', '特长|复选|1|0|无|可多选|唱歌&跳舞&书法', '个人简介|文本域|1|0|无|无|无',
  '无', '无', '无', '无',
  '无', '无', '无', '无',
  '无', '无', '无', '无',
  '无', '无', '无', '无',
  '无', '无', '无', '无',
  '无', '无', '无', '无',
  '无', '无');
-- provinces and cities (appSettings constr names the same file)
CREATE TABLE WebCity_8AE53DC3 (PName TEXT, Name TEXT);
INSERT INTO WebCity_8AE53DC3 VALUES ('北京', '北京');
INSERT INTO WebCity_8AE53DC3 VALUES ('广东', '广州');
INSERT INTO WebCity_8AE53DC3 VALUES ('广东', '深圳');
INSERT INTO WebCity_8AE53DC3 VALUES ('其他', '其他');
-- may the entry clerks (luru, 登陆员) submit
CREATE TABLE EditPower (Edit YESNO, KaiShiYongHuShenHe YESNO);
INSERT INTO EditPower VALUES (-1, -1);
