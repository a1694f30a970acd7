using System.Linq;

namespace Mirovia.Fenvavel.Client.Common.DatabaseUtilities
{
    /// <summary>
    /// This is a subset of the SqlCeErrorDetails because it is hard to retrieve it from the
    /// exception object. It maps the native error numbers to the tokens that name them.
    /// </summary>
    public static partial class SqlCeErrorDetails
    {
        /// <summary>
        /// SQL Server CE error codes.
        ///
        ///  Sort order:
        ///  X - Execution Query Processor errors (25000 - 25499)
        ///  C - Compiler Query Processor errors (25500 - 25899)
        ///  E - Expression Query Processor errors (25900 - 26099)
        ///  R - Execution Query Processor transport layer errors (29500 - 29999)
        ///  M - Miscellaneous SQL Server CE errors (26100 - 99999)
        ///
        /// followed by the OLE DB provider errors and warnings.
        /// </summary>
        public enum SqlCeNativeErrorNumToToken : uint
        {
            /* Execution query processor errors */
            SSCE_M_NOCURRENTRECORD = 25001,
            /// <summary>
            /// Numbers in this block are not consecutive, and the gaps are numbers the table does
            /// not list. Casting an unlisted number to this enum still succeeds and just gives an
            /// unnamed value, so callers should check with Enum.IsDefined before relying on a name.
            /// </summary>
            SSCE_M_INVALIDBUFFERSIZE = 25002,
            SSCE_M_COLUMNLENGTHTOOBIG = 25003,
            SSCE_M_COLUMNNOTUPDATEABLE = 25004,
            SSCE_M_NULLINVALID = 25005,
            SSCE_M_INVALIDPARAMETER = 25008,
            SSCE_M_INVALIDPATH = 25009,
            SSCE_M_INVALIDFILENAME = 25010,
            SSCE_M_INVALIDDATABASE = 25011,
            SSCE_M_UPDATENOTPREPARED = 25012,
            SSCE_M_SYSCOLACCESSDENIED = 25014,
            SSCE_M_KEYDUPLICATE = 25016,
            SSCE_M_DATABASECORRUPTED = 25017,
            SSCE_M_WRITECONFLICT = 25018,
            SSCE_M_COMMITCONFLICT = 25020,
            SSCE_M_NULLKEYDISALLOWED = 25022,
            SSCE_M_INTEGRITYVIOLATION_MSTR = 25025,
            SSCE_M_INTEGRITYVIOLATION_SLV = 25026,
            SSCE_M_RECORDTOOBIG = 25027,
            SSCE_M_INVALIDPASSWORD = 25028,
            SSCE_M_RI_DUPLICATEKEY = 25030,
            SSCE_M_ILLEGALCOLLATINGSEQ = 25033,
            SSCE_M_FILELOCKVIOLATION = 25034,
            SSCE_M_FILESHAREVIOLATION = 25035,
            SSCE_M_DISKFULL = 25037,
            SSCE_M_TEMPDISKFULL = 25038,
            SSCE_M_FILEACCESSDENIED = 25039,
            SSCE_M_TOOMANYOPENFILES = 25044,
            SSCE_M_FILENOTFOUND = 25046,
            SSCE_M_READVERIFYERROR = 25047,
            SSCE_M_NOMOREFILEHANDLES = 25048,
            SSCE_M_DISKNOTREADY = 25049,
            SSCE_M_SHARINGBUFFEREXCEEDED = 25050,
            SSCE_M_DISKIO = 25051,
            SSCE_M_KEYNOTMADE = 25053,
            SSCE_M_TOOMANYKEYS = 25054,
            SSCE_M_COLUMNWIDTHNOTEVEN = 25056,
            SSCE_M_NOCURRENTINDEX = 25058,
            SSCE_M_ILLEGALINDEXCOLUMN = 25059,
            SSCE_M_REFERENCENOTFOUND = 25060,
            SSCE_M_ONLYONESPECIALCOLUMN = 25064,
            SSCE_M_TOOMANYINDEXES = 25065,
            SSCE_M_TOOMANYCOLUMNS = 25066,
            SSCE_M_TRANSTOODEEP = 25067,
            SSCE_M_DIFFNUMRELCOLUMNS = 25070,
            SSCE_M_PRIMARYKEYNULLCONFLICT = 25072,
            SSCE_M_TABLEMUSTHAVECOLUMNS = 25073,
            SSCE_M_DEFAULTEXPRTOOLONG = 25074,
            SSCE_M_DISALLOWIDENTITYNULL = 25075,
            SSCE_M_CONSTRAINTINUSE = 25077,
            SSCE_M_INDEXINUSE = 25078,
            SSCE_M_ENCRYPTEDDBMUSTHAVEPWD = 25079,
            SSCE_M_NOOSENCRYPTIONSUPPORT = 25080,
            SSCE_M_VIOLATEDAUTOINCRANGE = 25081,
            SSCE_M_CYCLEDETECTED = 25083,
            SSCE_M_RELCOLUMNSTYPEMISMATCH = 25084,
            SSCE_M_PKDUPLICATE = 25085,
            SSCE_M_INVALIDINCREMENT = 25086,
            SSCE_M_GENERATEGUIDFAILED = 25087,
            SSCE_M_LOCKTIMEOUT = 25090,
            SSCE_M_OUTOFLOCKS = 25091,
            SSCE_M_INVALIDTEMPPATH = 25092,
            SSCE_M_NOQUERYPROCESSOR = 25100,
            SSCE_M_OUTOFBUFFERPOOLSPACE = 25101,
            SSCE_M_INITPROPCONFLICT = 25102,
            SSCE_M_CANTLOADSQLSEDLL = 25103,
            SSCE_M_DATABASETOOBIG = 25104,
            SSCE_M_INVALIDSECURITYDESCRIPTOR = 25105,
            SSCE_M_TOOMANYCONSTRAINTS = 25106,
            SSCE_M_BADKEYTYPE = 25107,
            SSCE_M_OUTSTANDINGPREPARE = 25108,
            SSCE_M_PASSWORDTOOLONG = 25109,
            SSCE_M_SYSTEMNAME = 25110,
            SSCE_M_COMPRESSEDNOSTREAM = 25111,
            SSCE_M_COMPRESSEDNONLV = 25112,
            SSCE_M_CHANGECOMPRESSED = 25113,
            SSCE_M_FILEALREADYEXISTS = 25114,
            SSCE_M_WRONGPAGE = 25115,
            SSCE_M_SYSTABACCESSDENIED = 25116,
            SSCE_M_ALREADYOPENED = 25117,
            SSCE_M_CANTOPENSHAREDMEMORY = 25118,
            SSCE_M_CANTCHANGEKEYCOLUMN = 25119,
            SSCE_M_RODATABASEREQUIRESTEMPPATH = 25120,
            SSCE_M_FATALLOCKFAILURE = 25122,
            SSCE_M_LIBRARYLOADFAILURE = 25123,
            SSCE_M_INCONSISTENTLVVERSION = 25124,
            SSCE_M_INVALIDSTATSOPTIONS = 25125,
            SSCE_M_INVALIDPROVIDERTYPE = 25127,
            SSCE_M_INVALIDSHAREDMEMORYFORMAT = 25128,
            SSCE_M_PREFIXTOOLARGE = 25129,
            SSCE_M_UNINSTALLEDCOLLATINGSEQ = 25130,
            SSCE_M_CANTLOADSQLQPDLL = 25131,
            SSCE_M_NOTSUPPORTED = 25133,
            SSCE_M_READREQUIREDRECORDS = 25134,
            SSCE_M_IDENTITYINSERT_ON = 25135,
            SSCE_M_NO_IDENTITY = 25136,
            SSCE_M_INVALIDENCRYPTIONMODE = 25137,
            SSCE_M_DBUPGRADENEEDED = 25138,
            SSCE_M_INVALID3XDATABASE = 25139,
            SSCE_M_INVALIDSRCPASSWORD = 25140,
            SSCE_M_ILLEGALSRCCOLLATINGSEQ = 25141,
            /// <summary>
            /// The WRN tokens from 25200 sit inside the execution range but report warnings rather
            /// than failures. Code that treats every number from 25000 to 25499 as fatal would also
            /// catch these.
            /// </summary>
            SSCE_WRN_COLUMNNULL = 25200,
            SSCE_WRN_BUFFERTRUNCATED = 25201,
            SSCE_WRN_RI_RECORDSUPDATED = 25206,
            SSCE_WRN_RI_RECORDSDELETED = 25207,
            SSCE_WRN_DEFAULTALREADYPRESENT = 25210,

            /* Transport Layer Errors */
            SSCE_M_TRANSPORTREADWRONGSIZE = 29500,
            /// <summary>
            /// This transport block comes before the compiler block although its numbers (29500 and
            /// up) are higher. Member order in an enum does not affect lookup by value, so new
            /// entries can go in any block as long as the value is unique.
            /// </summary>
            SSCE_M_UNEXPECTEDSTATEWRITINGMESSAGE = 29501,
            SSCE_M_INVALIDCOLUMNNUMBER = 29502,
            SSCE_M_CANTFINDCOLUMNBYNAME = 29503,
            SSCE_M_NAMESBUFFERTOOSMALL = 29504,
            SSCE_M_UNEXPECTEDSTATEGETTINGCOLUMNS = 29506,
            SSCE_M_UNEXPECTEDSTATEGETCOLLENGTH = 29507,
            SSCE_M_UNEXPECTEDSTATEGETCOLDATA = 29508,
            SSCE_M_UNEXPECTEDSTATESETCOLUMN = 29509,
            SSCE_M_STREAMNOTEXHAUSTED = 29510,
            SSCE_M_GARBLEDMESSAGEFROMSERVER = 29511,

            /* Compiler Query Processor Errors */
            /* basic syntax errors */
            SSCE_M_QP_BADOPT = 25500,
            /// <summary>
            /// Compiler errors start at 25500, directly after the execution range that ends at
            /// 25499. A range test such as 25500 &lt;= n &lt;= 25899 therefore tells the two kinds
            /// apart.
            /// </summary>
            SSCE_M_QP_BADPARSE = 25501,
            SSCE_M_QP_SETLISTCOUNT = 25502,
            SSCE_M_QP_BAD_COLNAME = 25503,
            SSCE_M_QP_BADCNSTS = 25505,
            SSCE_M_QP_NOMEMORY = 25506,
            SSCE_M_QP_UNCLOSEDCOMMENT = 25507,
            SSCE_M_QP_TOKTOOLONG = 25508,
            SSCE_M_QP_ATOF_OVERFLOW = 25509,
            SSCE_M_QP_NUME_OUTOFRANGE = 25510,
            SSCE_M_QP_UNCLOSEDQUOTE = 25511,
            SSCE_M_QP_BADMONEY = 25512,
            SSCE_M_QP_IDENTWITHNULL = 25513,
            SSCE_M_QP_NAME_EMPTY = 25514,
            SSCE_M_QP_NO_SCALAR_IN_SELECT = 25515,
            SSCE_M_QP_NO_AGG_IN_AGG = 25516,
            SSCE_M_QP_NO_SCALAR_IN_HAVING = 25517,
            SSCE_M_QP_NO_SCALAR_IN_AGGRORDERBY = 25518,
            SSCE_M_QP_NO_AGG_IN_GROUPBY = 25519,
            SSCE_M_QP_NO_AGG_IN_ORDERBY = 25520,
            SSCE_M_QP_NO_DUPEXPR_IN_ORDERBY = 25521,
            SSCE_M_QP_DUP_TABLE_ALIAS = 25522,
            SSCE_M_QP_DUP_COLUMN_ALIAS = 25523,
            SSCE_M_QP_HAVING_WITHOUT_GROUPBY = 25524,
            SSCE_M_QP_NO_AGG_IN_WHERE = 25525,
            SSCE_M_QP_DUP_CNST = 25526,
            SSCE_M_QP_AMBIGUOUS_FUNC = 25527,
            SSCE_M_QP_SETLIST_DUPCOLNAME = 25530,
            SSCE_M_QP_AMBIGUOUS_COLNAME = 25531,
            SSCE_M_QP_BAD_FLOAT_PRECISION = 25532,
            SSCE_M_QP_LONGIDNAME = 25533,
            SSCE_M_QP_LOB_IN_ORDERBY = 25534,
            SSCE_M_QP_INVALIDMETA_FOR_LOB = 25536,
            SSCE_M_QP_SUBQUERY_COLUMN_MISMATCH = 25537,
            SSCE_M_QP_ENCRYPTION_NO_DBPASSWORD = 25538,
            SSCE_M_QP_BADLIKEESCCHAR = 25539,
            SSCE_M_QP_BADDATEOPTION = 25540,
            SSCE_M_QP_INVALID_IDENTIFIER = 25541,
            SSCE_M_QP_READONLYINSERT = 25542,
            SSCE_M_QP_READONLYUPDATE = 25543,
            SSCE_M_QP_READONLYDELETE = 25544,
            SSCE_M_QP_NOINSERTCOLUMNS = 25545,
            SSCE_M_QP_MODIFYPROTECTEDCOL = 25546,
            SSCE_M_QP_SCALARORDERBYNOTSUPPORTED = 25547,
            SSCE_M_QP_LOB_IN_DISTINCT = 25548,
            SSCE_M_QP_LOB_IN_GROUPBY = 25549,
            SSCE_M_QP_MULTI_IDENTITY_COLUMNS = 25550,
            SSCE_M_QP_BAD_IDENTITY_TYPE = 25551,
            SSCE_M_QP_GROUPBY_MUST_REFERENCE_COLS = 25552,
            SSCE_M_QP_CASCADEONSELFREFFK = 25553,
            SSCE_M_QP_NODEFAULTONIDENTITYCOL = 25554,
            SSCE_M_QP_SUBQUERY_NOLOBCOLUMNS = 25555,
            SSCE_M_QP_INVALID_CHARACTER_IN_IDENTIFIER = 25556,
            SSCE_M_UNIONCOLUMNCOUNT = 25557,
            SSCE_M_DIFFERENTCOLUMNCOUNT = 25558,
            SSCE_M_INVALID_INDEX_HINT_ORDINAL = 25559,
            SSCE_M_INVALID_INDEX_HINT_NAME = 25560,
            SSCE_M_INVALID_QUERY_HINT_OPTION = 25561,
            SSCE_M_QP_INVALIDPERCENTSPEC = 25562,
            SSCE_M_QP_STATS_ALREADY_EXIST = 25563,
            SSCE_M_QP_STATS_NOT_EXIST = 25565,
            SSCE_M_QP_STATS_TABLE_TOO_SMALL = 25567,
            SSCE_M_QP_INVALID_STATS_OPTION = 25568,
            SSCE_M_QP_INVALID_SET_OPTION = 25569,
            SSCE_M_QP_ORDERBY_NOT_IN_SELECT_DISTICT = 25571,
            SSCE_M_QP_MULTIPLE_SETSHOWPLAN_IN_BATCH = 25572,
            SSCE_M_QP_MISMATCHEDPARAMETERTYPE = 25573,
            SSCE_M_QP_DUPLICATEPARAMETERNAME = 25574,
            SSCE_M_QP_ONLY_IN_FROM = 25575,
            SSCE_M_QP_BAD_LOCK_HINT = 25576,
            SSCE_M_QP_ONLY_IN_SELECT = 25577,
            SSCE_M_QP_CONFL_LOCKING = 25578,
            SSCE_M_QP_BAD_SET_STMT = 25579,
            SSCE_M_QP_INVALID_SEEDINCREMENT_VALUE = 25580,
            SSCE_M_QP_ALTERTABLE_NONULL = 25582,
            SSCE_M_QP_COLUMNINUSE = 25584,
            /// <summary>
            /// The inline notes name a different token as preferred, but this enum does not define
            /// those names. Only the names written here can be looked up.
            /// </summary>
            SSCE_M_QP_QUERY_NOT_KEYSET_NO_TABLE = 25585, /* NONKEY_NO_TABLE is preferred */
            SSCE_M_QP_QUERY_NOT_UPDATABLE_DISTINCT = 25586, /* NONUPDATABLE_DISTINCT is preferred */
            SSCE_M_QP_CURSOR_NOT_UPDATABLE = 25587,
            SSCE_M_QP_COLUMN_NOT_UPDATABLE = 25588,
            SSCE_M_QP_INVALID_LONG_VALUE_COLUMN = 25589,
            SSCE_M_QP_INVALID_CURSOR_OPTIONS = 25590,
            SSCE_M_QP_INVALID_LONG_VALUE_OBJECT_ID = 25591,
            SSCE_M_QP_INVALID_SETCOLUMN = 25592,
            SSCE_M_QP_BOOKMARK_NOT_SUPPORTED = 25593,
            SSCE_M_QP_ALTERCOLUMN_LOB_INVALID = 25594,
            SSCE_M_QP_QUERY_NOT_KEYSET_DISTINCT = 25595,
            SSCE_M_QP_QUERY_NOT_KEYSET_GROUPBY = 25596,
            /// <summary>
            /// The value stays the same whatever the note says. Renaming the member would break any
            /// code that compares by name while still matching by number.
            /// </summary>
            SSCE_M_QP_QUERY_NOT_KEYSET_OUTER_JOIN = 25597, /* NONKEY in 2.0 */
            SSCE_M_QP_QUERY_NOT_KEYSET_UNION = 25599, /* NONKEY in 2.0 */
            SSCE_M_QP_QUERY_NOT_UPDATABLE_GROUPBY = 25600,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_OUTER_JOIN = 25601,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_SORT = 25602,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_UNION = 25603,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_NON_STANDARD_JOIN = 25604,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_JOIN_GRAPH_CYCLE = 25605,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_11_KEY_ORDER = 25606,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_MM = 25607,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_NON_UPDATABLE_RELATIONSHIP = 25608,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_DISCONNECTED_JOIN_GRAPH = 25609,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_SELF_JOIN = 25610,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_NOT_SAME_COLUMNS = 25611,
            SSCE_M_QP_QUERY_NOT_UPDATABLE_NO_UPDATABLE_COLUMN = 25612,
            SSCE_M_QP_FTOA_OVERFLOW = 25613,
            SSCE_M_QP_MISSINGPROCEDUREPARAMETER = 25614,
            SSCE_M_QP_SCHEMAHASCHANGED = 25615,
            SSCE_M_QP_STATS_NOT_SUPPORTED = 25616,
            SSCE_M_QP_INVALID_INDEX_OPTION = 25617,
            SSCE_M_QP_INVALID_STORED_PROC_NAME = 25618,
            SSCE_M_QP_FULLSCAN_REQUIRED = 25619,
            SSCE_M_QP_NAMED_CONSTRAINT_NOT_SUPPORTED = 25620,
            SSCE_M_QP_INVALIDPROCEDUREARGS = 25621,
            SSCE_M_QP_INVALIDTABLENAME = 25622,
            SSCE_M_QP_INVALID_GLOBAL_VARIABLE_NAME = 25623,
            SSCE_M_QP_INVALID_CREATE_DATABASE_OPTION = 25624,
            SSCE_M_QP_NODEFAULTONROWVERCOL = 25625,
            SSCE_M_QP_ALTERCOLUMN_SRC_TIMESTAMP_INVALID = 25626,
            SSCE_M_QP_NO_ORDERBY_WITHOUT_TOP_IN_SUBQUERY = 25628,
            SSCE_M_QP_INVALID_TOP_VALUE = 25629,
            SSCE_M_QP_INVALID_TOP_EXPRESSION = 25630,
            SSCE_M_QP_NOCOL_ALIAS_IN_SUBQUERY = 25632,
            SSCE_M_QP_MULTIPLE_COL_SPEC = 25633,
            SSCE_M_QP_CORRELATED_AGGR_IN_APPLY = 25634,
            SSCE_M_QP_ALTERCOLUMN_TGT_TIMESTAMP_INVALID = 25635,
            SSCE_M_QP_CONSTEXPR_IN_GROUP_BY = 25636,
            /* The expression compile errors */
            SSCE_M_QP_BADEXPR = 25900,
            /// <summary>
            /// Expression errors occupy 25900 to 26099. There is a numeric gap between the last
            /// compiler value, 25636, and this block.
            /// </summary>
            SSCE_M_QP_OVFLO = 25901,
            SSCE_M_QP_EXPRTYPECHECK = 25902,
            SSCE_M_QP_DATEPART = 25903,
            SSCE_M_QP_DATEABORT = 25904,
            SSCE_M_QP_SYNTAX = 25905,
            SSCE_M_QP_CONVSYNTAX = 25906,
            SSCE_M_QP_MONEYOVERFLOW = 25907,
            SSCE_M_QP_NOCOLUMNREFINDEFAULT = 25909,
            SSCE_M_QP_NOAGGRINDEFAULT = 25910,
            SSCE_M_QP_NOAGGRONLOB = 25911,
            SSCE_M_QP_NOCONVDUETOTRUNC = 25912,
            SSCE_M_QP_ARITHOPNOTSUPPORTED = 25913,
            SSCE_M_QP_NOMODULOSUPPORT = 25914,
            SSCE_M_QP_SUBQUERYINVALIDOP = 25916,
            SSCE_M_QP_NOBITOPSUPPORT = 25917,
            SSCE_M_QP_BADARITHTYPE = 25918,
            SSCE_M_QP_TRUNCATION = 25920,
            SSCE_M_QP_INVALIDFUNCTIONNAME = 25921,
            SSCE_M_QP_INVALIDFUNCTIONARGS = 25922,
            SSCE_M_QP_NOSUPPORTFORLOB = 25923,
            SSCE_M_QP_BINDTSYNTAX = 25924,
            SSCE_M_QP_NUMDTSYNTAX = 25925,
            SSCE_M_QP_MONDTSYNTAX = 25926,
            SSCE_M_QP_BIGINTDTSYNTAX = 25927,
            SSCE_M_QP_TOOMANYARGS = 25928,
            SSCE_M_QP_UMINUSNUMONLY = 25929,
            SSCE_M_QP_PRECISIONMISMATCH = 25930,
            SSCE_M_QP_SCALEMISMATCH = 25931,
            SSCE_M_QP_NOIMPLICITCONVALLOWED = 25932,
            SSCE_M_QP_DATETIMEOVFLO = 25933,
            /// <summary>
            /// Division by zero inside a SQL expression arrives as this native number, not as a
            /// .NET DivideByZeroException.
            /// </summary>
            SSCE_M_QP_DIVBYZERO = 25935,
            SSCE_M_QP_NOTIMEPARTSPECIFIED = 25937,
            SSCE_M_QP_INVALIDHOURTIMEPARTSPECIFIED = 25938,
            SSCE_M_QP_INVALIDMINUTETIMEPARTSPECIFIED = 25939,
            SSCE_M_QP_INVALIDSECONDIMEPARTSPECIFIED = 25940,
            SSCE_M_QP_INVALIDMSEDCONDIMEPARTSPECIFIED = 25941,
            SSCE_M_QP_SYNTAXERRORINDATETIMESTRING = 25942,
            SSCE_M_QP_FORMATERRORINDATETIMESTRING = 25943,
            SSCE_M_QP_INVALIDORDERINDATETIMESTRING = 25944,
            SSCE_M_QP_INVALID_ESCAPE_SEQUENCE = 25945,
            SSCE_M_QP_INVALIDFUNCTIONARGNUM = 25946,
            SSCE_M_QP_INVALIDCONVERSION = 25947,
            SSCE_M_QP_INVALIDFUNCTIONARGVALUE = 25948,
            SSCE_M_QP_INCOMPATIBLE_TYPES = 25949,
            SSCE_M_QP_MISSINGPARAMETER = 25950,
            SSCE_M_QP_PARAMETERNOTALLOWED = 25951,
            SSCE_M_QP_SIGNMISMATCH = 25953,
            SSCE_M_QP_CANNOTALTERCOLUMNWITHDEFAULT = 25954,
            SSCE_M_QP_BAD_BOOL_OP_TYPE = 25955,
            SSCE_M_QP_MISSINGPARAMETERTYPE = 25956,
            SSCE_M_QP_LOB_IN_UNION_DISTINCT = 25957,
            /* Miscellaneious CE Server errors */
            SSCE_M_QP_BADTABLE = 26100,
            /// <summary>
            /// The miscellaneous range begins at 26100, but only a few values are listed and the
            /// next one jumps to 26302. Numbers in between resolve to no name.
            /// </summary>
            SSCE_M_QP_BADTYPE = 26302,
            SSCE_M_QP_INTERNAL = 26303,
            SSCE_M_QP_BADADTMETAINFO = 26305,
            SSCE_M_QP_COERSIONERROR = 26306,
            SSCE_M_QP_BADQUERY = 26307,

            // Below is derived from another enum called SQLOLEDBErrors:
            //
            /******************************
            ** The Definition Schema Errors
            */
            // mapping DB_E_BADACCESSORHANDLE:
            DB_E_BADACCESSORHANDLE = 0x80040E00,    // the accessor handle provided was invalid
            // mapping DB_E_ROWLIMITEXCEEDED:
            DB_E_ROWLIMITEXCEEDED = 0x80040E01,    // fewer rows were returned than specified by c ..
            // mapping DB_E_READONLYACCESSOR:
            DB_E_READONLYACCESSOR = 0x80040E02,    // accessor can just be used for reading but the ..
            // mapping DB_E_SCHEMAVIOLATION:
            DB_E_SCHEMAVIOLATION = 0x80040E03,    // a value violated the schema
            // mapping DB_E_BADROWHANDLE:
            DB_E_BADROWHANDLE = 0x80040E04,    // the row handle provided was invalid
            // mapping DB_E_OBJECTOPEN:
            DB_E_OBJECTOPEN = 0x80040E05,    // the object could not be opened for exclusive a ..
            // mapping DB_E_BADCHAPTER:
            DB_E_BADCHAPTER = 0x80040E06,    // the chapter handle is invalid.
            // mapping DB_E_CANTCONVERTVALUE:
            DB_E_CANTCONVERTVALUE = 0x80040E07,    // the value could not be converted
            // mapping DB_E_BADBINDINFO:
            DB_E_BADBINDINFO = 0x80040E08,    // invalid binding information
            // mapping DB_SEC_E_PERMISSIONDENIED:
            DB_SEC_E_PERMISSIONDENIED = 0x80040E09,    // the URL was valid but the user does not have ..
            // mapping DB_E_NOTAREFERENCECOLUMN:
            DB_E_NOTAREFERENCECOLUMN = 0x80040E0A,    // the binding does not represent a column that ..
            // mapping DB_E_LIMITREJECTED:
            DB_E_LIMITREJECTED = 0x80040E0B,    // the query rejected the limit specified by the ..
            // mapping DB_E_NOCOMMAND:
            DB_E_NOCOMMAND = 0x80040E0C,    // no command has been executed on the data sour ..
            // mapping DB_E_COSTLIMIT:
            DB_E_COSTLIMIT = 0x80040E0D,    // the query could not be executed within the cos ..
            // mapping DB_E_BADBOOKMARK:
            DB_E_BADBOOKMARK = 0x80040E0E,    // the bookmark was invalid
            // mapping DB_E_BADLOCKMODE:
            DB_E_BADLOCKMODE = 0x80040E0F,    // invalid lockmode specified on IOpenRowset::Op ..
            // mapping DB_E_PARAMNOTOPTIONAL:
            DB_E_PARAMNOTOPTIONAL = 0x80040E10,    // an optional argument was ommitted that the pro ..
            // mapping DB_E_BADCOLUMNID:
            DB_E_BADCOLUMNID = 0x80040E11,    // the column ID provided was invalid.
            // mapping DB_E_BADRATIO:
            DB_E_BADRATIO = 0x80040E12,    // the numerator is larger than the denominator
            // mapping DB_E_BADVALUES:
            DB_E_BADVALUES = 0x80040E13,    // the values of propid or dwlimitkind are invalid
            // mapping DB_E_ERRORSINCOMMAND:
            DB_E_ERRORSINCOMMAND = 0x80040E14,    // the command contained one or more errors
            // mapping DB_E_CANTCANCEL:
            DB_E_CANTCANCEL = 0x80040E15,    // the commands execution cannot be cancelled.
            // mapping DB_E_DIALECTNOTSUPPORTED:
            DB_E_DIALECTNOTSUPPORTED = 0x80040E16,    // specified dialect is not supported by the datas ..
            // mapping DB_E_DUPLICATEDATASOURCE:
            DB_E_DUPLICATEDATASOURCE = 0x80040E17,    // the existing datasource object cannot support ..
            // mapping DB_E_CANNOTRESTART:
            DB_E_CANNOTRESTART = 0x80040E18,    // rowset cannot be restarted
            // mapping DB_E_NOTFOUND:
            DB_E_NOTFOUND = 0x80040E19,    // requested object was not found
            // mapping DB_E_NEWLYINSERTED:
            DB_E_NEWLYINSERTED = 0x80040E1B,    // cant return a bookmark for a newly inserted d ..
            // mapping DB_E_CANNOTFREE:
            DB_E_CANNOTFREE = 0x80040E1A,    // memory owned by the consumer cant be freed
            // mapping DB_E_GOALREJECTED:
            DB_E_GOALREJECTED = 0x80040E1C,    // specified goal could not be met
            // mapping DB_E_UNSUPPORTEDCONVERSION:
            DB_E_UNSUPPORTEDCONVERSION = 0x80040E1D,    // conversion is not supported
            // mapping DB_E_BADSTARTPOSITION:
            DB_E_BADSTARTPOSITION = 0x80040E1E,    // the value of the starting position was not val ..
            // mapping DB_E_NOTREENTRANT:
            DB_E_NOTREENTRANT = 0x80040E20,    // an operation was attempted on a provider that ..
            // mapping DB_E_ERRORSOCCURRED:
            DB_E_ERRORSOCCURRED = 0x80040E21,    // errors were detected during execution.
            // mapping DB_E_NOAGGREGATION:
            DB_E_NOAGGREGATION = 0x80040E22,    // the IUnknown interface will only be used in tr ..
            // mapping DB_E_DELETEDROW:
            DB_E_DELETEDROW = 0x80040E23,    // the row was deleted prior to the rowset positio ..
            // mapping DB_E_CANTFETCHBACKWARDS:
            DB_E_CANTFETCHBACKWARDS = 0x80040E24,    // cannot fetch backwards without a keyset cursor
            // mapping DB_E_ROWSNOTRELEASED:
            DB_E_ROWSNOTRELEASED = 0x80040E25,    // all pending rows must be released before proc ..
            // mapping DB_E_BADSTORAGEFLAG:
            DB_E_BADSTORAGEFLAG = 0x80040E26,    // a specified storage flag was invalid.
            // mapping DB_E_BADCOMPAREOP:
            DB_E_BADCOMPAREOP = 0x80040E27,    // a rowset cannot be opened on the object while ..
            // mapping DB_E_BADSTATUSVALUE:
            DB_E_BADSTATUSVALUE = 0x80040E28,    // invalid status value in setdatastatus
            // mapping DB_E_CANTSCROLLBACKWARDS:
            DB_E_CANTSCROLLBACKWARDS = 0x80040E29,    // cannot scroll backwards offset backwards argum ..
            // mapping DB_E_BADREGIONHANDLE:
            DB_E_BADREGIONHANDLE = 0x80040E2A,    // the region handle is invalid.
            // mapping DB_E_NONCONTIGUOUSRANGE:
            DB_E_NONCONTIGUOUSRANGE = 0x80040E2B,    // the specified regions are not part of a single ..
            // mapping DB_E_INVALIDTRANSITION:
            DB_E_INVALIDTRANSITION = 0x80040E2C,    // invalid row state transition.
            // mapping DB_E_NOTASUBREGION:
            DB_E_NOTASUBREGION = 0x80040E2D,    // the specified region are is not a subregion.
            // mapping DB_E_MULTIPLESTATEMENTS:
            DB_E_MULTIPLESTATEMENTS = 0x80040E2E,    // creation of separate accessors for each statem ..
            // mapping DB_E_INTEGRITYVIOLATION:
            DB_E_INTEGRITYVIOLATION = 0x80040E2F,    // a value violated the integrity constraints for ..
            // mapping DB_E_BADTYPENAME:
            DB_E_BADTYPENAME = 0x80040E30,    // the DBTYPE type name passed with the DBPARAMB ..
            // mapping DB_E_ABORTLIMITREACHED:
            DB_E_ABORTLIMITREACHED = 0x80040E31,    // execution aborted because a resource limit was ..
            // mapping DB_E_ROWSETINCOMMAND:
            DB_E_ROWSETINCOMMAND = 0x80040E32,    // the command can't be executed because there a ..
            // mapping DB_E_CANTTRANSLATE:
            DB_E_CANTTRANSLATE = 0x80040E33,    // the tree could not be transformed to a text com ..
            // mapping DB_E_DUPLICATEINDEXID:
            DB_E_DUPLICATEINDEXID = 0x80040E34,    // an index with the same propid, propgroupid, and ..
            // mapping DB_E_NOINDEX:
            DB_E_NOINDEX = 0x80040E35,    // the index ID does not specify an index that exists.
            // mapping DB_E_INDEXINUSE:
            DB_E_INDEXINUSE = 0x80040E36,    // the index can't be created because one with the ..
            // mapping DB_E_NOTABLE:
            DB_E_NOTABLE = 0x80040E37,    // there is no table with the specified table ID, ..
            // mapping DB_E_CONCURRENCYVIOLATION:
            DB_E_CONCURRENCYVIOLATION = 0x80040E38,    // the rowset was using optimistic concurrency and ..
            // mapping DB_E_BADCOPY:
            DB_E_BADCOPY = 0x80040E39,    // errors were detected during the copy
            // mapping DB_E_BADPRECISION:
            DB_E_BADPRECISION = 0x80040E3A,    // a precision specified was invalid
            // mapping DB_E_BADSCALE:
            DB_E_BADSCALE = 0x80040E3B,    // a scale specified was invalid
            // mapping DB_E_BADTABLEID:
            DB_E_BADTABLEID = 0x80040E3C,    // a table id specified was invalid
            // mapping DB_E_BADTYPE:
            DB_E_BADTYPE = 0x80040E3D,    // a type was invalid, or specified an unsupporte ..
            // mapping DB_E_DUPLICATECOLUMNID:
            DB_E_DUPLICATECOLUMNID = 0x80040E3E,    // a column ID was not unique within the table.
            // mapping DB_E_DUPLICATETABLEID:
            DB_E_DUPLICATETABLEID = 0x80040E3F,    // the table id is not unique.
            // mapping DB_E_TABLEINUSE:
            DB_E_TABLEINUSE = 0x80040E40,    // the table cant be dropped because it's being used.
            // mapping DB_E_NOLOCALE:
            DB_E_NOLOCALE = 0x80040E41,    // a locale ID wasn't supplied and no default lo ..
            // mapping DB_E_BADRECORDNUM:
            DB_E_BADRECORDNUM = 0x80040E42,    // the record number was invalid.
            // mapping DB_E_BOOKMARKSKIPPED:
            DB_E_BOOKMARKSKIPPED = 0x80040E43,    // skipped a deleted bookmark or a bookmark to a ..
            // mapping DB_E_BADPROPERTYVALUE:
            DB_E_BADPROPERTYVALUE = 0x80040E44,    // a specified property value was invalid.
            // mapping DB_E_INVALID:
            DB_E_INVALID = 0x80040E45,    // the data source object is no longer valid
            // mapping DB_E_BADACCESSORFLAGS:
            DB_E_BADACCESSORFLAGS = 0x80040E46,    // a specified accessor flag was invalid.
            // mapping DB_E_BADSTORAGEFLAGS:
            DB_E_BADSTORAGEFLAGS = 0x80040E47,    // a specified storage flag was invalid
            // mapping DB_E_BYREFACCESSORNOTSUPPORTED:
            DB_E_BYREFACCESSORNOTSUPPORTED = 0x80040E48,    // no support for by-ref bindings
            // mapping DB_E_NULLACCESSORNOTSUPPORTED:
            DB_E_NULLACCESSORNOTSUPPORTED = 0x80040E49,    // no support for NULL accessors

            // mapping DB_E_NOTPREPARED:
            DB_E_NOTPREPARED = 0x80040E4A,    // command is not prepared and no support for ex ..
            // 	mapping DB_E_BADACCESSORTYPE:
            DB_E_BADACCESSORTYPE = 0x80040E4B,    // Accessor is not a PARAMETER accessor as r ..

            // 	mapping DB_E_WRITEONLYACCESSOR:
            DB_E_WRITEONLYACCESSOR = 0x80040E4C,    // an accessor on a command with EXECUTE ..

            // 	mapping DB_SEC_E_AUTH_FAILED:
            DB_SEC_E_AUTH_FAILED = 0x80040E4D,    // the user was not authenticated

            // 	mapping DB_E_CANCELED
            DB_E_CANCELED = 0x80040E4E,		// canceled

            // 	mapping DB_E_CHAPTERNOTRELEASED:
            DB_E_CHAPTERNOTRELEASED = 0x80040E4F, // returned by sequential providers. Operations w ..

            // 	mapping DB_E_BADSOURCEHANDLE:
            DB_E_BADSOURCEHANDLE = 0x80040E50, // invalid source handle

            // 	mapping DB_E_PARAMUNAVAILABLE:
            DB_E_PARAMUNAVAILABLE = 0x80040E51, // The provider cannot derive parameter information

            // 	mapping DB_E_ALREADYINITIALIZED:
            DB_E_ALREADYINITIALIZED = 0x80040E52, // The data source object is already initialized

            // 	mapping DB_E_NOTSUPPORTED:
            DB_E_NOTSUPPORTED = 0x80040E53, // Method is not supported by this provider

            // 	mapping DB_E_MAXPENDCHANGESEXCEEDED:
            DB_E_MAXPENDCHANGESEXCEEDED = 0x80040E54, // Updates to pending changes where lost because ..

            // 	mapping DB_E_BADORDINAL:
            DB_E_BADORDINAL = 0x80040E55, // Ordinal out of range

            // 	mapping DB_E_PENDINGCHANGES:
            DB_E_PENDINGCHANGES = 0x80040E56, // Updates to pending changes are still pending

            // 	mapping DB_E_DATAOVERFLOW:
            DB_E_DATAOVERFLOW = 0x80040E57, // The add resulted in an overflow and lost precision ..

            // 	mapping DB_E_BADHRESULT:
            DB_E_BADHRESULT = 0x80040E58,

            // 	mapping DB_E_BADLOOKUPID:
            DB_E_BADLOOKUPID = 0x80040E59,

            // 	mapping DB_E_BADDYNAMICERRORID:
            DB_E_BADDYNAMICERRORID = 0x80040E5A,

            // 	mapping DB_E_PENDINGINSERT:
            DB_E_PENDINGINSERT = 0x80040E5B, // cannot proceed without resolving a newly inserte ..

            // 	mapping DB_E_BADCONVERTFLAG:
            DB_E_BADCONVERTFLAG = 0x80040E5C,

            // 	mapping DB_E_BADPARAMETERNAME:
            DB_E_BADPARAMETERNAME = 0x80040E5D, // no name was provided for a function's named arg ..

            // 	mapping DB_E_MULTIPLESTORAGE:
            DB_E_MULTIPLESTORAGE = 0x80040E5E, // same storage object was returned for two or mo ..

            // 	mapping DB_E_CANTFILTER:
            DB_E_CANTFILTER = 0x80040E5F, // The Rowset does not have the ability to filter ..

            // 	mapping DB_E_CANTORDER:
            DB_E_CANTORDER = 0x80040E60, // The rowset does not not have the ability to order ..

            // 	mapping DB_E_NOCOLUMN
            DB_E_NOCOLUMN = 0x80040E65, // Column doesn't exist

            // 	mapping DB_E_COMMANDNOTPERSISTED:
            DB_E_COMMANDNOTPERSISTED = 0x80040E67,

            // 	mapping DB_E_DUPLICATEID:
            DB_E_DUPLICATEID = 0x80040E68,

            // 	mapping DB_E_OBJECTCREATIONLIMITREACHED:
            DB_E_OBJECTCREATIONLIMITREACHED = 0x80040E69,

            // 	mapping DB_E_BADINDEXID:
            DB_E_BADINDEXID = 0x80040E72,

            // 	mapping DB_E_BADINITSTRING:
            DB_E_BADINITSTRING = 0x80040E73,

            // 	mapping DB_E_NOPROVIDERSREGISTERED:
            DB_E_NOPROVIDERSREGISTERED = 0x80040E74,

            // 	mapping DB_E_MISMATCHEDPROVIDER:
            DB_E_MISMATCHEDPROVIDER = 0x80040E75,

            // 	mapping DB_E_BADCOMMANDID:
            DB_E_BADCOMMANDID = 0x80040E76,

            // Error code from SEC_E_s
            SEC_E_BADTRUSTEEID = 0x80040E6A,	// one or more trustees are invalid
            /// <summary>
            /// The SEC_E values, 0x80040E6A to 0x80040E71, fall numerically between
            /// DB_E_OBJECTCREATIONLIMITREACHED (0x80040E69) and DB_E_BADINDEXID (0x80040E72).
            /// Because they are listed out of place, scanning the list in source order does not
            /// give ascending numbers.
            /// </summary>
            SEC_E_NOTRUSTEEID = 0x80040E6B,	// no trustee was supplied
            SEC_E_NOMEMBERSHIPSUPPORT = 0x80040E6C,	// membership is not supported
            SEC_E_INVALIDOBJECT = 0x80040E6D,	// the protected object is invalid
            SEC_E_NOOWNER = 0x80040E6E,	// no owner was supplied
            SEC_E_INVALIDACCESSENTRYLIST = 0x80040E6F,	// the access info list is invalid
            SEC_E_INVALIDOWNER = 0x80040E70,	// invalid owner
            SEC_E_INVALIDACCESSENTRY = 0x80040E71,	// invalid access entry

            // 	mapping DB_E_BADCONSTRAINTTYPE:
            DB_E_BADCONSTRAINTTYPE = 0x80040E77,

            // 	mapping DB_E_BADCONSTRAINTFORM:
            DB_E_BADCONSTRAINTFORM = 0x80040E78,

            // 	mapping DB_E_BADDEFERRABILITY:
            DB_E_BADDEFERRABILITY = 0x80040E79,

            // 	mapping DB_E_BADMATCHTYPE:
            DB_E_BADMATCHTYPE = 0x80040E80,

            // 	mapping DB_E_BADUPDATEDELETERULE:
            DB_E_BADUPDATEDELETERULE = 0x80040E8A,

            // 	mapping DB_E_BADCONSTRAINTID:
            DB_E_BADCONSTRAINTID = 0x80040E8B,

            // 	mapping DB_E_BADCOMMANDFLAGS
            DB_E_BADCOMMANDFLAGS = 0x80040E8C,

            // Error message from AIL (Anchor Interface Library)

            // 	mapping DB_E_OBJECTMISMATCH:
            DB_E_OBJECTMISMATCH = 0x80040E8D,

            // 	mapping DB_E_NOSOURCEOBJECT
            DB_E_NOSOURCEOBJECT = 0x80040E91,

            // 	mapping DB_E_RESOURCELOCKED:
            DB_E_RESOURCELOCKED = 0x80040E92,

            // 	mapping DB_E_NOTCOLLECTION:
            DB_E_NOTCOLLECTION = 0x80040E93,

            // 	mapping DB_E_READONLY:
            DB_E_READONLY = 0x80040E94,

            // 	mapping DB_E_TIMEOUT:
            DB_E_TIMEOUT = 0x80040E97,

            // 	mapping DB_E_RESOURCEEXISTS:
            DB_E_RESOURCEEXISTS = 0x80040E98,

            // 	mapping DB_E_RESOURCEOUTOFSCOPE:
            DB_E_RESOURCEOUTOFSCOPE = 0x80040E8E,

            // 	mapping DB_E_DROPRESTRICTED:
            DB_E_DROPRESTRICTED = 0x80040E90,

            // 	mapping DB_E_DUPLICATECONSTRAINTID:
            DB_E_DUPLICATECONSTRAINTID = 0x80040E99,

            /************************
            ** The warnings
            */
            // mapping DB_S_ROWLIMITEXCEEDED:
            DB_S_ROWLIMITEXCEEDED = 0x00040EC0,    // more rows are available than requested

            // mapping DB_S_COLUMNTYPEMISMATCH:
            DB_S_COLUMNTYPEMISMATCH = 0x00040EC1,    // some of the bind information was invalid, an ..

            // mapping DB_S_TYPEINFOOVERRIDDEN:
            DB_S_TYPEINFOOVERRIDDEN = 0x00040EC2,    // some of the bind information conflicted and w ..

            // mapping DB_S_BOOKMARKSKIPPED:
            DB_S_BOOKMARKSKIPPED = 0x00040EC3,

            // 	mapping DB_S_NONEXTROWSET
            DB_S_NONEXTROWSET = 0x00040EC5,

            // 	mapping DB_S_ENDOFROWSET:
            DB_S_ENDOFROWSET = 0x00040EC6, // Fetching backwards reached the start of the ro ..

            // 	mapping DB_S_COMMANDREEXECUTED
            DB_S_COMMANDREEXECUTED = 0x00040EC7, // This result was from a previous execution ..

            // 	mapping DB_S_BUFFERFULL
            DB_S_BUFFERFULL = 0x00040EC8, // Rowset's temporary buffer is full

            // 	mapping DB_S_NORESULT
            DB_S_NORESULT = 0x00040EC9, // No more results from a query

            // 	mapping DB_S_GOALCHANGED
            DB_S_GOALCHANGED = 0x00040ECB,

            // 	mapping DB_S_UNWANTEDOPERATION
            DB_S_UNWANTEDOPERATION = 0x00040ECC,

            // 	mapping DB_S_DIALECTIGNORED
            DB_S_DIALECTIGNORED = 0x00040ECD,

            // 	mapping DB_S_UNWANTEDPHASE
            DB_S_UNWANTEDPHASE = 0x00040ECE,

            // 	mapping DB_S_UNWANTEDREASON
            DB_S_UNWANTEDREASON = 0x00040ECF,

            // 	mapping DB_S_COLUMNSCHANGED
            DB_S_COLUMNSCHANGED = 0x00040ED1,

            // 	mapping DB_S_ERRORSRETURNED
            DB_S_ERRORSRETURNED = 0x00040ED2,

            // 	mapping DB_S_BADROWHANDLE
            DB_S_BADROWHANDLE = 0x00040ED3,

            // 	mapping DB_S_DELETEDROW
            DB_S_DELETEDROW = 0x00040ED4,

            // 	mapping DB_S_STOPLIMITREACHED:
            DB_S_STOPLIMITREACHED = 0x00040ED6,

            // 	mapping DB_S_LOCKUPGRADED:
            DB_S_LOCKUPGRADED = 0x00040ED8,

            // 	mapping DB_S_PROPERTIESCHANGED:
            DB_S_PROPERTIESCHANGED = 0x00040ED9,

            // 	mapping DB_S_ERRORSOCCURRED:
            DB_S_ERRORSOCCURRED = 0x00040EDA,

            // 	mapping DB_S_PARAMUNAVAILABLE:
            DB_S_PARAMUNAVAILABLE = 0x00040EDB,

            // 	mapping DB_S_MULTIPLECHANGES:
            DB_S_MULTIPLECHANGES = 0x00040EDC,

            // 	mapping DB_S_NOTSINGLETON:
            DB_S_NOTSINGLETON = 0x00040ED7,

            // 	mapping DB_S_NOROWSPECIFICCOLUMNS:
            DB_S_NOROWSPECIFICCOLUMNS = 0x00040EDD,
        }
    }
}
