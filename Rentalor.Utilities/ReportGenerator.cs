using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Rentalor.Utilities
{
    /// <summary>
    /// StringWriter normally reports UTF-16, and XmlWriter copies the writer's Encoding into the
    /// XML declaration. Overriding it lets GenerateReport declare iso-8859-1 while the text itself
    /// still collects in the StringBuilder as a .NET string.
    /// </summary>
    class CustomEncodingStringWriter : StringWriter 
    {
        private Encoding encoding;

        public CustomEncodingStringWriter(StringBuilder builder, Encoding encoding) : base(builder)
        {
            this.encoding = encoding;
        }

        public override Encoding Encoding
        {
            get
            {
                return encoding;
            }
        }

    }

    /// <summary>
    /// Builds an XML "bugreport" document as a string. It holds a title, a description, an optional
    /// exception, environment and display details, and the application's incident logs.
    /// </summary>
    public class ReportGenerator
    {
        private string title;
        private string content;
        private Exception exc;

        public ReportGenerator(string title, string content, Exception exc = null)
        {
            this.title = title;
            this.content = content;
            this.exc = exc;
            IncludeSetupApiLogs = false;
        }

        /// <summary>
        /// Leaves exc null, so the report has no exception element.
        /// </summary>
        public ReportGenerator() : this("(none)", "(none)")
        {
        }

        /// <summary>
        /// Off by default. When true, the system setupapi.dev.log file is read and embedded, which
        /// can make the report much larger.
        /// </summary>
        public bool IncludeSetupApiLogs
        {
            get;
            set;
        }

        /// <summary>
        /// Writing stops at the first exception that escapes the inner handlers; the outer catch
        /// swallows it. The finally block flushes, so the caller still gets whatever XML was
        /// produced, which may then be unclosed.
        /// </summary>
        public string GenerateReport()
        {
            StringWriter stringWriter = new CustomEncodingStringWriter(new StringBuilder(), Encoding.GetEncoding("iso-8859-1"));
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Indent = true;
            using (XmlWriter xw = XmlWriter.Create(stringWriter, xws))
            {
                try
                {
                    xw.WriteStartDocument();
                    xw.WriteStartElement("bugreport");
                    // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss pattern of the UTC
                    // time, with no zone suffix.
                    xw.WriteAttributeString("timestamp", DateTime.Now.ToUniversalTime().ToString("s"));

                    xw.WriteAttributeString("severity", "error");

                    xw.WriteElementString("title", title);
                    xw.WriteStartElement("description");
                    // The description goes in CDATA so free text containing markup characters
                    // needs no entity escaping.
                    xw.WriteCData(content);
                    xw.WriteEndElement();

                    if (exc != null)
                    {
                        xw.WriteStartElement("exception");
                        xw.WriteElementString("type", exc.GetType().ToString());
                        xw.WriteElementString("message", exc.Message);
                        xw.WriteElementString("source", exc.Source);
                        xw.WriteElementString("stacktrace", exc.StackTrace);

                        // TargetSite can be null, for example for an exception that was never
                        // thrown, so the element is written only when it is present.
                        if (exc.TargetSite != null)
                        {
                            xw.WriteElementString("targetsite", exc.TargetSite.ToString());
                        }

                        xw.WriteEndElement();
                    }

                    xw.WriteElementString("netversion", Environment.Version.ToString());
                    xw.WriteStartElement("assembly");
                    // The attribute reports the bitness of this process. The os element below
                    // reports the bitness of Windows, and the two can differ under WOW64.
                    xw.WriteAttributeString("execarch", GetExecArch());
                    xw.WriteString(Assembly.GetEntryAssembly().FullName);
                    xw.WriteEndElement();
                    xw.WriteElementString("culture", Application.CurrentCulture.ToString());
                    xw.WriteStartElement("os");
                    xw.WriteAttributeString("arch", GetOSArch());
                    xw.WriteString(Environment.OSVersion.VersionString);
                    xw.WriteEndElement();
                    xw.WriteStartElement("processor");
                    xw.WriteAttributeString("count", Environment.ProcessorCount.ToString());
                    xw.WriteEndElement();
                    xw.WriteStartElement("monitor");
                    xw.WriteAttributeString("count", SystemInformation.MonitorCount.ToString());
                    xw.WriteStartElement("size");
                    xw.WriteString(SystemInformation.PrimaryMonitorSize.Width + "x" + SystemInformation.PrimaryMonitorSize.Height);
                    xw.WriteEndElement();
                    xw.WriteStartElement("virtualsize");
                    xw.WriteAttributeString("x", SystemInformation.VirtualScreen.X.ToString());
                    xw.WriteAttributeString("y", SystemInformation.VirtualScreen.Y.ToString());
                    xw.WriteString(SystemInformation.VirtualScreen.Width + "x" + SystemInformation.VirtualScreen.Height);
                    xw.WriteEndElement();
                    xw.WriteEndElement();
                    xw.WriteStartElement("log");

                    // A failure reading the log is recorded as text inside the element, so the
                    // rest of the report is still written.
                    try
                    {
                        xw.WriteCData(IncidentLog.GetLogText());
                    }
                    catch (Exception e)
                    {
                        xw.WriteString("ERROR GETTING PI LOG: " + e.Message);
                    }

                    xw.WriteEndElement();

                    xw.WriteStartElement("nativeLog");

                    try
                    {
                        string logText = IncidentLog.GetNativeLogText();
                        // The native log is filtered first because XML 1.0 does not allow most
                        // control characters, and the XmlWriter would otherwise reject them.
                        logText = StripInvalidChars(logText);
                        xw.WriteCData(logText);
                    }
                    catch (Exception e)
                    {
                        xw.WriteString("ERROR GETTING NATIVE LOG: " + e.Message);
                    }
                    xw.WriteEndElement();

                    if (IncludeSetupApiLogs)
                    {
                        xw.WriteStartElement("setupapiLog");
                        try
                        {
                            // Resolves to %systemroot%\inf\setupapi.dev.log, using the expanded
                            // system root folder.
                            string setupapiDevLogFile = Path.Combine(Environment.ExpandEnvironmentVariables("%systemroot%"), Path.Combine("inf", "setupapi.dev.log"));
                            string logText = File.ReadAllText(setupapiDevLogFile);
                            logText = StripInvalidChars(logText);
                            xw.WriteCData(logText);
                            xw.Flush();
                        }
                        catch (Exception e)
                        {
                            // We don't want to end up with a never-ending storm of reports; just log it locally.
                            IncidentLog.LogError("Writing Setupapi.dev.log failed: " + e.Message, null);
                            xw.WriteString("Writing Setupapi.dev.log failed: " + e.Message);
                        }
                        xw.WriteEndElement();
                    }
                    xw.WriteEndDocument();
                }
                catch
                {

                }
                finally
                {
                    xw.Flush();
                }
            }
            return stringWriter.ToString();
        }

        private static string StripInvalidChars(string inString)
        {
            if (inString == null)
            {
                return null;
            }

            StringBuilder outString = new StringBuilder();
            char ch;

            for (int i = 0; i < inString.Length; i++)
            {
                ch = inString[i];

                if ((ch < 0xFFFE && ch > 0x1F) || ch == '\t' || ch == '\n' || ch == '\r')
                {
                    outString.Append(ch);
                }
            }

            return outString.ToString();
        }

        private static string GetOSArch()
        {
            // A 64-bit process can only run on 64-bit Windows. A 32-bit process is on 64-bit
            // Windows only if it runs under WOW64.
            bool is64bit = IntPtr.Size == 8 || InternalCheckIsWow64();

            if (is64bit == false)
            {
                return "x86";
            }

            return "x64";
        }

        private static string GetExecArch()
        {
            // An 8-byte pointer means the process itself runs as 64-bit.
            if (IntPtr.Size != 8)
            {
                return "x86";
            }

            return "x64";
        }

        private static bool InternalCheckIsWow64()
        {
            // Native IsWow64Process is only called from Windows 5.1 onward; earlier versions skip
            // the call and are treated as not WOW64.
            if ((Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1) ||
                Environment.OSVersion.Version.Major >= 6)
            {
                using (Process p = Process.GetCurrentProcess())
                {
                    bool retVal;

                    // If the native call fails, the result is treated as not WOW64, so GetOSArch
                    // falls back to "x86".
                    if (!NativeMethods.IsWow64Process(p.Handle, out retVal))
                    {
                        return false;
                    }

                    return retVal;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
