create database if not exists apmt0b;
use apmt0b;
create table if not exists mesmt20h (
    guid varchar(36), mt_date varchar(10), mt_id varchar(20), mt_list varchar(20) primary key,
    mt_ym varchar(20), mt_whno varchar(20)
);
create table if not exists mesmt20d1 (
    bin_no varchar(20), cnl_date varchar(10), cnl_user varchar(20), el_no varchar(20), guid varchar(36) primary key,
    lot_no varchar(20), mt_area varchar(20), mt_card varchar(10), mt_list varchar(20), mt_qty int, mt_ym varchar(20)
);
