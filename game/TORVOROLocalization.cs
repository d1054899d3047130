using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Translations from a CSV table: the first line is "KEY" followed by the language names, every
/// other line a key followed by its text in each language. Downloaded translations
/// (TORVOROConst.localizableBytes, then localizableString) win over the shipped
/// Resources/Localization.txt.
/// </summary>
public class TORVOROLocalization
{
	public static string[] mLanguages;

	private static Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();

	private static string mLanguage;

	private static int mLanguageIndex = 0;

	public static void loadLocalization()
	{
		string text = null;
		try
		{
			if (TORVOROConst.localizableBytes != null && TORVOROConst.localizableBytes.Length > 0)
			{
				text = Encoding.UTF8.GetString(TORVOROConst.localizableBytes);
			}
			else if (TORVOROConst.localizableString != null && TORVOROConst.localizableString.Length > 0)
			{
				text = TORVOROConst.localizableString;
			}
			else
			{
				string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt");
				if (File.Exists(path))
					text = File.ReadAllText(path, Encoding.UTF8);
			}
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
		}

		if (text == null)
		{
			TORVOROBaseAbstract.w("No localization found");
			mLanguages = new string[0];
			mDictionary = new Dictionary<string, string[]>();
			return;
		}

		parse(text.TrimStart('\uFEFF'));
		Set(mLanguage == null ? (mLanguages.Length > 0 ? mLanguages[0] : "English") : mLanguage);
	}

	/// <summary>
	/// A language missing from the table keeps its name but reads the first column.
	/// </summary>
	public static void Set(string language)
	{
		if (mLanguages == null)
			loadLocalization();
		mLanguage = language;
		mLanguageIndex = 0;
		for (int i = 0; i < mLanguages.Length; i++)
		{
			if (mLanguages[i] == language)
			{
				mLanguageIndex = i;
				break;
			}
		}
		Dictionary<string, string> texts = new Dictionary<string, string>();
		foreach (string key in mDictionary.Keys)
			texts[key] = Get(key);
		Localization.Set(language, texts);
	}

	/// <summary>
	/// The key itself stands in for a text that is missing or empty.
	/// </summary>
	public static string Get(string key)
	{
		if (key == null)
			return string.Empty;
		if (mLanguages == null)
			loadLocalization();
		string[] values;
		if (mDictionary.TryGetValue(key, out values) && mLanguageIndex < values.Length && values[mLanguageIndex].Length > 0)
			return values[mLanguageIndex];
		return key;
	}

	private static void parse(string text)
	{
		List<List<string>> rows = readCSV(text);
		Dictionary<string, string[]> dictionary = new Dictionary<string, string[]>();
		string[] languages = new string[0];
		if (rows.Count > 0)
		{
			languages = new string[Math.Max(0, rows[0].Count - 1)];
			for (int i = 0; i < languages.Length; i++)
			{
				languages[i] = rows[0][i + 1].Trim();
				if (!TORVOROConst.languageDictionary.ContainsKey(languages[i]))
					TORVOROConst.languageDictionary[languages[i]] = new string[] { languages[i], languages[i] };
			}
		}
		for (int r = 1; r < rows.Count; r++)
		{
			List<string> row = rows[r];
			if (row.Count == 0 || row[0].Length == 0)
				continue;
			string[] values = new string[languages.Length];
			for (int i = 0; i < values.Length; i++)
				values[i] = i + 1 < row.Count ? row[i + 1] : string.Empty;
			dictionary[row[0]] = values;
		}
		mLanguages = languages;
		mDictionary = dictionary;
	}

	/// <summary>
	/// Comma-separated fields; a field in double quotes may hold commas, line breaks and doubled
	/// quotes.
	/// </summary>
	private static List<List<string>> readCSV(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool inQuotes = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (inQuotes)
			{
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append('"');
						i++;
					}
					else
					{
						inQuotes = false;
					}
				}
				else
				{
					field.Append(c);
				}
			}
			else if (c == '"')
			{
				inQuotes = true;
			}
			else if (c == ',')
			{
				row.Add(field.ToString());
				field.Length = 0;
			}
			else if (c == '\r' || c == '\n')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					i++;
				row.Add(field.ToString());
				field.Length = 0;
				if (row.Count > 1 || row[0].Length > 0)
					rows.Add(row);
				row = new List<string>();
			}
			else
			{
				field.Append(c);
			}
		}
		row.Add(field.ToString());
		if (row.Count > 1 || row[0].Length > 0)
			rows.Add(row);
		return rows;
	}
}
