using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using PistolGrip.dtoAdapters;
using PistolGrip.ixlalio;
using PistolGrip.Queries;

namespace PistolGrip
{
	/// <summary>
	/// The offline cache: a SQLite file at VINx2Settings.CacheFile, read when sync is on, and the
	/// sync that pushes the SyncBack queue to the server and pulls the server's changes into it.
	/// </summary>
	class CacheManager
	{
		private const string SCHEMA_RESOURCE = "PistolGrip.Cache.sql";
		private const string SUSPENDED_JOB = "SJ";
		private const string SUBMITTED_JOB = "JI";
		private const string MOVE_PENDING = "Move pending";
		// The server numbers sync pages from 1.
		private const int FIRST_SYNC_PAGE = 1;

		private static CacheManager instance;

		public static CacheManager getInstance()
		{
			if (instance == null)
			{
				instance = new CacheManager();
			}
			return instance;
		}

		#region Database

		/// <summary>
		/// Opens the cache file, creating it with its schema when it is missing or empty. The
		/// caller closes the connection.
		/// </summary>
		public SQLiteConnection connect()
		{
			string path = VINx2Settings.getInstance().CacheFile;
			bool create = !File.Exists(path) || new FileInfo(path).Length == 0;
			SQLiteConnection con = new SQLiteConnection("Data Source=" + path);
			con.Open();
			if (create)
			{
				createSchema(con);
			}
			return con;
		}

		public void reCreateDatabase(string path)
		{
			File.Delete(path);
			File.Delete(path + "-journal");
			using (SQLiteConnection con = new SQLiteConnection("Data Source=" + path))
			{
				con.Open();
				createSchema(con);
			}
		}

		private void createSchema(SQLiteConnection con)
		{
			using (StreamReader rdr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(SCHEMA_RESOURCE)))
			using (SQLiteCommand cmd = new SQLiteCommand(rdr.ReadToEnd(), con))
			{
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Runs the query on a new connection and maps each row with read.
		/// </summary>
		private List<T> readList<T>(QueryBuilder qb, Func<SQLiteDataReader, T> read)
		{
			List<T> list = new List<T>();
			using (SQLiteConnection con = connect())
			using (SQLiteCommand cmd = qb.build(con))
			using (SQLiteDataReader rdr = cmd.ExecuteReader())
			{
				while (rdr.Read())
				{
					list.Add(read(rdr));
				}
			}
			return list;
		}

		private T readFirst<T>(QueryBuilder qb, Func<SQLiteDataReader, T> read) where T : class
		{
			List<T> list = readList(qb, read);
			return list.Count > 0 ? list[0] : null;
		}

		/// <summary>
		/// Runs one statement with its values as parameters @p0, @p1...
		/// </summary>
		private void execute(SQLiteConnection con, SQLiteTransaction txn, string sql, params object[] values)
		{
			using (SQLiteCommand cmd = new SQLiteCommand(sql, con, txn))
			{
				for (int i = 0; i < values.Length; i++)
				{
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				}
				cmd.ExecuteNonQuery();
			}
		}

		private void execute(string sql, params object[] values)
		{
			using (SQLiteConnection con = connect())
			{
				execute(con, null, sql, values);
			}
		}

		#endregion

		#region Attributes and storage areas

		public BarrelAttribDTO getBarrelAttributes()
		{
			BarrelAttribDTO attrib = new BarrelAttribDTO();
			attrib.owners = readCoded(new OwnerDTOAdapter()).ToArray();
			BuildingDTOAdapter buildings = new BuildingDTOAdapter();
			attrib.buildings = readList(buildings.getSelectAllQuery(), buildings.getBaseDTOFromResult).ToArray();
			attrib.coopers = readCoded(new CooperDTOAdapter()).ToArray();
			attrib.forests = readCoded(new ForestDTOAdapter()).ToArray();
			attrib.oakTypes = readAttributeStrings("OAK");
			attrib.states = readAttributeStrings("STATE");
			return attrib;
		}

		private List<CodedDTO> readCoded(CodedDTOAdapter adapter)
		{
			return readList(adapter.getSelectAllQuery(), adapter.getCodedDTOFromResult);
		}

		private string[] readAttributeStrings(string type)
		{
			QueryBuilder qb = new QueryBuilder("select a_value from Attribute").addCondition("a_type = {0}", type).setOrderBy("a_value");
			return readList(qb, rdr => DTOUtil.getDBString(rdr, "a_value")).ToArray();
		}

		public List<CodedDTO> getStorageAreas()
		{
			return readCoded(new StorageAreaDTOAdapter());
		}

		public void loadStorageAreas(SQLiteConnection con, CodedDTO[] areas)
		{
			storeBase(con, null, "StorageArea", new StorageAreaDTOAdapter(), areas);
		}

		/// <summary>
		/// Stores each DTO in the adapter's columns of the table, or deletes it when inactive.
		/// </summary>
		private void storeBase(SQLiteConnection con, SQLiteTransaction txn, string table, BaseDTOAdapter adapter, BaseDTO[] dtos)
		{
			if (dtos == null)
			{
				return;
			}
			CodedDTOAdapter coded = adapter as CodedDTOAdapter;
			string columns = adapter.getIdField() + ", " + adapter.getNameField() + ", " + adapter.getDescriptionField() + (coded != null ? ", " + coded.getCodeField() : "");
			foreach (BaseDTO dto in dtos)
			{
				if (dto.inactive)
				{
					execute(con, txn, "DELETE FROM " + table + " where " + adapter.getIdField() + " = @p0", dto.id);
				}
				else if (coded != null)
				{
					execute(con, txn, "REPLACE INTO " + table + " (" + columns + ") values (@p0, @p1, @p2, @p3)", dto.id, dto.name, dto.description, ((CodedDTO)dto).code);
				}
				else
				{
					execute(con, txn, "REPLACE INTO " + table + " (" + columns + ") values (@p0, @p1, @p2)", dto.id, dto.name, dto.description);
				}
			}
		}

		#endregion

		#region Jobs

		/// <summary>
		/// Today's jobs that name the resource ("BA", "BG" or "WB"); empty, never null.
		/// </summary>
		public JobDTO[] getTodaysJobsForResource(string type, int id)
		{
			QueryBuilder qb = jobsOn(DateTime.Today)
				.addCondition("j.job_uid in (select jr_jobuid from JobResource where jr_resType = {0} and jr_resId = {1})", type, id);
			return readJobs(qb);
		}

		public JobDTO[] getScheduledJobsForOperator(DateTime date)
		{
			return readJobs(jobsOn(date));
		}

		private QueryBuilder jobsOn(DateTime date)
		{
			return new QueryBuilder(JobDTOAdapter.BASE_SELECT_QUERY)
				.addCondition("j.job_scheduledDate >= {0} and j.job_scheduledDate < {1}", date.Date, date.Date.AddDays(1))
				.setOrderBy("j.job_id, j.job_part");
		}

		/// <summary>
		/// Reads the jobs and gives each back its task resources from JobResource.
		/// </summary>
		private JobDTO[] readJobs(QueryBuilder qb)
		{
			List<JobDTO> jobs = readList(qb, new JobDTOAdapter().getJobFromResult);
			jobs.RemoveAll(job => job == null);
			foreach (JobDTO job in jobs)
			{
				QueryBuilder rq = new QueryBuilder(JobDTOAdapter.BASE_RES_SELECT_QUERY).addCondition("jr.jr_jobuid = {0}", JobDTOAdapter.getJobUID(job));
				job.taskResources = readList(rq, rdr => new TypedBaseDTO() {
					type = DTOUtil.getDBString(rdr, JobDTOAdapter.JR_RESTYPE),
					id = DTOUtil.getDBInt(rdr, JobDTOAdapter.JR_RESID).Value
				}).ToArray();
			}
			return jobs.ToArray();
		}

		public void updateJobStatus(string uid, string state)
		{
			execute("UPDATE JobDetail set job_state = @p0 where job_uid = @p1", state, uid);
		}

		/// <summary>
		/// Keeps the job info of a suspended job, or of a submitted one for the next sync, in place
		/// of any kept before for that job.
		/// </summary>
		public void updatePausedInfo(JobInfoDTO info, JobDTO job, bool pauseJob)
		{
			string uid = JobDTOAdapter.getPausedJobUID(info, job);
			using (SQLiteConnection con = connect())
			using (SQLiteTransaction txn = con.BeginTransaction())
			{
				execute(con, txn, "DELETE FROM SyncBack where sb_ref = @p0", uid);
				execute(con, txn, "INSERT INTO SyncBack (sb_type, sb_ref, sb_xml, sb_job) values (@p0, @p1, @p2, @p3)",
					pauseJob ? SUSPENDED_JOB : SUBMITTED_JOB, uid, DTOUtil.serializeDTOToXMLString(info), DTOUtil.serializeDTOToXMLString(job));
				txn.Commit();
			}
		}

		/// <summary>
		/// The job info kept for the job, suspended or submitted, or null.
		/// </summary>
		public JobInfoDTO findPausedInfo(JobDTO job)
		{
			QueryBuilder qb = new QueryBuilder("select sb_xml from SyncBack")
				.addCondition("sb_ref = {0} and sb_type in ({1}, {2})", JobDTOAdapter.getPausedJobUID(job), SUSPENDED_JOB, SUBMITTED_JOB);
			return readFirst(qb, rdr => (JobInfoDTO)DTOUtil.deserializeXMLStringToDTO(DTOUtil.getDBString(rdr, "sb_xml"), typeof(JobInfoDTO)));
		}

		/// <summary>
		/// The suspended job infos kept for any of the job UIDs, by UID.
		/// </summary>
		public Dictionary<string, JobInfoDTO> checkForSuspendedJobs(List<string> uids)
		{
			QueryBuilder qb = new QueryBuilder("select sb_ref, sb_xml from SyncBack").addCondition("sb_type = {0}", SUSPENDED_JOB);
			Dictionary<string, JobInfoDTO> found = new Dictionary<string, JobInfoDTO>();
			foreach (KeyValuePair<string, string> row in readList(qb, rdr => new KeyValuePair<string, string>(DTOUtil.getDBString(rdr, "sb_ref"), DTOUtil.getDBString(rdr, "sb_xml"))))
			{
				if (uids.Contains(row.Key))
				{
					found[row.Key] = (JobInfoDTO)DTOUtil.deserializeXMLStringToDTO(row.Value, typeof(JobInfoDTO));
				}
			}
			return found;
		}

		/// <summary>
		/// Removes the queue entries of the reference, or those holding the XML when there is no
		/// reference.
		/// </summary>
		public void deleteSyncBackData(string xml, string reference)
		{
			if (reference != null)
			{
				execute("DELETE FROM SyncBack where sb_ref = @p0", reference);
			}
			else
			{
				execute("DELETE FROM SyncBack where sb_xml = @p0", xml);
			}
		}

		#endregion

		#region Policy

		/// <summary>
		/// Stores the login's context, key, name and policies, and refreshes PolicyInfo.
		/// </summary>
		public void updatePolicy(AuthResponse response)
		{
			execute("REPLACE INTO Policy (" + PolicyInfo.ID + ", " + PolicyInfo.CTXNAME + ", " + PolicyInfo.AUTHKEY + ", " + PolicyInfo.INDIVIDUALNAME + ", "
				+ PolicyInfo.FORCELOCATION + ", " + PolicyInfo.FIXEDLOCATION + ", " + PolicyInfo.INCREMENTLOCATION + ") values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
				PolicyInfo.POLICY_INFO_KEY, response.contextName, response.authKey, response.individualName,
				getPolicy(response, PolicyInfo.FORCELOCATION), getPolicy(response, PolicyInfo.FIXEDLOCATION), getPolicy(response, PolicyInfo.INCREMENTLOCATION));
			PolicyInfo.getInstance().refresh();
		}

		private bool getPolicy(AuthResponse response, string key)
		{
			if (response.policies != null)
			{
				foreach (BarrelPolicyInfo policy in response.policies)
				{
					if (key.Equals(policy.key))
					{
						return "true".Equals(policy.value, StringComparison.OrdinalIgnoreCase);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Copies the stored policy row into info; leaves it as it is when none is stored.
		/// </summary>
		public void updatePolicyFromDatabase(PolicyInfo info)
		{
			QueryBuilder qb = new QueryBuilder("select * from Policy").addCondition(PolicyInfo.ID + " = {0}", PolicyInfo.POLICY_INFO_KEY);
			readList(qb, rdr => {
				info.ContextName = DTOUtil.getDBString(rdr, PolicyInfo.CTXNAME);
				info.AuthKey = DTOUtil.getDBString(rdr, PolicyInfo.AUTHKEY);
				info.IndividualName = DTOUtil.getDBString(rdr, PolicyInfo.INDIVIDUALNAME);
				info.ForceLocation = DTOUtil.getDBBoolean(rdr, PolicyInfo.FORCELOCATION) == true;
				info.FixedLocation = DTOUtil.getDBBoolean(rdr, PolicyInfo.FIXEDLOCATION) == true;
				info.IncrementLocation = DTOUtil.getDBBoolean(rdr, PolicyInfo.INCREMENTLOCATION) == true;
				return info;
			});
		}

		/// <summary>
		/// 0 when the stored key checks against the user and password, 2 when it does not, 1 when
		/// no online login has stored a policy.
		/// </summary>
		public int offlineLogin(string username, string password)
		{
			QueryBuilder qb = new QueryBuilder("select * from Policy").addCondition(PolicyInfo.ID + " = {0}", PolicyInfo.POLICY_INFO_KEY);
			string[] policy = readFirst(qb, rdr => new string[] { DTOUtil.getDBString(rdr, PolicyInfo.AUTHKEY), DTOUtil.getDBString(rdr, PolicyInfo.CTXNAME) });
			if (policy == null)
			{
				return 1;
			}
			return MobileInterface.GetInstance().checkAuthKey(policy[0], policy[1], username, password, true) ? 0 : 2;
		}

		#endregion

		#region Barrels, groups and wines

		public BarrelDTO locateBarrel(int id)
		{
			return readFirst(new QueryBuilder(BarrelDTOAdapter.BASE_BBL_QUERY).addCondition("b.b_id = {0}", id), new BarrelDTOAdapter().getBarrelFromResult);
		}

		public BarrelDTO locateBarrel(string assetId)
		{
			return readFirst(new QueryBuilder(BarrelDTOAdapter.BASE_BBL_QUERY).addCondition("b.b_assetId = {0}", assetId), new BarrelDTOAdapter().getBarrelFromResult);
		}

		/// <summary>
		/// With assets, the group carries the code and asset id of each barrel whose active group
		/// it is.
		/// </summary>
		public BarrelGroupDTO locateBarrelGroup(int id, bool withAssets)
		{
			BarrelGroupDTO group = readFirst(new QueryBuilder(VesselDTOAdapter.BASE_SELECT_QUERY).addCondition("v.v_id = {0}", id), new VesselDTOAdapter().getBGFromResult);
			if (group != null && withAssets)
			{
				QueryBuilder qb = new QueryBuilder("select b_name, b_assetId from Barrel").addCondition("b_activeGroup = {0}", id).setOrderBy("b_name");
				group.assetAssoc = readList(qb, rdr => new AssetAssocDTO() {
					code = DTOUtil.getDBString(rdr, BarrelDTOAdapter.B_NAME),
					assetId = DTOUtil.getDBString(rdr, BarrelDTOAdapter.B_ASSETID)
				}).ToArray();
			}
			return group;
		}

		public BarrelSearchResponse searchForBarrels(BarrelSearchRequest request)
		{
			QueryBuilder qb = new QueryBuilder(BarrelDTOAdapter.BASE_BBL_QUERY).setOrderBy("b.b_name");
			addLike(qb, "b.b_name", request.name);
			addLike(qb, "w.w_batchName", request.batchCode);
			addLike(qb, "o.o_name", request.ownerName);
			if (!string.IsNullOrEmpty(request.colour))
			{
				qb.addCondition("b.b_colourName = {0}", request.colour);
			}
			if (!string.IsNullOrEmpty(request.state))
			{
				qb.addCondition("b.b_barrelStateText = {0}", request.state);
			}
			if (request.ownerId > 0)
			{
				qb.addCondition("b.b_owner = {0}", request.ownerId);
			}
			if (request.empty)
			{
				qb.addCondition("b.b_contents is null");
			}
			if (request.inUse)
			{
				qb.addCondition("b.b_inUse = {0}", true);
			}
			BarrelSearchResponse response = new BarrelSearchResponse();
			response.barrels = new BarrelDTOAdapter().adaptSearchResultFromDTOList(readList(qb, new BarrelDTOAdapter().getBarrelFromResult)).ToArray();
			return response;
		}

		public BarrelGroupSearchResponse searchForGroups(BarrelGroupSearchRequest request)
		{
			QueryBuilder qb = new QueryBuilder(VesselDTOAdapter.BASE_SELECT_QUERY).setOrderBy("v.v_name");
			addLike(qb, "v.v_name", request.name);
			addLike(qb, "w.w_batchName", request.batchCode);
			if (request.ownerId > 0)
			{
				qb.addCondition("v.v_owner = {0}", request.ownerId);
			}
			BarrelGroupSearchResponse response = new BarrelGroupSearchResponse();
			response.barrelGroups = new VesselDTOAdapter().adaptSearchResultFromDTOList(readList(qb, new VesselDTOAdapter().getBGFromResult)).ToArray();
			return response;
		}

		private void addLike(QueryBuilder qb, string column, string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				qb.addCondition(column + " like {0}", "%" + text + "%");
			}
		}

		public WineDTO getWineById(int id)
		{
			return readFirst(new QueryBuilder("select w_details from Wine").addCondition("w_id = {0}", id),
				rdr => (WineDTO)DTOUtil.deserializeXMLStringToDTO(DTOUtil.getDBString(rdr, "w_details"), typeof(WineDTO)));
		}

		public List<CompositionDTO> getCompositionForWine(int id)
		{
			WineDTO wine = getWineById(id);
			return new List<CompositionDTO>(wine != null && wine.compositions != null ? wine.compositions : new CompositionDTO[0]);
		}

		public List<LiveMetricDTO> getLiveMetricsForWine(int id)
		{
			WineDTO wine = getWineById(id);
			return new List<LiveMetricDTO>(wine != null && wine.liveMetrics != null ? wine.liveMetrics : new LiveMetricDTO[0]);
		}

		/// <summary>
		/// The barrel with that asset id by name, or null when the cache has none.
		/// </summary>
		public VerifyAssetResponse verifyBarrelForJob(string assetId, string jobType)
		{
			BarrelDTO barrel = locateBarrel(assetId);
			if (barrel == null)
			{
				return null;
			}
			return new VerifyAssetResponse() { name = barrel.name };
		}

		#endregion

		#region Worksheets and quick search

		/// <summary>
		/// The jobs whose work order is the code, or null when there are none.
		/// </summary>
		public WorksheetDTO locateWorksheet(string code)
		{
			JobDTO[] jobs = readJobs(new QueryBuilder(JobDTOAdapter.BASE_SELECT_QUERY).addCondition("j.job_workorder = {0}", code).setOrderBy("j.job_id, j.job_part"));
			if (jobs.Length == 0)
			{
				return null;
			}
			return new WorksheetDTO() { name = code, jobs = jobs };
		}

		/// <summary>
		/// Barrels ("BA"), groups ("BG"), wines ("WB") and worksheets ("WS") whose name holds the
		/// code.
		/// </summary>
		public TypedBaseDTO[] quickSearch(string code)
		{
			List<TypedBaseDTO> found = new List<TypedBaseDTO>();
			found.AddRange(readTyped("select b_id, b_name, b_description from Barrel", "b_name", BarrelDTOAdapter.TYPE_CODE, code));
			found.AddRange(readTyped("select v_id, v_name, v_description from Vessel", "v_name", VesselDTOAdapter.TYPE_CODE, code));
			found.AddRange(readTyped("select w_id, w_batchName, w_description from Wine", "w_batchName", "WB", code));
			found.AddRange(readTyped("select distinct 0, job_workorder, null from JobDetail", "job_workorder", JobDTOAdapter.TYPE_CODE, code));
			return found.ToArray();
		}

		/// <summary>
		/// Reads rows of id, name and description whose name column holds the code.
		/// </summary>
		private List<TypedBaseDTO> readTyped(string query, string nameColumn, string type, string code)
		{
			QueryBuilder qb = new QueryBuilder(query).setOrderBy(nameColumn);
			addLike(qb, nameColumn, code);
			return readList(qb, rdr => new TypedBaseDTO() {
				type = type,
				id = Convert.ToInt32(rdr.GetValue(0)),
				name = rdr.GetValue(1) as string,
				description = rdr.GetValue(2) as string
			});
		}

		#endregion

		#region Sync

		/// <summary>
		/// Queues a change ("MB", "MG" or "TN") for the next sync.
		/// </summary>
		public void enqueueSyncBack(string type, string reference, object dto)
		{
			execute("INSERT INTO SyncBack (sb_type, sb_ref, sb_xml) values (@p0, @p1, @p2)", type, reference, DTOUtil.serializeDTOToXMLString(dto));
		}

		/// <summary>
		/// The cached location shows the move as pending until the next sync brings the barrel.
		/// </summary>
		public void barrelMovementPending(int id)
		{
			execute("UPDATE Barrel set b_locationText = @p0 where b_id = @p1", MOVE_PENDING, id);
		}

		public void groupMovementPending(int id)
		{
			execute("UPDATE Vessel set v_locationText = @p0 where v_id = @p1", MOVE_PENDING, id);
		}

		/// <summary>
		/// Pushes the queue to the server, then pulls the server's changes since the last sync
		/// page by page. Runs off the UI thread; each step is reported to the listener.
		/// </summary>
		public void sync(UpdateListener listener)
		{
			MobileInterface mi = MobileInterface.GetInstance();
			try
			{
				pushSyncBack(mi, listener);
			}
			catch (Exception ex)
			{
				listener.onUpdateStatus("Sending changes failed: " + ex.Message);
				return;
			}
			DateTime? lastSync = null;
			string stored = readFirst(new QueryBuilder("select si_syncDate from SyncInfo"), rdr => DTOUtil.getDBString(rdr, "si_syncDate"));
			if (stored != null)
			{
				lastSync = StringUtil.getDate(stored);
			}
			int page = VINx2Settings.getInstance().StartSyncPage ?? FIRST_SYNC_PAGE;
			string syncDate = null;
			while (true)
			{
				listener.onUpdateStatus("Fetching page " + page + "...");
				SyncDataDTO data = mi.syncData(lastSync, page);
				if (data == null)
				{
					listener.onUpdateStatus("Sync failed on page " + page);
					return;
				}
				// The date of the first page fetched is kept, so changes made while paging come
				// again next time.
				if (syncDate == null)
				{
					syncDate = data.syncDate;
				}
				listener.onUpdateStatus("Storing page " + page + "...");
				storeSyncPage(data, data.lastPage ? syncDate : null);
				if (data.lastPage)
				{
					break;
				}
				page++;
			}
			listener.onUpdateStatus("Sync complete");
		}

		/// <summary>
		/// Sends the queued entries in order, removing each one sent; suspended job infos stay.
		/// A failure throws and leaves the rest queued.
		/// </summary>
		private void pushSyncBack(MobileInterface mi, UpdateListener listener)
		{
			QueryBuilder qb = new QueryBuilder("select * from SyncBack").addCondition("sb_type <> {0}", SUSPENDED_JOB).setOrderBy("sb_id");
			List<object[]> queue = readList(qb, rdr => new object[] {
				DTOUtil.getDBInt(rdr, "sb_id").Value, DTOUtil.getDBString(rdr, "sb_type"), DTOUtil.getDBString(rdr, "sb_xml"), DTOUtil.getDBString(rdr, "sb_job")
			});
			for (int i = 0; i < queue.Count; i++)
			{
				listener.onUpdateStatus(string.Format("Sending change {0} of {1}...", i + 1, queue.Count));
				string type = (string)queue[i][1];
				string xml = (string)queue[i][2];
				if (type == "MB")
				{
					mi.moveBarrel((MoveBarrelDTO)DTOUtil.deserializeXMLStringToDTO(xml, typeof(MoveBarrelDTO)), true);
				}
				else if (type == "MG")
				{
					mi.moveBarrelGroup((MoveBarrelGroupDTO)DTOUtil.deserializeXMLStringToDTO(xml, typeof(MoveBarrelGroupDTO)), true);
				}
				else if (type == "TN")
				{
					mi.addTastingNote((TastingNoteDTO)DTOUtil.deserializeXMLStringToDTO(xml, typeof(TastingNoteDTO)), true);
				}
				else if (type == SUBMITTED_JOB)
				{
					JobDTO job = (JobDTO)DTOUtil.deserializeXMLStringToDTO((string)queue[i][3], typeof(JobDTO));
					mi.submitJobInfo((JobInfoDTO)DTOUtil.deserializeXMLStringToDTO(xml, typeof(JobInfoDTO)), job, true, false);
					mi.checkForCacheDataToDelete(job, true, false);
				}
				execute("DELETE FROM SyncBack where sb_id = @p0", queue[i][0]);
			}
		}

		/// <summary>
		/// Stores one page of sync data in one transaction; a syncDate given is kept for the next
		/// sync.
		/// </summary>
		internal void storeSyncPage(SyncDataDTO data, string syncDate)
		{
			using (SQLiteConnection con = connect())
			using (SQLiteTransaction txn = con.BeginTransaction())
			{
				storeBase(con, txn, "StorageArea", new StorageAreaDTOAdapter(), data.storageAreas);
				if (data.attributes != null)
				{
					storeBase(con, txn, "Owner", new OwnerDTOAdapter(), data.attributes.owners);
					storeBase(con, txn, "Building", new BuildingDTOAdapter(), data.attributes.buildings);
					storeBase(con, txn, "Cooper", new CooperDTOAdapter(), data.attributes.coopers);
					storeBase(con, txn, "Forest", new ForestDTOAdapter(), data.attributes.forests);
					storeAttributeStrings(con, txn, "OAK", data.attributes.oakTypes);
					storeAttributeStrings(con, txn, "STATE", data.attributes.states);
				}
				foreach (WineDTO wine in data.wines ?? new WineDTO[0])
				{
					if (wine.inactive)
					{
						execute(con, txn, "DELETE FROM Wine where w_id = @p0", wine.id);
					}
					else
					{
						execute(con, txn, "REPLACE INTO Wine (w_id, w_batchName, w_description, w_details) values (@p0, @p1, @p2, @p3)",
							wine.id, wine.name, wine.description, DTOUtil.serializeDTOToXMLString(wine));
					}
				}
				VesselDTOAdapter groups = new VesselDTOAdapter();
				foreach (BarrelGroupDTO group in data.groups ?? new BarrelGroupDTO[0])
				{
					groups.adaptToDataBase(group, con, txn);
				}
				new BarrelDTOAdapter().persistBarrelList(new List<BarrelDTO>(data.barrels ?? new BarrelDTO[0]), con, txn);
				JobDTOAdapter jobs = new JobDTOAdapter();
				foreach (JobDTO job in data.jobs ?? new JobDTO[0])
				{
					jobs.adaptToDataBase(job, con, txn);
				}
				if (syncDate != null)
				{
					execute(con, txn, "REPLACE INTO SyncInfo (si_id, si_syncDate) values (1, @p0)", syncDate);
				}
				txn.Commit();
			}
		}

		private void storeAttributeStrings(SQLiteConnection con, SQLiteTransaction txn, string type, string[] values)
		{
			foreach (string value in values ?? new string[0])
			{
				execute(con, txn, "INSERT OR IGNORE INTO Attribute (a_type, a_value) values (@p0, @p1)", type, value);
			}
		}

		#endregion
	}
}
