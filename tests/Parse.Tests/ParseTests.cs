/*
 * Tests the static Parse helpers: appending file extensions, splitting text at a delimiter,
 * splitting statements, counting substrings, parsing points and converting colours. InCulture runs
 * some assertions under a temporarily changed current culture, so results can be checked under
 * Turkish casing and German number formats.
 */
using System;
using System.Drawing;
using System.Globalization;
using Xunit;
using static Parse.Parse;

namespace Parse.Tests;

public class ParseTests
{
	/// <summary>
	/// Restores the previous culture in finally even when an assertion throws, so later tests see
	/// the original culture.
	/// </summary>
	static void InCulture(string name, Action action)
	{
		var culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo(name);
		try { action(); }
		finally { CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void AddExtensionAppendsOnlyWhenThereIsNone()
	{
		Assert.Equal("notes.txt", AddExtension("notes", ".txt"));
		Assert.Equal("dir/notes.md", AddExtension("dir/notes.md", ".txt"));
	}

	[Fact]
	public void SplitsAtFirstOrLastDelimiterIgnoringCase()
	{
		Assert.Equal("Key", SplitLeft("Key=Val=X", "="));
		Assert.Equal("Key=Val", LastSplitLeft("Key=Val=X", "="));
		Assert.Equal("Val=X", SplitRight("Key=Val=X", "="));
		Assert.Equal("X", LastSplitRight("Key=Val=X", "="));
		// "and" matches "AND", so delimiters are matched ignoring case.
		Assert.Equal("b", SplitRight("aANDb", "and"));
		Assert.Equal("abc", SplitLeft("abc", "="));
		Assert.Equal("abc", LastSplitRight("abc", "="));
		Assert.Equal("", LastSplitLeft("abc", "="));
		Assert.Equal("", SplitRight("abc", "="));
		// In tr-TR, "i" upper-cases to dotted İ, so "file" matching "FILE" shows the comparison
		// ignores the current culture.
		InCulture("tr-TR", () => Assert.Equal("=x", SplitRight("FILE=x", "file")));
	}

	[Fact]
	public void SplitsStatementIntoLowerCaseCommandAndValue()
	{
		var statement = InStatment("  Colour = Red ; pen");
		Assert.Equal("Colour = Red", statement);
		string command = null, value = null;
		SplitStatment(statement, ref command, ref value);
		Assert.Equal(("colour", "Red"), (command, value));
		SplitStatment("Size : 12", ref command, ref value, ":");
		Assert.Equal(("size", "12"), (command, value));
		// In tr-TR, "I" lowercases to dotless ı, so getting "id" shows the command is lowercased
		// without the current culture.
		InCulture("tr-TR", () => SplitStatment("ID=5", ref command, ref value));
		Assert.Equal(("id", "5"), (command, value));
	}

	[Fact]
	public void CountStringCountsWithoutOverlapAndWithCase()
	{
		// Matches at 0 and 2 leave one "a", giving 2 rather than 4 overlapping matches.
		Assert.Equal(2, CountString("aaaaa", "aa"));
		Assert.Equal(1, CountString("Abab", "ab"));
		// An empty search string counts as zero.
		Assert.Equal(0, CountString("abc", ""));
	}

	[Fact]
	public void ParsesPoints()
	{
		Assert.Equal(new Point(104, 12), ToPoint("104,12"));
		Assert.Equal(new PointF(104.0f, 12.53f), ToPointF("104.0,12.53"));
		// Under de-DE the comma is the decimal separator, yet "." still parses as the decimal
		// point.
		InCulture("de-DE", () => Assert.Equal(new PointF(104.0f, 12.53f), ToPointF("104.0,12.53")));
	}

	[Fact]
	public void ConvertsColours()
	{
		Assert.Equal("#FF8000", HexColor(Color.FromArgb(255, 128, 0)));
		Assert.Equal(unchecked((int)0xFFFF8000), ToColor("#FF8000").ToArgb());
		Assert.Equal(unchecked((int)0x80FF8000), ToColor("#80FF8000").ToArgb());
		// A plain decimal string is read as the ARGB value: 4294934528 is 0xFFFF8000.
		Assert.Equal(unchecked((int)0xFFFF8000), ToColor("4294934528").ToArgb());
		Assert.Equal(unchecked((int)0xFFFF8000), ToColorRgb("255,128,0").ToArgb());
	}
}
