/*
 * Supplies the Spanish display text. Load builds a new string-to-string table in the inherited
 * dictionary field. It maps the string form of each Key member to a Spanish phrase. The
 * constructor does no work, so the table exists only after Load has run, and each later call
 * replaces it. Dictionary.Add stores the entries one at a time, so their order has no effect on
 * lookups, but a repeated key throws and stops the fill. FRA fills the same 103 keys in the same
 * order, so a key added here needs a matching line there.
 */
using System.Collections.Generic;

/// <summary>
/// Derives from LANG and overrides its Load. The class declares no fields of its own, and all of
/// its text lives in that one method.
/// </summary>
public class ESP : LANG {

	/// <summary>
	/// The constructor is empty and builds no table, so code that creates an ESP must call Load
	/// before the dictionary holds any Spanish text.
	/// </summary>
	public ESP()
	{

	}

	/// <summary>
	/// Rebuilds the whole table on every call. Calling it twice leaves the same 103 entries, not
	/// duplicates, because the old dictionary is replaced rather than appended to.
	/// </summary>
	public override void Load()
	{
        // The new dictionary is assigned before any Add runs. If one Add throws, the field keeps
        // only the entries added before it. The default string comparer is ordinal and
        // case-sensitive, so a lookup must use exactly the string that Key.X.ToString() produces.
        dictionary = new Dictionary<string, string>();
        // The keys are strings built from Key members, not the members themselves. Dictionary.Add
        // throws ArgumentException if the key is already present, so listing one Key twice fails
        // at that line instead of silently overwriting the earlier text.
        dictionary.Add(Key.PLAY.ToString(), "Jugar");
        dictionary.Add(Key.NEXT.ToString(), "Siguiente");
        // Accented letters and the marks ¡ and ¿ are written as literal characters in this file.
        // The source must stay in an encoding the compiler reads correctly, or these strings will
        // differ at runtime.
        dictionary.Add(Key.BACK.ToString(), "Atrás");

        dictionary.Add(Key.FREE_RIDE.ToString(), "conducción");
        dictionary.Add(Key.MORE_GAMES.ToString(), "Más Juegos");
        dictionary.Add(Key.GO_ONLINE.ToString(), "Ir en línea");
        dictionary.Add(Key.SETTINGS.ToString(), "Ajustes");
        dictionary.Add(Key.GIFTS.ToString(), "Regalos");
        dictionary.Add(Key.STEERING.ToString(), "Ajustes de Dirección");
        dictionary.Add(Key.LANGUAGE.ToString(), "Idioma");
        // The 100 and 200 point amounts exist only as text in these two strings. Nothing in this
        // file awards points. FRA repeats the same amounts in its own strings, so changing a
        // reward means editing all four strings.
        dictionary.Add(Key.YOUTUBE_WATCH_VIDEO.ToString(), "Mira un video para ganar 100 puntos");
        dictionary.Add(Key.YOUTUBE_SUBSCRIBE.ToString(), "Suscríbete a nuestro canal para ganar 200 puntos");
        dictionary.Add(Key.WATCH.ToString(), "Mirar");
        dictionary.Add(Key.SUBSCRIBE.ToString(), "Subscribir");
        dictionary.Add(Key.LOADING.ToString(), "Cargando...");
        dictionary.Add(Key.UNLOCK.ToString(), "Desbloquear");
        dictionary.Add(Key.LEVEL_LOCKED.ToString(), "Nivel Bloqueado");
        dictionary.Add(Key.FINAL_EXAM.ToString(), "Examen Final");
        dictionary.Add(Key.PLAY_SOME_MORE_TO_GAIN_XP.ToString(), "¡Juega un poco más para ganar puntos!");
        dictionary.Add(Key.GET_READY.ToString(), "Prepárate");
        dictionary.Add(Key.LETS_GO.ToString(), "Vamos");
        dictionary.Add(Key.EARNED_XP.ToString(), "Puntos ganados");
        // From here to NOT_FOLLOWING_INSTRUCTIONS, most entries pair a correct action with its
        // failure, such as BLINKER_USAGE and WRONG_BLINKER_USAGE. Each half is its own key, so
        // editing one text leaves its partner unchanged.
        dictionary.Add(Key.STOP_ON_SIGN.ToString(), "Detenerse en una señal de pare");
        dictionary.Add(Key.CRASHED.ToString(), "Vehículo estrellado");
        dictionary.Add(Key.NOT_STOPPING_ON_SIGN.ToString(), "No detenerse en una señal de pare");
        dictionary.Add(Key.NOT_STOPPING_ON_RED.ToString(), "¡No detenerse en rojo!");
        dictionary.Add(Key.BLINKER_USAGE.ToString(), "Uso correcto de las intermitentes");
        dictionary.Add(Key.WRONG_BLINKER_USAGE.ToString(), "Uso incorrecto de las intermitentes");
        dictionary.Add(Key.NOT_FOLLOWING_INSTRUCTIONS.ToString(), "No estás siguiendo las instrucciones");
        dictionary.Add(Key.GAME_PAUSED.ToString(), "Juego Pausado");
        dictionary.Add(Key.LEVEL_COMPLETED.ToString(), "Nivel Completado");
        dictionary.Add(Key.DRIVING_SCHOOL_PASSED.ToString(), "escuela de manejo");
        dictionary.Add(Key.CONGRATULATIONS.ToString(), "Felicitaciones");
        dictionary.Add(Key.FINAL_MESSAGE.ToString(), "¡Has aprobado la escuela de conducción! Ahora estás listo para un carro real");
        dictionary.Add(Key.LEVEL_FAILED.ToString(), "Nivel reprobado");
        dictionary.Add(Key.SELECT_LEVEL.ToString(), "Seleccionar nivel");
        dictionary.Add(Key.TOO_MANY_MISTAKES.ToString(), "Demasiados errores");
        dictionary.Add(Key.UPDATE_AVAILABLE.ToString(), "¡Nueva versión disponible!");
        dictionary.Add(Key.UPDATE_NOW.ToString(), "Actualizar ahora");
        dictionary.Add(Key.UPDATE_LATER.ToString(), "Luego");
        dictionary.Add(Key.SPEED_LIMIT.ToString(), "Límite de velocidad: vas demasiado rápido");
        dictionary.Add(Key.SEATBELT.ToString(), "Cinturón de seguridad");
        dictionary.Add(Key.FOLLOWING_INSTRUCTIONS.ToString(), "Estás siguiendo las instrucciones");
        dictionary.Add(Key.EXIT_GAME.ToString(), "salida");
        dictionary.Add(Key.CONTACT.ToString(), "Contáctenos");
        dictionary.Add(Key.OVERTAKE_BLINKER.ToString(), "Uso correcto de las intermitentes para pasar");
        dictionary.Add(Key.OVERTAKE_BLINKER_WRONG.ToString(), "Uso incorrecto de las intermitentes para pasar");
        dictionary.Add(Key.DO_YOU_LIKE_THIS_GAME.ToString(), "te gusta jugar autoescuela 3d?");
        dictionary.Add(Key.LEAVE_RATING.ToString(), "sería genial si pudieras darnos una calificación! ¿Califica ahora?");
        dictionary.Add(Key.YES.ToString(), "Sí");
        dictionary.Add(Key.NO.ToString(), "No");
        dictionary.Add(Key.CLOSE.ToString(), "Cerrar");
        dictionary.Add(Key.CANCEL.ToString(), "Cancelar");
        dictionary.Add(Key.DONT_ASK_ME_AGAIN.ToString(), "No me pregunte de nuevo");
        dictionary.Add(Key.UNLOCK_ALL.ToString(), "Desbloquear todo");
        dictionary.Add(Key.UNLOCK_ALL_VEHICLES.ToString(), "Desbloquear todos los vehículos");
        dictionary.Add(Key.UNLOCK_ALL_MAPS.ToString(), "Desbloquear todos los mapas");
        dictionary.Add(Key.RESTORE_PURCHASES.ToString(), "Restauras las compras");
        dictionary.Add(Key.MAP_SELECT.ToString(), "Seleccionar un mapa");
        dictionary.Add(Key.DONE.ToString(), "¡Hecho!");
        dictionary.Add(Key.REMOVE_ADS.ToString(), "Quitar anuncios");
        dictionary.Add(Key.KILLED_SOMEONE.ToString(), "¡Acabas de matar a alguien!");
        dictionary.Add(Key.TRANSMISSION.ToString(), "Transmisión de engranajes");
        dictionary.Add(Key.WATCH_VIDEO_TILL_THE_END.ToString(), "Mira el video hasta el final!");
        dictionary.Add(Key.CAREER.ToString(), "CARRERA");
        dictionary.Add(Key.SIGN_IN.ToString(), "registrarse");
        // The entries from here to PLAYER_FINISHED hold the texts for online play. Each one is
        // still a plain key-to-text pair, with no placeholders filled in by this method.
        dictionary.Add(Key.WAITING_FOR_PLAYER.ToString(), "Esperando a que los jugadores se unan...");
        dictionary.Add(Key.STARTING_THE_GAME.ToString(), "el juego empezando...");
        dictionary.Add(Key.ERROR_CONNECTION.ToString(), "¡Oh! ¡Tenemos un error de conexión!");
        dictionary.Add(Key.PLAYER_JOINED.ToString(), "Jugador unido");
        dictionary.Add(Key.PLAYER_LEFT.ToString(), "El oponente ha dejado el juego");
        dictionary.Add(Key.YOUR_FRIEND_KILLED_SOMEONE.ToString(), "El oponente acaba de matar a alguien");
        dictionary.Add(Key.YOU_MUST_UPDATE_GAME.ToString(), "Tienes que actualizar el juego para jugar en línea");
        dictionary.Add(Key.GET_TO_THE_TARGET_PARKING.ToString(), "Conducir hasta el estacionamiento marcado");
        dictionary.Add(Key.MISSION.ToString(), "Misión");
        dictionary.Add(Key.MISSION_COMPLETED.ToString(), "Misión completada");
        dictionary.Add(Key.WAITING_FOR_PLAYER_TO_FINISH.ToString(), "Esperar a que el otro jugador");
        dictionary.Add(Key.WINNER.ToString(), "ganador");
        dictionary.Add(Key.LOSER.ToString(), "perdedor");
        dictionary.Add(Key.MY_SCORE.ToString(), "mi puntaje");
        dictionary.Add(Key.OPPONENT_SCORE.ToString(), "Puntuación del oponente");
        dictionary.Add(Key.PLAYER_FINISHED.ToString(), "El oponente ha terminado el juego");
        dictionary.Add(Key.THANK_YOU.ToString(), "Gracias");
        dictionary.Add(Key.HELP_US_IMPROVE.ToString(), "Ayúdanos a mejorar el juego");
        dictionary.Add(Key.TELL_US_WHAT_YOU_THINK.ToString(), "Dinos qué piensas");
        dictionary.Add(Key.MULTIPLAYER.ToString(), "Multijugador");
        dictionary.Add(Key.CHECKPOINT.ToString(), "Control");
        dictionary.Add(Key.WRONG_DIRECTION.ToString(), "dirección incorrecta");
        dictionary.Add(Key.HELLO.ToString(), "Hola");
        dictionary.Add(Key.PASSED.ToString(), "pasado");
        // HAS_JOINED, like WANTS_TO_PLAY_WITH_YOU below, is a phrase with no subject. It reads as
        // a sentence only when some other text is placed in front of it.
        dictionary.Add(Key.HAS_JOINED.ToString(), "se une");
        dictionary.Add(Key.READY_TO_CONNECT.ToString(), "listo para conectar");
        dictionary.Add(Key.CONNECT.ToString(), "conectar");
        dictionary.Add(Key.LOOKING_FOR_OTHER_PLAYER.ToString(), "buscando otro jugador");
        dictionary.Add(Key.GAME_CANCELED.ToString(), "juego cancelado");
        dictionary.Add(Key.WANTS_TO_PLAY_WITH_YOU.ToString(), "quiere jugar contigo");
        dictionary.Add(Key.ACCEPT.ToString(), "aceptar");
        dictionary.Add(Key.CONNECTING.ToString(), "conectando");
        dictionary.Add(Key.SOMEONE.ToString(), "alguien");
        dictionary.Add(Key.INVITATIONS.ToString(), "invitaciones");
        dictionary.Add(Key.SHARE.ToString(), "Compartir");
        dictionary.Add(Key.PLAYER_SELECTION.ToString(), "selección de jugador");
        // This is the last entry. A new key belongs above the closing brace, with a matching Add
        // in FRA so both tables keep the same key set.
        dictionary.Add(Key.YOU_ROCK.ToString(), "¡usted es maravilloso!");
    }
	
}
