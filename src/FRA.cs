/*
 * Supplies the French display text. Load builds a new string-to-string table in the inherited
 * dictionary field. It maps the string form of each Key member to a French phrase. The constructor
 * does nothing, so the table is present only once Load has been called, and each later call
 * replaces it whole. Its 103 keys appear in the same order as in ESP, so comparing the two files
 * line by line shows a missing or extra key at once.
 */
using System.Collections.Generic;

/// <summary>
/// Derives from LANG and overrides its Load. Like ESP, it keeps no state of its own beyond the
/// inherited dictionary that Load fills.
/// </summary>
public class FRA : LANG {

	/// <summary>
	/// The constructor is empty, so creating an FRA builds no table. Load has to run before the
	/// dictionary contains any French text.
	/// </summary>
	public FRA()
	{
		
	}
	
	/// <summary>
	/// Each call starts from an empty table and adds the same 103 entries. The result does not
	/// depend on how many times Load ran before.
	/// </summary>
	public override void Load()
	{
        // Assigning the new dictionary before filling it means an exception from a later Add
        // leaves a partial table in the field. String keys use the ordinal, case-sensitive default
        // comparer, so only the exact Key.X.ToString() text matches an entry.
        dictionary = new Dictionary<string, string>();
        // Dictionary.Add throws ArgumentException when a key already exists. A Key listed twice
        // therefore stops Load at the second occurrence and leaves every later entry unadded.
        dictionary.Add(Key.PLAY.ToString(), "Jouer");
        dictionary.Add(Key.NEXT.ToString(), "Suivant");
        dictionary.Add(Key.BACK.ToString(), "Retour");

        dictionary.Add(Key.FREE_RIDE.ToString(), "au volant");
        dictionary.Add(Key.MORE_GAMES.ToString(), "Plus de jeux");
        dictionary.Add(Key.GO_ONLINE.ToString(), "Aller en ligne");
        dictionary.Add(Key.SETTINGS.ToString(), "Parametres");
        dictionary.Add(Key.GIFTS.ToString(), "Cadeaux");
        dictionary.Add(Key.STEERING.ToString(), "Réglages de direction");
        dictionary.Add(Key.LANGUAGE.ToString(), "Langue");
        // The point amounts are only part of the displayed sentence, and nothing in this file
        // awards points. They match the 100 and 200 written in ESP, so a changed reward needs
        // those strings edited too.
        dictionary.Add(Key.YOUTUBE_WATCH_VIDEO.ToString(), "Regardez une vidéo pour gagner 100 points");
        dictionary.Add(Key.YOUTUBE_SUBSCRIBE.ToString(), "Abonnez-vous à notre chaîne pour gagner 200 points");
        dictionary.Add(Key.WATCH.ToString(), "Regarder");
        // This string uses the typographic apostrophe, as do the LETS_GO and FINAL_MESSAGE texts,
        // while strings such as "Trop d'erreurs" use the ASCII apostrophe. A text search for one
        // form will not find the other.
        dictionary.Add(Key.SUBSCRIBE.ToString(), "S’abonner");
        dictionary.Add(Key.LOADING.ToString(), "Chargement...");
        dictionary.Add(Key.UNLOCK.ToString(), "Déverrouiller");
        dictionary.Add(Key.LEVEL_LOCKED.ToString(), "Niveau verrouillé");
        dictionary.Add(Key.FINAL_EXAM.ToString(), "Examen final");
        dictionary.Add(Key.PLAY_SOME_MORE_TO_GAIN_XP.ToString(), "Jouez encore plus pour gagner des points!");
        dictionary.Add(Key.GET_READY.ToString(), "Préparez-vous");
        dictionary.Add(Key.LETS_GO.ToString(), "C’est parti");
        dictionary.Add(Key.EARNED_XP.ToString(), "Points gagnés");
        // From here to NOT_FOLLOWING_INSTRUCTIONS, the entries mostly come in pairs of a correct
        // action and its failure. Each half is a separate key, so changing one text does not
        // change its partner.
        dictionary.Add(Key.STOP_ON_SIGN.ToString(), "Arret à un panneau Stop");
        dictionary.Add(Key.CRASHED.ToString(), "Véhicule percuter");
        dictionary.Add(Key.NOT_STOPPING_ON_SIGN.ToString(), "Non arret à un panneau Stop");
        dictionary.Add(Key.NOT_STOPPING_ON_RED.ToString(), "Non arret au feu rouge!");
        dictionary.Add(Key.BLINKER_USAGE.ToString(), "Utilisation correcte des clignotants");
        dictionary.Add(Key.WRONG_BLINKER_USAGE.ToString(), "Utilisation incorrecte des clignotants");
        dictionary.Add(Key.NOT_FOLLOWING_INSTRUCTIONS.ToString(), "Vous ne suivez pas les instructions");
        dictionary.Add(Key.GAME_PAUSED.ToString(), "Jeu en pause");
        dictionary.Add(Key.LEVEL_COMPLETED.ToString(), "Niveau terminé");
        dictionary.Add(Key.DRIVING_SCHOOL_PASSED.ToString(), "Auto-école");
        dictionary.Add(Key.CONGRATULATIONS.ToString(), "Félicitations");
        dictionary.Add(Key.FINAL_MESSAGE.ToString(), "Vous avez passez l’auto-école! Maintenant vous etes pret pour une vraie voiture :)");
        dictionary.Add(Key.LEVEL_FAILED.ToString(), "Niveau échoué");
        dictionary.Add(Key.SELECT_LEVEL.ToString(), "Choisir le niveau");
        dictionary.Add(Key.TOO_MANY_MISTAKES.ToString(), "Trop d'erreurs");
        dictionary.Add(Key.UPDATE_AVAILABLE.ToString(), "Une nouvelle version est disponible!");
        dictionary.Add(Key.UPDATE_NOW.ToString(), "Mettre à jour maintenant");
        dictionary.Add(Key.UPDATE_LATER.ToString(), "Plus tard");
        dictionary.Add(Key.SPEED_LIMIT.ToString(), "Limitation de vitesse: vous etes trop rapide");
        dictionary.Add(Key.SEATBELT.ToString(), "Ceinture de sécurité");
        dictionary.Add(Key.FOLLOWING_INSTRUCTIONS.ToString(), "Vous suivez les instructions");
        dictionary.Add(Key.EXIT_GAME.ToString(), "Sortie");
        dictionary.Add(Key.CONTACT.ToString(), "Contactez nous");
        dictionary.Add(Key.OVERTAKE_BLINKER.ToString(), "Utilisation correcte du clignotant de dépassement");
        dictionary.Add(Key.OVERTAKE_BLINKER_WRONG.ToString(), "Utilisation incorrecte du clignotant de dépassement");
        dictionary.Add(Key.DO_YOU_LIKE_THIS_GAME.ToString(), "Aimez-vous jouer école de conduite 3d?");
        dictionary.Add(Key.LEAVE_RATING.ToString(), "Ce serait vraiment cool si vous pouviez nous donner une note! Évaluez maintenant?");
        dictionary.Add(Key.YES.ToString(), "Oui");
        dictionary.Add(Key.NO.ToString(), "Non");
        dictionary.Add(Key.CLOSE.ToString(), "Fermer");
        dictionary.Add(Key.CANCEL.ToString(), "Annuler");
        dictionary.Add(Key.DONT_ASK_ME_AGAIN.ToString(), "Ne plus me demander");
        dictionary.Add(Key.UNLOCK_ALL.ToString(), "Débloquer tout");
        dictionary.Add(Key.UNLOCK_ALL_VEHICLES.ToString(), "Débloquer tous les véhicules");
        dictionary.Add(Key.UNLOCK_ALL_MAPS.ToString(), "Débloquer toutes les cartes");
        dictionary.Add(Key.RESTORE_PURCHASES.ToString(), "Restaurer les achats");
        dictionary.Add(Key.MAP_SELECT.ToString(), "Sélectionnez une carte");
        dictionary.Add(Key.DONE.ToString(), "terminé");
        dictionary.Add(Key.REMOVE_ADS.ToString(), "Supprimez la pub");
        dictionary.Add(Key.KILLED_SOMEONE.ToString(), "Vous tuez juste quelqu'un!");
        dictionary.Add(Key.TRANSMISSION.ToString(), "Transmission d'engrenage");
        dictionary.Add(Key.WATCH_VIDEO_TILL_THE_END.ToString(), "REGARDER CETTE VIDÉO JUSQU'À LA FIN");
        dictionary.Add(Key.CAREER.ToString(), "CARRIÈRE");
        dictionary.Add(Key.SIGN_IN.ToString(), "se connecter");
        // The entries from here to PLAYER_FINISHED hold the texts for online play. Each is a fixed
        // phrase with no placeholders substituted here.
        dictionary.Add(Key.WAITING_FOR_PLAYER.ToString(), "attendant que d'autres joueurs rejoignent...");
        dictionary.Add(Key.STARTING_THE_GAME.ToString(), "Le jeu commence...");
        dictionary.Add(Key.ERROR_CONNECTION.ToString(), "Oh! Nous avons une erreur de connexion!");
        dictionary.Add(Key.PLAYER_JOINED.ToString(), "Joueur rejoint");
        dictionary.Add(Key.PLAYER_LEFT.ToString(), "L'adversaire a quitté le jeu");
        dictionary.Add(Key.YOUR_FRIEND_KILLED_SOMEONE.ToString(), "L'adversaire a simplement tué quelqu'un");
        dictionary.Add(Key.YOU_MUST_UPDATE_GAME.ToString(), "Vous devez mettre à jour le jeu pour le jouer en ligne");
        dictionary.Add(Key.GET_TO_THE_TARGET_PARKING.ToString(), "Conduire au parking marqué");
        dictionary.Add(Key.MISSION.ToString(), "Mission");
        dictionary.Add(Key.MISSION_COMPLETED.ToString(), "Mission accomplie");
        dictionary.Add(Key.WAITING_FOR_PLAYER_TO_FINISH.ToString(), "Attendre l'autre joueur");
        dictionary.Add(Key.WINNER.ToString(), "gagnant");
        dictionary.Add(Key.LOSER.ToString(), "perdant");
        dictionary.Add(Key.MY_SCORE.ToString(), "mon score");
        dictionary.Add(Key.OPPONENT_SCORE.ToString(), "Score de l'adversaire");
        dictionary.Add(Key.PLAYER_FINISHED.ToString(), "L'adversaire a terminé le jeu");
        dictionary.Add(Key.THANK_YOU.ToString(), "Je vous remercie");
        dictionary.Add(Key.HELP_US_IMPROVE.ToString(), "Aidez-nous à améliorer le jeu");
        dictionary.Add(Key.TELL_US_WHAT_YOU_THINK.ToString(), "Dites-nous ce que vous pensez");
        dictionary.Add(Key.MULTIPLAYER.ToString(), "multijoueur");
        dictionary.Add(Key.CHECKPOINT.ToString(), "Point de contrôle");
        dictionary.Add(Key.WRONG_DIRECTION.ToString(), "mauvaise direction");
        dictionary.Add(Key.HELLO.ToString(), "salut");
        dictionary.Add(Key.PASSED.ToString(), "passé");
        // HAS_JOINED, like WANTS_TO_PLAY_WITH_YOU below, is a phrase with no subject. It only
        // reads as a full sentence when other text is placed before it.
        dictionary.Add(Key.HAS_JOINED.ToString(), "se joint");
        dictionary.Add(Key.READY_TO_CONNECT.ToString(), "prêt à se connecter");
        dictionary.Add(Key.CONNECT.ToString(), "relier");
        dictionary.Add(Key.LOOKING_FOR_OTHER_PLAYER.ToString(), "à la recherche d'un autre joueur");
        dictionary.Add(Key.GAME_CANCELED.ToString(), "jeu annulé");
        dictionary.Add(Key.WANTS_TO_PLAY_WITH_YOU.ToString(), "veut jouer avec vous");
        dictionary.Add(Key.ACCEPT.ToString(), "Acceptez");
        dictionary.Add(Key.CONNECTING.ToString(), "de liaison");
        dictionary.Add(Key.SOMEONE.ToString(), "Quelqu'un");
        dictionary.Add(Key.INVITATIONS.ToString(), "des invitations");
        dictionary.Add(Key.SHARE.ToString(), "partager");
        dictionary.Add(Key.PLAYER_SELECTION.ToString(), "sélection du joueur");
        // This is the last entry. A key added after it needs the same Add in ESP so both tables
        // offer the same set of keys.
        dictionary.Add(Key.YOU_ROCK.ToString(), "Tu es incroyable!");
    }
	
}
