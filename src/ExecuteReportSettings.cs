using Microsoft.Win32;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Used for report execution
	/// </summary>
	public class ExecuteReportSettings
	{
		/// <summary>
		/// Necessary for serializing.
		/// the available actions of the report.
		/// </summary>
		private ReportAction reportAction;
		/// <summary>
		/// The available actions of the report.
		/// </summary>
		public ReportAction ReportAction
		{
			get { return this.reportAction; }
			set { this.reportAction = value; }
		}


		/// <summary>
		/// Necessary for serializing.
		/// the destination path for storing or emailing the report.</summary>
		private string destinationPath;
		/// <summary>
		/// The destination path for storing or emailing the report.
		/// </summary>
		/// <remarks>
		/// When doing the email export the report will be store in the
		/// targerDirectory and then send per mail. <br/>
		/// For email transfer set:<br/>
		/// destinationPath = "c:/temp/";<br/>
		/// fileName = "scope";<br/>
		/// reportFormat EXCEL;<br/>
		/// the result is: "Scope.xls"
		/// </remarks>
		public string DestinationPath
		{
			get { return this.destinationPath; }
			set { this.destinationPath = value; }
		}
		

		/// <summary>
		/// Necessary for serializing.
		/// the destination format of the file
		/// (currently supported is PDF, EXCEL, WORD)
		/// </summary>
		private ReportFormat reportFormat;
		/// <summary>
		/// The destination format of the file
		/// (currently supported is PDF, EXCEL, WORD)
		/// </summary>
		public TwinCAT.Scope2.Communications.ReportFormat ReportFormat
		{
			get { return this.reportFormat; }
			set { this.reportFormat = value; }
		}

		/// <summary>
		/// The placeholders in the default name are replaced when the file name is built.
		/// </summary>
		private string fileNameFormat = "{CHART}_Report_{HH_mm_ss}";
		/// <summary>
		/// The destination format of the file
		/// The variable in this string are going to be replaced:
		///		{CHART}: Name of the Charts
		///		{HH_mm_ss}: Current Timestamp with the format "Hours_Minutes_Seconds"
		///		{dd;MM_yy}: Current Timestamp with the format "Day_Month_Year"
		/// </summary>
		public string FileNameFormat
		{
			get { return this.fileNameFormat; }
			set { this.fileNameFormat = value; }
		}

		/// <summary>
		/// Neccessary for serializing.
		/// Returns the file extension of the reportformat (type)
		/// </summary>
		/// <returns></returns>
		public string GetFileExtension()
		{
			// A format without a case here yields an empty extension.
			string result = "";
			switch (this.ReportFormat)
			{
				case ReportFormat.PDF:
					result = ".pdf";
					break;

				case ReportFormat.EXCEL:
					result = ".xls";
					break;

				case ReportFormat.WORD:
					result = ".doc";
					break;
			}

			return result;
		}
		
		private ReportEMailSettings reportEMailSettings;
		public ReportEMailSettings ReportEMailSettings
		{
			get{return reportEMailSettings;}
			set{ reportEMailSettings = value;}
		}
		private ReportPrintSettings reportPrintSettings;
		public ReportPrintSettings ReportPrintSettings
		{
			get{return reportPrintSettings;}
			set{ reportPrintSettings = value;}
		}

		/// <summary>
		/// ReportDefinition starts as an instance, but the e-mail and print settings stay null
		/// until they are assigned.
		/// </summary>
		private ReportDefinition reportDefinition = new ReportDefinition();
		public ReportDefinition ReportDefinition
		{
			get { return reportDefinition; }
			set { reportDefinition = value; }
		}

		/// <summary>
		/// For Listboxes avaiable
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string result = "";
			// An action without a case here gives just " settings".
			switch (this.ReportAction)
			{
				case ReportAction.EMAIL:
					result += "EMail";
					break;
				case ReportAction.EXPORT:
					result += "FileSave";
					break;
				case ReportAction.PRINT:
					result += "Printing";
					break;
			}
			result += " settings";
			return result;
		}

		

	}
}
