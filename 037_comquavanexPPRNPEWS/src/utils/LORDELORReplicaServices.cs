using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra.catjwsitype;

namespace com.quavanex.PPRNPEWS.utils
{
	/// <summary>
	/// Reads and writes the values of replica instances by attribute name.
	/// </summary>
	public class LORDELORReplicaServices
	{
		/// <summary>
		/// The index of the attribute of that name in the list; -1 when it has none.
		/// </summary>
		public static int getAttributeIndex(AttributeDefList iAttributes, System.String iName)
		{
			for (int i = 0; iAttributes != null && i < iAttributes.getCount(); i++)
				if (iAttributes.getItem(i).getName().Equals(iName))
					return i;
			return -1;
		}

		/// <summary>
		/// The value of the instance's attribute of that name; null when its class has none.
		/// </summary>
		public static System.Object getInstanceValue(Instance iInstance, System.String iName)
		{
			int index = getAttributeIndex(iInstance.getClassDef().getAttributes(), iName);
			return (index >= 0) ? iInstance.getValue(index) : null;
		}

		/// <summary>
		/// Sets the value of the instance's attribute of that name; nothing when its class has none.
		/// </summary>
		public static void setInstanceValue(Instance iInstance, System.String iName, System.Object iValue)
		{
			int index = getAttributeIndex(iInstance.getClassDef().getAttributes(), iName);
			if (index >= 0)
				iInstance.setValue(index, iValue);
		}

		/// <summary>
		/// Makes the replica's class be found under the type: a replica of one class of another
		/// name gets it renamed so.
		/// </summary>
		public static void checkReplicaModels(ReplicaHolder iReplicaHolder, System.String iTypeName)
		{
			Replica replica = iReplicaHolder.getValue();
			ClassDefSet classes = (replica != null) ? replica.getClasses() : null;
			if (classes != null && iTypeName != null && classes.getItem(iTypeName) == null && classes.getCount() == 1)
				classes.getItem(0).setName(iTypeName);
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
