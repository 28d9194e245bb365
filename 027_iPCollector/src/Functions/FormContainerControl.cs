namespace iPCollector.Functions;

/// <summary>
/// Names shared by the part's forms: OpenLogFilePath is the file, under the application folder,
/// where HistoryDirectory keeps the folder last opened.
/// </summary>
public static class FormContainerControl
{
	public const string OpenLogFilePath = "OpenFileHistory.log";
}
