/// <summary>
/// 文字幅変換
/// Turns half-width ASCII (letters, digits, symbols and the space) into its full-width form;
/// other characters are left as they are.
/// </summary>
public static class StringWidthConverter
{
	#region Const Define

	/// <summary>
	/// 半角から全角への文字コードの差（'!'～'~'）
	/// </summary>
	private const int FULL_WIDTH_OFFSET = 0xFEE0;

	#endregion


	#region Method

	/// <summary>
	/// 全角に変換
	/// </summary>
	public static string ConvertToFullWidth(string _text)
	{
		char[] chars = _text.ToCharArray();
		for (int i = 0; i < chars.Length; i++)
		{
			if (chars[i] == ' ')
			{
				chars[i] = '\u3000';
			}
			else if (chars[i] >= '!' && chars[i] <= '~')
			{
				chars[i] = (char)(chars[i] + FULL_WIDTH_OFFSET);
			}
		}
		return new string(chars);
	}

	#endregion
}
