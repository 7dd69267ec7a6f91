/*
 * Builds message texts with string.Format and writes log entries whose text starts with the
 * serving instance's name. WriteLog reads InstanceName from the InstanceContextInfo, prepends it
 * to the message and hands every other argument on to Logger.Write.
 */
using System;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MideVio.Neo.SharedLibrary
{
	/// <summary>
	/// Names the instance that a request processor serves.
	/// </summary>
	public class InstanceContextInfo
	{
		/// <summary>
		/// Set only in the constructor, so all log lines written with one context carry the same
		/// prefix.
		/// </summary>
		private string instanceName;

		public InstanceContextInfo(string instanceName)
		{
			this.instanceName = instanceName;
		}

		public string InstanceName
		{
			get {return instanceName;}
		}
	}

	/// <summary>
	/// Texts of the messages.
	/// </summary>
	public class StringResources
	{
		/// <summary>
		/// For example, className "Builder" gives "The context info of Builder is not initialized."
		/// </summary>
		public static string NeoModelDataBuilderXML_ModelDataBuilder_ContextInfoNotInitialized(string className)
		{
			return string.Format("The context info of {0} is not initialized.", className);
		}

		public static string OptimizerController_OptimizerCaller_OptimizationRunErrorLogMsg(string error)
		{
			return string.Format("The optimization run failed: {0}", error);
		}
	}

	/// <summary>
	/// Helpers shared by the request processors.
	/// </summary>
	public class Common
	{
		public static void WriteLog(InstanceContextInfo contextInfo, string message, string category, int priority, int eventId, Severity severity, string title, IDictionary properties)
		{
			// contextInfo must not be null, or reading InstanceName throws NullReferenceException
			// before anything is logged.
			Logger.Write(string.Format("{0}: {1}", contextInfo.InstanceName, message), category, priority, eventId, severity, title, properties);
		}
	}
}
