/*
 * Shared strings used as PlayerPrefs keys and stored values, plus Traductor pairs giving each UI
 * message in Spanish first and English second.
 */
using System;

public static class enumData
{
    public static String INGLES = "ingles";
    public static String ESPANOL = "espanol";
    public static String IDIOMA = "idioma";
    /// <summary>
    /// Keys and values are compared as exact strings against saved PlayerPrefs, so changing one of
    /// them makes earlier saved settings stop matching.
    /// </summary>
    public static String shake = "agitar";
    public static String on = "On";
    public static String off = "Off";
    public static String sound = "sound";
    public static String backgroundColor = "backgroundColor";
    public static String red = "red";
    public static String green = "gren";
    public static Traductor noDices = new Traductor("NO TIENE DADOS CONFIGURADOS", "YOU DON'T HAVE CUSTOM DICES");
    public static Traductor dice1 = new Traductor("DADO #1", "DICE #1");
    public static Traductor dice2 = new Traductor("DADO #2", "DICE #2");
    public static Traductor maxChars = new Traductor("8 caracteres alfanumericos máximo", "8 alphanumeric characters max");
    public static Traductor name = new Traductor("Nombre", "Name");
    public static Traductor youSure = new Traductor("¿Éstas seguro?", "Are you sure?");

}
