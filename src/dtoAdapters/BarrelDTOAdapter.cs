/*
 * Moves barrel records between ixlalio.BarrelDTO objects and a SQLite Barrel table. On the write
 * side, adaptToDataBase deletes inactive barrels and writes every other non-null one with a
 * REPLACE statement, using the caller's connection and transaction. persistBarrelList applies it
 * to each DTO in a list. On the read side, getBarrelListFromResult walks a reader, such as one for
 * BASE_BBL_QUERY. For each row, adaptToBarrelDTO fills a DTO by column name and builds nested
 * objects from the joined tables. Search results are projections of finished DTOs. The adapter
 * keeps no state; only the today's-jobs count comes from CacheManager.getInstance().
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace PistolGrip.dtoAdapters
{
    internal class BarrelDTOAdapter
    {
        /// <summary>
        /// The left joins keep barrels whose references are empty or unmatched. Each joined table
        /// has its own column prefix, which lets adaptToBarrelDTO read every column by a distinct
        /// name. b_contents joins Wine (read as product), b_activeGroup joins Vessel (group) and
        /// b_fixedArea joins StorageArea (fixedArea); owner, building (alias i), cooper and forest
        /// follow.
        /// </summary>
        public const string BASE_BBL_QUERY = "SELECT b.*, w.*, v.*, s.*, o.*, i.*, c.*, f.* FROM Barrel b left join Wine w on b.b_contents = w.w_id left join Vessel v on b.b_activeGroup = v.v_id left join StorageArea s on b.b_fixedArea = s.s_id left join Owner o on b.b_owner = o.o_id left join Building i on b.b_building = i.i_id left join Cooper c on b.b_cooper = c.c_id left join Forest f on b.b_forest = f.f_id";
        /// <summary>
        /// SQLite REPLACE first deletes any existing row that conflicts on a unique or primary key,
        /// then inserts. So when b_id is such a key, one statement covers both new and changed
        /// barrels. adaptToDataBase binds all 25 parameters.
        /// </summary>
        public const string BASE_INSERT_QUERY = "REPLACE INTO Barrel (b_id, b_name, b_description, b_assetId, b_cooper, b_capacity, b_forest, b_toastingName, b_oakTypeText, b_activeGroup, b_barrelYear, b_contents, b_owner, b_inUse, b_todaysJobs, b_sanitationStateText, b_lastSanitation, b_building, b_colourName, b_grain, b_locationText, b_barrelStateText, b_fixedArea, b_fixedBay, b_fixedPosition) values (@b_id, @b_name, @b_description, @b_assetId, @b_cooper, @b_capacity, @b_forest, @b_toastingName, @b_oakTypeText, @b_activeGroup, @b_barrelYear, @b_contents, @b_owner, @b_inUse, @b_todaysJobs, @b_sanitationStateText, @b_lastSanitation, @b_building, @b_colourName, @b_grain, @b_locationText, @b_barrelStateText, @b_fixedArea, @b_fixedBay, @b_fixedPosition)";
        public const string BASE_DELETE_QUERY = "DELETE FROM Barrel where b_id = @b_id";
        /// <summary>
        /// These names serve as parameter names when writing and as column names when reading.
        /// </summary>
        public const string B_ID = "b_id";
        public const string B_NAME = "b_name";
        public const string B_DESCRIPTION = "b_description";
        public const string B_ASSETID = "b_assetId";
        public const string B_COOPER = "b_cooper";
        public const string B_CAPACITY = "b_capacity";
        public const string B_FOREST = "b_forest";
        public const string B_TOASTINGNAME = "b_toastingName";
        public const string B_OAKTYPETEXT = "b_oakTypeText";
        public const string B_ACTIVEGROUP = "b_activeGroup";
        public const string B_BARRELYEAR = "b_barrelYear";
        public const string B_CONTENTS = "b_contents";
        public const string B_OWNER = "b_owner";
        public const string B_INUSE = "b_inUse";
        public const string B_TODAYSJOBS = "b_todaysJobs";
        public const string B_SANITATIONSTATETEXT = "b_sanitationStateText";
        public const string B_LASTSANITATION = "b_lastSanitation";
        public const string B_BUILDING = "b_building";
        public const string B_COLOURNAME = "b_colourName";
        public const string B_GRAIN = "b_grain";
        public const string B_LOCATIONTEXT = "b_locationText";
        public const string B_BARRELSTATETEXT = "b_barrelStateText";
        public const string B_FIXEDAREA = "b_fixedArea";
        public const string B_FIXEDBAY = "b_fixedBay";
        public const string B_FIXEDPOSITION = "b_fixedPosition";
        /// <summary>
        /// Columns of the joined tables, used only for reading. They become nested DTOs; the Barrel
        /// row itself stores just the referenced ids.
        /// </summary>
        public const string V_GROUPID = "v_id";
        public const string V_GROUPNAME = "v_name";
        public const string V_GROUPDESCRIPTION = "v_description";
        public const string W_CONTENTSID = "w_id";
        public const string W_CONTENTSNAME = "w_batchName";
        public const string W_CONTENTSDESCRIPTION = "w_description";
        public const string S_AREAID = "s_id";
        public const string S_AREANAME = "s_name";
        public const string S_AREADESCRIPTION = "s_description";
        public const string S_AREACODE = "s_code";
        public const string O_OWNERID = "o_id";
        public const string O_OWNERNAME = "o_name";
        public const string O_OWNERDESCRIPTION = "o_description";
        public const string O_OWNERCODE = "o_code";
        public const string I_BUILDINGID = "i_id";
        public const string I_BUILDINGNAME = "i_name";
        public const string I_BUILDINGDESCRIPTION = "i_description";
        public const string F_FORESTID = "f_id";
        public const string F_FORESTNAME = "f_name";
        public const string F_FORESTDESCRIPTION = "f_description";
        public const string F_FORESTCODE = "f_code";
        public const string C_COOPERID = "c_id";
        public const string C_COOPERNAME = "c_name";
        public const string C_COOPERDESCRIPTION = "c_description";
        public const string C_COOPERCODE = "c_code";
        /// <summary>
        /// Resource type key passed to CacheManager with the barrel id when counting today's jobs.
        /// </summary>
        public const string TYPE_CODE = "BA";

        /// <summary>
        /// Writes one DTO inside the caller's transaction; committing or rolling back is left to
        /// the caller. Each command is disposed after it runs, and a null DTO does nothing.
        /// </summary>
        public void adaptToDataBase(ixlalio.BarrelDTO dto, SQLiteConnection con, SQLiteTransaction txn)
        {
            if (dto == null)
            {
                return;
            }
            // An inactive barrel is deleted by id and nothing is inserted, so a deactivated barrel
            // in a list removes the row instead of storing it.
            if (dto.inactive)
            {
                using (SQLiteCommand deleteCmd = new SQLiteCommand(BASE_DELETE_QUERY, con, txn))
                {
                    deleteCmd.Parameters.AddWithValue(B_ID, dto.id);
                    deleteCmd.ExecuteNonQuery();
                }
                return;
            }
            using (SQLiteCommand cmd = new SQLiteCommand(BASE_INSERT_QUERY, con, txn))
            {
                cmd.Parameters.AddWithValue(B_ID, dto.id);
                cmd.Parameters.AddWithValue(B_NAME, dto.name);
                cmd.Parameters.AddWithValue(B_DESCRIPTION, dto.description);
                cmd.Parameters.AddWithValue(B_ASSETID, dto.assetId);
                // Each reference stores only its id, or null when the DTO has none; the names and
                // codes are rebuilt from the joined tables on read.
                if (dto.cooper != null)
                {
                    cmd.Parameters.AddWithValue(B_COOPER, dto.cooper.id);
                }
                else
                {
                    cmd.Parameters.AddWithValue(B_COOPER, null);
                }
                cmd.Parameters.AddWithValue(B_CAPACITY, dto.capacity);
                if (dto.forest != null)
                {
                    cmd.Parameters.AddWithValue(B_FOREST, dto.forest.id);
                }
                else
                {
                    cmd.Parameters.AddWithValue(B_FOREST, null);
                }
                cmd.Parameters.AddWithValue(B_TOASTINGNAME, dto.toast);
                cmd.Parameters.AddWithValue(B_OAKTYPETEXT, dto.oakType);
                if (dto.group != null)
                {
                    cmd.Parameters.AddWithValue(B_ACTIVEGROUP, dto.group.id);
                }
                else
                {
                    cmd.Parameters.AddWithValue(B_ACTIVEGROUP, null);
                }
                cmd.Parameters.AddWithValue(B_BARRELYEAR, dto.year);
                if (dto.product != null)
                {
                    cmd.Parameters.AddWithValue(B_CONTENTS, dto.product.id);
                }
                else
                {
                    cmd.Parameters.AddWithValue(B_CONTENTS, null);
                }
                if (dto.owner != null)
                {
                    cmd.Parameters.AddWithValue(B_OWNER, dto.owner.id);
                }
                else
                {
                    cmd.Parameters.AddWithValue(B_OWNER, null);
                }
                // inUse, todaysJobs and the text columns are bound straight from the DTO, nulls
                // included.
                cmd.Parameters.AddWithValue(B_INUSE, dto.inUse);
                // todaysJobs is written here, but adaptToBarrelDTO ignores this column on read and
                // recounts from CacheManager.
                cmd.Parameters.AddWithValue(B_TODAYSJOBS, dto.todaysJobs);
                cmd.Parameters.AddWithValue(B_SANITATIONSTATETEXT, dto.sanitationState);
                cmd.Parameters.AddWithValue(B_LASTSANITATION, dto.lastSanitation);
                if (dto.building != null)
                {
                    cmd.Parameters.AddWithValue(B_BUILDING, dto.building.id);
                }
                else
                {
                    cmd.Parameters.AddWithValue(B_BUILDING, null);
                }
                cmd.Parameters.AddWithValue(B_COLOURNAME, dto.colour);
                cmd.Parameters.AddWithValue(B_GRAIN, dto.grain);
                cmd.Parameters.AddWithValue(B_LOCATIONTEXT, dto.location);
                cmd.Parameters.AddWithValue(B_BARRELSTATETEXT, dto.barrelState);
                if (dto.fixedArea != null)
                {
                    cmd.Parameters.AddWithValue(B_FIXEDAREA, dto.fixedArea.id);
                }
                else
                {
                    cmd.Parameters.AddWithValue(B_FIXEDAREA, null);
                }
                cmd.Parameters.AddWithValue(B_FIXEDBAY, dto.fixedBay);
                cmd.Parameters.AddWithValue(B_FIXEDPOSITION, dto.fixedPosition);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Applies adaptToDataBase to each entry in order, all in one transaction. Null entries are
        /// skipped. An exception from any statement stops the loop, and the caller decides what
        /// happens to the rows already written.
        /// </summary>
        public void persistBarrelList(List<ixlalio.BarrelDTO> ls, SQLiteConnection con, SQLiteTransaction txn)
        {
            foreach (ixlalio.BarrelDTO barrel in ls)
            {
                adaptToDataBase(barrel, con, txn);
            }
        }

        /// <summary>
        /// Reads the row the reader already points at; it does not call Read, so the caller must
        /// have advanced the reader.
        /// </summary>
        public ixlalio.BarrelDTO getBarrelFromResult(SQLiteDataReader rdr)
        {
            ixlalio.BarrelDTO barrel = new ixlalio.BarrelDTO();
            adaptToBarrelDTO(rdr, barrel);
            return barrel;
        }

        public List<ixlalio.BarrelDTO> getBarrelListFromResult(SQLiteDataReader rdr)
        {
            List<ixlalio.BarrelDTO> barrels = new List<ixlalio.BarrelDTO>();
            // Reads to the end of the result; a query with no rows gives an empty list.
            while (rdr.Read())
            {
                barrels.Add(getBarrelFromResult(rdr));
            }
            return barrels;
        }

        /// <summary>
        /// id, capacity and inUse are read with .Value, so they must be non-NULL in the row; a NULL
        /// makes Nullable.Value throw InvalidOperationException.
        /// </summary>
        public void adaptToBarrelDTO(SQLiteDataReader rdr, ixlalio.BarrelDTO dto)
        {
            dto.id = DTOUtil.getDBInt(rdr, B_ID).Value;
            dto.name = DTOUtil.getDBString(rdr, B_NAME);
            dto.description = DTOUtil.getDBString(rdr, B_DESCRIPTION);
            dto.assetId = DTOUtil.getDBString(rdr, B_ASSETID);
            // Nested objects depend on the joined table's id, not on b_cooper, so a barrel
            // pointing at a missing cooper row reads back with no cooper. Fields are assigned only
            // when an id is found, so a reused DTO would keep older nested objects;
            // getBarrelFromResult always passes a fresh one.
            int? cooperId = DTOUtil.getDBInt(rdr, C_COOPERID);
            if (cooperId.HasValue)
            {
                dto.cooper = new ixlalio.CodedDTO();
                dto.cooper.id = cooperId.Value;
                dto.cooper.name = DTOUtil.getDBString(rdr, C_COOPERNAME);
                dto.cooper.description = DTOUtil.getDBString(rdr, C_COOPERDESCRIPTION);
                dto.cooper.code = DTOUtil.getDBString(rdr, C_COOPERCODE);
            }
            dto.capacity = DTOUtil.getDBDouble(rdr, B_CAPACITY).Value;
            int? forestId = DTOUtil.getDBInt(rdr, F_FORESTID);
            if (forestId.HasValue)
            {
                dto.forest = new ixlalio.CodedDTO();
                dto.forest.id = forestId.Value;
                dto.forest.name = DTOUtil.getDBString(rdr, F_FORESTNAME);
                dto.forest.description = DTOUtil.getDBString(rdr, F_FORESTDESCRIPTION);
                dto.forest.code = DTOUtil.getDBString(rdr, F_FORESTCODE);
            }
            dto.toast = DTOUtil.getDBString(rdr, B_TOASTINGNAME);
            dto.oakType = DTOUtil.getDBString(rdr, B_OAKTYPETEXT);
            int? groupId = DTOUtil.getDBInt(rdr, V_GROUPID);
            if (groupId.HasValue)
            {
                // Group and product are BaseDTO objects with no code, unlike cooper, forest, owner
                // and fixedArea.
                dto.group = new ixlalio.BaseDTO();
                dto.group.id = groupId.Value;
                dto.group.name = DTOUtil.getDBString(rdr, V_GROUPNAME);
                dto.group.description = DTOUtil.getDBString(rdr, V_GROUPDESCRIPTION);
            }
            // year stays nullable, like fixedPosition below, so a NULL in the row gives a barrel
            // without that value.
            dto.year = DTOUtil.getDBInt(rdr, B_BARRELYEAR);
            int? contentsId = DTOUtil.getDBInt(rdr, W_CONTENTSID);
            if (contentsId.HasValue)
            {
                dto.product = new ixlalio.BaseDTO();
                dto.product.id = contentsId.Value;
                dto.product.name = DTOUtil.getDBString(rdr, W_CONTENTSNAME);
                dto.product.description = DTOUtil.getDBString(rdr, W_CONTENTSDESCRIPTION);
            }
            int? ownerId = DTOUtil.getDBInt(rdr, O_OWNERID);
            if (ownerId.HasValue)
            {
                dto.owner = new ixlalio.CodedDTO();
                dto.owner.id = ownerId.Value;
                dto.owner.name = DTOUtil.getDBString(rdr, O_OWNERNAME);
                dto.owner.description = DTOUtil.getDBString(rdr, O_OWNERDESCRIPTION);
                dto.owner.code = DTOUtil.getDBString(rdr, O_OWNERCODE);
            }
            dto.inUse = DTOUtil.getDBBoolean(rdr, B_INUSE).Value;
            // Counts the array that the cache returns for this type code and barrel id. For
            // example, three cached jobs give todaysJobs = 3, whatever the stored column held.
            dto.todaysJobs = CacheManager.getInstance().getTodaysJobsForResource(TYPE_CODE, dto.id).Length;
            dto.sanitationState = DTOUtil.getDBString(rdr, B_SANITATIONSTATETEXT);
            dto.lastSanitation = DTOUtil.getDBString(rdr, B_LASTSANITATION);
            int? buildingId = DTOUtil.getDBInt(rdr, I_BUILDINGID);
            if (buildingId.HasValue)
            {
                dto.building = new ixlalio.BaseDTO();
                dto.building.id = buildingId.Value;
                dto.building.name = DTOUtil.getDBString(rdr, I_BUILDINGNAME);
                dto.building.description = DTOUtil.getDBString(rdr, I_BUILDINGDESCRIPTION);
            }
            dto.colour = DTOUtil.getDBString(rdr, B_COLOURNAME);
            dto.grain = DTOUtil.getDBString(rdr, B_GRAIN);
            dto.location = DTOUtil.getDBString(rdr, B_LOCATIONTEXT);
            dto.barrelState = DTOUtil.getDBString(rdr, B_BARRELSTATETEXT);
            int? areaId = DTOUtil.getDBInt(rdr, S_AREAID);
            if (areaId.HasValue)
            {
                // fixedArea from StorageArea is a CodedDTO and so carries a code.
                dto.fixedArea = new ixlalio.CodedDTO();
                dto.fixedArea.id = areaId.Value;
                dto.fixedArea.name = DTOUtil.getDBString(rdr, S_AREANAME);
                dto.fixedArea.description = DTOUtil.getDBString(rdr, S_AREADESCRIPTION);
                dto.fixedArea.code = DTOUtil.getDBString(rdr, S_AREACODE);
            }
            dto.fixedBay = DTOUtil.getDBString(rdr, B_FIXEDBAY);
            dto.fixedPosition = DTOUtil.getDBInt(rdr, B_FIXEDPOSITION);
        }

        /// <summary>
        /// Keeps input order with one result per DTO; an empty list gives an empty result.
        /// </summary>
        public List<ixlalio.BarrelSearchResult> adaptSearchResultFromDTOList(List<ixlalio.BarrelDTO> dtos)
        {
            List<ixlalio.BarrelSearchResult> results = new List<ixlalio.BarrelSearchResult>();
            foreach (ixlalio.BarrelDTO dto in dtos)
            {
                results.Add(adaptSearchResultFromDTO(dto));
            }
            return results;
        }

        /// <summary>
        /// Copies only id, name, description and location; the other barrel fields are left out.
        /// </summary>
        public ixlalio.BarrelSearchResult adaptSearchResultFromDTO(ixlalio.BarrelDTO dto)
        {
            return new ixlalio.BarrelSearchResult()
            {
                description = dto.description,
                id = dto.id,
                location = dto.location,
                name = dto.name
            };
        }

        /// <summary>
        /// There are no fields to set, so every instance behaves the same.
        /// </summary>
        public BarrelDTOAdapter()
        {
        }
    }
}
