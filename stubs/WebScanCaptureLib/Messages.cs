// Stand-in for the maker's WebScanCaptureLib (check scanner library): the messages that travel as
// JSON between the hub and the page, and the event args of WebScanCaptureMain's events. Only the
// fields the callers use; public fields and parameterless constructors so Json.NET can carry them.
using System;

namespace WebScanCaptureLib
{
    public class InitReqMessage
    {
        public int m_scannerType;
        public int m_seqStart;
        public int m_nSequenceIncrement;
        public string m_endorsementText;
        public int m_endorseOffset;
        public bool m_reformatBool;
        public string m_configFilesDir;
        public bool m_bEnableFranking;
        public int m_nZeroFillLength;
        public string m_strURL;
    }

    public class InitRespMessage
    {
        public bool m_bSuccess;
        public string m_strInitReqStat;
    }

    public class ScanInfoRespMessage
    {
        public bool m_bSuccess;
        public string m_strScanInfoReqStat;
        public string m_strMake;
        public string m_nModelNum;
        public string m_strSerialNum;
        public string m_strApiVersion;
        public string m_strRelease;
        public string m_strOsVersion;
        public string m_strWsVersion;
    }

    public class StartScanRespMessage
    {
        public bool m_bSuccess;
        public string m_strStartFeedInitStat;
    }

    public class StopScanRespMessage
    {
        public bool m_bSuccess;
        public string m_strTrkStopStat;
    }

    public class ShutdownScanRespMessage
    {
        public bool m_bSuccess;
        public string m_strShutDownStat;
    }

    /// <summary>
    /// One check: the image buffers hold whole image files.
    /// </summary>
    public class ScanItemMessage
    {
        public int m_nItemNum;
        public int m_nSequenceNum;
        public string m_strMicrLine;
        public byte[] m_pBWFrontImgBuf;
        public byte[] m_pBWBackImgBuf;
        public byte[] m_pGrayFrontImgBuf;
        public byte[] m_pGrayBackImgBuf;
    }

    public class ScanErrorMessage
    {
        public Int64 m_nErr;
        public string m_strError;
    }

    public class InitializeCompleteEventArgs : EventArgs
    {
        public bool m_bSuccess;
        public string m_strInitReqStat;
    }

    public class ScannerInfoReadyEventArgs : EventArgs
    {
        public bool m_bSuccess;
        public string m_strScanInfoReqStat;
        public string m_strMake;
        public string m_nModelNum;
        public string m_strSerialNum;
        public string m_strApiVersion;
        public string m_strRelease;
        public string m_strOsVersion;
    }

    public class StartScanCompleteEventArgs : EventArgs
    {
        public bool m_bSuccess;
        public string m_strStartFeedInitStat;
    }

    public class StopScanCompleteEventArgs : EventArgs
    {
        public bool m_bSuccess;
        public string m_strTrkStopStat;
    }

    public class ShutdownCompleteEventArgs : EventArgs
    {
        public bool m_bSuccess;
        public string m_strShutDownStat;
    }

    public class ScanItemReadyEventArgs : EventArgs
    {
        public int m_nItemNum;
        public int m_nSequenceNum;
        public string m_strMicrLine;
        public byte[] m_pBWFrontImgBuf;
        public byte[] m_pBWBackImgBuf;
        public byte[] m_pGrayFrontImgBuf;
        public byte[] m_pGrayBackImgBuf;
    }

    public class ScanErrorEventArgs : EventArgs
    {
        public Int64 m_nErr;
        public string m_strError;
    }

    /// <summary>
    /// m_nCode is the log category (1 error, 3 init, 4 scanner info, 5 start, 6 stop, 7 shutdown,
    /// 8 items), the numbering the tray's log file uses.
    /// </summary>
    public class WriteLogEventArgs : EventArgs
    {
        public string m_strMsg;
        public Int64 m_nCode;
    }
}
