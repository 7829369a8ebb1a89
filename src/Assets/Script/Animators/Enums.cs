/*
 * Groups the enums for button kinds, interface languages and the menu or game page.
 */
using UnityEngine;

public class Enums  {

	public enum ButType {none, play, music, ralvoroApp, rate, admob, goMenu, exit};						//Типы кнопок 
	public enum LangType {ru, en, ua};																				//Язык  
	public enum SelPage {menu, game};																					//Страница  

}
