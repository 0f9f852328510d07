/*
 * Fills DTOs from SQLite rows, with each concrete adapter naming the columns to read and the query
 * that selects them. adaptDTO reads the id, name and description columns named by the subclass,
 * and the coded variant then adds the code column.
 */
using System;
using System.Data.SQLite;
using PistolGrip.Queries;
using PistolGrip.ixlalio;

namespace PistolGrip.dtoAdapters
{
	public abstract class BaseDTOAdapter 
	{
		public abstract String getIdField();
		public abstract String getNameField();
		public abstract String getDescriptionField();
		public abstract QueryBuilder getSelectAllQuery();

		public BaseDTO getBaseDTOFromResult(SQLiteDataReader rdr) 
		{
			BaseDTO returnMe = new BaseDTO();
			adaptDTO(rdr, returnMe);
			return returnMe;
		}
		public void adaptDTO(SQLiteDataReader rdr, BaseDTO dto) 
		{
			dto.id = DTOUtil.getDBInt(rdr, getIdField()).Value;
			dto.name = DTOUtil.getDBString(rdr, getNameField());
			dto.description = DTOUtil.getDBString(rdr, getDescriptionField());
		}
	}

	public abstract class CodedDTOAdapter : BaseDTOAdapter 
	{
		public abstract String getCodeField();

		public CodedDTO getCodedDTOFromResult(SQLiteDataReader rdr) 
		{
			CodedDTO returnMe = new CodedDTO();
			adaptDTO(rdr, returnMe);
			return returnMe;
		}
		/// <summary>
		/// getCodedDTOFromResult passes a CodedDTO, so this overload is the one chosen; it fills
		/// the base fields first and then the code.
		/// </summary>
		public void adaptDTO(SQLiteDataReader rdr, CodedDTO dto) 
		{
			base.adaptDTO(rdr, dto);
			dto.code = DTOUtil.getDBString(rdr, getCodeField());
		}
	}

	/// <summary>
	/// Reads StorageArea rows, using the s_-prefixed column names returned by the getters below.
	/// </summary>
	class StorageAreaDTOAdapter : CodedDTOAdapter 
	{
		public override String getCodeField()
		{
			return "s_code";
		}

		public override String getIdField()
		{
			return "s_id";
		}

		public override String getNameField()
		{
			return "s_name";
		}

		public override String getDescriptionField()
		{
			return "s_description";
		}
		public override QueryBuilder getSelectAllQuery()
		{
			return new QueryBuilder("select s.* from StorageArea s");
		}
	}
}
