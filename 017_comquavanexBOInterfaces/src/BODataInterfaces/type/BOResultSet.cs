/*
 * A row cursor. next and fetch move it and return a boolean, while getRow and getStringValue read
 * the current row.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	
	[JavaInterface]
	public interface BOResultSet
	{
		
		bool next();
		
		bool fetch(int position);
		
		System.Object getRow();
		
		System.String getStringValue(int column);
		
		void  resetPosition();
		
		int getRowCount();
	}
}
