/*
 * Column metadata for result sets: a column count, a lookup from name to index, and a label for
 * each index.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	
	[JavaInterface]
	public interface BOMetaData
	{
		int getColumnCount();
		
		int getColumnIndex(System.String name);
		
		System.String getColumnLabel(int column);
	}
}
