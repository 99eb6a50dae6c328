using System;
using System.IO;
using System.Drawing;
using System.Globalization;

namespace Parse;

/// <summary>
/// A set of functions for Parsing data.
/// </summary>
public class Parse
{
	/// <summary>
	/// Add's an extension to a string if its extension is not known.
	/// </summary>
	/// <param name="filename">Where to add the extension</param>
	/// <param name="extension">Extension you are trying to append (beginning with a '.')</param>
	/// <returns>A string containing the appended filename</returns>
	public static string AddExtension(string filename, string extension)
	{
		// Any dot suffix counts, so "report.v2" is returned unchanged.
		if (Path.HasExtension(filename)) return filename;
		return filename + extension;
	}
	/// <summary>
	/// Returns the string to the left of the specified string.
	/// (if the specified string is not found it simply returns the string unchanged).
	/// </summary>
	/// <param name="string1">The string to a parsed.</param>
	/// <param name="string2">The string to parse upon.</param>
	/// <returns>A string, the left of the string specified.</returns>
	public static string SplitLeft(string string1, string string2)
	{
		// The match ignores case, but the slice is cut from the original string so its casing is
		// kept.
		var intPos = string1.ToLowerInvariant().IndexOf(string2.ToLowerInvariant());
		if (intPos == -1) return string1;
		return string1.Substring(0, intPos);
	}
	/// <summary>
	/// Returns the string to the left of the last instance of the specified string.
	/// (if the specified string is not found it returns an empty string).
	/// </summary>
	/// <param name="string1">The string to a parsed.</param>
	/// <param name="string2">The string to parse upon.</param>
	/// <returns>A string, the left of the string specified.</returns>
	public static string LastSplitLeft(string string1, string string2)
	{
		var intPos = string1.ToLowerInvariant().LastIndexOf(string2.ToLowerInvariant());
		// On a miss this returns "", while LastSplitRight returns the whole string.
		if (intPos == -1) return "";
		return string1.Substring(0, intPos);
	}
	/// <summary>
	/// Returns the string to the right of the specified string.
	/// (if the specified string is not found it returns an empty string).
	/// </summary>
	/// <param name="string1">The string to a parsed.</param>
	/// <param name="string2">The string to parse upon.</param>
	/// <returns>A string, the right of the string specified.</returns>
	public static string SplitRight(string string1, string string2)
	{
		var intPos = string1.ToLowerInvariant().IndexOf(string2.ToLowerInvariant());
		if (intPos == -1) return "";
		// The matched delimiter is skipped by its length: SplitRight("Key=Value", "=") gives
		// "Value".
		return string1.Substring(intPos + string2.Length);
	}
	/// <summary>
	/// Returns the string to the right of the last specified string.
	/// (if the specified string is not found it simply returns the string unchanged).
	/// </summary>
	/// <param name="string1">The string to a parsed.</param>
	/// <param name="string2">The string to parse upon.</param>
	/// <returns>A string, the right of the string specified.</returns>
	public static string LastSplitRight(string string1, string string2)
	{
		var intPos = string1.ToLowerInvariant().LastIndexOf(string2.ToLowerInvariant());
		if (intPos == -1) return string1;
		return string1.Substring(intPos + string2.Length);
	}
	/// <summary>
	/// Extracts the part of a statement before the command/comment specifier ';'
	/// </summary>
	/// <param name="s">The string to extract from</param>
	/// <returns>A string of everything before the first occurance of the command/comment specifier.</returns>
	public static string InStatment(string s) => SplitLeft(s, ";").Trim();
	/// <summary>
	/// A generic function the split a string into two to simple concept of command equals value.
	/// e.g. "Command=Value" (without the quotes) is generically used for statments.
	/// </summary>
	/// <param name="Statment">The entire statement to be split.</param>
	/// <param name="Command">The command to be extracted.</param>
	/// <param name="Value">The value to be extracted.</param>
	/// <param name="Delimiter">The Delimiter e.g. "=" for the example above</param>
	public static void SplitStatment(string Statment, ref string Command, ref string Value, string Delimiter)
	{
		// Without the delimiter, Command is the whole lowercased statement and Value is "",
		// because SplitLeft and SplitRight differ on a miss.
		Command = SplitLeft(Statment, Delimiter).TrimEnd().ToLowerInvariant();
		Value = SplitRight(Statment, Delimiter).TrimStart();
	}
	/// <summary>
	/// A generic function the split a string into two to the concept of command equals value.
	/// e.g. "Command=Value" (without the quotes) is generically used for statments.
	/// </summary>
	/// <param name="Statment">The entire statement to be split.</param>
	/// <param name="Command">The command to be extracted.</param>
	/// <param name="Value">The value to be extracted.</param>
	public static void SplitStatment(string Statment, ref string Command, ref string Value) => SplitStatment(Statment, ref Command, ref Value, "=");
	/// <summary>
	/// Parses a string <paramref name="string1"/> and returns the number of instances of a
	/// secondary string <paramref name="string2"/> found.
	/// </summary>
	/// <param name="string1">The string to be parsed.</param>
	/// <param name="string2">The string to parse for.</param>
	/// <returns>An integer, the number of occurnances.</returns>
	public static int CountString(string string1, string string2)
	{
		// An empty search string would match at every start index and never end the loop, so it
		// counts as zero.
		if (string2.Length == 0) return 0;
		// Starting at minus the length makes the first search begin at 0.
		var index = -string2.Length;
		var count = 0;
		for (; ; )
		{
			// Each search resumes after the previous match, so matches never overlap and case must
			// match exactly. "aaaa" with "aa" counts 2.
			index = string1.IndexOf(string2, index + string2.Length);
			if (index == -1)
			{
				break;
			}
			count++;
		}
		return count;
	}
	/// <summary>
	/// Converts a string to a System.Drawing.Point structure
	/// </summary>
	/// <param name="str">string in format "x,y" e.g 104,12</param>
	/// <returns>A Point</returns>
	public static Point ToPoint(string str)
	{
		// At most two parts are taken, so "1,2,3" leaves "2,3" and int.Parse throws. A missing
		// comma makes s[1] out of range.
		var s = str.Split(",".ToCharArray(), 2);
		return new Point(int.Parse(s[0]), int.Parse(s[1]));
	}
	/// <summary>
	/// Converts a string to a System.Drawing.PointF structure
	/// </summary>
	/// <param name="str">string in format "x.f,y.f" e.g 104.0,12.53</param>
	/// <returns>A PointF</returns>
	public static PointF ToPointF(string str)
	{
		var s = str.Split(",".ToCharArray(), 2);
		// Invariant culture keeps '.' as the decimal point whatever the locale, so the comma can
		// only separate x from y.
		return new PointF(float.Parse(s[0], CultureInfo.InvariantCulture), float.Parse(s[1], CultureInfo.InvariantCulture));
	}
	/// <summary>
	/// Converts a System.Drawing.Color structure into an hexidecimal RGB String with a pre-pended '#'
	/// </summary>
	/// <param name="col"></param>
	/// <returns>String in format "#RRGGBB" e.g. "#FF0000"</returns>
	public static string HexColor(Color col) => "#" + col.R.ToString("X2") + col.G.ToString("X2") + col.B.ToString("X2");
	/// <summary>
	/// Converts a string into a Argb System.Drawing.Color structure assuming the string is Html style '#RRGGBB'
	/// or alternatevly a decimal Argb value.
	/// </summary>
	/// <param name="str">String in the above format.</param>
	/// <returns>A Color</returns>
	public static Color ToColor(string str)
	{
		uint color;
		if (str.StartsWith("#"))
		{
			// The digits after '#' are read as one hex number, so "#FF0000" gives 0x00FF0000. Its
			// top byte is zero, so the next step makes it opaque, including when an eight-digit
			// value gives alpha 00.
			color = uint.Parse(str.Substring(1), NumberStyles.AllowHexSpecifier);
			// If no alpha component, set it to FF (opaque) anyway
			if ((color & 0xFF000000) == 0) color |= 0xFF000000;
		}
		else
			color = uint.Parse(str);
		// The cast must be unchecked because opaque colours exceed int.MaxValue. For example,
		// 0xFFFF0000 becomes -65536, which is the Argb layout FromArgb expects.
		return Color.FromArgb(unchecked((int)color));
	}
	/// <summary>
	/// Converts a string into a Argb System.Drawing.Color structure assuming the string is decimal Rgb
	/// values in the format 'RRR,GGG,BBB'
	/// </summary>
	/// <param name="str">String in the above format.</param>
	/// <returns>A Color</returns>
	public static Color ToColorRgb(string str)
	{
		var s = str.Split(",".ToCharArray(), 3);
		// Each part must be 0 to 255 or FromArgb throws. A fourth value stays in the third part
		// and fails to parse.
		return Color.FromArgb(int.Parse(s[0]), int.Parse(s[1]), int.Parse(s[2]));
	}
}
