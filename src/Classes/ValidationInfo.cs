/*
 * Groups one validation result as public fields; counts are stored as text, and the lists stay
 * null until a caller assigns them.
 */
using System.Collections.Generic;

namespace EasyBrowser.Classes
{
    public class ValidationInfo
    {
        public string Validity;
        public string Doctype;
        public string Charset;
        public string CheckedUri;
        public string ErrorCount;
        public string WarningCount;
        public List<string> ErrorMessage;
        public List<string> ErrorLine;
        public string DoctypeSended;
        public List<string> WarningID;
    }
}
