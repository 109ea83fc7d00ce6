using System;

namespace com.quavanex.PPRNBbase.settings
{
    /// <summary>
    /// Interface with all constants settings
    /// </summary>

    public interface SettingsDef
    {
        /// <summary>
        /// Digits are grouped in threes, with at most three fraction digits, and '#' places print
        /// nothing for leading or trailing zeros. So 1234567.891 shows as "1,234,567.891", 2.0 as
        /// "2", and 0.5 as ".5" with no leading zero. Extra fraction digits are rounded away, so
        /// 1234.5678 shows as "1,234.568". Adding more "###" groups on the left changes nothing,
        /// because the last group size repeats for any number of digits.
        /// </summary>
        public static readonly String DEFAULT_NUMBER_FORMAT_PATTERN = "###,###,###,###,###.###";
        /// <summary>
        /// Definition of the "Query Setting" : Contain the widget used for each query type
        /// </summary>
        const String querySettings = 
			"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
			"<Queries>" +
				"<Query Tag=\"RemoteFile SimpleQuery\" XMLDlg=\"RemoteFileSimpleQuery\" />" +
				"<Query Tag=\"DeclarativeFile SimpleQuery\" XMLDlg=\"LORDELORDeclarativeFileSimpleQuery\" />" +
				"<Query Tag=\"ENOVIAvpm SimpleQuery\" XMLDlg=\"VPMSimpleQuery\" />" +
				"<Query Tag=\"ENOVIAvpm AdvancedQuery\" XMLDlg=\"VPMIntermediateQuery\" />" +
				"<Query Tag=\"ENOVIA_LCA SimpleQuery\" XMLDlg=\"EnoviaSimpleQuery\" />" +
				"<Query Tag=\"ENOVIA_LCA AdvancedQuery\" XMLDlg=\"EnoviaExtendedQuery\" />" +
				"<Query Tag=\"Favorites SimpleQuery\" XMLDlg=\"WorkspaceSimpleQuery\" />" +
			"</Queries>"; 

        /// <summary>
        /// Definition of the default "Query Result Setting" used at the beining
        /// </summary>
        public const int DEFAULT_QUERY_RESULT_ROWS	= 20;
        /// <summary>
        /// With DEFAULT_QUERY_RESULT_ROWS, a new result list starts at 20 rows by 5 columns.
        /// </summary>
        public const int DEFAULT_QUERY_RESULT_COLS	= 5;
        public const int DEFAULT_QUERY_RESULT_CHAR	= 40;

        /// <summary>
        /// Definition of the default date format used at the beining
        /// </summary>
        public const String DEFAULT_DATE_FORMAT_PATTERN = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// Definition of the default "3D Viewer Setting" used at the beining
        /// </summary>

		[Obsolete(null, false)]
        const String default3DViewerSettings =
			"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
			"<_3DViewerMT>" +
			"<MimeType value=\"PRODUCTROOTCLASS\"/><MimeType value=\"PART_LIST\"/>" +
			"<MimeType value=\"CATPART\"/>" +
			"<MimeType value=\"CATPRODUCT\"/>" +
			"<MimeType value=\"MODEL\"/>" +
			"<MimeType value=\"CGR\"/>" +
			"<MimeType value=\"MF1\"/>" +
			"<MimeType value=\"ASM\"/>" +
			"<MimeType value=\"PKG\"/>" +
			"<MimeType value=\"DRW\"/>" +
			"<MimeType value=\"VDA\"/>" +
			"<MimeType value=\"PRT\"/>" +
			"<MimeType value=\"X_T\"/>" +
			"<MimeType value=\"X_B\"/>" +
			"<MimeType value=\"PAR\"/>" +
			"<MimeType value=\"SLDASM\"/>" +
			"<MimeType value=\"SLDPRT\"/>" +
			"<MimeType value=\"IPT\"/>" +
			"<MimeType value=\"SAT\"/>" +
			"<MimeType value=\"VRML\"/>" +
			"<MimeType value=\"OBJ\"/>" +
			"<MimeType value=\"BYU\"/>" +
			"<MimeType value=\"SLP\"/>" +
			"<MimeType value=\"STL\"/>" +
			"<MimeType value=\"GBF\"/>" +
			"<MimeType value=\"GAF\"/>" +
			"<MimeType value=\"IGS\"/>" +
			"<MimeType value=\"PDB\"/>" +
			"</_3DViewerMT>";

        /// <summary>
        /// Definition of the default "2D Viewer Setting" used at the beining
        /// </summary>

		[Obsolete(null, false)]
        const String default2DViewerSettings =
			"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
			  "<2DViewerMT>" +
				  "<MimeType value=\"CATDRAWING\"/>" +
				  "<MimeType value=\"CGM\"/>" +
				  "<MimeType value=\"HPGL2\"/>" +
				  "<MimeType value=\"BMP\"/>" +
				  "<MimeType value=\"JPG\"/>" +
				  "<MimeType value=\"TIFF\"/>" +
				  "<MimeType value=\"MODEL\"/>" +
				  "<MimeType value=\"DXF\"/>" +
				  "<MimeType value=\"DWG\"/>" +
			   "</2DViewerMT>";

        /// <summary>
        /// Definition of the default "User Command Setting" used at the beining
        /// </summary>
        
        const String defaultOpenCommand =
			"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
			"<OpenCMDMT>" +
			"<MimeType value=\"PDF\"/>" +
			"<MimeType value=\"XLS\"/>" +
			"<MimeType value=\"DOC\"/>" +
			"<MimeType value=\"PPT\"/>" +
			"<MimeType value=\"HTML\"/>" +
			"<MimeType value=\"GIF\"/>" +
			"<MimeType value=\"TXT\"/>" +
			"</OpenCMDMT>";

    }
}
