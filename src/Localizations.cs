/*
 * Reads the device's Android locale once in Awake and maps it to a language index. It stores that
 * index in PlayerPrefs under "lang", then fills six UI texts from the matching translation list,
 * switching their font only for Chinese.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Localizations : MonoBehaviour {
	//interface-language of the game is taken from the device
	public static int lang; //0 - eng, 1 - fra, 2 - zh, 3 - pt_PT, 4 - pt_BR, 5 - lt, 6 - ru
	public List<string> languages;
	public List<string> english;
	public List<string> french;
	public List<string> chinese;
	public List<string> portuguese;
	public List<string> BrazilianPortuguese;
	public List<string> lithuanian;
	public List<string> russian;
	/// <summary>
	/// Static reference to this GameObject, set in Awake.
	/// </summary>
	public static GameObject manager = null;
	public Font fontChinese;
	public Font fontOthers;

	public Text best;
	public Text best1;
	public Text score;
	public Text tutorial1;
	public Text tutorial2;
	public Text tutorial3;

	public List<List<string>> translations;

	void Awake() {
		lang = 0;
		manager = gameObject;
		// Java's Locale gives a language and a country code, such as "fr" and "FR", joined here as
		// "fr_FR". The chain below takes the first match in order, so pt_PT is tested before
		// pt_BR, and anything unmatched stays English (0).
		AndroidJavaObject locale = new AndroidJavaClass("java/util/Locale").CallStatic<AndroidJavaObject>("getDefault");
		string compareText = locale.Call<string>("getLanguage") + "_" + locale.Call<string>("getCountry");
		// Every text starts on the default font, so only the Chinese branch needs to change it.
		best.font = fontOthers;
		best1.font = fontOthers;
		score.font = fontOthers;
		tutorial1.font = fontOthers;
		tutorial2.font = fontOthers;
		tutorial3.font = fontOthers;
		if ((compareText == "fr") || (compareText == "fr_FR") || (compareText.Contains("fr_"))) {
			lang = 1;
			PlayerPrefs.SetInt ("lang", 1);
		}
		else if ((compareText == "zh_Hans") || (compareText == "zh") || (compareText.Contains("zh_")) || (compareText == "zh_Hans_CN") || (compareText.Contains("zh_Hans_"))) {
			lang = 2;
			PlayerPrefs.SetInt ("lang", 2);
			best.font = fontChinese;
			best1.font = fontChinese;
			score.font = fontChinese;
			tutorial1.font = fontChinese;
			tutorial2.font = fontChinese;
			tutorial3.font = fontChinese;
		}
		else if ((compareText == "pt_PT") || (compareText.Contains("pt_PT")) || (compareText == "pt")) {
			lang = 3;
			PlayerPrefs.SetInt ("lang", 3);
		}
		else if ((compareText == "pt_BR") || (compareText.Contains ("pt_BR"))) {
			lang = 4;
			PlayerPrefs.SetInt ("lang", 4);
		}
		else if ((compareText == "lt") || (compareText == "lt_LT") || (compareText.Contains("lt_"))) {
			lang = 5;
			PlayerPrefs.SetInt ("lang", 5);
		}
		else if ((compareText == "ru") || (compareText == "ru_RU") || (compareText.Contains("ru_"))) {
			lang = 6;
			PlayerPrefs.SetInt ("lang", 6);
		}
		else {
			PlayerPrefs.SetInt ("lang", 0);
		}
		PlayerPrefs.Save ();

		// The lists are added in the order of lang's numbering, so translations[lang] picks the
		// right one. Each list must hold at least five entries: index 0 is best, 1 is score, and 2
		// to 4 are the tutorial lines.
		translations = new List<List<string>>();
		translations.Add (english);
		translations.Add (french);
		translations.Add (chinese);
		translations.Add (portuguese);
		translations.Add (BrazilianPortuguese);
		translations.Add (lithuanian);
		translations.Add (russian);

		best.text = translations [lang] [0];
		best1.text = translations [lang] [0];
		score.text = translations [lang] [1];
		tutorial1.text = translations [lang] [2];
		tutorial2.text = translations [lang] [3];
		tutorial3.text = translations [lang] [4];
	}
}
