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
-- issue 9: AddInfo.aspx, UserCenter.aspx, FindPsd.aspx, usergroup/UserInfoEdit.aspx, UserQ.aspx, PrintStuCard.aspx,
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
-- Dorralor: the sign-up records (SN the sign-up number; fee PayMoney, paid StrIsPaidMoney and its history PayInfo,
-- audited IsShenHe; Contact1..30 the values).
CREATE TABLE Dorralor (
  id INTEGER PRIMARY KEY AUTOINCREMENT, SN TEXT, PayMoney TEXT, StrIsPaidMoney TEXT, PayInfo TEXT, IsShenHe YESNO NOT NULL DEFAULT 0,
  Contact1 TEXT, Contact2 TEXT, Contact3 TEXT, Contact4 TEXT, Contact5 TEXT, Contact6 TEXT, Contact7 TEXT, Contact8 TEXT, Contact9 TEXT, Contact10 TEXT, Contact11 TEXT, Contact12 TEXT, Contact13 TEXT, Contact14 TEXT, Contact15 TEXT, Contact16 TEXT, Contact17 TEXT, Contact18 TEXT, Contact19 TEXT, Contact20 TEXT, Contact21 TEXT, Contact22 TEXT, Contact23 TEXT, Contact24 TEXT, Contact25 TEXT, Contact26 TEXT, Contact27 TEXT, Contact28 TEXT, Contact29 TEXT, Contact30 TEXT
);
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
