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
  '示例学校', '报名系统', '网上报名', '', '', '127.0.0.1/', 'True', '欢迎使用报名系统', 'URL勿删除:Default.aspx', '系统维护中，暂停报名。',
  'admin', '1', '报名系统', '招生办', '2026', '2026', '1', '', '', '',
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

-- administrator/ClassManage.aspx, administrator/TempManage2.aspx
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

-- admin/adminlogin.aspx, admin/admin.aspx, administrator/admin_info_edit.aspx, admin/changepassword.aspx,
-- administrator/main.aspx. Table admin (Access ignores case: the Admin of log_sys_btn, UserInfoAdd and UserQ is
-- the same table): the accounts (UserName, [Password] = MySecurity.MD5, UserType = the role word the ticket carries),
-- the contact row of DeName='admin' (Tel, Email, Address, SN), powertype/Name/Admin and Contacts1..30.
CREATE TABLE admin (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  UserName TEXT,
  [Password] TEXT,
  UserType TEXT,
  RealName TEXT,
  email TEXT,
  QQ TEXT,
  Tel TEXT,
  LoginCount INTEGER DEFAULT 0,
  LastTime DATETIME,
  enableFlag TEXT,
  DeName TEXT,
  Address TEXT,
  SN TEXT,
  powertype TEXT,
  Name TEXT,
  Admin TEXT,
  Contacts1 TEXT,
  Contacts2 TEXT,
  Contacts3 TEXT,
  Contacts4 TEXT,
  Contacts5 TEXT,
  Contacts6 TEXT,
  Contacts7 TEXT,
  Contacts8 TEXT,
  Contacts9 TEXT,
  Contacts10 TEXT,
  Contacts11 TEXT,
  Contacts12 TEXT,
  Contacts13 TEXT,
  Contacts14 TEXT,
  Contacts15 TEXT,
  Contacts16 TEXT,
  Contacts17 TEXT,
  Contacts18 TEXT,
  Contacts19 TEXT,
  Contacts20 TEXT,
  Contacts21 TEXT,
  Contacts22 TEXT,
  Contacts23 TEXT,
  Contacts24 TEXT,
  Contacts25 TEXT,
  Contacts26 TEXT,
  Contacts27 TEXT,
  Contacts28 TEXT,
  Contacts29 TEXT,
  Contacts30 TEXT
);
-- one account for each role word the pages compare (README lists them with their passwords)
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('admin', CAST(X'E4A8B3E298BDEA96A8EE858CE7BABAE8B998E0A1A1EBA6A8' AS TEXT), '系统管理员', '系统管理员', 'Y', 'admin', '0', 'admin', 'admin');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('gly', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '管理员', '管理员', 'Y', NULL, '0', 'gly', 'gly');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('zsgly', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '招生管理员', '招生管理员', 'Y', NULL, '0', 'zsgly', 'zsgly');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('ptgly', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '普通管理员', '普通管理员', 'Y', NULL, '0', 'ptgly', 'ptgly');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('ybmgly', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '预报名管理员', '预报名管理员', 'Y', NULL, '0', 'ybmgly', 'ybmgly');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('xxgly', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '学校管理员', '学校管理员', 'Y', NULL, '0', 'xxgly', 'xxgly');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('xxjs', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '学校教师', '学校教师', 'Y', NULL, '0', 'xxjs', 'xxjs');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('dly', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '登陆员', '登陆员', 'Y', NULL, '0', 'dly', 'dly');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('jfzy', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '缴费专员', '缴费专员', 'Y', NULL, '0', 'jfzy', 'jfzy');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('tbxs', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '填表学生', '填表学生', 'Y', NULL, '0', 'tbxs', 'tbxs');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('setup0', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '0', '设置管理员', 'Y', NULL, '0', 'setup0', 'setup0');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('sql4', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '4', 'SQL管理员', 'Y', NULL, '0', 'sql4', 'sql4');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('dbadmin', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'admin', '数据库管理员', 'Y', NULL, '0', 'dbadmin', 'dbadmin');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('superadmin', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'SuperAdmin', '超级管理员', 'Y', NULL, '0', 'superadmin', 'superadmin');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('classadmin', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'Admin', '班级管理员', 'Y', NULL, '0', 'classadmin', 'classadmin');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('subadmin', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'subadmin', '分管理员', 'Y', NULL, '0', 'subadmin', 'subadmin');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('supervise', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'Supervise', '监督员', 'Y', NULL, '0', 'supervise', 'supervise');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('luru', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'luru', '录入员', 'Y', NULL, '0', 'luru', 'luru');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('man', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'Man', 'Man', 'Y', NULL, '0', 'man', 'man');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('women', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'Women', 'Women', 'Y', NULL, '0', 'women', 'women');
INSERT INTO admin (UserName, [Password], UserType, RealName, enableFlag, DeName, powertype, Name, Admin) VALUES ('user', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), 'user', '普通用户', 'Y', NULL, '0', 'user', 'user');
-- main.aspx counts the classes and students (MailtoStudent reads the same tables)
CREATE TABLE IF NOT EXISTS zt_Class (clsid INTEGER PRIMARY KEY AUTOINCREMENT, clsname TEXT, schoolnum INTEGER, admin_id INTEGER, isDelete INTEGER, finish INTEGER, clstype INTEGER);
CREATE TABLE IF NOT EXISTS zt_Student (id INTEGER PRIMARY KEY AUTOINCREMENT, clsID INTEGER, Email TEXT, type INTEGER);
-- admin/MailtoStudent.aspx, admin/dbmanage.aspx, administrator/delDb.aspx, DbEdit.aspx, SqlCmd.aspx,
-- Logmanage.aspx (B_Baokao_Log above), UpFiles.aspx, CleartempFiles.aspx, QQ.aspx (files only).
-- MailtoStudent: classes (schoolnum = the settings' schoolnum), their students (type = DdlUserType's numbers,
-- 1 = all), the administrators' addresses, and the class admins Sys.CheckIsClassAdmin looks up.
CREATE TABLE IF NOT EXISTS zt_Class (clsid INTEGER PRIMARY KEY AUTOINCREMENT, clsname TEXT, schoolnum INTEGER, admin_id INTEGER, isDelete INTEGER, finish INTEGER, clstype INTEGER);
CREATE TABLE IF NOT EXISTS zt_Student (id INTEGER PRIMARY KEY AUTOINCREMENT, clsID INTEGER, Email TEXT, type INTEGER);
CREATE TABLE IF NOT EXISTS zt_administrator (admin_id INTEGER PRIMARY KEY AUTOINCREMENT, Email TEXT);
CREATE TABLE IF NOT EXISTS Baokao_Admin (Admin_id INTEGER PRIMARY KEY AUTOINCREMENT, Admin_Name TEXT);
-- delDb empties these: registration data, enrolment guides, school categories, school info.
CREATE TABLE IF NOT EXISTS dorralordb (id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE IF NOT EXISTS title (id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE IF NOT EXISTS xuexiao_class (id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE IF NOT EXISTS xuexiao (id INTEGER PRIMARY KEY AUTOINCREMENT);
-- administrator/UserManage.aspx, StuList.aspx, StuInfo.aspx, AdminPrintStuCard.aspx, AdminPrintStuCard2.aspx,
-- OutPutExcel.aspx, InPutExcel.aspx (no table: it reads a workbook), link/laaff.aspx.
-- UserManage: the classes (manager = the settings UserName; AdminUsers = the Baokao_Admin ids, '1|2', that
-- Sys.CheckIsClassAdmin checks), each class's column template (colum.headmaster = class.headmastername; labelnameN
-- 'caption|alias|…|列表显示'), the fee items. student is shared with StuList (Sbh, XkName, StuIsConfirmed, AddTime).
CREATE TABLE class (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT, manager TEXT, headmastername LONG, AdminUsers TEXT);
CREATE TABLE colum (id INTEGER PRIMARY KEY AUTOINCREMENT, headmaster LONG, columnname TEXT, name TEXT, nameen TEXT, namemachine TEXT,
  gender TEXT, nativeprovinces TEXT, native TEXT, labelname1 TEXT, labelname2 TEXT, labelname3 TEXT, labelname4 TEXT, labelname5 TEXT, labelname6 TEXT, labelname7 TEXT, labelname8 TEXT, labelname9 TEXT, labelname10 TEXT, labelname11 TEXT, labelname12 TEXT, labelname13 TEXT, labelname14 TEXT, labelname15 TEXT, labelname16 TEXT, labelname17 TEXT, labelname18 TEXT, labelname19 TEXT, labelname20 TEXT, labelname21 TEXT, labelname22 TEXT, labelname23 TEXT, labelname24 TEXT, labelname25 TEXT, labelname26 TEXT, labelname27 TEXT, labelname28 TEXT, labelname29 TEXT, labelname30 TEXT);
CREATE TABLE student (id INTEGER PRIMARY KEY AUTOINCREMENT, classid LONG, Name TEXT, NameEn TEXT, NameMachine TEXT, Gender TEXT,
  Native TEXT, NativeProvinces TEXT, labelname1 TEXT, labelname2 TEXT, labelname3 TEXT, labelname4 TEXT, labelname5 TEXT, labelname6 TEXT, labelname7 TEXT, labelname8 TEXT, labelname9 TEXT, labelname10 TEXT, labelname11 TEXT, labelname12 TEXT, labelname13 TEXT, labelname14 TEXT, labelname15 TEXT, labelname16 TEXT, labelname17 TEXT, labelname18 TEXT, labelname19 TEXT, labelname20 TEXT, labelname21 TEXT, labelname22 TEXT, labelname23 TEXT, labelname24 TEXT, labelname25 TEXT, labelname26 TEXT, labelname27 TEXT, labelname28 TEXT, labelname29 TEXT, labelname30 TEXT,
  manager TEXT, isPay YESNO NOT NULL DEFAULT 0, Statement YESNO NOT NULL DEFAULT 0, ItemsId LONG NOT NULL DEFAULT 0,
  Sbh LONG, XkName TEXT, StuIsConfirmed YESNO NOT NULL DEFAULT 0, AddTime DATETIME);
CREATE TABLE uchome_dorralor_items_db (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT);
-- StuList: the subjects (strSqlStuTable follows "Select * from", strSql is a WHERE clause), each admin's subject rights.
CREATE TABLE xueke (Xkbh INTEGER PRIMARY KEY AUTOINCREMENT, XkName TEXT, powerType TEXT, strSqlStuTable TEXT, strSql TEXT);
CREATE TABLE sysSetup (powerName TEXT, powerXk TEXT);
-- StuInfo: the applicants (fields read by position: Field1..Field30 are columns 3..32), their field labels, the kinds.
CREATE TABLE BM_MessionType (id INTEGER PRIMARY KEY AUTOINCREMENT, ISGD TEXT);
CREATE TABLE BM_College (id INTEGER PRIMARY KEY AUTOINCREMENT, StuName TEXT, IDport TEXT, Field1 TEXT, Field2 TEXT, Field3 TEXT, Field4 TEXT, Field5 TEXT, Field6 TEXT, Field7 TEXT, Field8 TEXT, Field9 TEXT, Field10 TEXT, Field11 TEXT, Field12 TEXT, Field13 TEXT, Field14 TEXT, Field15 TEXT, Field16 TEXT, Field17 TEXT, Field18 TEXT, Field19 TEXT, Field20 TEXT, Field21 TEXT, Field22 TEXT, Field23 TEXT, Field24 TEXT, Field25 TEXT, Field26 TEXT, Field27 TEXT, Field28 TEXT, Field29 TEXT, Field30 TEXT,
  Pic TEXT, FieldShow LONG, ISGD TEXT);
CREATE TABLE BM_FieldSet (id INTEGER PRIMARY KEY AUTOINCREMENT, FieldName TEXT, FieldName1 TEXT, FieldName2 TEXT, FieldName3 TEXT, FieldName4 TEXT, FieldName5 TEXT, FieldName6 TEXT, FieldName7 TEXT, FieldName8 TEXT, FieldName9 TEXT, FieldName10 TEXT, FieldName11 TEXT, FieldName12 TEXT, FieldName13 TEXT, FieldName14 TEXT, FieldName15 TEXT, FieldName16 TEXT, FieldName17 TEXT, FieldName18 TEXT, FieldName19 TEXT, FieldName20 TEXT, FieldName21 TEXT, FieldName22 TEXT, FieldName23 TEXT, FieldName24 TEXT, FieldName25 TEXT, FieldName26 TEXT, FieldName27 TEXT, FieldName28 TEXT, FieldName29 TEXT, FieldName30 TEXT, FieldName31 TEXT, FieldName32 TEXT);
-- AdminPrintStuCard: the candidates, their agents, kinds, account users, the card templates (ttypeid 12), the settings.
CREATE TABLE enter2007_master (idx INTEGER PRIMARY KEY AUTOINCREMENT, num LONG, uid TEXT, authid LONG, txttype_2007 LONG,
  annotype_2007 LONG, depid2 LONG, ttype2007 LONG, ddzf_uid TEXT, kdzf_uid TEXT, smobile DATETIME, stemobile TEXT,
  positiontype LONG, examvenue TEXT, batch LONG, regsite TEXT, txtorder LONG NOT NULL DEFAULT 0, char1 TEXT, char2 TEXT, char3 TEXT, char4 TEXT, char5 TEXT, char6 TEXT, char7 TEXT, char8 TEXT, char9 TEXT, char10 TEXT, char11 TEXT, char12 TEXT, char13 TEXT, char14 TEXT, char15 TEXT, char16 TEXT, char17 TEXT, char18 TEXT, char19 TEXT, char20 TEXT, char21 TEXT, char22 TEXT, char23 TEXT, char24 TEXT, char25 TEXT, char26 TEXT, char27 TEXT, char28 TEXT, char29 TEXT, char30 TEXT);
CREATE TABLE agent2008 (autoid INTEGER PRIMARY KEY AUTOINCREMENT, authname TEXT, txttype TEXT, expvalues TEXT, expname TEXT, heads TEXT);
CREATE TABLE enter2007_settxttype (idx INTEGER PRIMARY KEY AUTOINCREMENT, expvalues TEXT, expname TEXT);
CREATE TABLE enter2007_annotype (idx INTEGER PRIMARY KEY AUTOINCREMENT, annotype TEXT, annoname TEXT);
CREATE TABLE enter2007_ttype (autoid INTEGER PRIMARY KEY AUTOINCREMENT, sname TEXT);
CREATE TABLE accountuser (uid TEXT, sname TEXT);
CREATE TABLE template (id INTEGER PRIMARY KEY AUTOINCREMENT, ttypeid LONG, layout TEXT);
CREATE TABLE sysconfig (id INTEGER PRIMARY KEY AUTOINCREMENT, param3 TEXT);
CREATE TABLE agent (autoid INTEGER PRIMARY KEY AUTOINCREMENT, bm TEXT);
-- AdminPrintStuCard2: the students of an exam (baokaopici = SysBmb id: card template, "header|sub|footer"), the code tables.
CREATE TABLE Stu_message (Stuno INTEGER PRIMARY KEY AUTOINCREMENT, Kmid LONG, chushua YESNO NOT NULL DEFAULT 0, baokaopici LONG,
  Zd1 TEXT, Zd2 TEXT, Zd3 TEXT, Zd4 TEXT, Zd5 TEXT, Zd6 TEXT, Zd7 TEXT, Zd8 TEXT, Zd9 TEXT, Zd10 TEXT, Zd11 TEXT, Zd12 TEXT, Zd13 TEXT, Zd14 TEXT, Zd15 TEXT, Zd16 TEXT, Zd17 TEXT, Zd18 TEXT, Zd19 TEXT, Zd20 TEXT, Zd21 TEXT, Zd22 TEXT, Zd23 TEXT, Zd24 TEXT, Zd25 TEXT, Zd26 TEXT, Zd27 TEXT, Zd28 TEXT, Zd29 TEXT, Zd30 TEXT, stuName TEXT, Sex LONG, jslx LONG, Bmb_Bh TEXT, ddakssj DATETIME, ddajssj DATETIME, tel TEXT,
  FamilyAdd TEXT, Address2 TEXT, ny TEXT, background TEXT, dh TEXT, zw LONG, ks TEXT);
CREATE TABLE SysBmb (id INTEGER PRIMARY KEY AUTOINCREMENT, Txt_jsxgzb TEXT, Txt_Print TEXT);
CREATE TABLE SysSex (id INTEGER PRIMARY KEY AUTOINCREMENT, sex TEXT);
INSERT INTO SysSex (id, sex) VALUES (1, '男');
INSERT INTO SysSex (id, sex) VALUES (2, '女');
CREATE TABLE SysJslx (id INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT);
CREATE TABLE SysWork (id INTEGER PRIMARY KEY AUTOINCREMENT, txt TEXT);
-- OutPutExcel: the forms (captions col2..col10; col11..col40 'caption|flag', 无 unused, flag 2 hidden), their records
-- (custom item N in 冬训预约表N, the column the search list names), the users' permitted forms.
CREATE TABLE dorralor_form (id INTEGER PRIMARY KEY AUTOINCREMENT, col1 TEXT, col2 TEXT, col3 TEXT, col4 TEXT, col5 TEXT, col6 TEXT, col7 TEXT, col8 TEXT, col9 TEXT, col10 TEXT, col11 TEXT, col12 TEXT, col13 TEXT, col14 TEXT, col15 TEXT, col16 TEXT, col17 TEXT, col18 TEXT, col19 TEXT, col20 TEXT, col21 TEXT, col22 TEXT, col23 TEXT, col24 TEXT, col25 TEXT, col26 TEXT, col27 TEXT, col28 TEXT, col29 TEXT, col30 TEXT, col31 TEXT, col32 TEXT, col33 TEXT, col34 TEXT, col35 TEXT, col36 TEXT, col37 TEXT, col38 TEXT, col39 TEXT, col40 TEXT);
CREATE TABLE dorralor_list (id INTEGER PRIMARY KEY AUTOINCREMENT, beian LONG, col1 TEXT, col2 TEXT, col3 TEXT, col4 TEXT, col5 TEXT, col6 TEXT, col7 TEXT, col8 TEXT, col9 TEXT, col10 TEXT, col11 TEXT, col12 TEXT, col13 TEXT, col14 TEXT, col15 TEXT, col16 TEXT, col17 TEXT, col18 TEXT, col19 TEXT, col20 TEXT, col21 TEXT, col22 TEXT, col23 TEXT, col24 TEXT, col25 TEXT, col26 TEXT, col27 TEXT, col28 TEXT, col29 TEXT, col30 TEXT, col31 TEXT, col32 TEXT, col33 TEXT, col34 TEXT, col35 TEXT, col36 TEXT,
  冬训预约表1 TEXT, 冬训预约表2 TEXT, 冬训预约表3 TEXT, 冬训预约表4 TEXT, 冬训预约表5 TEXT, 冬训预约表6 TEXT, 冬训预约表7 TEXT, 冬训预约表8 TEXT, 冬训预约表9 TEXT, 冬训预约表10 TEXT, 冬训预约表11 TEXT, 冬训预约表12 TEXT, 冬训预约表13 TEXT, 冬训预约表14 TEXT, 冬训预约表15 TEXT, 冬训预约表16 TEXT, 冬训预约表17 TEXT, 冬训预约表18 TEXT, 冬训预约表19 TEXT, 冬训预约表20 TEXT, 冬训预约表21 TEXT, 冬训预约表22 TEXT, 冬训预约表23 TEXT, 冬训预约表24 TEXT, 冬训预约表25 TEXT, 冬训预约表26 TEXT, 冬训预约表27 TEXT, 冬训预约表28 TEXT, 冬训预约表29 TEXT, 冬训预约表30 TEXT);
CREATE TABLE dorralor_Access (id INTEGER PRIMARY KEY AUTOINCREMENT, AccessUser TEXT);
-- The sign-up records UserQ shows: StrIsPaidMoney the paid amount.
CREATE TABLE IF NOT EXISTS Dorralor (id INTEGER PRIMARY KEY AUTOINCREMENT, SN TEXT, PayMoney TEXT, StrIsPaidMoney TEXT,
  IsShenHe YESNO NOT NULL DEFAULT 0, Contact1 TEXT, Contact2 TEXT, Contact3 TEXT, Contact4 TEXT, Contact5 TEXT, Contact6 TEXT, Contact7 TEXT, Contact8 TEXT, Contact9 TEXT, Contact10 TEXT, Contact11 TEXT, Contact12 TEXT, Contact13 TEXT, Contact14 TEXT, Contact15 TEXT, Contact16 TEXT, Contact17 TEXT, Contact18 TEXT, Contact19 TEXT, Contact20 TEXT, Contact21 TEXT, Contact22 TEXT, Contact23 TEXT, Contact24 TEXT, Contact25 TEXT, Contact26 TEXT, Contact27 TEXT, Contact28 TEXT, Contact29 TEXT, Contact30 TEXT);

-- administrator/UserInfoAdd.aspx, administrator/UserInfoAdd_None_.aspx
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
-- Sys.CheckIsClassAdmin (Baokao_Admin, above): dly is the admin the category's ClassName '|1|' names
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

-- admin/site_info.aspx, admin/log_sys_btn.aspx, Setup.aspx, DorraLor.aspx
-- (Admin of log_sys_btn is the admin table above; SYSCONFIG of Setup is the sysconfig table above: Access names ignore case.)
CREATE TABLE X_SingleSheet (ID INTEGER PRIMARY KEY AUTOINCREMENT, SingleName TEXT, sitename TEXT, siteban TEXT, sitemail TEXT, copyright TEXT, keywords TEXT, siteurl TEXT, qq TEXT, tel TEXT, address TEXT);
INSERT INTO X_SingleSheet (SingleName, sitename, siteban, sitemail, copyright, keywords, siteurl, qq, tel, address) VALUES ('Setup', '', '', '', '', '', '', '', '', '');
CREATE TABLE X_City (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER, CityName TEXT);
INSERT INTO X_City (ID, ParentID, CityName) VALUES (1, -1, '北京'), (2, 1, '北京市'), (3, -1, '河北'), (4, 3, '石家庄市'), (5, 3, '保定市');
CREATE TABLE X_SysConfig (ID INTEGER PRIMARY KEY AUTOINCREMENT, IsUnlockSign YESNO, CloseInfo TEXT, IndexUrl TEXT, Notice TEXT, IsUseEmail YESNO, IsHaveKinescope YESNO, SingnUpInfo TEXT, ChildSp TEXT, ChildSpCity TEXT, IsNeedShenhe YESNO, WangYinAccounts TEXT, WangYinMd5 TEXT, ZhifuInfo TEXT, dorralorxy TEXT, CookiesName TEXT, zhuce_demo TEXT, ChooseClass_demo TEXT);
INSERT INTO X_SysConfig (ID, IsUnlockSign, CloseInfo, IndexUrl, Notice, IsUseEmail, IsHaveKinescope, SingnUpInfo, ChildSp, ChildSpCity, IsNeedShenhe, WangYinAccounts, WangYinMd5, ZhifuInfo, dorralorxy, CookiesName, zhuce_demo, ChooseClass_demo) VALUES (1, -1, '', '', '', 0, 0, '', '北京', '2', 0, '', '', '', '', '', '', '');
ALTER TABLE sysconfig ADD COLUMN SerialNumber TEXT;
INSERT INTO sysconfig (id, param3, SerialNumber) VALUES (1, '', '');

-- administrator/ChannelManage.aspx, ChannelShow.aspx, administrator/articleManage.aspx, ArticleShow.aspx,
-- soft_help/HelpCenter.aspx, Gbook.aspx, administrator/GbookAdmin.aspx
-- Channels: ChannelShow's columns; ChannelManage writes cname/cconnect/cRedirectUrl/corder and modules ('stop' = not
-- in use) and keeps its own ChannelType (1 internal, 2 external link), OpenType and IsSystem. showtype: labelXy shows
-- cconnect, newsXy lists the channel's tblNews rows.
CREATE TABLE tblChannel (
  id INTEGER PRIMARY KEY AUTOINCREMENT, cname TEXT, cconnect TEXT, showtype TEXT DEFAULT 'labelXy', modules TEXT,
  cRedirectUrl TEXT, corder LONG, ChannelType TEXT, OpenType TEXT, IsSystem YESNO DEFAULT 0
);
INSERT INTO tblChannel (cname, cconnect, modules, cRedirectUrl, corder, ChannelType, OpenType, IsSystem)
  VALUES ('网站公告', '欢迎使用报名系统。', '', '', 0, '1', '_self', -1);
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
-- AddInfo.aspx, UserCenter.aspx, FindPsd.aspx, usergroup/UserInfoEdit.aspx, UserQ.aspx, PrintStuCard.aspx,
-- login.aspx, Force.aspx (the candidate side).
-- AddInfo.aspx?GUID=: uexam is one candidate's class card (uexamguid, its site uexambelong = webset.websetguid);
-- Button1 saves the entered fields into the same row (uexamidport .. uexaminfo30, password as MySecurity.MD5).
-- webset: the site's captions (blank = hidden) and 30 field definitions "title|type|enable|?|default|note|opt1&opt2"
-- ('noaction' = unused). address: province -> city. mainlock.cv: the lock word (unlocked).
CREATE TABLE uexam (
  uexamguid TEXT, uexambelong TEXT, inexamname TEXT, uexamclass TEXT, uexamname TEXT, cexamname TEXT, uexamwebid TEXT,
  uexamidport TEXT, uexampsd TEXT, uexampic TEXT, uexammobie TEXT, uexamtel TEXT, uexamemail TEXT, uexamqq TEXT, uexamcity TEXT,
  uexaminfo1 TEXT, uexaminfo2 TEXT, uexaminfo3 TEXT, uexaminfo4 TEXT, uexaminfo5 TEXT, uexaminfo6 TEXT, uexaminfo7 TEXT, uexaminfo8 TEXT, uexaminfo9 TEXT, uexaminfo10 TEXT, uexaminfo11 TEXT, uexaminfo12 TEXT, uexaminfo13 TEXT, uexaminfo14 TEXT, uexaminfo15 TEXT, uexaminfo16 TEXT, uexaminfo17 TEXT, uexaminfo18 TEXT, uexaminfo19 TEXT, uexaminfo20 TEXT, uexaminfo21 TEXT, uexaminfo22 TEXT, uexaminfo23 TEXT, uexaminfo24 TEXT, uexaminfo25 TEXT, uexaminfo26 TEXT, uexaminfo27 TEXT, uexaminfo28 TEXT, uexaminfo29 TEXT, uexaminfo30 TEXT
);
CREATE TABLE webset (
  websetguid TEXT, websetUpPic TEXT, websetPsd TEXT, websetIdPort TEXT, websetMobie TEXT, websetTel TEXT, websetEmail TEXT,
  websetQq TEXT, websetCity TEXT,
  websetinfo1 TEXT DEFAULT 'noaction', websetinfo2 TEXT DEFAULT 'noaction', websetinfo3 TEXT DEFAULT 'noaction', websetinfo4 TEXT DEFAULT 'noaction', websetinfo5 TEXT DEFAULT 'noaction', websetinfo6 TEXT DEFAULT 'noaction', websetinfo7 TEXT DEFAULT 'noaction', websetinfo8 TEXT DEFAULT 'noaction', websetinfo9 TEXT DEFAULT 'noaction', websetinfo10 TEXT DEFAULT 'noaction', websetinfo11 TEXT DEFAULT 'noaction', websetinfo12 TEXT DEFAULT 'noaction', websetinfo13 TEXT DEFAULT 'noaction', websetinfo14 TEXT DEFAULT 'noaction', websetinfo15 TEXT DEFAULT 'noaction', websetinfo16 TEXT DEFAULT 'noaction', websetinfo17 TEXT DEFAULT 'noaction', websetinfo18 TEXT DEFAULT 'noaction', websetinfo19 TEXT DEFAULT 'noaction', websetinfo20 TEXT DEFAULT 'noaction', websetinfo21 TEXT DEFAULT 'noaction', websetinfo22 TEXT DEFAULT 'noaction', websetinfo23 TEXT DEFAULT 'noaction', websetinfo24 TEXT DEFAULT 'noaction', websetinfo25 TEXT DEFAULT 'noaction', websetinfo26 TEXT DEFAULT 'noaction', websetinfo27 TEXT DEFAULT 'noaction', websetinfo28 TEXT DEFAULT 'noaction', websetinfo29 TEXT DEFAULT 'noaction', websetinfo30 TEXT DEFAULT 'noaction'
);
CREATE TABLE address (pro TEXT, city TEXT);
INSERT INTO address VALUES ('北京', '北京市');
INSERT INTO address VALUES ('上海', '上海市');
INSERT INTO address VALUES ('广东', '广州市');
INSERT INTO address VALUES ('广东', '深圳市');
INSERT INTO address VALUES ('其它', '其它');
CREATE TABLE mainlock (cv TEXT);
INSERT INTO mainlock VALUES ('');
-- UserCenter.aspx: classes open for sign-up (openstate 1, activity = setting activite) and the candidates who log in
-- with ID number (identityid), password (identitycode, MySecurity.MD5) and class.
CREATE TABLE c_class (classid INTEGER PRIMARY KEY AUTOINCREMENT, classname TEXT, openstate INTEGER, activity TEXT);
CREATE TABLE c_apply (identityid TEXT, identitycode TEXT, classid INTEGER, head TEXT, name TEXT);
-- FindPsd.aspx: the class list (ddlType under setting UserGz) and the candidates whose password it resets.
CREATE TABLE gz_ddl (ID INTEGER PRIMARY KEY AUTOINCREMENT, ddlType TEXT, UserGz TEXT);
CREATE TABLE tb_users (ID INTEGER PRIMARY KEY AUTOINCREMENT, TrueName TEXT, UserID TEXT, Classes TEXT, UserPW TEXT, eMail TEXT);
-- usergroup/UserInfoEdit.aspx (login Force.aspx): the classes (F1..f11 captions, blank = hidden; Ext1..Ext30 field
-- definitions "caption|L/CB/T/Tc/Ta|1 = shown|?|default or N|note or N|opt1&opt2") and the candidates (UserId is the
-- Uid of the cookie; UserPsd MySecurity.MD5; Ext1..Ext30 the values).
CREATE TABLE IDocClass (
  ClassXh INTEGER PRIMARY KEY AUTOINCREMENT, Class_name TEXT, isgb INTEGER, isopen INTEGER, xmID INTEGER, xhid INTEGER,
  F1 TEXT, F2 TEXT, F3 TEXT, f7 TEXT, f8 TEXT, f9 TEXT, f10 TEXT, f11 TEXT,
  Ext1 TEXT, Ext2 TEXT, Ext3 TEXT, Ext4 TEXT, Ext5 TEXT, Ext6 TEXT, Ext7 TEXT, Ext8 TEXT, Ext9 TEXT, Ext10 TEXT, Ext11 TEXT, Ext12 TEXT, Ext13 TEXT, Ext14 TEXT, Ext15 TEXT, Ext16 TEXT, Ext17 TEXT, Ext18 TEXT, Ext19 TEXT, Ext20 TEXT, Ext21 TEXT, Ext22 TEXT, Ext23 TEXT, Ext24 TEXT, Ext25 TEXT, Ext26 TEXT, Ext27 TEXT, Ext28 TEXT, Ext29 TEXT, Ext30 TEXT
);
CREATE TABLE IDocUser (
  UserId INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, UserIdPortCard TEXT, UserPsd TEXT, UserPicUrl TEXT, UserCity TEXT,
  UserQq TEXT, UserEmail TEXT, UserTel TEXT, UserMobile TEXT, UserIsGb YESNO NOT NULL DEFAULT 0, UserClassXh INTEGER,
  Ext1 TEXT, Ext2 TEXT, Ext3 TEXT, Ext4 TEXT, Ext5 TEXT, Ext6 TEXT, Ext7 TEXT, Ext8 TEXT, Ext9 TEXT, Ext10 TEXT, Ext11 TEXT, Ext12 TEXT, Ext13 TEXT, Ext14 TEXT, Ext15 TEXT, Ext16 TEXT, Ext17 TEXT, Ext18 TEXT, Ext19 TEXT, Ext20 TEXT, Ext21 TEXT, Ext22 TEXT, Ext23 TEXT, Ext24 TEXT, Ext25 TEXT, Ext26 TEXT, Ext27 TEXT, Ext28 TEXT, Ext29 TEXT, Ext30 TEXT
);
-- UserQ.aspx and PrintStuCard.aspx (login login.aspx): [user] holds the candidate accounts (password MySecurity.MD5;
-- name = the admin whose Contacts1..30 define the fields; SN = the Dorralor record; ID = lkt.extid).
CREATE TABLE [user] (ID INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT, [password] TEXT, name TEXT, SN TEXT);
-- Dorralor (the sign-up records UserQ shows: SN, PayMoney, StrIsPaidMoney, IsShenHe, Contact1..30) is above ("The sign-up records UserQ shows").
-- lkt: a candidate's (extid) admission cards: ekname 'Button4_Click()' = printed, with template PrintInfo.id eketname
-- and fee text PrintInfo.id PrintFee ("head|middle|foot"); serialx1..30 fill @dbvalue1@..@dbvalue30@.
CREATE TABLE lkt (
  extid TEXT, ekname TEXT, eketname INTEGER, PrintFee INTEGER, ClassText TEXT, zkcprice CURRENCY, ZK_KCXJ TEXT, CollegeCourseId INTEGER,
  selfDate DATETIME, SZ_STUCODE TEXT, BelongDangCi TEXT, SZ_RECODECODE TEXT, SZ_LISTCODE TEXT, classPrintNum TEXT, FeeType TEXT,
  ZK_GOODSTYPE TEXT, FeeValueXj TEXT,
  serialx1 TEXT, serialx2 TEXT, serialx3 TEXT, serialx4 TEXT, serialx5 TEXT, serialx6 TEXT, serialx7 TEXT, serialx8 TEXT, serialx9 TEXT, serialx10 TEXT, serialx11 TEXT, serialx12 TEXT, serialx13 TEXT, serialx14 TEXT, serialx15 TEXT, serialx16 TEXT, serialx17 TEXT, serialx18 TEXT, serialx19 TEXT, serialx20 TEXT, serialx21 TEXT, serialx22 TEXT, serialx23 TEXT, serialx24 TEXT, serialx25 TEXT, serialx26 TEXT, serialx27 TEXT, serialx28 TEXT, serialx29 TEXT, serialx30 TEXT
);
CREATE TABLE PrintInfo (id INTEGER PRIMARY KEY AUTOINCREMENT, tmp TEXT, Fee TEXT);
CREATE TABLE CollegeCourse (id INTEGER PRIMARY KEY AUTOINCREMENT, CourseText TEXT, CoursePrice CURRENCY);
CREATE TABLE Goods (id INTEGER PRIMARY KEY AUTOINCREMENT, GoodsName TEXT);
-- 打印方式.最终确定报名后: True = cards print only after the final confirmation (refused here); False = they print.
CREATE TABLE 打印方式 (最终确定报名后 YESNO);
INSERT INTO 打印方式 VALUES (0);
