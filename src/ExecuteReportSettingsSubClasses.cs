namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Print settings. 
	/// </summary>
	public class ReportPrintSettings
	{
		string printerName;
		/// <summary>
		/// Required parameter for report print.
		/// Specifies the target printer.
		/// </summary>
		public string PrinterName
		{
			get { return printerName; }
			set { printerName = value;}
		}

		/// <summary>
		/// The copy count is a short, so it cannot exceed 32767.
		/// </summary>
		short numberOfCopies;
		/// <summary>
		/// Required parameter for report print.
		/// Specifies the number of copies printed.
		/// </summary>
		public short NumberOfCopies
		{
			get { return numberOfCopies; }
			set { numberOfCopies = value;}
		}
	
	}

	/// <summary>
	/// Email settings
	/// </summary>
	public class ReportEMailSettings
	{
		string mailSubject;
		/// <summary>
		/// (Optional parameter for report email)
		/// </summary>
		public string MailSubject
		{
			get { return mailSubject; }
			set { mailSubject = value; }
		}

		string mailBodyText;
		/// <summary>
		/// (Optional parameter for report email)
		/// </summary>
		public string MailBodyText
		{
			get { return mailBodyText; }
			set { mailBodyText = value;}
		}

		string[] mailRecipients;
		public string[] MailRecipients
		{
			get{ return mailRecipients;}
			set{ mailRecipients = value;}
		}
	}

	/// <summary>
	/// A report definition consisting of ReportPath and ReportName
	/// </summary>
	public class ReportDefinition
	{
		
		string reportPath;
		/// <summary>
		/// Path to the report
		/// </summary>
		public string ReportPath
		{
			get { return reportPath; }
			set { reportPath = value; }
		}

		string reportName;
		/// <summary>
		/// Name of report
		/// </summary>
		public string ReportName
		{
			get { return reportName; }
			set { reportName = value; }
		}
		#region string override
		/// <summary>
		/// For Listboxes avaiable
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// This returns null when ReportName is unset.
			return this.ReportName;
		}
		#endregion
	}
}
