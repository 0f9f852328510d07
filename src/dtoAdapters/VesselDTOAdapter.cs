/*
 * Maps barrel groups between BarrelGroupDTO objects and the local SQLite Vessel table.
 * adaptToDataBase writes one DTO using the caller's connection and transaction: it deletes the row
 * when the DTO is inactive and otherwise upserts it. getBGFromResult rebuilds a DTO from one row
 * of BASE_SELECT_QUERY, whose left joins bring in owner and wine columns, and counts today's jobs
 * for it from the cache. adaptSearchResultFromDTOList flattens DTOs into search-result rows.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using PistolGrip.ixlalio;
namespace PistolGrip.dtoAdapters
{
    class VesselDTOAdapter
    {
        #region Constants
        /// <summary>
        /// The left joins keep vessels that have no owner or contents, and for those rows the o_
        /// and w_ columns come back null. The table prefix on each column keeps the names distinct,
        /// so the reader can look up every field by name.
        /// </summary>
        public const string BASE_SELECT_QUERY = "SELECT v.*, o.*, w.* FROM Vessel v " +
            "left join Owner o on o.o_id = v.v_owner " +
            "left join Wine w on w.w_id = v.v_contents";
        /// <summary>
        /// REPLACE removes any existing row that conflicts on a unique constraint before inserting,
        /// so the same statement serves both new and changed vessels.
        /// </summary>
        public const string BASE_INSERT_QUERY = "REPLACE INTO Vessel (v_id, v_name, v_description, v_locationText, v_capacity, v_owner, " +
            "v_contents, v_barrelCount) values (@v_id, @v_name, @v_description, @v_locationText, " +
            "@v_capacity, @v_owner, @v_contents, @v_barrelCount)";
        public const string BASE_DELETE_QUERY = "DELETE FROM Vessel where v_id = @v_id";
        public const string V_ID = "v_id";
        public const string V_NAME = "v_name";
        public const string V_DESCRIPTION = "v_description";
        public const string V_LOCATIONTEXT = "v_locationText";
        public const string V_CAPACITY = "v_capacity";
        public const string V_OWNER = "v_owner";
        public const string V_CONTENTS = "v_contents";
        public const string V_BARRELCOUNT = "v_barrelCount";
        public const string W_CONTENTSID = "w_id";
        public const string W_CONTENTSNAME = "w_batchName";
        public const string W_CONTENTSDESCRIPTION = "w_description";
        public const string O_OWNERID = "o_id";
        public const string O_OWNERNAME = "o_name";
        public const string O_OWNERDESCRIPTION = "o_description";
        public const string O_OWNERCODE = "o_code";
        #endregion

        /// <summary>
        /// Resource type code passed to the cache when counting today's jobs for a barrel group.
        /// </summary>
        public const string TYPE_CODE = "BG";
        public void adaptToDataBase(BarrelGroupDTO dto, SQLiteConnection con, SQLiteTransaction txn){

            // A null DTO is ignored rather than treated as an error.
            if (dto == null)
                return;

            if (dto.inactive ){
                // Delete case

                using (SQLiteCommand comDel = new SQLiteCommand(BASE_DELETE_QUERY, con, txn))
                {
                    comDel.Parameters.AddWithValue(V_ID,dto.id);
                    comDel.ExecuteNonQuery();
                }
            }else{
                // Insert or Update This tank
                using (SQLiteCommand com = new SQLiteCommand(BASE_INSERT_QUERY, con, txn))
                {
                    com.Parameters.AddWithValue(V_ID, dto.id);
                    com.Parameters.AddWithValue(V_NAME, dto.name);
                    com.Parameters.AddWithValue(V_DESCRIPTION, dto.description);
                    com.Parameters.AddWithValue(V_LOCATIONTEXT, dto.locationText);
                    com.Parameters.AddWithValue(V_CAPACITY, dto.capacity);
                    com.Parameters.AddWithValue(V_BARRELCOUNT, dto.noOfBarrels);
                    // A missing owner or product is stored as a null column, which the left joins
                    // in BASE_SELECT_QUERY read back as no owner or no contents.
                    if (dto.owner != null)
                        com.Parameters.AddWithValue(V_OWNER, dto.owner.id);
                    else
                        com.Parameters.AddWithValue(V_OWNER, null);
                    if (dto.product != null)
                        com.Parameters.AddWithValue(V_CONTENTS, dto.product.id);
                    else
                        com.Parameters.AddWithValue(V_CONTENTS, null);
                    com.ExecuteNonQuery();
                }
            }
        }

        public BarrelGroupDTO getBGFromResult(SQLiteDataReader rdr)
        {
            BarrelGroupDTO myBG = new BarrelGroupDTO();
            // The vessel id, capacity and barrel count are read with .Value, so a null in any of
            // those columns throws instead of yielding a default.
            myBG.id = DTOUtil.getDBInt(rdr, V_ID).Value;
            myBG.name = DTOUtil.getDBString(rdr, V_NAME);
            myBG.description = DTOUtil.getDBString(rdr, V_DESCRIPTION);
            myBG.locationText = DTOUtil.getDBString(rdr, V_LOCATIONTEXT);
            myBG.capacity = DTOUtil.getDBDouble(rdr, V_CAPACITY).Value;
            myBG.noOfBarrels = DTOUtil.getDBInt(rdr, V_BARRELCOUNT).Value;
            int? cId = DTOUtil.getDBInt(rdr, W_CONTENTSID);
            // A null wine id means the left join found no matching wine, so product stays null.
            if (cId != null)
            {
                myBG.product = new BaseDTO();
                myBG.product.id = cId.GetValueOrDefault();
                myBG.product.name = DTOUtil.getDBString(rdr, W_CONTENTSNAME);
                myBG.product.description = DTOUtil.getDBString(rdr, W_CONTENTSDESCRIPTION);
            }
            int? oId = DTOUtil.getDBInt(rdr, O_OWNERID);
            if (oId != null)
            {
                myBG.owner = new CodedDTO();
                myBG.owner.id = oId.GetValueOrDefault();
                myBG.owner.name = DTOUtil.getDBString(rdr, O_OWNERNAME);
                myBG.owner.description = DTOUtil.getDBString(rdr, O_OWNERDESCRIPTION);
                myBG.owner.code = DTOUtil.getDBString(rdr, O_OWNERCODE);
            }
            // Only the number of jobs is kept; for example, three jobs returned for this id give
            // todaysJobs = 3.
            myBG.todaysJobs= PistolGrip.CacheManager.getInstance().getTodaysJobsForResource(TYPE_CODE,myBG.id).Length;
            return myBG;
        }

        public List<BarrelGroupSearchResult> adaptSearchResultFromDTOList(List<BarrelGroupDTO> bgl)
        {
            List<BarrelGroupSearchResult> retList = new List<BarrelGroupSearchResult>();
            BarrelGroupSearchResult bgsr = null;

            // An empty input list gives an empty result list.
            foreach (BarrelGroupDTO bg in bgl)
            {
                bgsr = new BarrelGroupSearchResult();
                bgsr.id = bg.id;
                bgsr.name = bg.name;
                bgsr.noOfBarrels = bg.noOfBarrels;
                bgsr.description = bg.description;
                bgsr.location = bg.locationText;
                retList.Add(bgsr);

            }
            return retList;
        }
    }
}
