/*
 * Checks the ExecuteReportSettings text helpers: the file extension chosen by format, the ToString
 * text chosen by action, and the report definition text, which is its name. A value outside an
 * enum gives an empty extension and a bare " settings" text.
 */
using Xunit;

namespace TwinCAT.Scope2.Communications.Tests
{
	public class ReportSettingsTests
	{
		[Theory]
		[InlineData(ReportFormat.PDF, ".pdf")]
		[InlineData(ReportFormat.WORD, ".doc")]
		[InlineData(ReportFormat.EXCEL, ".xls")]
		[InlineData((ReportFormat)9, "")]
		public void FileExtensionFollowsFormat(ReportFormat format, string extension)
		{
			Assert.Equal(extension, new ExecuteReportSettings { ReportFormat = format }.GetFileExtension());
		}

		[Theory]
		[InlineData(ReportAction.EMAIL, "EMail settings")]
		[InlineData(ReportAction.EXPORT, "FileSave settings")]
		[InlineData(ReportAction.PRINT, "Printing settings")]
		[InlineData((ReportAction)9, " settings")]
		public void TextFollowsAction(ReportAction action, string text)
		{
			Assert.Equal(text, new ExecuteReportSettings { ReportAction = action }.ToString());
		}

		[Fact]
		public void ReportDefinitionTextIsItsName()
		{
			var settings = new ExecuteReportSettings();

			// With no name set, ToString gives null and not an empty string.
			Assert.Null(settings.ReportDefinition.ToString());
			settings.ReportDefinition.ReportName = "Shift report";
			Assert.Equal("Shift report", settings.ReportDefinition.ToString());
		}
	}
}
