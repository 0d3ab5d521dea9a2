-- Schema and the rows that the admin pages need. The database file is made from this with sqlite3.
create table DB_Product (productid integer primary key, typeid int default 0, productno varchar(255), productcode varchar(255),
  productname varchar(255), productnameen varchar(255), productnameother varchar(255),
  productcontent text, productcontenten text, productcontentother text, productorder int default 0, price money default 0,
  visible bit not null default 0, isnew bit not null default 0, ishot bit not null default 0,
  smallpic varchar(255), bigpic varchar(255), updatetime varchar(255),
  linkcn varchar(255), linkhr varchar(255), linken varchar(255), linkother varchar(255),
  isnewcn bit not null default 0, isnewhr bit not null default 0, isnewen bit not null default 0, isnewother bit not null default 0,
  classlinkcn varchar(255), classlinkhr varchar(255), classlinken varchar(255), classlinkother varchar(255));
create table DB_Productclass (classid integer primary key, parentid int default 0, classname varchar(255), classnameen varchar(255),
  classnameother varchar(255), classcontent text, classcontenten text, classcontentother text, classorder int default 0,
  visible bit not null default 0, classpic varchar(255), amount int default 0, system bit not null default 0);
create table DB_Productxg (xgid integer primary key, productid int default 0, xgname varchar(255), smallpic varchar(255));
create table DB_Productpj (pjid integer primary key, productid int default 0, memberlogin varchar(255), content text, updatetime varchar(255));
create table DB_Member (memberid integer primary key, memberlogin varchar(255));
create table DB_Ku (kuid integer primary key, parts varchar(255), brand varchar(255), dc varchar(255), qty varchar(255),
  packaging varchar(255), content text, kuorder int default 0);
create table DB_Kusearch (kusearchid integer primary key, parts varchar(255), brand varchar(255), dc varchar(255), num int default 0,
  packaging varchar(255), content text, company varchar(255), linkman varchar(255), tel varchar(255), email varchar(255),
  message text, updatetime varchar(255), state varchar(255), remark text, redatetime varchar(255));
create table DB_Prosize (prosizeid integer primary key, indexw int default 0, indexh int default 0, prow int default 0,
  proh int default 0, prosw int default 0, prosh int default 0);
create table DB_Model (modelid integer primary key, path varchar(255), visible bit not null default 0, isright bit not null default 0);
create table DB_Languages (languageid integer primary key, languagename varchar(255), visible bit not null default 0);
create table DB_Admin (adminid integer primary key, adminname varchar(255), adminpwd varchar(255));

insert into DB_Prosize values (1, 150, 150, 300, 300, 100, 100);
insert into DB_Model values (1, 'default', 1, 1);
insert into DB_Languages values (1, '简体中文', 1);
insert into DB_Languages values (2, '繁体中文', 0);
insert into DB_Languages values (3, 'English', 1);
insert into DB_Languages values (4, '日本語', 0);
insert into DB_Admin values (1, 'admin', '21232f297a57a5a743894a0e4a801fc3');
