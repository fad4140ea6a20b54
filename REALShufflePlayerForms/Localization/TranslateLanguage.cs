/*
 * Lists the app's display languages; Default is 0 and stays distinct from English.
 */
namespace REALShufflePlayer.Forms.Localization
{
	public enum TranslateLanguage
	{
		Default = 0,
		English,
		German,
		Turkish,
		Spanish,
		French,
		Italian
	}
}
