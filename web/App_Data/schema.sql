-- issue 5: admin/site_info.aspx, admin/log_sys_btn.aspx, Setup.aspx, DorraLor.aspx
CREATE TABLE X_SingleSheet (ID INTEGER PRIMARY KEY AUTOINCREMENT, SingleName TEXT, sitename TEXT, siteban TEXT, sitemail TEXT, copyright MEMO, keywords TEXT, siteurl TEXT, qq TEXT, tel TEXT, address TEXT);
INSERT INTO X_SingleSheet (SingleName, sitename, siteban, sitemail, copyright, keywords, siteurl, qq, tel, address) VALUES ('Setup', '', '', '', '', '', '', '', '', '');
CREATE TABLE X_City (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER, CityName TEXT);
INSERT INTO X_City (ID, ParentID, CityName) VALUES (1, -1, '北京'), (2, 1, '北京市'), (3, -1, '河北'), (4, 3, '石家庄市'), (5, 3, '保定市');
CREATE TABLE X_SysConfig (ID INTEGER PRIMARY KEY AUTOINCREMENT, IsUnlockSign BIT, CloseInfo MEMO, IndexUrl TEXT, Notice MEMO, IsUseEmail BIT, IsHaveKinescope BIT, SingnUpInfo MEMO, ChildSp TEXT, ChildSpCity TEXT, IsNeedShenhe BIT, WangYinAccounts TEXT, WangYinMd5 TEXT, ZhifuInfo MEMO, dorralorxy MEMO, CookiesName TEXT, zhuce_demo MEMO, ChooseClass_demo MEMO);
INSERT INTO X_SysConfig (ID, IsUnlockSign, CloseInfo, IndexUrl, Notice, IsUseEmail, IsHaveKinescope, SingnUpInfo, ChildSp, ChildSpCity, IsNeedShenhe, WangYinAccounts, WangYinMd5, ZhifuInfo, dorralorxy, CookiesName, zhuce_demo, ChooseClass_demo) VALUES (1, -1, '', '', '', 0, 0, '', '北京', '2', 0, '', '', '', '', '', '', '');
CREATE TABLE SYSCONFIG (ID INTEGER PRIMARY KEY AUTOINCREMENT, SerialNumber TEXT);
INSERT INTO SYSCONFIG (ID, SerialNumber) VALUES (1, '');
