-- The offline cache: one table per cached kind, columns as the dtoAdapters name them.
CREATE TABLE Barrel (b_id integer PRIMARY KEY, b_name text, b_description text, b_assetId text, b_cooper integer, b_capacity real, b_forest integer, b_toastingName text, b_oakTypeText text, b_activeGroup integer, b_barrelYear integer, b_contents integer, b_owner integer, b_inUse integer, b_todaysJobs integer, b_sanitationStateText text, b_lastSanitation text, b_building integer, b_colourName text, b_grain text, b_locationText text, b_barrelStateText text, b_fixedArea integer, b_fixedBay text, b_fixedPosition integer);
CREATE INDEX Barrel_assetId ON Barrel (b_assetId);
CREATE INDEX Barrel_activeGroup ON Barrel (b_activeGroup);
CREATE TABLE Vessel (v_id integer PRIMARY KEY, v_name text, v_description text, v_locationText text, v_capacity real, v_owner integer, v_contents integer, v_barrelCount integer);
-- w_details holds the whole WineDTO as XML.
CREATE TABLE Wine (w_id integer PRIMARY KEY, w_batchName text, w_description text, w_details text);
CREATE TABLE StorageArea (s_id integer PRIMARY KEY, s_name text, s_description text, s_code text);
CREATE TABLE Owner (o_id integer PRIMARY KEY, o_name text, o_description text, o_code text);
CREATE TABLE Building (i_id integer PRIMARY KEY, i_name text, i_description text);
CREATE TABLE Cooper (c_id integer PRIMARY KEY, c_name text, c_description text, c_code text);
CREATE TABLE Forest (f_id integer PRIMARY KEY, f_name text, f_description text, f_code text);
-- a_type is OAK (oak types) or STATE (barrel states).
CREATE TABLE Attribute (a_type text, a_value text, PRIMARY KEY (a_type, a_value));
CREATE TABLE JobDetail (job_uid text PRIMARY KEY, job_id integer, job_part integer, job_workorder text, job_description text, job_completed integer, job_actionable integer, job_state text, job_reference text, job_assignedTo text, job_assignedBy text, job_scheduledDate text, job_details text);
CREATE INDEX JobDetail_workorder ON JobDetail (job_workorder);
CREATE TABLE JobResource (jr_jobuid text, jr_resType text, jr_resId integer);
CREATE INDEX JobResource_res ON JobResource (jr_resType, jr_resId);
-- The queue sent back at sync, in sb_id order: sb_type MB, MG, TN, JI (submitted job info) or SJ
-- (suspended job info, kept until submitted); sb_xml is the DTO, sb_job the job of a job info.
CREATE TABLE SyncBack (sb_id integer PRIMARY KEY AUTOINCREMENT, sb_type text, sb_ref text, sb_xml text, sb_job text);
CREATE INDEX SyncBack_ref ON SyncBack (sb_ref);
CREATE TABLE Policy (id integer PRIMARY KEY, ctxName text, authKey text, individualName text, forceLocation integer, fixedLocation integer, incrementLocation integer);
-- One row: the syncDate of the last completed sync.
CREATE TABLE SyncInfo (si_id integer PRIMARY KEY, si_syncDate text);
