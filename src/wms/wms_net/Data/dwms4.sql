-- dwms4 数据库结构(SQLite)，每个实体类一张表
create table authority (id integer primary key, auth_name text, auth_url text, auth_uplevel integer, auth_class text, auth_special text, auth_public integer, active integer default 1);
create table role (id integer primary key, role_name text, active integer default 1);
create table role_authority (id integer primary key, ra_role integer, ra_auth integer, active integer default 1);
create table role_emp (id integer primary key, re_role integer, re_emp integer, re_warehouse integer, active integer default 1);
create table employee (id integer primary key, em_account text, em_name text, em_passwd text, em_lastLogin text, active integer default 1);
create table department (id integer primary key, dept_name text, dept_type integer, dept_mgrAddress text, dept_master integer, active integer default 1);
create table dept_emp (id integer primary key, DE_DEPT integer, DE_EMP integer, active integer default 1);
create table lesson_category (id integer primary key, lc_name text, active integer default 1);
create table lesson (id integer primary key, ls_cat integer, ls_emp integer, ls_name text, ls_date text, active integer default 1);
create table public_news (id integer primary key, pn_auth integer, pn_title text, pn_content text, pn_date text, pn_marquee integer, active integer default 1);
create table filesmgr (id integer primary key, fm_name text, fm_path text, active integer default 1);
create table wms_flow (id integer primary key, wf_type text, wf_emp integer, wf_date text, wf_finished integer);
create table erp_sale (id integer primary key, es_orderNo text, es_state text, es_date text);
create table project (id integer primary key, pj_name text, pj_dept integer, pj_emp integer, pj_planStartDate text, pj_planEndDate text, active integer default 1);
create table project_detail (pk_projDetail integer primary key, pd_project integer, pd_year text, pd_month text, pd_status integer);
create table project_approve_list (id integer primary key, pa_detail integer, pa_emp integer, pa_type text, pa_result text, pa_date text);
