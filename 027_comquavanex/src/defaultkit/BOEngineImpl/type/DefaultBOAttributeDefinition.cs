using System;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl.type
{
	/// <summary>
	/// The definition of an attribute read from a description: its uid, name, alias and data
	/// type. A description gives no range, access status or values, so those are absent.
	/// </summary>
	public class DefaultBOAttributeDefinition : BOAttributeDefinition
	{
		private BOuid bo_uid;
		private String bo_name;
		private String alias;
		private String datatype;

		public DefaultBOAttributeDefinition(BOuid _uid, String _name)
		{
			bo_uid = _uid;
			bo_name = _name;
			alias = null;
			datatype = null;
		}

		public virtual void setAlias(String _alias)
		{
			alias = _alias;
		}

		public virtual void setDataType(String _datatype)
		{
			datatype = _datatype;
		}

		public virtual String getAlias()
		{
			return alias;
		}

		public virtual String getDataType()
		{
			return datatype;
		}

		public virtual BOName getBOName()
		{
			return new DefaultBOName(bo_name);
		}

		public virtual BOuid getBOuid()
		{
			return bo_uid;
		}

		public virtual Object[] getRange()
		{
			return null;
		}

		public virtual int getRWStatus()
		{
			return 0;
		}

		public virtual bool getMandatoryStatus()
		{
			return false;
		}

		public virtual Object[] getHelpValues()
		{
			return null;
		}

		public virtual Object[] getAuthorizedValues()
		{
			return null;
		}
	}
}
