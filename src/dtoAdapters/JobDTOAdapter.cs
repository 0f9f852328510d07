/*
 * Maps JobDTO objects to and from a local SQLite store. Each job gets a JobDetail row holding
 * selected columns plus the whole DTO serialized as XML, and one JobResource row per task
 * resource; SyncBack rows are removed when the job completes. adaptToDataBase deletes everything
 * stored under a completed job's uid, and otherwise replaces the JobDetail row and rebuilds its
 * resource rows. Every command runs on the caller's connection and transaction, so commit or
 * rollback is up to the caller. getJobFromResult reverses the mapping by deserializing the stored
 * XML and laying the separately stored state over it.
 */
using PistolGrip.ixlalio;
using System.Data.SQLite;
using System.Data.Common;

namespace PistolGrip.dtoAdapters
{
    internal class JobDTOAdapter
    {
        #region Constants

        public const string BASE_SELECT_QUERY = "SELECT j.* FROM JobDetail j";
        /// <summary>
        /// SQLite REPLACE removes a row that conflicts on a unique or primary key before inserting.
        /// So if such a key covers job_uid, storing the same job again overwrites it instead of
        /// failing.
        /// </summary>
        public const string BASE_INSERT_QUERY = "REPLACE INTO JobDetail (job_uid, job_id, job_part, job_workorder, job_description, job_completed, job_actionable, job_state, job_reference, job_assignedTo, job_assignedBy, job_scheduledDate, job_details) values (@job_uid, @job_id, @job_part, @job_workorder, @job_description, @job_completed, @job_actionable, @job_state, @job_reference, @job_assignedTo, @job_assignedBy, @job_scheduledDate, @job_details)";
        public const string BASE_DELETE_QUERY = "DELETE FROM JobDetail where job_uid = @job_uid";

        public const string BASE_RES_SELECT_QUERY = "SELECT jr.* FROM JobResource jr";
        /// <summary>
        /// A plain insert; duplicates are avoided because updateJobResources first deletes every
        /// row for the job.
        /// </summary>
        public const string BASE_RES_INSERT_QUERY = "INSERT INTO JobResource (jr_jobuid, jr_resType, jr_resId) values (@jr_jobuid, @jr_resType, @jr_resId)";
        public const string BASE_RES_DELETE_QUERY = "DELETE FROM JobResource where jr_jobuid = @jr_jobuid";

        /// <summary>
        /// SyncBack rows are matched on sb_ref equal to the job uid.
        /// </summary>
        public const string BASE_SYNCBACK_DELETE_QUERY = "DELETE FROM SyncBack where sb_ref = @sb_ref";

        public const string JOB_UID = "job_uid";
        public const string JOB_ID = "job_id";
        public const string JOB_PART = "job_part";
        public const string JOB_WORKORDER = "job_workorder";
        public const string JOB_DESCRIPTION = "job_description";
        public const string JOB_COMPLETED = "job_completed";
        public const string JOB_ACTIONABLE = "job_actionable";
        public const string JOB_STATE = "job_state";
        public const string JOB_REFERENCE = "job_reference";
        public const string JOB_ASSIGNEDTO = "job_assignedTo";
        public const string JOB_ASSIGNEDBY = "job_assignedBy";
        public const string JOB_SCHEDULEDDATE = "job_scheduledDate";
        public const string JOB_DETAILS = "job_details";

        public const string JR_JOBUID = "jr_jobuid";
        public const string JR_RESTYPE = "jr_resType";
        public const string JR_RESID = "jr_resId";

        public const string SB_REF = "sb_ref";

        public const string WORKLIST_BARCODE_PREFIX = "TWL";
        public const string TYPE_CODE = "WS";
        #endregion Constants

        public void adaptToDataBase(JobDTO dto, SQLiteConnection con, SQLiteTransaction txn)
        {
            // A null job does nothing.
            if (dto == null) return;
            string uid = getJobUID(dto);

            // Completed jobs are removed, not stored. The detail row, its resource rows and the
            // SyncBack rows sharing the uid are deleted in that order, inside txn.
            if (dto.completed)
            {
                // delete record
                using (SQLiteCommand comm = new SQLiteCommand(BASE_DELETE_QUERY, con, txn))
                {
                    comm.Parameters.AddWithValue(JOB_UID, uid);
                    comm.ExecuteNonQuery();
                }

                using (SQLiteCommand rComm = new SQLiteCommand(BASE_RES_DELETE_QUERY, con, txn))
                {
                    rComm.Parameters.AddWithValue(JR_JOBUID, uid);
                    rComm.ExecuteNonQuery();
                }

                using (SQLiteCommand sbComm = new SQLiteCommand(BASE_SYNCBACK_DELETE_QUERY, con, txn))
                {
                    sbComm.Parameters.AddWithValue(SB_REF, uid);
                    sbComm.ExecuteNonQuery();
                }
            }
            else
            {
                // insert record
                using (SQLiteCommand comm = new SQLiteCommand(BASE_INSERT_QUERY, con, txn))
                {
                    comm.Parameters.AddWithValue(JOB_UID, uid);
                    comm.Parameters.AddWithValue(JOB_ID, dto.id);
                    comm.Parameters.AddWithValue(JOB_PART, dto.part);
                    comm.Parameters.AddWithValue(JOB_WORKORDER, dto.name);
                    comm.Parameters.AddWithValue(JOB_DESCRIPTION, dto.description);
                    comm.Parameters.AddWithValue(JOB_COMPLETED, dto.completed);
                    comm.Parameters.AddWithValue(JOB_ACTIONABLE, dto.actionable);
                    // Ugly hack to handle the case where we are in a resume state for a job, since the remote
                    // server will return the actual state for the job rather than our transient state, so we
                    // need to store the resume state in the database ourselves.
                    string stateValue = CacheManager.getInstance().findPausedInfo(dto) != null ? "RES" : dto.state;
                    // stateValue only goes into the state column; the XML in job_details still
                    // carries dto.state, so getJobFromResult takes the column value when reading
                    // back.
                    comm.Parameters.AddWithValue(JOB_STATE, stateValue);
                    comm.Parameters.AddWithValue(JOB_REFERENCE, dto.reference);
                    comm.Parameters.AddWithValue(JOB_ASSIGNEDTO, dto.assignedToName);
                    comm.Parameters.AddWithValue(JOB_ASSIGNEDBY, dto.assignedByName);
                    // A missing scheduled date is stored as a null parameter; otherwise the date
                    // goes through StringUtil.getDate.
                    if (dto.scheduledDate != null)
                    {
                        comm.Parameters.AddWithValue(JOB_SCHEDULEDDATE, StringUtil.getDate(dto.scheduledDate));
                    }
                    else
                    {
                        comm.Parameters.AddWithValue(JOB_SCHEDULEDDATE, null);
                    }
                    // The resources are held aside and written to JobResource after the detail
                    // row. The caller's DTO is left with taskResources set to null afterwards.
                    var resources = dto.taskResources;
                    dto.taskResources = null;	// don't want to store resources with call... might as well rebuild from table reads.
                    comm.Parameters.AddWithValue(JOB_DETAILS, DTOUtil.serializeDTOToXMLString(dto));
                    comm.ExecuteNonQuery();

                    // build resource records
                    updateJobResources(uid, resources, con, txn);
                }
            }
        }

        private void updateJobResources(string jobUID, TypedBaseDTO[] resources, SQLiteConnection con, SQLiteTransaction txn)
        {
            // Null resources return before the delete, so existing resource rows stay. An empty
            // array deletes them all and inserts none.
            if (jobUID == null || resources == null) return;


            // clear all existing resources
            using (SQLiteCommand delComm = new SQLiteCommand(BASE_RES_DELETE_QUERY, con, txn))
            {
                delComm.Parameters.AddWithValue(JR_JOBUID, jobUID);
                delComm.ExecuteNonQuery();
            }

            // insert new records
            foreach (TypedBaseDTO r in resources)
            {
                // One command per resource, each storing the job uid with that resource's type and
                // id.
                using (SQLiteCommand comm = new SQLiteCommand(BASE_RES_INSERT_QUERY, con, txn))
                {
                    comm.Parameters.AddWithValue(JR_JOBUID, jobUID);
                    comm.Parameters.AddWithValue(JR_RESTYPE, r.type);
                    comm.Parameters.AddWithValue(JR_RESID, r.id);
                    comm.ExecuteNonQuery();
                }
            }
        }

        public static string getJobUID(JobDTO dto)
        {
            // For example, id 12, part 3 and reference "R1" give "12/3/R1"; a null reference gives
            // "12/3/", since string.Format prints null as empty.
            return string.Format("{0}/{1}/{2}", dto.id, dto.part, dto.reference);
        }

        public static string getPausedJobUID(JobDTO dto)
        {
            // Uses the same format as getJobUID, so a paused key for a job equals its stored uid.
            return string.Format("{0}/{1}/{2}", dto.id, dto.part, dto.reference);
        }

        public static string getPausedJobUID(JobInfoDTO info, JobDTO job)
        {
            // Takes id and reference from info but part from job.
            return string.Format("{0}/{1}/{2}", info.jobId, job.part, info.reference);
        }

        public JobDTO getJobFromResult(SQLiteDataReader rdr)
        {
            // Null details give a null result, whatever the state. A non-null state column
            // replaces the state from the XML, so a stored "RES" comes back on the DTO.
            string details = DTOUtil.getDBString(rdr, JOB_DETAILS);
            string state = DTOUtil.getDBString(rdr, JOB_STATE);
            if (details != null)
            {
                JobDTO result = (JobDTO)DTOUtil.deserializeXMLStringToDTO(details, typeof(JobDTO));
                if (state != null)
                {
                    result.state = state;
                }
                return result;
            }
            return null;
        }

    }
}
