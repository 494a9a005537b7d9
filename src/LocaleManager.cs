/*
 * Holds a fixed table of UI strings, with one row per LocaleText value and one column per language
 * chosen by Settings.language. Each instance writes its row into the attached Text every time it
 * is enabled, unless isEnableUpdate is false. GetText gives the same lookup to other code without
 * needing a component.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocaleManager : MonoBehaviour
{
	public LocaleText type;
	public bool isEnableUpdate = true;

	/// <summary>
	/// The table is 38 rows by 2 columns. A LocaleText or Settings.language value outside these
	/// bounds makes the lookup throw IndexOutOfRangeException.
	/// </summary>
	static string[,] text = new string[38,2] {{"Go!","Начали!"},//0
		{"Settings","Настройки"},//1
		{"Yes","Да"},//2
		{"No","Нет"},//3
		{"Animation cubes","Анимации кубиков"},//4
		{"Counting","Отсчет"},//5
		{"Skin","Скин"},//6
		{"Font","Шрифт"},//7
		{"Language","Язык"},//8
		{"You won!","Вы победили!"},//9
		{"Share","На стену"},//10
		{"You won!\nTap on the screen for\n continue!","Вы победили!\nНажмите по экрану для продолжения!"},//11
		{"Play","Играть"},//12
		{"Single player","Один игрок"},//13
		{"Wi-Fi\n(In Future)","Wi-fi\n(В будушем)"},//14
		{"Collect photo","Собрать фото"},//15
		{"Quit?","Выйти?"},//16
		{"More games?","Больше игр?"},//17
		{"Camera","Камера"},//18
		{"Social network","Социальная сеть"},//19
		{"Multiplayer","Мультиплеер"},//20
		{"Classic","Классика"},//21
		{"Pause","Пауза"},//22
		{"Are you sure you want to buy skin?","Вы уверены что хотите купить скин?"},//23
		{"It is not enough coins.","Недостаточно монет."},//24
		{"Buy","Купить"},//25
		{"New","Новое"},//26
		{"Download games","Скачать игры"},//27
		{"Install","Установить"},//28
		{"Free","Бесплатно"},//29
		{"Barley-break is the best game!","Barley-break лучшая игра!"},//30
		{"Scored ","Набрано очков "},//31
		{"Play with me!","Поиграй со мной!"},//32
		{"Later","Позже"},//33
		{"Back","Назад"},//34
		{"Choose from gallery","Выбрать из галереи"},//35
		{"On","Вкл"},//36
		{"Off","Выкл"}};//37

	void OnEnable()
	{
		UpdateText ();
	}

	public static string GetText(LocaleText type)
	{
		return text [(int)type, (int)Settings.language];
	}

	/// <summary>
	/// Call this again after Settings.language changes, since the text is only refreshed here and
	/// in OnEnable.
	/// </summary>
	public void UpdateText()
	{
		if (isEnableUpdate)
			GetComponent<Text> ().text = text [(int)type, (int)Settings.language];
	}
}
