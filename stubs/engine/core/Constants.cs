// Stands in for the engine's Constants and StringUtils: shared character and string constants, and the string extension methods.

public static class Constants {
	public const char CHAR_UNDERSCORE = '_';
}

public static class StringUtils {
	public const string EMPTY = "";

	// str.myReplace(find, replaceWith): every find replaced.
	public static string myReplace(this string str, string find, string replaceWith) {
		return FlashUtils.myReplace(str, find, replaceWith);
	}
}
