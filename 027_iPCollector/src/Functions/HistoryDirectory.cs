/*
 * Stores one path string in a file beside the application and reads it back.
 */
using System;
using System.IO;

namespace iPCollector.Functions;

public class HistoryDirectory
{
	private string historyFilePath;

	public void SaveOpenFilePath(string openFilePath)
	{
		File.WriteAllText(historyFilePath, openFilePath);
	}

	public string GetHistoryFilePath()
	{
		if (!File.Exists(historyFilePath))
		{
			// Creating an empty file here means the first read returns an empty string.
			File.WriteAllText(historyFilePath, "");
		}
		return File.ReadAllText(historyFilePath);
	}

	public HistoryDirectory()
	{
		historyFilePath = AppDomain.CurrentDomain.BaseDirectory + FormContainerControl.OpenLogFilePath;
	}
}
