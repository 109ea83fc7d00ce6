/*
 * Flattens a replica into a table. The attribute names of all its classes become the columns, and
 * each instance becomes one row. WSMetaData then holds the column names and WSResultSet the rows,
 * which are read through a cursor.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyreplica;

namespace com.quavanex.PPRNBregistry.controler.interfaces.type
{
	/// <summary>
	/// A result the engine read from a web service: the instances of a replica as rows, the
	/// attributes of their classes as columns (the identifier "_WS_UID_" as the column "UID").
	/// </summary>
	public class WSDatasResultSet
	{
		private WSMetaData _metaData;
		private WSResultSet _resultSet;

		public WSDatasResultSet(Replica iReplica)
		{
			// The first pass collects each column name once, in first-seen order, so classes that
			// share an attribute share its column.
			java.util.Vector columns = new java.util.Vector();
			java.util.Vector rows = new java.util.Vector();
			ClassDefSet classes = (iReplica != null) ? iReplica.getClasses() : null;
			// A null replica or a null class set gives no columns and no rows.
			for (int c = 0; classes != null && c < classes.getCount(); c++)
			{
				AttributeDefList attributes = classes.getItem(c).getAttributes();
				for (int a = 0; a < attributes.getCount(); a++)
				{
					System.String name = getColumnName(attributes.getItem(a).getName());
					if (!columns.contains(name))
						columns.addElement(name);
				}
			}
			for (int c = 0; classes != null && c < classes.getCount(); c++)
			{
				ClassDef classDef = classes.getItem(c);
				InstanceSet instances = classDef.getInstances();
				for (int i = 0; i < instances.getCount(); i++)
				{
					// Each row spans every column, and columns its class lacks stay null: classes
					// A(x,y) and B(y,z) give columns x,y,z, and a B row is [null,y,z].
					System.Object[] row = new System.Object[columns.size()];
					// Value index a matches the class's attribute index a, and indexOf finds its
					// column through the same renaming.
					for (int a = 0; a < classDef.getAttributes().getCount(); a++)
						row[columns.indexOf(getColumnName(classDef.getAttributes().getItem(a).getName()))] = instances.getItem(i).getValue(a);
					rows.addElement(row);
				}
			}
			System.String[] names = new System.String[columns.size()];
			columns.copyInto(names);
			_metaData = new WSMetaData(names);
			_resultSet = new WSResultSet(rows);
		}

		private static System.String getColumnName(System.String iAttribute)
		{
			return "_WS_UID_".Equals(iAttribute) ? "UID" : iAttribute;
		}

		public virtual WSMetaData getMetaData()
		{
			return _metaData;
		}

		public virtual WSResultSet getResultSet()
		{
			return _resultSet;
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
