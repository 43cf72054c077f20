// Stand-in for the TWAIN toolkit (data source manager and scanner drivers) that the WebScanCapture TWAIN forms
// and the TWAIN settings page drive. It holds one virtual TWAIN source, a duplex sheet feeder whose
// pages are the image files (any GDI+ format) in the folder named by WEBSCAN_FEED, in name order.
// No such folder means no source is installed. Written from the callers: only the members they use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace TwainCsToolKit
{
    public class TWAINCSToolkit
    {
        public enum STS
        {
            SUCCESS,
            FAILURE,
            CAPUNSUPPORTED
        }

        /// <summary>
        /// The answer of ReportImage: ENDXFER goes on with the pending pages, RESET drops them.
        /// </summary>
        public enum MSG
        {
            ENDXFER,
            RESET
        }

        public delegate MSG ReportImageDelegate(string a_szTag, string a_szDg, string a_szDat, string a_szMsg, STS a_sts, Bitmap a_bitmap, string a_szFile, string a_szTwimageinfo, byte[] a_abImage, int a_iImageOffset);

        public delegate void RunInUiThreadDelegate(object a_object, Action a_action);

        /// <summary>
        /// The virtual source's identity CSV: id, version major, version minor, language, country,
        /// info (the TWAIN version it speaks, read as the API version), protocol major, protocol
        /// minor, supported groups, manufacturer, product family (read as the make) and product name.
        /// No field holds a comma, as the callers split it with Split(',').
        /// </summary>
        private const string SOURCE_IDENTITY = "1,1,0,ENGLISH_USA,USA,2.3,2,3,3,WebScan,Virtual TWAIN,Virtual TWAIN Feeder";

        private static readonly string[] m_aszXferDat = { "DAT_IMAGENATIVEXFER", "DAT_IMAGEFILEXFER", "DAT_IMAGEMEMXFER" };

        private readonly object m_lock = new object();
        private ReportImageDelegate m_reportimagedelegate;
        /// <summary>Feed folder of the open source; null while the source is closed.</summary>
        private string m_szFeed;
        /// <summary>The last page fed since the source was opened; the next sheet starts after it.</summary>
        private string m_szLastPage;
        /// <summary>Current capability values of the open source: name -> "TYPE,value".</summary>
        private Dictionary<string, string> m_dictCaps;
        /// <summary>Transfer thread of the last session; each session waits for the one before.</summary>
        private Thread m_threadSession;
        /// <summary>Counts StopSession and CloseDriver calls; a session stops feeding when it changes.</summary>
        private volatile int m_iStops;
        /// <summary>Counts CloseDriver calls; a session cut by one ends with CLOSEDS.</summary>
        private volatile int m_iCloses;

        /// <summary>
        /// The application identity is not needed by the virtual source. It runs nothing on the
        /// caller's UI thread, so the RunInUiThread delegate is not called: ReportImage is called
        /// from the transfer thread and the callers move it to their own thread.
        /// </summary>
        public TWAINCSToolkit(IntPtr p_hwnd, object p_unusedPassNull1, ReportImageDelegate p_reportImage, object p_unusedPassNull2, string p_szManufacturer, string p_szProduct, string p_szVersionInfo, ushort p_nProtocolMajor, ushort p_nProtocolMinor, string[] p_aszSupportedGroups, string p_szCountry, string p_szInfo, string p_szLanguage, ushort p_nMajorVersion, ushort p_nMinorVersion, bool p_bAllowLessThan9, bool p_bUseToolkitGui, RunInUiThreadDelegate p_optionalRunInUiThreadDelegatePassNullToSkip, object p_optionalRunInUiThreadDelegateObject)
        {
            m_reportimagedelegate = p_reportImage;
        }

        /// <summary>
        /// The identities of the installed sources, or null when there is none (no feed folder).
        /// The default identity is set to the virtual source's, the only one.
        /// </summary>
        public string[] GetDrivers(ref string a_szDefaultIdentity)
        {
            if (FeedFolder() == null)
            {
                return null;
            }

            a_szDefaultIdentity = SOURCE_IDENTITY;
            return new string[] { SOURCE_IDENTITY };
        }

        /// <summary>
        /// Sends a triplet to the source. a_szStatus gets the condition code (SUCCESS, SEQERROR,
        /// NODS, BADVALUE, CAPBADOPERATION, CAPUNSUPPORTED, NOMEDIA or BADPROTOCOL).
        /// </summary>
        public STS Send(string a_szDg, string a_szDat, string a_szMsg, ref string a_szData, ref string a_szStatus)
        {
            lock (m_lock)
            {
                string szTriplet = a_szDg + "/" + a_szDat + "/" + a_szMsg;

                if (szTriplet == "DG_CONTROL/DAT_IDENTITY/MSG_OPENDS")
                {
                    if (m_szFeed != null)
                    {
                        return Answer(STS.FAILURE, "SEQERROR", ref a_szStatus);
                    }
                    string szFeed = FeedFolder();
                    if (szFeed == null || a_szData != SOURCE_IDENTITY)
                    {
                        return Answer(STS.FAILURE, "NODS", ref a_szStatus);
                    }

                    // Opening loads the feeder: the first sheet is the first file in name order.
                    m_szFeed = szFeed;
                    m_szLastPage = null;
                    m_dictCaps = new Dictionary<string, string>();
                    m_dictCaps["ICAP_XFERMECH"] = "TWTY_UINT16,0";
                    m_dictCaps["CAP_INDICATORS"] = "TWTY_BOOL,1";
                    m_dictCaps["CAP_DUPLEX"] = "TWTY_UINT16,1";
                    m_dictCaps["CAP_DUPLEXENABLED"] = "TWTY_BOOL,1";
                    m_dictCaps["CAP_SERIALNUMBER"] = "TWTY_STR255," + SerialNumber(szFeed);
                    a_szData = SOURCE_IDENTITY;
                    return Answer(STS.SUCCESS, "SUCCESS", ref a_szStatus);
                }

                if (szTriplet == "DG_CONTROL/DAT_IDENTITY/MSG_SET")
                {
                    // The only source is the default one already.
                    if (FeedFolder() == null || a_szData != SOURCE_IDENTITY)
                    {
                        return Answer(STS.FAILURE, "NODS", ref a_szStatus);
                    }
                    return Answer(STS.SUCCESS, "SUCCESS", ref a_szStatus);
                }

                if (szTriplet == "DG_CONTROL/DAT_CAPABILITY/MSG_SET")
                {
                    if (m_szFeed == null)
                    {
                        return Answer(STS.FAILURE, "SEQERROR", ref a_szStatus);
                    }
                    string[] aszCap = CsvParse(a_szData);
                    if (!m_dictCaps.ContainsKey(aszCap[0]))
                    {
                        return Answer(STS.CAPUNSUPPORTED, "CAPUNSUPPORTED", ref a_szStatus);
                    }
                    if (aszCap[0] == "CAP_DUPLEX" || aszCap[0] == "CAP_SERIALNUMBER")
                    {
                        return Answer(STS.FAILURE, "CAPBADOPERATION", ref a_szStatus);
                    }

                    ushort u16Value;
                    if (aszCap.Length != 4 || aszCap[1] != "TWON_ONEVALUE" || !ushort.TryParse(aszCap[3], out u16Value) || (aszCap[0] == "ICAP_XFERMECH" && u16Value >= m_aszXferDat.Length))
                    {
                        return Answer(STS.FAILURE, "BADVALUE", ref a_szStatus);
                    }

                    // The source keeps its own item type; a bool is any nonzero value.
                    string szType = m_dictCaps[aszCap[0]].Split(',')[0];
                    if (szType == "TWTY_BOOL" && u16Value != 0)
                    {
                        u16Value = 1;
                    }
                    m_dictCaps[aszCap[0]] = szType + "," + u16Value;
                    return Answer(STS.SUCCESS, "SUCCESS", ref a_szStatus);
                }

                if (szTriplet == "DG_CONTROL/DAT_CAPABILITY/MSG_GETCURRENT")
                {
                    if (m_szFeed == null)
                    {
                        return Answer(STS.FAILURE, "SEQERROR", ref a_szStatus);
                    }
                    string szCap = CsvParse(a_szData)[0];
                    if (!m_dictCaps.ContainsKey(szCap))
                    {
                        return Answer(STS.CAPUNSUPPORTED, "CAPUNSUPPORTED", ref a_szStatus);
                    }
                    a_szData = szCap + ",TWON_ONEVALUE," + m_dictCaps[szCap];
                    return Answer(STS.SUCCESS, "SUCCESS", ref a_szStatus);
                }

                if (szTriplet == "DG_CONTROL/DAT_USERINTERFACE/MSG_ENABLEDS")
                {
                    if (m_szFeed == null)
                    {
                        return Answer(STS.FAILURE, "SEQERROR", ref a_szStatus);
                    }
                    List<string> lszSheet = NextSheet();
                    if (lszSheet.Count == 0)
                    {
                        return Answer(STS.FAILURE, "NOMEDIA", ref a_szStatus);
                    }
                    StartSession(lszSheet);
                    return Answer(STS.SUCCESS, "SUCCESS", ref a_szStatus);
                }

                if (szTriplet == "DG_CONTROL/DAT_USERINTERFACE/MSG_ENABLEDSUIONLY")
                {
                    if (m_szFeed == null)
                    {
                        return Answer(STS.FAILURE, "SEQERROR", ref a_szStatus);
                    }
                    // The virtual source has no settings of its own to show: the session ends at
                    // once, with no page.
                    StartSession(new List<string>());
                    return Answer(STS.SUCCESS, "SUCCESS", ref a_szStatus);
                }

                return Answer(STS.FAILURE, "BADPROTOCOL", ref a_szStatus);
            }
        }

        /// <summary>
        /// Closes the source. A session still running feeds no more pages and ends with CLOSEDS.
        /// </summary>
        public void CloseDriver()
        {
            lock (m_lock)
            {
                m_szFeed = null;
                m_iStops++;
                m_iCloses++;
            }
        }

        /// <summary>
        /// Releases the toolkit; there is no data source manager to close, only the source.
        /// </summary>
        public void Cleanup()
        {
            CloseDriver();
        }

        /// <summary>
        /// Stops feeding: the pages not yet transferred are dropped and the session ends.
        /// </summary>
        public void StopSession()
        {
            lock (m_lock)
            {
                m_iStops++;
            }
        }

        /// <summary>
        /// Splits one CSV line into its fields; a quoted field may hold commas and doubled quotes.
        /// </summary>
        public static string[] CsvParse(string a_szCsv)
        {
            List<string> lszFields = new List<string>();
            StringBuilder sbField = new StringBuilder();
            bool blQuoted = false;
            for (int ii = 0; ii < a_szCsv.Length; ii++)
            {
                char c = a_szCsv[ii];
                if (c == '"')
                {
                    if (blQuoted && (ii + 1 < a_szCsv.Length) && (a_szCsv[ii + 1] == '"'))
                    {
                        sbField.Append('"');
                        ii++;
                    }
                    else
                    {
                        blQuoted = !blQuoted;
                    }
                }
                else if (c == ',' && !blQuoted)
                {
                    lszFields.Add(sbField.ToString());
                    sbField.Clear();
                }
                else
                {
                    sbField.Append(c);
                }
            }
            lszFields.Add(sbField.ToString());
            return lszFields.ToArray();
        }

        private static STS Answer(STS a_sts, string a_szCondition, ref string a_szStatus)
        {
            a_szStatus = a_szCondition;
            return a_sts;
        }

        private static string FeedFolder()
        {
            string szFeed = Environment.GetEnvironmentVariable("WEBSCAN_FEED");
            if (string.IsNullOrEmpty(szFeed) || !Directory.Exists(szFeed))
            {
                return null;
            }
            return szFeed;
        }

        /// <summary>
        /// One serial number per feed folder (FNV-1a of its full path), so another folder is
        /// another device.
        /// </summary>
        private static string SerialNumber(string a_szFeed)
        {
            uint u32Hash = 2166136261;
            foreach (char c in Path.GetFullPath(a_szFeed))
            {
                u32Hash = (u32Hash ^ c) * 16777619;
            }
            return u32Hash.ToString("X8");
        }

        /// <summary>
        /// Takes the next sheet off the feeder: the next page after the last one fed, and the page
        /// after it as the back when CAP_DUPLEXENABLED is 1. An odd last page is a sheet alone.
        /// </summary>
        private List<string> NextSheet()
        {
            if (!Directory.Exists(m_szFeed))
            {
                return new List<string>();
            }

            HashSet<string> hsExtensions = new HashSet<string>(ImageCodecInfo.GetImageDecoders()
                .SelectMany(codec => codec.FilenameExtension.Split(';'))
                .Select(szPattern => szPattern.TrimStart('*').ToUpperInvariant()));
            int iSides = m_dictCaps["CAP_DUPLEXENABLED"].EndsWith(",1") ? 2 : 1;

            List<string> lszSheet = Directory.GetFiles(m_szFeed)
                .Where(szFile => hsExtensions.Contains(Path.GetExtension(szFile).ToUpperInvariant()))
                .Where(szFile => m_szLastPage == null || string.CompareOrdinal(szFile, m_szLastPage) > 0)
                .OrderBy(szFile => szFile, StringComparer.Ordinal)
                .Take(iSides)
                .ToList();
            if (lszSheet.Count > 0)
            {
                m_szLastPage = lszSheet[lszSheet.Count - 1];
            }
            return lszSheet;
        }

        /// <summary>
        /// Runs the transfer of one sheet on its own thread, after the sessions enabled before it.
        /// </summary>
        private void StartSession(List<string> a_lszSheet)
        {
            Thread threadPrevious = m_threadSession;
            ReportImageDelegate reportimagedelegate = m_reportimagedelegate;
            string szDat = m_aszXferDat[int.Parse(m_dictCaps["ICAP_XFERMECH"].Split(',')[1])];
            int iStops = m_iStops;
            int iCloses = m_iCloses;

            m_threadSession = new Thread(() =>
            {
                if (threadPrevious != null)
                {
                    threadPrevious.Join();
                }
                Transfer(reportimagedelegate, a_lszSheet, szDat, iStops, iCloses);
            });
            m_threadSession.IsBackground = true;
            m_threadSession.Start();
        }

        /// <summary>
        /// Hands each page over as a new Bitmap (never disposed here: the caller keeps it), then
        /// makes the end-of-session call with a null bitmap: DISABLEDS, or CLOSEDS when the source
        /// was closed meanwhile, with FAILURE when a page could not be read.
        /// </summary>
        private void Transfer(ReportImageDelegate a_reportimagedelegate, List<string> a_lszSheet, string a_szDat, int a_iStops, int a_iCloses)
        {
            STS sts = STS.SUCCESS;
            foreach (string szPage in a_lszSheet)
            {
                if (m_iStops != a_iStops)
                {
                    break;
                }

                Bitmap bitmap;
                try
                {
                    using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(szPage)))
                    using (Image image = Image.FromStream(ms))
                    {
                        bitmap = new Bitmap(image);
                    }
                }
                catch (Exception)
                {
                    sts = STS.FAILURE;
                    break;
                }

                if (Report(a_reportimagedelegate, "DG_IMAGE", a_szDat, "GET", STS.SUCCESS, bitmap, szPage) == MSG.RESET)
                {
                    break;
                }
            }

            if (m_iCloses != a_iCloses)
            {
                Report(a_reportimagedelegate, "DG_CONTROL", "DAT_IDENTITY", "CLOSEDS", sts, null, null);
            }
            else
            {
                Report(a_reportimagedelegate, "DG_CONTROL", "DAT_USERINTERFACE", "DISABLEDS", sts, null, null);
            }
        }

        /// <summary>
        /// Calls ReportImage; a callback that throws drops the rest of the session.
        /// </summary>
        private static MSG Report(ReportImageDelegate a_reportimagedelegate, string a_szDg, string a_szDat, string a_szMsg, STS a_sts, Bitmap a_bitmap, string a_szFile)
        {
            try
            {
                return a_reportimagedelegate(null, a_szDg, a_szDat, a_szMsg, a_sts, a_bitmap, a_szFile, null, null, 0);
            }
            catch (Exception)
            {
                return MSG.RESET;
            }
        }
    }
}
