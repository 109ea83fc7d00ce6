/*
 * Sorts the instances of one class of a replica on one attribute. sort finds the class by the type
 * name in the replica the holder holds at call time, and the attribute index through
 * LORDELORReplicaServices.getAttributeIndex. It sorts a copy of the instances with
 * ValueComparator, removes every instance, then creates one per sorted entry, copying all values
 * by index.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra.catjwsitype;

namespace com.quavanex.PPRNPEWS.utils
{
	/// <summary>
	/// Sorts the instances of a class of a replica on an attribute: values that compare (texts,
	/// numbers, dates) in their order, no value first.
	/// </summary>
	public class LORDELORReplicaSortServices
	{
		private ReplicaHolder _replicaHolder;
		private System.String _typeName;

		public LORDELORReplicaSortServices(ReplicaHolder iReplicaHolder, System.String iTypeName)
		{
			_replicaHolder = iReplicaHolder;
			_typeName = iTypeName;
		}

		/// <summary>
		/// Returns without change when there is no replica, no class of the type name or no
		/// attribute of that name.
		/// </summary>
		public virtual void sort(System.String iAttributeName, bool iAscending)
		{
			Replica replica = _replicaHolder.getValue();
			ClassDef classDef = (replica != null && replica.getClasses() != null) ? replica.getClasses().getItem(_typeName) : null;
			if (classDef == null)
				return;
			int index = LORDELORReplicaServices.getAttributeIndex(classDef.getAttributes(), iAttributeName);
			if (index < 0)
				return;
			InstanceSet instances = classDef.getInstances();
			Instance[] sorted = new Instance[instances.getCount()];
			for (int i = 0; i < sorted.Length; i++)
				sorted[i] = instances.getItem(i);
			java.util.Arrays.sort(sorted, new ValueComparator(index, iAscending));
			// The instances are made again in their new order.
			while (instances.getCount() > 0)
				instances.remove(0);
			// The instances are created again in sorted order, each taking its original's values
			// attribute by attribute.
			for (int i = 0; i < sorted.Length; i++)
			{
				Instance instance = classDef.createInstance();
				for (int a = 0; a < classDef.getAttributes().getCount(); a++)
					instance.setValue(a, sorted[i].getValue(a));
			}
		}

		private class ValueComparator : java.util.Comparator
		{
			private int _index;
			private bool _ascending;

			public ValueComparator(int iIndex, bool iAscending)
			{
				_index = iIndex;
				_ascending = iAscending;
			}

			/// <summary>
			/// Values of one Comparable type use compareTo; any other pair is compared by ToString
			/// ordinally, so 10 against "9" comes first, since '1' precedes '9'.
			/// </summary>
			public virtual int compare(System.Object iFirst, System.Object iSecond)
			{
				System.Object first = ((Instance) iFirst).getValue(_index);
				System.Object second = ((Instance) iSecond).getValue(_index);
				int order;
				// A null value ranks lowest: null against a value gives 0 - 1 = -1 and two nulls
				// give 0, so a descending sort puts nulls last.
				if (first == null || second == null)
					order = (first == null ? 0 : 1) - (second == null ? 0 : 1);
				else if (first is java.lang.Comparable && first.GetType() == second.GetType())
					order = ((java.lang.Comparable) first).compareTo(second);
				else
					order = System.String.CompareOrdinal(first.ToString(), second.ToString());
				return _ascending ? order : -order;
			}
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
