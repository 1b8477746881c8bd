/*
 * English display strings for the game UI, loaded into the `dictionary` field that `ENG` inherits
 * from `LANG`. `Load` builds a new table that maps every `LANG.Key` member name added here to
 * English text. The keys are the same ones the Croatian class adds, so switching to another `LANG`
 * subclass changes the text without changing lookups. As in the other language classes, the
 * constructor loads nothing, and the table exists only after `Load` has been called.
 */
using System.Collections.Generic;

public class ENG : LANG
{
	/// <summary>
	/// The constructor is empty, so no strings are available from a new `ENG` until `Load` has run.
	/// </summary>
	public ENG()
	{

	}

	/// <summary>
	/// Overrides `LANG.Load` and fills the table in one pass. Because the first statement creates a
	/// new dictionary, calling `Load` twice yields the same single set of entries instead of
	/// throwing on duplicates.
	/// </summary>
	public override  void Load()
	{
		// Replacing the instance discards any earlier entries. Reusing an existing table would
		// make the first `Add` here throw, since "PLAY" would already be present.
		dictionary = new Dictionary<string, string>();
		// Keys come from enum `ToString`, which returns the member name. `LANG.Key.PLAY` becomes
		// "PLAY", and that string maps to the English text "PLAY". Lookups are case-sensitive
		// under the default comparer.
		dictionary.Add(LANG.Key.PLAY.ToString(), "PLAY"); 
		dictionary.Add(LANG.Key.NEXT.ToString(), "NEXT"); 
		dictionary.Add(LANG.Key.BACK.ToString(), "BACK"); 
		dictionary.Add(LANG.Key.FREE_RIDE.ToString(), "FREE DRIVE"); 
		dictionary.Add(LANG.Key.MORE_GAMES.ToString(), "MORE GAMES"); 
		dictionary.Add(LANG.Key.GO_ONLINE.ToString(), "GO ONLINE"); 
		dictionary.Add(LANG.Key.SETTINGS.ToString(), "SETTINGS"); 
		dictionary.Add(LANG.Key.GIFTS.ToString(), "GIFTS"); 
		dictionary.Add(LANG.Key.STEERING.ToString(), "STEERING SETTINGS"); 
		dictionary.Add(LANG.Key.LANGUAGE.ToString(), "LANGUAGE"); 
		// These two prompts state fixed amounts of 100 and 200 points inside the text. If the
		// reward amounts change, these strings must be edited to match.
		dictionary.Add(LANG.Key.YOUTUBE_WATCH_VIDEO.ToString(), "WATCH A VIDEO TO EARN 100 POINTS"); 
		dictionary.Add(LANG.Key.YOUTUBE_SUBSCRIBE.ToString(), "SUBSCRIBE TO OUR CHANNEL TO EARN 200 POINTS"); 
		dictionary.Add(LANG.Key.WATCH.ToString(), "WATCH"); 
		dictionary.Add(LANG.Key.SUBSCRIBE.ToString(), "SUBSCRIBE"); 
		dictionary.Add(LANG.Key.LOADING.ToString(), "LOADING..."); 
		dictionary.Add(LANG.Key.UNLOCK.ToString(), "UNLOCK"); 
		dictionary.Add(LANG.Key.LEVEL_LOCKED.ToString(), "LEVEL LOCKED"); 
		dictionary.Add(LANG.Key.FINAL_EXAM.ToString(), "FINAL EXAM"); 
		dictionary.Add(LANG.Key.PLAY_SOME_MORE_TO_GAIN_XP.ToString(), "PLAY SOME MORE TO GAIN POINTS!"); 
		dictionary.Add(LANG.Key.GET_READY.ToString(), "GET READY"); 
		dictionary.Add(LANG.Key.LETS_GO.ToString(), "LET'S GO"); 
		dictionary.Add(LANG.Key.EARNED_XP.ToString(), "EARNED POINTS"); 
		// Casing is not uniform. Some values are all capitals and others are mixed case, and each
		// is stored exactly as written with no case conversion applied.
		dictionary.Add(LANG.Key.STOP_ON_SIGN.ToString(), "Stopping at a stop sign");
		dictionary.Add(LANG.Key.CRASHED.ToString(), "VEHICLE CRASHED");
		dictionary.Add(LANG.Key.NOT_STOPPING_ON_SIGN.ToString(), "Not stopping at a stop sign");
		dictionary.Add(LANG.Key.NOT_STOPPING_ON_RED.ToString(), "NOT STOPPING ON RED!");
		dictionary.Add(LANG.Key.BLINKER_USAGE.ToString(), "CORRECT BLINKER USAGE");
		dictionary.Add(LANG.Key.WRONG_BLINKER_USAGE.ToString(), "WRONG BLINKER USAGE");
		dictionary.Add(LANG.Key.NOT_FOLLOWING_INSTRUCTIONS.ToString(), "YOU ARE NOT FOLLOWING THE INSTRUCTIONS");
		dictionary.Add(LANG.Key.GAME_PAUSED.ToString(), "GAME PAUSED");
		dictionary.Add(LANG.Key.LEVEL_COMPLETED.ToString(), "LEVEL COMPLETED");
		// `DRIVING_SCHOOL_PASSED` holds the game's title text. Any screen that shows this key
		// displays the title, not a pass message.
		dictionary.Add(LANG.Key.DRIVING_SCHOOL_PASSED.ToString(), "DRIVING SCHOOL 3D");
		dictionary.Add(LANG.Key.CONGRATULATIONS.ToString(), "CONGRATULATIONS");
		dictionary.Add(LANG.Key.FINAL_MESSAGE.ToString(), "You have passed the driving school! Now you are ready for a real car :)");
		dictionary.Add(LANG.Key.LEVEL_FAILED.ToString(), "LEVEL FAILED");
		dictionary.Add(LANG.Key.SELECT_LEVEL.ToString(), "SELECT LEVEL");
		dictionary.Add(LANG.Key.TOO_MANY_MISTAKES.ToString(), "Too many mistakes");
		dictionary.Add(LANG.Key.UPDATE_AVAILABLE.ToString(), "New version is available!");
		dictionary.Add(LANG.Key.UPDATE_NOW.ToString(), "UPDATE NOW");
		dictionary.Add(LANG.Key.UPDATE_LATER.ToString(), "LATER");
		dictionary.Add(LANG.Key.SPEED_LIMIT.ToString(), "speed limit: you are too fast");
		dictionary.Add(LANG.Key.SEATBELT.ToString(), "seatbelt");
		dictionary.Add(LANG.Key.FOLLOWING_INSTRUCTIONS.ToString(), "you are following instructions");
		dictionary.Add(LANG.Key.EXIT_GAME.ToString(), "EXIT");
		dictionary.Add(LANG.Key.CONTACT.ToString(), "CONTACT US");
		// `OVERTAKE_BLINKER` has its own wording in English, while the Croatian class gives it the
		// same text as `BLINKER_USAGE`. Values may differ or repeat freely as long as each key is
		// added once.
		dictionary.Add(LANG.Key.OVERTAKE_BLINKER.ToString(), "CORRECT OVERTAKE BLINKER USAGE");
		dictionary.Add(LANG.Key.OVERTAKE_BLINKER_WRONG.ToString(), "WRONG OVERTAKE BLINKER USAGE");
		dictionary.Add(LANG.Key.DO_YOU_LIKE_THIS_GAME.ToString(), "Do you like Driving School 3D?");
		// This value starts in lowercase, and `Load` stores it unchanged.
		dictionary.Add(LANG.Key.LEAVE_RATING.ToString(), "it would be really cool if you could rate the game! Rate now?");
		dictionary.Add(LANG.Key.YES.ToString(), "Yes");
		dictionary.Add(LANG.Key.NO.ToString(), "No");
		dictionary.Add(LANG.Key.CLOSE.ToString(), "Close");
		dictionary.Add(LANG.Key.CANCEL.ToString(), "Cancel");
		dictionary.Add(LANG.Key.DONT_ASK_ME_AGAIN.ToString(), "Don't ask me again");
		dictionary.Add(LANG.Key.UNLOCK_ALL.ToString(), "Unlock all");
		dictionary.Add(LANG.Key.UNLOCK_ALL_VEHICLES.ToString(), "Unlock all vehicles");
		dictionary.Add(LANG.Key.UNLOCK_ALL_MAPS.ToString(), "Unlock all maps");
		dictionary.Add(LANG.Key.RESTORE_PURCHASES.ToString(), "Restore purchases");
		dictionary.Add(LANG.Key.MAP_SELECT.ToString(), "Select a map");
		dictionary.Add(LANG.Key.DONE.ToString(), "Done!");
		dictionary.Add(LANG.Key.REMOVE_ADS.ToString(), "Remove ads");
		dictionary.Add(LANG.Key.KILLED_SOMEONE.ToString(), "You've just killed someone!");
		dictionary.Add(LANG.Key.TRANSMISSION.ToString(), "Transmission");
		dictionary.Add(LANG.Key.WATCH_VIDEO_TILL_THE_END.ToString(), "Watch the video till the end!");
		dictionary.Add(LANG.Key.CAREER.ToString(), "CAREER");
		dictionary.Add(LANG.Key.SIGN_IN.ToString(), "Sign in");
		// Each `Add` must use a key not already added in this method. A repeat would throw
		// `ArgumentException` and end `Load` early, leaving only the entries added before it.
		dictionary.Add(LANG.Key.WAITING_FOR_PLAYER.ToString(), "waiting for players to join..");
		dictionary.Add(LANG.Key.STARTING_THE_GAME.ToString(), "Game is starting...");
		dictionary.Add(LANG.Key.ERROR_CONNECTION.ToString(), "Oh! We have a connection error!");
		dictionary.Add(LANG.Key.PLAYER_JOINED.ToString(), "Player joined");
		dictionary.Add(LANG.Key.PLAYER_LEFT.ToString(), "Opponent has left the game");
		dictionary.Add(LANG.Key.YOUR_FRIEND_KILLED_SOMEONE.ToString(), "Opponent just killed someone");
		dictionary.Add(LANG.Key.YOU_MUST_UPDATE_GAME.ToString(), "You must update game to play online");
		dictionary.Add(LANG.Key.GET_TO_THE_TARGET_PARKING.ToString(), "Get to the marked parking lot");
		dictionary.Add(LANG.Key.MISSION.ToString(), "Mission");
		dictionary.Add(LANG.Key.MISSION_COMPLETED.ToString(), "Mission completed");
		dictionary.Add(LANG.Key.WAITING_FOR_PLAYER_TO_FINISH.ToString(), "waiting for other player");
		dictionary.Add(LANG.Key.WINNER.ToString(), "Winner");
		dictionary.Add(LANG.Key.LOSER.ToString(), "Loser");
		dictionary.Add(LANG.Key.MY_SCORE.ToString(), "My score");
		dictionary.Add(LANG.Key.OPPONENT_SCORE.ToString(), "Opponent score");
		dictionary.Add(LANG.Key.PLAYER_FINISHED.ToString(), "Opponent has finished the game");
		dictionary.Add(LANG.Key.THANK_YOU.ToString(), "Thank you!");
		dictionary.Add(LANG.Key.HELP_US_IMPROVE.ToString(), "Help us improve the game");
		dictionary.Add(LANG.Key.TELL_US_WHAT_YOU_THINK.ToString(), "Tell us what you think");
		dictionary.Add(LANG.Key.MULTIPLAYER.ToString(), "Multiplayer");
		dictionary.Add(LANG.Key.CHECKPOINT.ToString(), "Checkpoint");
		dictionary.Add(LANG.Key.WRONG_DIRECTION.ToString(), "Wrong direction");
		dictionary.Add(LANG.Key.HELLO.ToString(), "Hi");
		dictionary.Add(LANG.Key.PASSED.ToString(), "Passed");
		// The `HAS_JOINED` and `WANTS_TO_PLAY_WITH_YOU` values begin in lowercase here and in
		// `CRO`. Keep that form consistent across languages when editing either one.
		dictionary.Add(LANG.Key.HAS_JOINED.ToString(), "is joining");
		dictionary.Add(LANG.Key.READY_TO_CONNECT.ToString(), "Ready to connect");
		dictionary.Add(LANG.Key.CONNECT.ToString(), "Connect");
		dictionary.Add(LANG.Key.LOOKING_FOR_OTHER_PLAYER.ToString(), "Looking for other player");
		dictionary.Add(LANG.Key.GAME_CANCELED.ToString(), "Game canceled");
		dictionary.Add(LANG.Key.WANTS_TO_PLAY_WITH_YOU.ToString(), "wants to play with you");
		dictionary.Add(LANG.Key.ACCEPT.ToString(), "Accept");
		dictionary.Add(LANG.Key.CONNECTING.ToString(), "Connecting");
		dictionary.Add(LANG.Key.SOMEONE.ToString(), "Someone");
		dictionary.Add(LANG.Key.INVITATIONS.ToString(), "Invitations");
		dictionary.Add(LANG.Key.SHARE.ToString(), "Share");
		dictionary.Add(LANG.Key.PLAYER_SELECTION.ToString(), "Player selection");
		// Final entry. Keys absent from this method are absent from the English table, so a newly
		// added `LANG.Key` member needs its own `Add` line here to have English text.
		dictionary.Add(LANG.Key.YOU_ROCK.ToString(), "You rock!");
	}

}
