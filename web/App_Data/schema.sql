
-- issue 4: admin/adminlogin.aspx, admin/admin.aspx, administrator/admin_info_edit.aspx, admin/changepassword.aspx,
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
