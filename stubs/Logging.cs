// Stand-in for the Enterprise Library logging block, which no package registry here serves in the
// version that has Severity. Logger.Write appends one line (time, severity, title, message) to the
// file named after the category, e.g. NeoRequestProcessorLog.log in the working folder.
using System;
using System.Collections;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// Severity of a log entry.
	/// </summary>
	public enum Severity
	{
		Error
	}

	/// <summary>
	/// Writes log entries.
	/// </summary>
	public class Logger
	{
		public static void Write(string message, string category, int priority, int eventId, Severity severity, string title, IDictionary properties)
		{
			File.AppendAllText(category + ".log", string.Format("{0:s}\t{1}\t{2}\t{3}{4}", DateTime.Now, severity, title, message, Environment.NewLine));
		}
	}
}
