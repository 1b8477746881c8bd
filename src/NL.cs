/*
 * Fills a Dutch lookup table that maps the string form of each Key value to the text shown for it.
 * Load drops any previous table by assigning a fresh Dictionary, then adds one entry per key in a
 * fixed sequence. The inherited dictionary field is the only state this class writes, and its
 * entries exist only after Load has run. Every key must be unique, because Dictionary.Add throws
 * ArgumentException on a repeat, which would abort the rest of the load.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Overrides only Load from LANG. The keys it registers match those in RUS, entry for entry and in
/// the same order, so a key added to one language class should be added to the other as well.
/// </summary>
public class NL : LANG 
{
	/// <summary>
	/// Does no setup here: the table is built only in Load, so a new NL has no Dutch entries until
	/// Load is called.
	/// </summary>
	public NL()
	{

	}

	/// <summary>
	/// Rebuilds the whole table on each call rather than appending to it, so calling Load a second
	/// time replaces the old entries instead of failing on duplicate keys.
	/// </summary>
	public override void Load()
	{
		// Assigning a new instance before any Add is what makes repeated loads work; code that
		// still holds the previous dictionary keeps its old contents, because only the reference
		// is replaced.
		dictionary = new Dictionary<string, string>();
		// Keys are stored as Key.ToString() text, not as Key values, so a lookup must convert its
		// Key the same way; for example, this entry is found under Key.PLAY.ToString() and yields
		// "Spelen".
		dictionary.Add(Key.PLAY.ToString(), "Spelen");
		dictionary.Add(Key.NEXT.ToString(), "Volgende");
		dictionary.Add(Key.BACK.ToString(), "Terug");
		dictionary.Add(Key.FREE_RIDE.ToString(), "RIJDEN");
		dictionary.Add(Key.MORE_GAMES.ToString(), "Meer spelletjes");
        dictionary.Add(Key.GO_ONLINE.ToString(), "Ga online");
        dictionary.Add(Key.SETTINGS.ToString(), "Instellingen");

		dictionary.Add(Key.GIFTS.ToString(), "Geschenken");
		dictionary.Add(Key.STEERING.ToString(), "Stuurinstellingen");
		dictionary.Add(Key.LANGUAGE.ToString(), "Taal");

		// The 100 and 200 point amounts are literal text inside the strings, not values filled in
		// at run time, so changing either amount means editing this string and its counterpart in
		// every other language.
		dictionary.Add(Key.YOUTUBE_WATCH_VIDEO.ToString(), "Kijk een video om 100 punten te verdienen");
		dictionary.Add(Key.YOUTUBE_SUBSCRIBE.ToString(), "Schrijf je in op onze channel om 200 punten te verdienen");

		dictionary.Add(Key.WATCH.ToString(), "Kijken");
		dictionary.Add(Key.SUBSCRIBE.ToString(), "Inschrijven");

		dictionary.Add(Key.LOADING.ToString(), "Laden...");

		dictionary.Add(Key.UNLOCK.ToString(), "Ontgrendel");
		dictionary.Add(Key.LEVEL_LOCKED.ToString(), "Niveau vergrendeld");

		dictionary.Add(Key.FINAL_EXAM.ToString(), "Eindexamen");
		dictionary.Add(Key.PLAY_SOME_MORE_TO_GAIN_XP.ToString(), "Speel nog wat meer om punten te verdienen!");

		dictionary.Add(Key.GET_READY.ToString(), "Maak je klaar");
		dictionary.Add(Key.LETS_GO.ToString(), "Start");

		dictionary.Add(Key.EARNED_XP.ToString(), "Verdiende punten");

		// From here the entries cover driving feedback and level results. Each value is a complete
		// display string, and the table applies no formatting or case change, so the stored text
		// (for example the upper-case "RIJDEN" above) is exactly what a lookup returns.
		dictionary.Add(Key.STOP_ON_SIGN.ToString(), "Stoppen bij stopteken");
		dictionary.Add(Key.CRASHED.ToString(), "Voertuig verongelukt");
		dictionary.Add(Key.NOT_STOPPING_ON_SIGN.ToString(), "Niet stoppen bij een stopteken");
		dictionary.Add(Key.NOT_STOPPING_ON_RED.ToString(), "Niet stoppen bij rood!");
		dictionary.Add(Key.BLINKER_USAGE.ToString(), "Juist gebruik van pinker");
        dictionary.Add(Key.WRONG_BLINKER_USAGE.ToString(), "Fout gebruik van pinker");
		dictionary.Add(Key.NOT_FOLLOWING_INSTRUCTIONS.ToString(), "Je volgt de instructies niet");
		dictionary.Add(Key.GAME_PAUSED.ToString(), "Spel gepauzeerd");
		dictionary.Add(Key.LEVEL_COMPLETED.ToString(), "Niveau voltooid");
		dictionary.Add(Key.DRIVING_SCHOOL_PASSED.ToString(), "rijschool");
		dictionary.Add(Key.CONGRATULATIONS.ToString(), "Proficiat");
		dictionary.Add(Key.FINAL_MESSAGE.ToString(), "Je ben geslaagd op de rijschool! je bent nu klaar voor een echte auto :)");
		dictionary.Add(Key.LEVEL_FAILED.ToString(), "Niveau mislukt");
		dictionary.Add(Key.SELECT_LEVEL.ToString(), "Selecteer niveau");
		dictionary.Add(Key.TOO_MANY_MISTAKES.ToString(), "Te veel fouten");
		dictionary.Add(Key.UPDATE_AVAILABLE.ToString(), "Nieuwe versie is beschikbaar!");
		dictionary.Add(Key.UPDATE_NOW.ToString(), "Update nu");
		dictionary.Add(Key.UPDATE_LATER.ToString(), "Later");
		dictionary.Add(Key.SPEED_LIMIT.ToString(), "Snelheidslimiet: je bent te snel");
		dictionary.Add(Key.SEATBELT.ToString(), "Gordel");
		dictionary.Add(Key.FOLLOWING_INSTRUCTIONS.ToString(), "Je volgt instructies");
		dictionary.Add(Key.EXIT_GAME.ToString(), "Uitgang");
		dictionary.Add(Key.CONTACT.ToString(), "Contacteer ons");
        dictionary.Add(Key.OVERTAKE_BLINKER.ToString(), "Juist gebruik van pinker bij voorbijsteken");
        dictionary.Add(Key.OVERTAKE_BLINKER_WRONG.ToString(), "Fout gebruik van pinker bij voorbijsteken");
        dictionary.Add(Key.DO_YOU_LIKE_THIS_GAME.ToString(), "vind je het leuk om rijschool 3d te spelen?");
        dictionary.Add(Key.LEAVE_RATING.ToString(), "het zou heel gaaf zijn als je ons een cijfer zou kunnen geven! Beoordeel nu?");
        dictionary.Add(Key.YES.ToString(), "Ja");
        dictionary.Add(Key.NO.ToString(), "Nee");
        dictionary.Add(Key.CLOSE.ToString(), "Sluiten");
        dictionary.Add(Key.CANCEL.ToString(), "Annuleren");
        dictionary.Add(Key.DONT_ASK_ME_AGAIN.ToString(), "Vraag me niet opnieuw");
        dictionary.Add(Key.UNLOCK_ALL.ToString(), "Ontgrendel alle");
        dictionary.Add(Key.UNLOCK_ALL_VEHICLES.ToString(), "Ontgrendel alle voertuigen");
        dictionary.Add(Key.UNLOCK_ALL_MAPS.ToString(), "Ontgrendel alle plattegronden");
        dictionary.Add(Key.RESTORE_PURCHASES.ToString(), "Vernieuw aankopen");
        dictionary.Add(Key.MAP_SELECT.ToString(), "Selecteer een plattegrond");
        dictionary.Add(Key.DONE.ToString(), "Gedaan!");
        dictionary.Add(Key.REMOVE_ADS.ToString(), "Verwijder advertenties");
        dictionary.Add(Key.KILLED_SOMEONE.ToString(), "Je hebt iemand vermoord!");
        dictionary.Add(Key.TRANSMISSION.ToString(), "Versnellingsbak");
        dictionary.Add(Key.WATCH_VIDEO_TILL_THE_END.ToString(), "Bekijk video tot het einde");

        // "CARRIÈRE" contains a non-ASCII character, so the file must stay in an encoding the
        // compiler reads correctly, such as UTF-8, or the displayed text will be garbled.
        dictionary.Add(Key.CAREER.ToString(), "CARRIÈRE");
        dictionary.Add(Key.SIGN_IN.ToString(), "aanmelden");
        dictionary.Add(Key.WAITING_FOR_PLAYER.ToString(), "wachten op spelers om mee te doen...");
        dictionary.Add(Key.STARTING_THE_GAME.ToString(), "Spel begint...");
        dictionary.Add(Key.ERROR_CONNECTION.ToString(), "Oh! We hebben een verbindingsfout!");
        dictionary.Add(Key.PLAYER_JOINED.ToString(), "Speler toegetreden");
        dictionary.Add(Key.PLAYER_LEFT.ToString(), "Tegenstander heeft het spel verlaten");
        dictionary.Add(Key.YOUR_FRIEND_KILLED_SOMEONE.ToString(), "Tegenstander net iemand vermoord");
        dictionary.Add(Key.YOU_MUST_UPDATE_GAME.ToString(), "Je moet het spel bijwerken om online te spelen");
        dictionary.Add(Key.GET_TO_THE_TARGET_PARKING.ToString(), "Rijd naar de gemarkeerde parkeerplaats");
        dictionary.Add(Key.MISSION.ToString(), "Missie");
        dictionary.Add(Key.MISSION_COMPLETED.ToString(), "Missie voltooid");
        dictionary.Add(Key.WAITING_FOR_PLAYER_TO_FINISH.ToString(), "Wacht op tegenstander speler");
        dictionary.Add(Key.WINNER.ToString(), "winnaar");
        dictionary.Add(Key.LOSER.ToString(), "verliezer");
        dictionary.Add(Key.MY_SCORE.ToString(), "mijn score");
        dictionary.Add(Key.OPPONENT_SCORE.ToString(), "Tegenstander score");
        dictionary.Add(Key.PLAYER_FINISHED.ToString(), "Tegenstander heeft het spel afgerond");
        dictionary.Add(Key.THANK_YOU.ToString(), "Dank je");
        dictionary.Add(Key.HELP_US_IMPROVE.ToString(), "Help ons het spel te verbeteren");
        dictionary.Add(Key.TELL_US_WHAT_YOU_THINK.ToString(), "Vertel ons wat je denkt");

        // This last block completes the 103 entries. An Add that repeats a key anywhere in the
        // list throws at that point and leaves the table holding only the entries added before it.
        dictionary.Add(Key.MULTIPLAYER.ToString(), "Multiplayer");
        dictionary.Add(Key.CHECKPOINT.ToString(), "Checkpoint");
        dictionary.Add(Key.WRONG_DIRECTION.ToString(), "verkeerde kant");
        dictionary.Add(Key.HELLO.ToString(), "Hoi");
        dictionary.Add(Key.PASSED.ToString(), "geslaagd");
        dictionary.Add(Key.HAS_JOINED.ToString(), "sluit zich aan");
        dictionary.Add(Key.READY_TO_CONNECT.ToString(), "klaar om te verbinden");
        dictionary.Add(Key.CONNECT.ToString(), "aansluiten");
        dictionary.Add(Key.LOOKING_FOR_OTHER_PLAYER.ToString(), "op zoek naar andere speler");
        dictionary.Add(Key.GAME_CANCELED.ToString(), "spel geannuleerd");
        dictionary.Add(Key.WANTS_TO_PLAY_WITH_YOU.ToString(), "wil met je spelen");
        dictionary.Add(Key.ACCEPT.ToString(), "accepteren");
        dictionary.Add(Key.CONNECTING.ToString(), "het aansluiten van");
        dictionary.Add(Key.SOMEONE.ToString(), "iemand");
        dictionary.Add(Key.INVITATIONS.ToString(), "uitnodigingen");
        dictionary.Add(Key.SHARE.ToString(), "delen");
        dictionary.Add(Key.PLAYER_SELECTION.ToString(), "spelers selectie");
        dictionary.Add(Key.YOU_ROCK.ToString(), "jij rockt!");
    }
}
