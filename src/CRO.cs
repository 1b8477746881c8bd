/*
 * Croatian display strings for the game UI, loaded into the `dictionary` field that `CRO` inherits
 * from `LANG`. Nothing is filled in when the object is built; entries exist only after `Load`
 * runs. `Load` builds a fresh table that maps each `LANG.Key` member's name to its Croatian text,
 * covering menus, level results, driving-rule messages, purchases and multiplayer status. Callers
 * get Croatian text by looking up a key's name in that table.
 */
using System.Collections.Generic;

public class CRO : LANG
{
    /// <summary>
    /// The constructor leaves `dictionary` untouched, so a `CRO` object holds no Croatian strings
    /// until `Load` has been called on it.
    /// </summary>
    public CRO ()
    {
    }

    /// <summary>
    /// Overrides `LANG.Load`. Calling it again throws away the previous table and builds an
    /// identical new one, so repeated calls give the same result rather than piling up entries.
    /// </summary>
    public override  void Load()
    {
        // A new instance replaces any earlier table outright. This keeps a second `Load` from
        // hitting `Dictionary.Add`'s duplicate-key exception, which a reused table would raise on
        // the first repeated key.
        dictionary = new Dictionary<string, string>();
        // Each key is the enum member's name as a string: `LANG.Key.PLAY.ToString()` yields
        // "PLAY". The default comparer is case-sensitive and ordinal, so a lookup must use that
        // exact spelling, and "play" would not match.
        dictionary.Add(LANG.Key.PLAY.ToString(), "Igraj"); 
        dictionary.Add(LANG.Key.NEXT.ToString(), "Dalje"); 
        dictionary.Add(LANG.Key.BACK.ToString(), "Nazad"); 
        // The value can differ in wording from the key name. Here `FREE_RIDE` maps to "Vožnja", so
        // choose entries by key, not by searching the text.
        dictionary.Add(LANG.Key.FREE_RIDE.ToString(), "Vožnja"); 
        dictionary.Add(LANG.Key.MORE_GAMES.ToString(), "Ostale igre"); 
        dictionary.Add(LANG.Key.GO_ONLINE.ToString(), "Idi online"); 
        dictionary.Add(LANG.Key.SETTINGS.ToString(), "Postavke"); 
        dictionary.Add(LANG.Key.GIFTS.ToString(), "Darovi"); 
        dictionary.Add(LANG.Key.STEERING.ToString(), "Postavke upravljanja"); 
        dictionary.Add(LANG.Key.LANGUAGE.ToString(), "Jezik"); 
        // These two reward prompts say that points are earned but give no amount, so changing the
        // reward counts does not call for edits here.
        dictionary.Add(LANG.Key.YOUTUBE_WATCH_VIDEO.ToString(), "Gledaj video i zaradi bodove"); 
        dictionary.Add(LANG.Key.YOUTUBE_SUBSCRIBE.ToString(), "Pretplati se na naš kanal i zaradi bodove"); 
        dictionary.Add(LANG.Key.WATCH.ToString(), "Gledaj"); 
        dictionary.Add(LANG.Key.SUBSCRIBE.ToString(), "Pretplati se"); 
        dictionary.Add(LANG.Key.LOADING.ToString(), "Učitavanje..."); 
        dictionary.Add(LANG.Key.UNLOCK.ToString(), "Otključaj"); 
        dictionary.Add(LANG.Key.LEVEL_LOCKED.ToString(), "Nivo zaključan"); 
        dictionary.Add(LANG.Key.FINAL_EXAM.ToString(), "Završni ispit"); 
        dictionary.Add(LANG.Key.PLAY_SOME_MORE_TO_GAIN_XP.ToString(), "Igraj da skupiš više bodova");
        dictionary.Add(LANG.Key.GET_READY.ToString(), "Spreman?"); 
        dictionary.Add(LANG.Key.LETS_GO.ToString(), "Kreni!"); 
        dictionary.Add(LANG.Key.EARNED_XP.ToString(), "Bodovi"); 
        // Every key must appear at most once in this method. `Dictionary.Add` throws
        // `ArgumentException` on a repeated key, which would stop `Load` partway through and leave
        // a partly filled table.
        dictionary.Add(LANG.Key.STOP_ON_SIGN.ToString(), "Stao na stop znaku");
        dictionary.Add(LANG.Key.CRASHED.ToString(), "Sudar");
        dictionary.Add(LANG.Key.NOT_STOPPING_ON_SIGN.ToString(), "Nisi stao na stop znaku");
        dictionary.Add(LANG.Key.NOT_STOPPING_ON_RED.ToString(), "Nisi stao na crveno!");
        dictionary.Add(LANG.Key.BLINKER_USAGE.ToString(), "Ispravno korištenje žmigavca");
        dictionary.Add(LANG.Key.WRONG_BLINKER_USAGE.ToString(), "Krivo korištenje žmigavca");
        dictionary.Add(LANG.Key.NOT_FOLLOWING_INSTRUCTIONS.ToString(), "Ne slijediš instrukcije!");
        dictionary.Add(LANG.Key.GAME_PAUSED.ToString(), "Igra pauzirana");
        dictionary.Add(LANG.Key.LEVEL_COMPLETED.ToString(), "Nivo završen");
        // The value for `DRIVING_SCHOOL_PASSED` is the game's title text, not a pass message. Code
        // that shows this key shows the title.
        dictionary.Add(LANG.Key.DRIVING_SCHOOL_PASSED.ToString(), "Auto škola 3D");
        dictionary.Add(LANG.Key.CONGRATULATIONS.ToString(), "Čestitamo");
        // The literal ":)" is part of the displayed string, and nothing here escapes or formats
        // it.
        dictionary.Add(LANG.Key.FINAL_MESSAGE.ToString(), "Prošao si auto školu! Sad si spreman za pravi auto :)");
        dictionary.Add(LANG.Key.LEVEL_FAILED.ToString(), "Nivo neuspješan");
        dictionary.Add(LANG.Key.SELECT_LEVEL.ToString(), "Odaberi nivo");
        dictionary.Add(LANG.Key.TOO_MANY_MISTAKES.ToString(), "Previše grešaka");
        dictionary.Add(LANG.Key.UPDATE_AVAILABLE.ToString(), "Nova verzija je dostupna!");
        dictionary.Add(LANG.Key.UPDATE_NOW.ToString(), "Ažuriraj");
        dictionary.Add(LANG.Key.UPDATE_LATER.ToString(), "Kasnije");
        dictionary.Add(LANG.Key.SPEED_LIMIT.ToString(), "Ograničenje brzine: prebrz si!");
        dictionary.Add(LANG.Key.SEATBELT.ToString(), "Pojas");
        dictionary.Add(LANG.Key.FOLLOWING_INSTRUCTIONS.ToString(), "Slijediš instrukcije");
        dictionary.Add(LANG.Key.EXIT_GAME.ToString(), "Izlaz");
        dictionary.Add(LANG.Key.CONTACT.ToString(), "Kontaktiraj nas");
        // Different keys may share text. `OVERTAKE_BLINKER` has the same value as `BLINKER_USAGE`
        // above. Only keys must be unique, not values.
        dictionary.Add(LANG.Key.OVERTAKE_BLINKER.ToString(), "Ispravno korištenje žmigavca");
        dictionary.Add(LANG.Key.OVERTAKE_BLINKER_WRONG.ToString(), "Neispravno korištenje žmigavca");
        dictionary.Add(LANG.Key.DO_YOU_LIKE_THIS_GAME.ToString(), "Sviđa ti se Autoškola 3D?");
        // This value begins with a lowercase letter. It is stored exactly as written, and no
        // capitalisation is applied by this method.
        dictionary.Add(LANG.Key.LEAVE_RATING.ToString(), "bilo bi stvarno super kada bismo dobili ocjenu! Ocijeni sada?");
        dictionary.Add(LANG.Key.YES.ToString(), "Da");
        dictionary.Add(LANG.Key.NO.ToString(), "Ne");
        dictionary.Add(LANG.Key.CLOSE.ToString(), "Zatvori");
        dictionary.Add(LANG.Key.CANCEL.ToString(), "Otkaži");
        dictionary.Add(LANG.Key.DONT_ASK_ME_AGAIN.ToString(), "Ne pitaj me više");
        dictionary.Add(LANG.Key.UNLOCK_ALL.ToString(), "Otkljucaj sve");
        dictionary.Add(LANG.Key.UNLOCK_ALL_VEHICLES.ToString(), "Otkljucaj sva vozila");
        dictionary.Add(LANG.Key.UNLOCK_ALL_MAPS.ToString(), "Otkljucaj sve mape");
        dictionary.Add(LANG.Key.RESTORE_PURCHASES.ToString(), "Obnovi kupnje");
        dictionary.Add(LANG.Key.MAP_SELECT.ToString(), "Odaberi mapu");
        dictionary.Add(LANG.Key.DONE.ToString(), "Obavljeno!");
        dictionary.Add(LANG.Key.REMOVE_ADS.ToString(), "Makni reklame");
        dictionary.Add(LANG.Key.KILLED_SOMEONE.ToString(), "Upravo si ubio nekoga!");
        dictionary.Add(LANG.Key.TRANSMISSION.ToString(), "Prijenos brzine");
        dictionary.Add(LANG.Key.WATCH_VIDEO_TILL_THE_END.ToString(), "Gledaj video do kraja!");
        dictionary.Add(LANG.Key.CAREER.ToString(), "KARIJERA");
        dictionary.Add(LANG.Key.SIGN_IN.ToString(), "Prijavi se");
        dictionary.Add(LANG.Key.WAITING_FOR_PLAYER.ToString(), "Čekaj igrače da se spoje...");
        dictionary.Add(LANG.Key.STARTING_THE_GAME.ToString(), "Igra počinje...");
        dictionary.Add(LANG.Key.ERROR_CONNECTION.ToString(), "Oh! Imamo pogrešku kod spajanja!");
        dictionary.Add(LANG.Key.PLAYER_JOINED.ToString(), "Igrač se pridružio");
        dictionary.Add(LANG.Key.PLAYER_LEFT.ToString(), "Protivnik je otišao");
        dictionary.Add(LANG.Key.YOUR_FRIEND_KILLED_SOMEONE.ToString(), "Protivnik je upravo ubio nekoga");
        dictionary.Add(LANG.Key.YOU_MUST_UPDATE_GAME.ToString(), "Moraš ažurirati igru da bi mogao igrati online");
        dictionary.Add(LANG.Key.GET_TO_THE_TARGET_PARKING.ToString(), "Vozi do označenog parkirališta");
        dictionary.Add(LANG.Key.MISSION.ToString(), "Zadatak");
        dictionary.Add(LANG.Key.MISSION_COMPLETED.ToString(), "Zadatak obavljen");
        dictionary.Add(LANG.Key.WAITING_FOR_PLAYER_TO_FINISH.ToString(), "Čekaj drugog igrača da završi");
        dictionary.Add(LANG.Key.WINNER.ToString(), "Pobjednik");
        dictionary.Add(LANG.Key.LOSER.ToString(), "Gubitnik");
        dictionary.Add(LANG.Key.MY_SCORE.ToString(), "Moj rezultat");
        dictionary.Add(LANG.Key.OPPONENT_SCORE.ToString(), "Protivnički rezultat");
        dictionary.Add(LANG.Key.PLAYER_FINISHED.ToString(), "Protivnik je završio");
        dictionary.Add(LANG.Key.THANK_YOU.ToString(), "Hvala ti!");
        dictionary.Add(LANG.Key.HELP_US_IMPROVE.ToString(), "Pomozi nam poboljšati igru");
        dictionary.Add(LANG.Key.TELL_US_WHAT_YOU_THINK.ToString(), "Reci nam što misliš");
        dictionary.Add(LANG.Key.MULTIPLAYER.ToString(), "Multiplayer");
        dictionary.Add(LANG.Key.CHECKPOINT.ToString(), "Kontrolna točka");
        dictionary.Add(LANG.Key.WRONG_DIRECTION.ToString(), "Krivi smjer");
        dictionary.Add(LANG.Key.HELLO.ToString(), "Bok");
        dictionary.Add(LANG.Key.PASSED.ToString(), "Prošao");
        // `HAS_JOINED` and `WANTS_TO_PLAY_WITH_YOU` both begin in lowercase in this class and in
        // `ENG`, so edits should keep the same form in both languages.
        dictionary.Add(LANG.Key.HAS_JOINED.ToString(), "se pridružuje");
        dictionary.Add(LANG.Key.READY_TO_CONNECT.ToString(), "Spreman za povezivanje");
        dictionary.Add(LANG.Key.CONNECT.ToString(), "Poveži");
        dictionary.Add(LANG.Key.LOOKING_FOR_OTHER_PLAYER.ToString(), "Tražim drugog igrača");
        dictionary.Add(LANG.Key.GAME_CANCELED.ToString(), "Igra otkazana");
        dictionary.Add(LANG.Key.WANTS_TO_PLAY_WITH_YOU.ToString(), "želi igrati s tobom");
        dictionary.Add(LANG.Key.ACCEPT.ToString(), "Prihvati");
        dictionary.Add(LANG.Key.CONNECTING.ToString(), "Povezivanje");
        dictionary.Add(LANG.Key.SOMEONE.ToString(), "Netko");
        dictionary.Add(LANG.Key.INVITATIONS.ToString(), "Pozivnice");
        dictionary.Add(LANG.Key.SHARE.ToString(), "Podijeli");
        dictionary.Add(LANG.Key.PLAYER_SELECTION.ToString(), "Odabir igrača");
        // Last entry. A key added to only one language class is present only in that class's
        // dictionary, so a new key needs an `Add` in each language class that should supply it.
        dictionary.Add(LANG.Key.YOU_ROCK.ToString(), "Ti si zakon!");
    }
}
