/*
 * Supplies the Swedish interface texts. Load rebuilds the inherited dictionary, mapping the name
 * of each LANG.Key member to its display string. Code such as UILoading.Show asks the localizer
 * for a key and gets its text from the active table. The entries cover the main menu, level flow,
 * in-level driving feedback, update and rating prompts, store actions and the online multiplayer
 * screens.
 */
using System.Collections.Generic;
using UnityEngine;

public class SWE : LANG
{
    /// <summary>
    /// Each call builds a new table and assigns it to the inherited field, so calling Load again
    /// replaces the old entries instead of adding to them.
    /// </summary>
    public override void Load()
    {
        // A fresh instance is needed because Dictionary.Add throws ArgumentException on a key that
        // is already present. Reusing the previous table would fail on the first Add. The field is
        // assigned before any Add, so an exception further down leaves a partly filled table in
        // place.
        dictionary = new Dictionary<string, string>();

        // Keys are the enum member names from ToString, so this entry is stored under "PLAY".
        // Adding the same Key twice in this method throws and skips every later entry.
        dictionary.Add(Key.PLAY.ToString(), "Spela");
        dictionary.Add(Key.NEXT.ToString(), "Nästa");
        dictionary.Add(Key.BACK.ToString(), "Tillbaka");
        dictionary.Add(Key.FREE_RIDE.ToString(), "körning");
        dictionary.Add(Key.MORE_GAMES.ToString(), "Fler spel");
        dictionary.Add(Key.GO_ONLINE.ToString(), "Go online");
        dictionary.Add(Key.SETTINGS.ToString(), "Inställningar");
        dictionary.Add(Key.GIFTS.ToString(), "Presenter");
        dictionary.Add(Key.STEERING.ToString(), "Styrningsinställningar");
        dictionary.Add(Key.LANGUAGE.ToString(), "Språk");
        // The point amounts in these two texts are fixed strings. The amount actually granted
        // comes from the coins argument that GiftsPanel receives, so changing one does not change
        // the other.
        dictionary.Add(Key.YOUTUBE_WATCH_VIDEO.ToString(), "Se en video och få 100 poäng");
        dictionary.Add(Key.YOUTUBE_SUBSCRIBE.ToString(), "Prenumerera på vår youtubekanal och få 200 poäng");
        dictionary.Add(Key.WATCH.ToString(), "Se");
        dictionary.Add(Key.SUBSCRIBE.ToString(), "Prenumerera");
        dictionary.Add(Key.LOADING.ToString(), "Laddar...");

        // Texts for the locked-level state and the action that unlocks it.
        dictionary.Add(Key.UNLOCK.ToString(), "Lås upp");
        dictionary.Add(Key.LEVEL_LOCKED.ToString(), "Nivå låst");

        // Texts for the final exam and the hint that more points are needed.
        dictionary.Add(Key.FINAL_EXAM.ToString(), "Slutgiltigt prov");
        dictionary.Add(Key.PLAY_SOME_MORE_TO_GAIN_XP.ToString(), "Spela mer för att tjäna poäng");

        // Texts for the countdown before a drive starts, followed by the points summary.
        dictionary.Add(Key.GET_READY.ToString(), "Gör dig redo");
        dictionary.Add(Key.LETS_GO.ToString(), "Nu kör vi");

        dictionary.Add(Key.EARNED_XP.ToString(), "Intjänade poäng");

        // In-level driving feedback. Some related keys are added much further down, such as
        // FOLLOWING_INSTRUCTIONS, SPEED_LIMIT, SEATBELT and the overtaking blinker pair. Where a
        // key is placed in this method has no effect on lookup, because the table is keyed, not
        // indexed.
        dictionary.Add(Key.STOP_ON_SIGN.ToString(), "Stanna vid en stoppskylt");
        dictionary.Add(Key.CRASHED.ToString(), "Fordon kraschat");
        dictionary.Add(Key.NOT_STOPPING_ON_SIGN.ToString(), "Stannade inte vid en stoppskylt");
        dictionary.Add(Key.NOT_STOPPING_ON_RED.ToString(), "Stannade inte vid rött!");
        dictionary.Add(Key.BLINKER_USAGE.ToString(), "Korrekt användning av blinkers");
        dictionary.Add(Key.WRONG_BLINKER_USAGE.ToString(), "Felaktig användning av blinkers");
        dictionary.Add(Key.NOT_FOLLOWING_INSTRUCTIONS.ToString(), "Du följer inte instruktionerna");
        dictionary.Add(Key.GAME_PAUSED.ToString(), "Spel pausat");

        // Texts for the end of a level. FINAL_MESSAGE holds the longer text that goes with
        // DRIVING_SCHOOL_PASSED and CONGRATULATIONS.
        dictionary.Add(Key.LEVEL_COMPLETED.ToString(), "Nivå avklarad");
        dictionary.Add(Key.DRIVING_SCHOOL_PASSED.ToString(), "Körskola");
        dictionary.Add(Key.CONGRATULATIONS.ToString(), "Grattis");
        dictionary.Add(Key.FINAL_MESSAGE.ToString(), "Du har klarat körskolan! Nu är du redo för en riktig bil :)");
        dictionary.Add(Key.LEVEL_FAILED.ToString(), "Nivå ej avklarad");

        dictionary.Add(Key.SELECT_LEVEL.ToString(), "Välj nivå");

        dictionary.Add(Key.TOO_MANY_MISTAKES.ToString(), "För många misstag");

        // This run mixes the update-prompt texts with more driving feedback and the exit and
        // contact labels.
        dictionary.Add(Key.UPDATE_AVAILABLE.ToString(), "Ny version tillgänglig");
        dictionary.Add(Key.UPDATE_NOW.ToString(), "Uppdatera nu");
        dictionary.Add(Key.UPDATE_LATER.ToString(), "Senare");
        dictionary.Add(Key.SPEED_LIMIT.ToString(), "Hastighetsbegränsning: du är för snabb");
        dictionary.Add(Key.SEATBELT.ToString(), "Säkerhetsbälte");
        dictionary.Add(Key.FOLLOWING_INSTRUCTIONS.ToString(), "Du följer instruktionerna");
        dictionary.Add(Key.EXIT_GAME.ToString(), "utgång");
        dictionary.Add(Key.CONTACT.ToString(), "Kontakta oss");
        dictionary.Add(Key.OVERTAKE_BLINKER.ToString(), "Korrekt användning av blinkers vid omkörning");
        dictionary.Add(Key.OVERTAKE_BLINKER_WRONG.ToString(), "Felaktig användning av blinkers vid omkörning");

        // The rating prompt comes first, followed by general dialog answers (YES, NO, CLOSE,
        // CANCEL) that any dialog can fetch by key.
        dictionary.Add(Key.DO_YOU_LIKE_THIS_GAME.ToString(), "gillar du att spela körskola 3d?");
        dictionary.Add(Key.LEAVE_RATING.ToString(), "det skulle vara riktigt coolt om du kunde ge oss ett betyg! Betygsätt nu?");
        dictionary.Add(Key.YES.ToString(), "Ja");
        dictionary.Add(Key.NO.ToString(), "Nej");
        dictionary.Add(Key.CLOSE.ToString(), "Stäng");
        dictionary.Add(Key.CANCEL.ToString(), "Avbryt");
        dictionary.Add(Key.DONT_ASK_ME_AGAIN.ToString(), "Fråga inte igen");

        // Store-related labels for unlocking content, restoring purchases, confirming completion
        // and removing ads.
        dictionary.Add(Key.UNLOCK_ALL.ToString(), "Lås upp alla");

        dictionary.Add(Key.UNLOCK_ALL_VEHICLES.ToString(), "Lås upp alla fordon");

        dictionary.Add(Key.UNLOCK_ALL_MAPS.ToString(), "Lås upp alla kartor");


        dictionary.Add(Key.RESTORE_PURCHASES.ToString(), "Återställ köp");

        dictionary.Add(Key.MAP_SELECT.ToString(), "Välj en karta");

        dictionary.Add(Key.DONE.ToString(), "Klar!");

        dictionary.Add(Key.REMOVE_ADS.ToString(), "Ta bort annonser");

        // Feedback shown when a pedestrian is hit, then the gearbox label and the warning to
        // finish a rewarded video.
        dictionary.Add(Key.KILLED_SOMEONE.ToString(), "Du har precis dödat någon!");

        dictionary.Add(Key.TRANSMISSION.ToString(), "Växellåda");
        dictionary.Add(Key.WATCH_VIDEO_TILL_THE_END.ToString(), "Titta på videon till slutet!");

        dictionary.Add(Key.CAREER.ToString(), "KARRIÄR");

        // Online texts for sign-in, waiting and connection errors, opponent events, missions and
        // the end-of-match result and scores.
        dictionary.Add(Key.SIGN_IN.ToString(), "logga in");
        dictionary.Add(Key.WAITING_FOR_PLAYER.ToString(), "Väntar på andra spelare...");
        dictionary.Add(Key.STARTING_THE_GAME.ToString(), "Spelet börjar...");
        dictionary.Add(Key.ERROR_CONNECTION.ToString(), "Oh! Vi har ett anslutningsfel!");
        dictionary.Add(Key.PLAYER_JOINED.ToString(), "Spelare gick med");
        dictionary.Add(Key.PLAYER_LEFT.ToString(), "Motståndaren har lämnat spelet");
        dictionary.Add(Key.YOUR_FRIEND_KILLED_SOMEONE.ToString(), "Motståndare dödade bara någon");
        dictionary.Add(Key.YOU_MUST_UPDATE_GAME.ToString(), "Du måste uppdatera spelet för att spela online");
        dictionary.Add(Key.GET_TO_THE_TARGET_PARKING.ToString(), "bilresa till markerade parkering");
        dictionary.Add(Key.MISSION.ToString(), "Uppdrag");
        dictionary.Add(Key.MISSION_COMPLETED.ToString(), "Uppdrag slutfört");
        dictionary.Add(Key.WAITING_FOR_PLAYER_TO_FINISH.ToString(), "Vänta på en annan spelare");
        dictionary.Add(Key.WINNER.ToString(), "vinnare");
        dictionary.Add(Key.LOSER.ToString(), "förlorare");
        dictionary.Add(Key.MY_SCORE.ToString(), "min poäng");
        dictionary.Add(Key.OPPONENT_SCORE.ToString(), "Motståndare poäng");
        dictionary.Add(Key.PLAYER_FINISHED.ToString(), "Motståndaren har avslutat spelet");
        dictionary.Add(Key.THANK_YOU.ToString(), "Tack");
        dictionary.Add(Key.HELP_US_IMPROVE.ToString(), "Hjälp oss att förbättra spelet");
        dictionary.Add(Key.TELL_US_WHAT_YOU_THINK.ToString(), "Berätta vad du tycker");

        // A second online group covering checkpoints, direction warnings, invitations and
        // connection states.
        dictionary.Add(Key.MULTIPLAYER.ToString(), "flerspelar");
        dictionary.Add(Key.CHECKPOINT.ToString(), "Kontrollstation");
        dictionary.Add(Key.WRONG_DIRECTION.ToString(), "fel håll");
        dictionary.Add(Key.HELLO.ToString(), "Hej");
        dictionary.Add(Key.PASSED.ToString(), "passerade");
        dictionary.Add(Key.HAS_JOINED.ToString(), "går med");
        dictionary.Add(Key.READY_TO_CONNECT.ToString(), "redo att ansluta");
        dictionary.Add(Key.CONNECT.ToString(), "ansluta");
        dictionary.Add(Key.LOOKING_FOR_OTHER_PLAYER.ToString(), "letar efter annan spelare");
        dictionary.Add(Key.GAME_CANCELED.ToString(), "spelet avbrutits");
        dictionary.Add(Key.WANTS_TO_PLAY_WITH_YOU.ToString(), "vill leka med dig");
        dictionary.Add(Key.ACCEPT.ToString(), "acceptera");
        dictionary.Add(Key.CONNECTING.ToString(), "anslutning");
        dictionary.Add(Key.SOMEONE.ToString(), "någon");
        dictionary.Add(Key.INVITATIONS.ToString(), "inbjudningar");
        dictionary.Add(Key.SHARE.ToString(), "delgiva");
        dictionary.Add(Key.PLAYER_SELECTION.ToString(), "spelarens val");
        // Last entry. A duplicate key anywhere above would throw before it is reached, so this
        // text would be missing.
        dictionary.Add(Key.YOU_ROCK.ToString(), "du är fantastisk!");
    }
}
