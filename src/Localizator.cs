/*
 * Holds the LANG table for the language saved in player preferences, as a singleton created on
 * first use. Reload picks the table from the saved setting and loads it, so a choice made with
 * SetLanguage takes effect only once Reload runs. GetString returns entries in upper case.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localizator
{
    private static Localizator instance;

    private LANG lang;

    public static Localizator Instance()
    {
        if (instance == null)
        {
            instance = Create();
        }

        return instance;
    }

    private static Localizator Create()
    {
        var localizator = new Localizator();
        localizator.Reload();
        return localizator;
    }

    public void Reload()
    {
        // NOT_SET, which is the stored default, and any value outside the enum both fall back to
        // English.
        switch (GetLanguage())
        {
            case Language.ENG:
                lang = new ENG();
                break;

            case Language.GER:
                lang = new GER();
                break;

            case Language.CRO:
                lang = new CRO();
                break;

            case Language.NL:
                lang = new NL();
                break;

            case Language.ESP:
                lang = new ESP();
                break;

            case Language.FRA:
                lang = new FRA();
                break;

            case Language.ITA:
                lang = new ITA();
                break;

            case Language.SWE:
                lang = new SWE();
                break;

            case Language.TUR:
                lang = new TUR();
                break;

            case Language.RUS:
                lang = new RUS();
                break;

            default:
                lang = new ENG();
                break;
        }

        lang.Load();
    }

    public string GetString(LANG.Key stringId)
    {
        return lang.GetString(stringId).ToUpper();
    }

    /// <summary>
    /// Each language is stored as its integer value, so reordering or inserting members would
    /// change the meaning of choices already saved.
    /// </summary>
    public enum Language
    {
        NOT_SET,
        ENG,
        GER,
        CRO,
        NL,
        ESP,
        FRA,
        ITA,
        SWE,
        TUR,
        RUS
    }

    private static string PREFS_LANG = "prefs_lang";

    public static Language GetLanguage()
    {
        // If nothing has been saved yet, this returns NOT_SET.
        return (Language)PrefsHelper.GetInt(PREFS_LANG, (int)Language.NOT_SET);
    }

    public static void SetLanguage(Language lang)
    {
        PrefsHelper.SetInt(PREFS_LANG, (int)lang);
    }
}
