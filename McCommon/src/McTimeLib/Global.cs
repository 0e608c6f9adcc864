/*
 * Response codes, each a four-character code followed by CRLF so it can be written as one complete
 * line. Being internal, they are usable only inside McTimeLib.
 */
namespace McTimeLib
{
    /// <summary>
    /// 応答コード定義
    /// </summary>
    internal static class Global
    {
        /// <summary>
        /// Success codes; SRVS02 has a letter in its code, so codes are text and must not be parsed
        /// as numbers.
        /// </summary>
        public const string SRVS01_OK = "0100\r\n";
        public const string SRVS02_OK = "0Z00\r\n";
        public const string SRVS03_OK = "0200\r\n";
        public const string SRVS04_OK = "0700\r\n";
        public const string SRVS05_OK = "0300\r\n";
        public const string SRVS06_OK = "0400\r\n";
        public const string SRVS07_OK = "0500\r\n";
        public const string SRVS08_OK = "0600\r\n";

        /// <summary>
        /// Failure codes grouped by service name; a service may have several, as SRVS03 has one for
        /// each of seven parameters.
        /// </summary>
        public const string SRVS01_NG_TERMNO = "1199\r\n";
        public const string SRVS01_NG_PARAM = "1191\r\n";
        public const string SRVS01_NG_EXCEPT = "1180\r\n";

        public const string SRVS02_NG_TERMNO = "1Z90\r\n";
        public const string SRVS02_NG_PARAM = "1Z91\r\n";
        public const string SRVS02_NG_EXCEPT = "1Z80\r\n";

        public const string SRVS03_NG_TERMNO = "1290\r\n";
        public const string SRVS03_NG_PARAM1 = "1291\r\n";
        public const string SRVS03_NG_PARAM2 = "1292\r\n";
        public const string SRVS03_NG_PARAM3 = "1293\r\n";
        public const string SRVS03_NG_PARAM4 = "1294\r\n";
        public const string SRVS03_NG_PARAM5 = "1295\r\n";
        public const string SRVS03_NG_PARAM6 = "1296\r\n";
        public const string SRVS03_NG_PARAM7 = "1297\r\n";
        public const string SRVS03_NG_EXCEPT = "1280\r\n";

        public const string SRVS04_NG_TERMNO = "1790\r\n";
        public const string SRVS04_NG_PARAM = "1791\r\n";
        public const string SRVS04_OK_LATEST = "1743\r\n";
        public const string SRVS04_NG_EXCEPT = "1780\r\n";

        public const string SRVS05_NG_EXCEPT = "1299\r\n";

        public const string SRVS06_NG_TERMNO = "1490\r\n";
        public const string SRVS06_NG_CARDID = "1491\r\n";
        public const string SRVS06_NG_EXCEPT = "1480\r\n";

        public const string SRVS07_NG_TERMNO = "1590\r\n";
        public const string SRVS07_NG_PARAM = "1591\r\n";
        public const string SRVS07_NG_NOFILE = "1542\r\n";
        public const string SRVS07_NG_NEWVERSION = "1599\r\n";
        public const string SRVS07_NG_EXCEPT = "1580\r\n";

        public const string SRVS08_NG_TERMNO = "1690\r\n";
        public const string SRVS08_NG_PARAM = "1691\r\n";
        public const string SRVS08_NG_NOFILE = "1642\r\n";
        public const string SRVS08_NG_EXCEPT = "1680\r\n";

        /// <summary>
        /// Codes with the comm_ prefix belong to no single SRVS group.
        /// </summary>
        public const string comm_NG_URL = "9901\r\n";
        public const string comm_NG_DB = "9902\r\n";
        public const string comm_NG_404 = "9903\r\n";
        public const string comm_NG_EXCEPT = "9999\r\n";
    }
}
