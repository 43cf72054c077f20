using System;

namespace WebScanCapture
{
    /// <summary>
    /// Holds process-wide state as public static fields, so every caller in the application domain
    /// reads and writes the same connID and webScanCS. Both start as null and stay null until some
    /// code assigns them. The class has no instance members, so creating an instance gives access
    /// to nothing extra. The nested enum is reached from outside as GlobalObjects.WSErrorTypes. Its
    /// underlying type is the default int. Values fall into numeric bands: 0 for no error, 100-119
    /// common, 200-207 generic interface, 1000-1137, 2101-2127 API, 2201-2252 device, 2301-2332
    /// USB, 3000-3018, 4000-4004 and 5000-5070 other. The gaps between bands, such as 1138-2100,
    /// have no member. Casting an int from a gap still compiles and yields a value that
    /// Enum.IsDefined reports as undefined, and ToString prints it as the bare number.
    /// default(WSErrorTypes) is ET_NULL (0), so an unassigned field of this type reads as the "do
    /// nothing" alert rather than as an error.
    /// </summary>
    public class GlobalObjects
    {
        /// <summary>
        /// Connection ID
        /// </summary>
        public static string connID;

        /// <summary>
        /// WebScanCS instance
        /// </summary>
        public static WebScanCS webScanCS;

        #region Error Types
        /// <summary>
        /// Error Code Definitions For Web Scan SDK 2.0.
        /// </summary>
        public enum WSErrorTypes
        {
            /// <summary>
            /// application alert : do nothing
            /// </summary>
            ET_NULL = 0,

            /// <summary>
            /// WismModuleInterface : Comon Error Message
            /// </summary>
            ET_NO_API = 100,

            /// <summary>
            /// WismModuleInterface : Not find any wis scanners.
            /// </summary>
            ET_NO_SCANNER = 101,

            /// <summary>
            /// WismModuleInterface :
            /// </summary>
            ET_NO_INIT = 102,

            /// <summary>
            /// WismModuleInterface :
            /// </summary>
            ET_SCAN_TIME_OUT = 103,

            /// <summary>
            /// WismModuleInterface,WismDevice : Paper Feed Error
            /// </summary>
            ET_NO_FEED = 104,

            /// <summary>
            /// WismModuleInterface,WismDevice : Multi Feed Error
            /// </summary>
            ET_DOUBLE_FEED = 105,

            /// <summary>
            /// WismModuleInterface,WismDevice : Paper Jamed in scanner
            /// </summary>
            ET_PAPER_JAM = 106,

            /// <summary>
            /// WismModuleInterface,WismDeviceTSV2 : TS2 Library Generic Error
            /// </summary>
            ET_TS2_GENERIC = 107,

            /// <summary>
            /// WismModuleInterface,WismDeviceTSV2 : TS2 Library Opening Device Error
            /// </summary>
            ET_TS2_OPEN_DEVICE = 108,

            /// <summary>
            /// WismModuleInterface,WismDeviceTSV2 : Pocket full failed
            /// </summary>
            ET_POCKET_FULL = 109,

            /// <summary>
            /// WismModuleInterface,WismDeviceTSV2 : Scanning under 
            /// </summary>
            ET_FEEDER_LIMIT = 110,

            /// <summary>
            /// WismDeviceTSV2 : USB Error
            /// </summary>
            ET_ERR_USB = 111,

            /// <summary>
            /// WismDeviceTSV2 : Device Error
            /// </summary>
            ET_ERR_DEVICE = 112,

            /// <summary>
            /// WismDeviceTSV2 : Error Pending Error
            /// </summary>
            ET_ERR_PENDING = 113,

            /// <summary>
            /// WismDeviceTSV2 : CEC send Printer data Error
            /// </summary>
            ET_SEND_PRINT_DATA = 114,

            /// <summary>
            /// WismDeviceTSV2 : No Memory to create buffer
            /// </summary>
            ET_NO_MEMORY = 115,

            /// <summary>
            /// WismDeviceTSV2 : Powering off
            /// </summary>
            ET_POWER_ON = 116,

            /// <summary>
            /// WismModuleInterface,WismDevice :
            /// </summary>
            ET_GENERAL = 117,

            /// <summary>
            /// WismModuleInterface :
            /// </summary>
            ET_NO_PRINT = 118,

            /// <summary>
            /// WismModuleInterface :
            /// </summary>
            ET_READ_FAIL = 119,

            /// <summary>
            /// WismDeviceGen Interface : Genaral Initialization
            /// </summary>
            ET_GEN_INITIALIZE = 200,

            /// <summary>
            /// WismDeviceGen Interface :
            /// </summary>
            ET_GEN_GET_SCAN_INFO = 201,

            /// <summary>
            /// WismDeviceGen Interface :
            /// </summary>
            ET_GEN_START_FEED = 202,

            /// <summary>
            /// WismDeviceGen Interface :
            /// </summary>
            ET_GEN_STOP_FEED = 203,

            /// <summary>
            /// WismDeviceGen Interface :
            /// </summary>
            ET_GEN_SHUTDOWN = 204,

            /// <summary>
            /// WismDeviceGen Interface :
            /// </summary>
            ET_GEN_ENDORSE = 205,

            /// <summary>
            /// WismDeviceGen Interface :
            /// </summary>
            ET_GEN_FEEDING = 206,

            /// <summary>
            /// WismDeviceGen Interface :
            /// </summary>
            ET_GEN_OP_PROCESSING = 207,

            /// <summary>
            /// WismDeviceS1000 : Buic API Wrapper Error.
            /// </summary>
            ET_BUIC_ERROR = 1000,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_NODEVICE = 1001,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_OLDMANAGER = 1002,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_ILLEGALMODE = 1003,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_NOMANAGER = 1004,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_NOINIT = 1005,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_BADJOB = 1006,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_BADPARAM = 1007,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_BADFILENAME = 1008,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_IMAGE_TYPE = 1009,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_FILE_OPEN = 1010,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_MEMORY_ALLOC = 1011,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_FILE_IO = 1012,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_INV_WINDOW = 1013,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_OPEN_WINDOW = 1014,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_CREATE_WINDOW = 1015,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_CLOSE_WINDOW = 1016,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_DISPLAY_IMAGE = 1017,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_MEMORY_DEALLOC = 1018,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_OPEN_BMP_FILE = 1019,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_TS400_NO_INIT = 1020,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_NOT_INIT = 1021,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_NO_SCANNER = 1022,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_NO_DCC_SCANNER = 1023,

            /// <summary>
            /// WismDeviceS1000 : Scanning  : Double Feed
            /// </summary>
            ET_B1000_START_ACQ = 1024,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_CLR_ERR = 1025,

            /// <summary>
            /// WismDeviceS1000 : 
            /// </summary>
            ET_B1000_BADGE = 1026,

            /// <summary>
            /// WisModuleInterface : Scanning 
            /// </summary>
            ET_B1000_GET_DOC = 1027,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_SCSI_ACQ = 1028,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_TIME_OUT = 1029,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_DMA_TRANSFER = 1030,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_MAGN_READER = 1031,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_SEND_CONFIG = 1032,

            /// <summary>
            /// WismDeviceS1000 : Cheque Zone's empty
            /// </summary>
            ET_B1000_NO_CHEQUES = 1033,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_NO_LOOP = 1034,

            /// <summary>
            /// WismDeviceS1000 : Can't feed
            /// </summary>
            ET_B1000_NO_FEED = 1035,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_DOUBLE_FEED = 1036,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_TMPFILE_ERR = 1037,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_DANGEROUS = 1038,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_PAPER_JAM = 1039,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_DISK_READ = 1040,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_MEM_ALLOC = 1041,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_MEM_NOT_AVAILABLE = 1042,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_MICR_PARSE_ERROR = 1043,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_GRAYFILE = 1044,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_ROTATE = 1045,

            /// <summary>
            /// WismDeviceS1000 : WebScanner Compression Error
            /// </summary>
            ET_B1000_USI_COMPRESS = 1046,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_DISK_WRITE = 1047,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_B1000_USI_ROTATE = 1048,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_GET_MICR = 1049,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_IMAGETYPE = 1050,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_SETTING_MICR_TAG = 1051,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_SAME_FILENAME = 1052,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BUIC_ERROR_SET_MICR = 1053,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_SCAN_GET_DOC = 1054,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_FAIL_PMEC = 1055,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_SCSICMD_ERR = 1056,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_ERR_LIGHTCAL = 1057,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_ERR_BLACKLEVCAL = 1058,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_ERR_WHITELEVCAL = 1059,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_MICRRD_ERR = 1060,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BADINSERT_ERR = 1061,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_SCAN_ERRFLASH = 1062,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BAD_MICR = 1063,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_CLEARPRT_ERR = 1064,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_LOADPRT_ERR = 1065,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_EEREAD_ERR = 1066,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_EEUPDATE_ERR = 1067,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_GETDOC_ERR = 1068,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_ENDDOC_ERR = 1069,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_SETDOCPOS_ERR = 1070,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_EJECT_ERR = 1071,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_FAIL_TMPCFG = 1072,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TMPCFG_REJECTED = 1073,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_FAIL_ACQPAR = 1074,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_ACQPAR_REJECT = 1075,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_PMEC_REJECTED = 1076,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_GETSTATUS_ERR = 1077,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_CLRERR_ERR = 1078,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_ACQTIME_OUT = 1079,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_MICRTIME_OUT = 1080,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_BAD_PARAM_ERR = 1081,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_NO_PRINT_HEAD = 1082,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_NO_DPI100_BW = 1083,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_BITS_PER_PIXEL = 1084,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_EXCEEDS_MAX = 1085,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_INIFILEPATH = 1086,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_CFGFILEPATH = 1087,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_OPEN_FONT_FILE = 1088,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_FONTFILE_ERR = 1089,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_ERR_DESTSELECT = 1090,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_ERR_FLASH = 1091,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_HOSTSORT_TIMEOUT = 1092,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_NOT_SUPPORTED = 1093,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_ERR_CFGCREATION = 1094,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_IMAGE_TOO_LONG = 1095,

            /// <summary>
            /// WismDeviceS1000 : To many extra callback commands.
            /// </summary>
            ET_TS2_CALLBACK_FULL = 1096,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_FORMAT_ERR = 1097,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_NO_DATA_AVAIL = 1098,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_POST = 1099,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_GENERIC = 1100,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_DEVID_NOTVALID = 1101,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_NOPORTAVAILABLE = 1102,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_OPENDEVICE = 1103,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_NOCONNECTION = 1104,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_INVALID_FUNCTION = 1105,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_FILE_NOT_FOUND = 1106,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_ACCESS_DENIED = 1107,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_INVALID_HANDLE = 1108,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_NOT_ENOUGH_MEMORY = 1109,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_INVALID_ACCESS = 1110,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_INVALID_DATA = 1111,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_BAD_UNIT = 1112,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_NOT_READY = 1113,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_BAD_COMMAND = 1114,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_BAD_LENGTH = 1115,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_WRITE_FAULT = 1116,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_READ_FAULT = 1117,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_GEN_FAILURE = 1118,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_INVALID_PARAMETER = 1119,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_IO_DEVICE = 1120,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_INVALID_DLL = 1121,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_DLL_NOT_FOUND = 1122,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_DEVICE_REINITIALIZATION_NEEDED = 1123,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_DEVICE_NOT_CONNECTED = 1124,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_DEVICE_REINITIALIZATION_ATTEMPTED = 1125,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_NO_MORE_DEVICES = 1126,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS4_UNABLE_TO_LOAD_TS4DLL = 1127,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_TS2_ERR_FRANKER = 1128,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_CHECKENDORSEMENT_PARAM_ERROR = 1129,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_CHECKENDORSEMENT_MEMORY_ERROR = 1130,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_CHECKENDORSEMENT_ROTATE_ERROR = 1131,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_CHECKENDORSEMENT_BMP_FILE_ERROR = 1132,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_CHECKENDORSEMENT_MIRROR_ERROR = 1133,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_CHECKENDORSEMENT_TEXT_CONVERT_ERROR = 1134,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_OPEN_STAT_FILE = 1135,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_READ_STAT_FILE = 1136,

            /// <summary>
            /// WismDeviceS1000 :
            /// </summary>
            ET_E_WRITE_STAT_FILE = 1137,

            /// <summary>
            /// WismDeviceUSi : Device Create Error
            /// </summary>
            ET_API_ERR_DEVICE_CREATE = 2101,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_BRIDGE_THREAD = 2102,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_POLLING_THREAD = 2103,

            /// <summary>
            /// WismDeviceUSi Failed to create a Compression thread.
            /// </summary>
            ET_API_ERR_COMPRESSION_THREAD = 2104,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_OCR_MANAGER = 2105,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_OCR_NOT_ENABLED = 2106,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_BUFF_ALLOC = 2107,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_NO_USB_PORT_AVAILABLE = 2108,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_LOG = 2109,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_INVALID_DEV_ID = 2110,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_INVALID_DEV_OBJ = 2111,

            /// <summary>
            /// Part of the 2101-2127 API band, between ET_API_ERR_INVALID_DEV_OBJ (2111) and
            /// ET_API_ERR_INVALID_STATE (2113). Its value is explicit, so adding or removing a
            /// neighbour never renumbers it. Other bands define their own invalid-parameter codes:
            /// ET_BAD_PARAM_ERR 1081, ET_TS2_ERR_INVALID_PARAMETER 1119,
            /// ET_DEVICE_ERR_INVALID_PARAMETERS 2237, ET_USB_INVALID_PARAM 2330, ET_CSD_BADPARM
            /// 3002 and ET_ERR_PARAM 5009. A handler that means to catch every bad-parameter case
            /// has to list each of them.
            /// </summary>
            ET_API_ERR_INVALID_PARAM = 2112,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_INVALID_STATE = 2113,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_DEVICE = 2114,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_USB = 2115,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_FPGA_PROGRAMMING = 2116,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_E2PROM_WRITE = 2117,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_E2PROM_READ = 2118,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_SET_TIME_LEDS = 2119,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_SET_GAINS = 2120,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_SET_OFFSETS = 2121,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_SERIAL_PORT = 2122,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_SEND_SERIAL_COMMAND = 2123,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_NOT_AVAILABLE_DEVICE = 2124,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_TRANSFER_THREAD = 2125,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_INTERNAL = 2126,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_API_ERR_IQA = 2127,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_UNKNOWN_SORTER_ERROR = 2201,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_USB = 2202,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_USB_RX_CRC = 2203,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_WAIT_FEED_DONE_TIMEOUT = 2204,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_WAIT_LAST_DOC_POCKETED_TIMEOUT = 2205,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_READ_SORTER_STATUS = 2206,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_SORTER_ERROR_PENDING = 2207,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_COMMUNICATION_FAILURE = 2208,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_FEED_FAILURE = 2209,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_FULL_POCKET = 2210,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_SAFETY = 2211,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_GET_LAST_DOC_POCKETED_ID = 2212,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_FEED_DOCUMENT = 2213,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_TRACK_NOT_CLEAR = 2214,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_SET_POCKET = 2215,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_GET_LAST_DOC_ID = 2216,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_READ_MICR_SIZE = 2217,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_READ_MICR_WAVEFORM_CHUNK = 2218,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_DIFFERENT_MICR_SIZE = 2219,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_MICR_BUFFER_OVERFLOW = 2220,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_MICR_READING = 2221,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_ACQUISITION_FAILED = 2222,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_COMPRESSION_ERR = 2223,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_READ_ERROR = 2224,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_CREATE_COMPENSATION_TABLES = 2225,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_ID_CARD = 2226,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_DEVICE_ENABLING = 2227,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_LOADING_OCR = 2228,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_CONNECTION_TIMEOUT = 2229,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_FEEDER_EMPTY = 2230,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_FREE_TRACK_FAILED = 2231,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_SOFTWARE_OVERLOAD = 2232,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_STANDBY = 2233,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_NOT_COMPATIBLE_FW = 2234,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_INVALID_SEND_PRINTER = 2235,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_UNSUPPORTED_ID_CARD = 2236,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_INVALID_PARAMETERS = 2237,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_FEEDER_LIMIT = 2238,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_WAITING_FEEDER_EMPTY = 2239,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_FEEDER_LIMIT_RESET = 2240,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_NOT_AVAILABLE_MAX_DPM = 2241,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_NOT_CALIBRATED_IMAGE = 2242,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_UPGRADE_UNSUCCESSFUL = 2243,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_DEVICE_ERR_NO_PREREQUISITE_FOR_UPGRADE = 2244,

            /// <summary>
            /// button stop pressed during sanling operation
            /// </summary>
            ET_DEVICE_ERR_BUTTON_STOP = 2245,

            /// <summary>
            /// button jam pressed during scanning operation
            /// </summary>
            ET_DEVICE_ERR_BUTTON_JAM = 2246,

            /// <summary>
            /// device is in invalid state to perform the operation.
            /// </summary>
            ET_DEVICE_ERR_INVALID_STATE = 2247,

            /// <summary>
            /// invalid destination pocket fall back to default pocket.
            /// </summary>
            ET_DEVICE_ERR_DEFAULT_POCKET = 2248,

            /// <summary>
            /// US DFD self-test error
            /// </summary>
            ET_DEVICE_ERR_US_DFD_SELF_TEST = 2249,

            /// <summary>
            /// SI missing Franking for feature
            /// </summary>
            ET_DEVICE_ERR_MISSING_FRANKING = 2250,

            /// <summary>
            /// SI franking failed for a feature
            /// </summary>
            ET_DEVICE_ERR_FRANKING_FAILED = 2251,

            /// <summary>
            /// used to indiate &lt; SI with extended parms" to take extended back location
            /// </summary>
            ET_DEVICE_ERR_EXTENDED_PARMS = 2252,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_INVALID_DEVICE_NAME = 2301,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_OPEN_DRIVER = 2302,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_CLOSE_DRIVER = 2303,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_GET_PIPE_INFO = 2304,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_GET_DEVICE_DESCRIPTOR = 2305,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_DEVICE_IO_CONTROL = 2306,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_WRITE_BULK = 2307,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_BULK = 2308,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_WRITE_CONTROL = 2309,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_CONTROL = 2310,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_GET_LINK_STATE = 2311,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_SEND_LINK_MESSAGE = 2312,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_RECEIVE_LINK_MESSAGE = 2313,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_PROGRAM_FPGA = 2314,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_CHECK_FPGA = 2315,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_WRITE_E2PROM = 2316,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_E2PROM = 2317,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_SET_TIME_LEDS = 2318,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_SET_GAINS = 2319,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_SET_OFFSETS = 2320,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_WRITE_DMA_BULK = 2321,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_DMA_BULK_PARAM = 2322,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_DMA_BULK_SETUP = 2323,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_DMA_BULK_PHASE1 = 2324,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_DMA_BULK_PHASE2 = 2325,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_DMA_BULK_CLEAR = 2326,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_READ_ID_CARD = 2327,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_WRITE_ID_CARD = 2328,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_ERR_SET_DPM = 2329,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_INVALID_PARAM = 2330,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_INVALID_DEVICE = 2331,

            /// <summary>
            /// WismDeviceUSi :
            /// </summary>
            ET_USB_SYSTEM_ERROR = 2332,

            /// <summary>
            /// WismDeviceCSD : Printer Errors
            /// </summary>
            ET_CSD_NODEVICE = 3000,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_BADFILE = 3001,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_BADPARM = 3002,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_NOPAPER = 3003,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_JAM = 3004,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_COVEROPEN = 3005,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_NOTREADY = 3006,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_HARDERROR = 3007,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_NOTSELECTED = 3008,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_DOUBLEFEED = 3009,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_NOMEM = 3010,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_UNKNOWN = 3011,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_CANCEL = 3012,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_NOCARTRIDGE = 3013,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_DELIVERYFULL = 3014,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_TIMEOUT = 3015,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_SOFTWARE = 3016,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_NOTFINDMODULE = 3017,

            /// <summary>
            /// WismDeviceCSD :
            /// </summary>
            ET_CSD_DRIVERBUSY = 3018,

            /// <summary>
            /// WismDeviceEP :
            /// </summary>
            ET_EP_TRACK_ERROR = 4000,

            /// <summary>
            /// WismDeviceEP :
            /// </summary>
            ET_EP_START_UP = 4001,

            /// <summary>
            /// WismDeviceEP :
            /// </summary>
            ET_EP_GENERAL = 4002,

            /// <summary>
            /// WismDeviceEP :
            /// </summary>
            ET_EP_PAPER_JAM = 4003,

            /// <summary>
            /// WismDeviceEP :
            /// </summary>
            ET_EP_POCKET_FULL = 4004,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_UNKNOWN = 5000,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_TYPE = 5001,

            /// <summary>
            /// Falls in the 5000-5070 OTHER band, where every member carries an explicit value.
            /// That keeps the number stable if entries above or below it change. It is the third
            /// code of the band: 5000 + 2.
            /// </summary>
            ET_ERR_OPENED = 5002,

            /// <summary>
            /// A separate member from ET_NO_PRINT (118) in the common band. A check for one of them
            /// does not match the other.
            /// </summary>
            ET_ERR_NO_PRINTER = 5003,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_NO_TARGET = 5004,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_NO_MEMORY = 5005,

            /// <summary>
            /// A separate member from ET_TS2_ERR_INVALID_HANDLE (1108). Code that branches on
            /// handle errors needs both values.
            /// </summary>
            ET_ERR_HANDLE = 5006,

            /// <summary>
            /// One of several timeout codes that are distinct enum members. The others include
            /// ET_SCAN_TIME_OUT 103, ET_B1000_TIME_OUT 1029, ET_ACQTIME_OUT 1079, ET_MICRTIME_OUT
            /// 1080, ET_CSD_TIMEOUT 3015 and ET_DEVICE_ERR_CONNECTION_TIMEOUT 2229. Comparing
            /// against only this value misses the rest.
            /// </summary>
            ET_ERR_TIMEOUT = 5007,

            /// <summary>
            /// A separate member from ET_TS2_ERR_ACCESS_DENIED (1107) and ET_TS2_ERR_INVALID_ACCESS
            /// (1110).
            /// </summary>
            ET_ERR_ACCESS = 5008,

            /// <summary>
            /// The general-purpose parameter code in the OTHER band. The other band-specific
            /// parameter codes sit at 1081, 1119, 2112, 2237, 2330 and 3002.
            /// </summary>
            ET_ERR_PARAM = 5009,

            /// <summary>
            /// A separate member from ET_NOT_SUPPORTED (1093). The two names differ only in
            /// wording, so a search for one does not find the other.
            /// </summary>
            ET_ERR_NOT_SUPPORT = 5010,

            /// <summary>
            /// Explicit value 5011, inside the unbroken run from 5000 to 5070. Every integer in
            /// that run maps to a named member.
            /// </summary>
            ET_ERR_OFFLINE = 5011,

            /// <summary>
            /// Explicit value 5012. Like its neighbours, it keeps its number when other members of
            /// the band are added or removed. This matters wherever the value is stored or passed
            /// along as a plain integer.
            /// </summary>
            ET_ERR_NOT_EPSON = 5012,

            /// <summary>
            /// Explicit value 5013, keeping the run 5000-5070 free of gaps. The identifier is used
            /// as it stands elsewhere, so renaming it means updating every reference.
            /// </summary>
            ET_ERR_WITHOUT_CB = 5013,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_BUFFER_OVER_FLOW = 5014,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_REGISTRY = 5015,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_ENABLE = 5016,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_DISK_FULL = 5017,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_NO_IMAGE = 5018,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_ENTRY_OVER = 5019,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_CROPAREAID = 5020,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXIST = 5021,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_NOT_FOUND = 5022,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_IMAGE_FILEOPEN = 5023,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_IMAGE_UNKNOWNFORMAT = 5024,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_IMAGE_FAILED = 5025,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_WORKAREA_NO_MEMORY = 5026,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_WORKAREA_UNKNOWNFORMAT = 5027,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_WORKAREA_FAILED = 5028,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_IMAGE_FILEREAD = 5029,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_PAPERINSERT_TIMEOUT = 5030,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXEC_FUNCTION = 5031,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXEC_MICR = 5032,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXEC_SCAN = 5033,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_SS_NOT_EXIST = 5034,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_SPL_NOT_EXIST = 5035,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_SPL_PAUSED = 5036,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_RESET = 5037,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_THREAD = 5038,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_ABORT = 5039,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_MICR = 5040,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_SCAN = 5041,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_LINE_OVERFLOW = 5042,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_NOT_EXEC = 5043,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_DATA_INVALID = 5044,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_SIZE = 5045,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_PAPER_PILED = 5046,

            /// <summary>
            /// One of four paper-jam codes with different values. The others are ET_PAPER_JAM 106,
            /// ET_B1000_PAPER_JAM 1039 and ET_EP_PAPER_JAM 4003. ET_DEVICE_ERR_BUTTON_JAM 2246 and
            /// ET_CSD_JAM 3004 are related too. Grouping them for display or recovery has to name
            /// each one.
            /// </summary>
            ET_ERR_PAPER_JAM = 5047,

            /// <summary>
            /// A separate member from ET_CSD_COVEROPEN (3005). A cover-open check written against
            /// only one of them does not see the other.
            /// </summary>
            ET_ERR_COVER_OPEN = 5048,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_MICR_NODATA = 5049,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_MICR_BADDATA = 5050,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_MICR_PARSE = 5051,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_MICR_NOISE = 5052,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_SCN_COMPRESS = 5053,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_PAPER_EXIST = 5054,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_PAPER_INSERT = 5055,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_LESS_CHECKS = 5056,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_SCN_IQA = 5057,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_BARCODE_NODATA = 5058,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_UNLOCKED = 5059,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_NET_CONNECTED = 5060,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_MSRW_NODATA = 5061,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_IMAGE_FILEREMOVE = 5062,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_PRINT_DATA_LENGTH_EXCEED = 5063,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_PRINT_DATA_UNRECEIVE = 5064,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_INK_STATUS = 5065,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXEC_SCAN_CHECK_CONTINUOUS = 5066,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXEC_SCAN_CHECK_ONEBYONE = 5067,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXEC_SCAN_IDCARD = 5068,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXEC_PRINT_ROLLPAPER = 5069,

            /// <summary>
            /// OTHER :
            /// </summary>
            ET_ERR_EXEC_PRINT_VALIDATION = 5070,

            /// <summary>
            /// Has no initializer, so C# assigns the previous member plus one. Here that is
            /// ET_ERR_EXEC_PRINT_VALIDATION 5070 + 1 = 5071. Any member added directly above it
            /// shifts this value: one more entry at 5071 pushes it to 5072. Because the bands have
            /// gaps, 5071 is neither a count of members nor an upper bound that makes every lower
            /// integer valid. Casting, say, 1500 gives no named member even though it is below this
            /// value. The trailing comma after it is legal in a C# enum and adds nothing.
            /// </summary>
            ET_THE_END,

        }
        #endregion Error Types
    }
}
