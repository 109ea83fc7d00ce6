/*
 * Table model for a list of workplaces. The cell strings are stored as one flat row-major array
 * with NbCols cells per row. Row keys are prefKey followed by the row index. getCell drops the
 * first character of a key and parses the rest as the row, so keys from getKeys and lookups in
 * getCell must use a one-character prefix. setColumnValues must run before rows are read; column
 * titles are optional.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using com.quavanex.catjdialog;

namespace com.quavanex.catjsystem.catjsyadmin {
public class CATJadWorkplaceList : CATKeyTableModel {
    private String[] ObjList;
    private int NbCols;
    private String[] TitleList;
    public static String prefKey = "W";

    /// <summary>
    /// Fills the caller's array in place, and the key for slot ii is numbered ii + ioff. With ioff
    /// 10 the first key is W10.
    /// </summary>
    public override void getKeys(int ioff, String[] keys) {
        if (keys == null) return;
        int len;
        len = keys.Length;
        int ii;
        for (ii = 0; ii < len; ii++)
            keys[ii] = (new StringBuffer()).append(CATJadWorkplaceList.prefKey).append(StringImpl.valueOf(ii + ioff)).ToString();
    }
    public override String getColumnTitle(int iColumn) {
        if (this.TitleList == null) return null;
        int ll;
        ll = this.TitleList.Length;
        if (iColumn < ll) return this.TitleList[iColumn];
        return null;
    }
    public override int getColumnCount() {
        return this.NbCols;
    }
    public override int getKeyCount() {
        if (this.ObjList == null) return 0;
        // Integer division: 7 values with 3 columns gives 2 rows.
        return this.ObjList.Length / this.NbCols;
    }
    public override String getCell(String key, int iColumn) {
        if (this.ObjList == null || this.NbCols == 0 || key == null) return null;
        // Drops the one-character prefix. For key W2, column 1 and 3 columns, the cell index is 1
        // + 2*3 = 7.
        key = StringImpl.substring(key, 1, StringImpl.length(key));
        int ind;
        ind = Integer.parseInt(key);
        return this.ObjList[iColumn + ind * this.NbCols];
    }
    public void setColumnTitles(String[] lsttit) {
        this.TitleList = lsttit;
    }
    public override int getRowCount() {
        if (this.ObjList == null) return 0;
        return this.ObjList.Length / this.NbCols;
    }
    public void setColumnValues(String[] objl, int nbcol) {
        this.NbCols = nbcol;
        if (objl != null) {
            int len;
            len = objl.Length;
            // Copies the values, so later changes to the caller's array do not alter the table. A
            // null array leaves any earlier values in place while the column count still changes.
            this.ObjList = new String[len];
            int ii;
            for (ii = 0; ii < len; ii++)
                this.ObjList[ii] = objl[ii];
        }
    }
    public CATJadWorkplaceList()
        : base() {
        ObjList = null;
        NbCols = 0;
        TitleList = null;
    }
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227076)]
    public override Object MemberwiseClone() {
        ObjectImpl.clone((Object)this);
        return base.MemberwiseClone();
    }
    [JavaFlags(4227073)]
    public override String ToString() {
        return ObjectImpl.jloToString((Object)this);
    }
}

}
