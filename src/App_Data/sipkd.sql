-- SIPKD: tables and seed of one fiscal year's database (V@LID49V6_<year>).
create table webgroup (groupid varchar(10) primary key, nmgroup varchar(50), jenis char(1)); -- A admin, D developer, S standard
create table webuser (userid varchar(20) primary key, pwd varchar(64), groupid varchar(10), blokid varchar(2),
  kdtahap varchar(2), unitkey varchar(10), nama varchar(50));
create table webotor (groupid varchar(10), menuid bigint);
create table webset (kdset varchar(30), nilai varchar(100));
create table tahun (kdtahun varchar(4), nmtahun varchar(4));
create table tahap (kdtahap varchar(2), uraian varchar(50));
create table daftunit (unitkey varchar(10), kdunit varchar(20), nmunit varchar(100));
create table pemda (configid varchar(20), configval varchar(100));
create table jurnal (kdper varchar(20), debet numeric(18,2), kredit numeric(18,2));

insert into webgroup values ('1', 'Administrator', 'A'), ('2', 'Operator', 'S'), ('3', 'Pengembang', 'D');
insert into webuser select u, encode(sha256(convert_to(p, 'UTF8')), 'hex'), g, '0', t, k, n from (values
  ('admin', '', '1', '4', '1', 'Administrator'),
  ('operator', 'operator1', '2', '2', '1', 'Operator Keuangan'),
  ('bendahara', 'bendahara1', '2', '2', '2', 'Bendahara'),
  ('developer', 'developer1', '3', '2', '1', 'Pengembang')) as s (u, p, g, t, k, n);
-- the 2025 book is at another stage
update webuser set kdtahap = '1' where userid = 'operator' and current_database() like '%2025';
insert into webotor select '2', unnest(array[101, 102, 201, 202, 301, 302, 303, 401, 402, 403, 405, 406, 501, 502]);
insert into webotor select '1', unnest(array[101, 102, 201, 202, 301, 302, 303, 401, 402, 403, 404, 405, 406, 407, 501, 502, 503]);
insert into webotor values ('3', 401), ('3', 402);
insert into webset values ('APPNAME', 'SIPKD Akrual');
insert into tahun values ('1', '2025'), ('2', '2026');
insert into tahap values ('1', 'Rancangan APBD'), ('2', 'APBD'), ('3', 'Rancangan APBD Perubahan'), ('4', 'APBD Perubahan');
insert into daftunit values ('1', '1.20.05.01', 'Badan Pengelolaan Keuangan Daerah'), ('2', '1.01.01.01', 'Dinas Pendidikan');
insert into pemda values ('pemda_l', ''), ('cur_skpkd', '1');
-- 50301 and 5030201 balance, 5030203 does not
insert into jurnal values ('5030101', 100, 0), ('5030102', 0, 100), ('5030201', 40, 40), ('5030203', 75, 25);
