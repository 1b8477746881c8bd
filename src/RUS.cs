/*
 * Fills a Russian lookup table keyed by the string form of each Key value. Load assigns a new
 * Dictionary to the inherited field, then adds 103 entries in a fixed order. These are the same
 * keys in the same order as NL, so the two tables line up key for key. Nothing else is stored, and
 * entries exist only once Load has run. Because Dictionary.Add rejects a repeated key with
 * ArgumentException, a duplicate in the list stops the load partway.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Like NL, this overrides only Load. Keeping its key list identical to NL's means any key present
/// in the Dutch table is present in this one too.
/// </summary>
public class RUS : LANG
{
    /// <summary>
    /// Builds nothing; the table is created and filled only in Load.
    /// </summary>
    public RUS()
    {

    }

    /// <summary>
    /// Each call starts from an empty table, so reloading replaces all entries instead of tripping
    /// over keys already present.
    /// </summary>
    public override void Load()
    {
        // Assigned before the first Add. Code still holding the previous dictionary keeps seeing
        // the old entries, because this replaces the reference rather than clearing the old
        // object.
        dictionary = new Dictionary<string, string>();
        // Each key is the ToString() text of a Key value, so a lookup must pass
        // Key.PLAY.ToString() to get "Играть". A differently cased or spelled string finds
        // nothing, because the default string comparison for Dictionary is ordinal and
        // case-sensitive.
        dictionary.Add(Key.PLAY.ToString(), "Играть");
        dictionary.Add(Key.NEXT.ToString(), "Далее");
        dictionary.Add(Key.BACK.ToString(), "Назад");
        dictionary.Add(Key.FREE_RIDE.ToString(), "Свободное вождение");
        dictionary.Add(Key.MORE_GAMES.ToString(), "Другие игры");
        dictionary.Add(Key.GO_ONLINE.ToString(), "онлайн");
        dictionary.Add(Key.SETTINGS.ToString(), "Настройки");

        dictionary.Add(Key.GIFTS.ToString(), "Подарки");
        dictionary.Add(Key.STEERING.ToString(), "Настройки управления");
        dictionary.Add(Key.LANGUAGE.ToString(), "Язык");

        // As in NL, 100 and 200 are written into the text itself, so a change to either amount
        // must be repeated here by hand.
        dictionary.Add(Key.YOUTUBE_WATCH_VIDEO.ToString(), "Посмотрите ролик, чтобы получить 100 баллов");
        dictionary.Add(Key.YOUTUBE_SUBSCRIBE.ToString(), "Подпишитесь на наш канал, чтобы получить 200 баллов");

        dictionary.Add(Key.WATCH.ToString(), "Смотреть");
        dictionary.Add(Key.SUBSCRIBE.ToString(), "Подписаться");

        dictionary.Add(Key.LOADING.ToString(), "Загрузка...");

        dictionary.Add(Key.UNLOCK.ToString(), "Разблокировать");
        dictionary.Add(Key.LEVEL_LOCKED.ToString(), "Уровень заблокирован");

        dictionary.Add(Key.FINAL_EXAM.ToString(), "Итоговый экзамен");
        dictionary.Add(Key.PLAY_SOME_MORE_TO_GAIN_XP.ToString(), "Играйте, чтобы получить больше баллов!");

        dictionary.Add(Key.GET_READY.ToString(), "Приготовьтесь");
        dictionary.Add(Key.LETS_GO.ToString(), "Вперед");

        dictionary.Add(Key.EARNED_XP.ToString(), "Полученные баллы");

        // All values are Cyrillic text, which displays correctly only if this file is kept in an
        // encoding the compiler decodes correctly, such as UTF-8.
        dictionary.Add(Key.STOP_ON_SIGN.ToString(), "Остановка перед знаком СТОП");
        dictionary.Add(Key.CRASHED.ToString(), "Повреждение автомобиля");
        dictionary.Add(Key.NOT_STOPPING_ON_SIGN.ToString(), "Не остановились перед знаком СТОП");
        dictionary.Add(Key.NOT_STOPPING_ON_RED.ToString(), "Не остановились на красный!");
        dictionary.Add(Key.BLINKER_USAGE.ToString(), "Правильное использование указателей поворота");
        dictionary.Add(Key.WRONG_BLINKER_USAGE.ToString(), "Неправильное использование указателей поворота");
        dictionary.Add(Key.NOT_FOLLOWING_INSTRUCTIONS.ToString(), "Вы не следуете указаниям");
        dictionary.Add(Key.GAME_PAUSED.ToString(), "Игра приостановлена");
        dictionary.Add(Key.LEVEL_COMPLETED.ToString(), "Уровень завершен");
        dictionary.Add(Key.DRIVING_SCHOOL_PASSED.ToString(), "автошколы");
        dictionary.Add(Key.CONGRATULATIONS.ToString(), "Поздравляем");
        // Stored as one string with no line breaks, and the dictionary neither wraps nor shortens
        // it, so the full sentence is what any lookup of this key returns.
        dictionary.Add(Key.FINAL_MESSAGE.ToString(), "Вы успешно закончили обучение в школе вождения! Теперь вы готовы сесть за руль настоящего автомобиля :)");
        dictionary.Add(Key.LEVEL_FAILED.ToString(), "Вы потерпели неудачу");
        dictionary.Add(Key.SELECT_LEVEL.ToString(), "Выбрать уровень");
        dictionary.Add(Key.TOO_MANY_MISTAKES.ToString(), "Слишком много ошибок");
        dictionary.Add(Key.UPDATE_AVAILABLE.ToString(), "Доступна новая версия!");
        dictionary.Add(Key.UPDATE_NOW.ToString(), "Обновить сейчас");
        dictionary.Add(Key.UPDATE_LATER.ToString(), "Позже");
        dictionary.Add(Key.SPEED_LIMIT.ToString(), "Ограничение скорости: вы едете слишком быстро");
        dictionary.Add(Key.SEATBELT.ToString(), "Ремень безопасности");
        dictionary.Add(Key.FOLLOWING_INSTRUCTIONS.ToString(), "Вы следуете указаниям");
        dictionary.Add(Key.EXIT_GAME.ToString(), "Выход");
        dictionary.Add(Key.CONTACT.ToString(), "Контакты");
        dictionary.Add(Key.OVERTAKE_BLINKER.ToString(), "Правильное использование указателей поворота при обгоне");
        dictionary.Add(Key.OVERTAKE_BLINKER_WRONG.ToString(), "Неправильное использование указателей поворота при обгоне");
        dictionary.Add(Key.DO_YOU_LIKE_THIS_GAME.ToString(), "вам нравится играть в автошкола?");
        dictionary.Add(Key.LEAVE_RATING.ToString(), "было бы здорово, если бы вы могли дать нам рейтинг! Оценить сейчас?");
        dictionary.Add(Key.YES.ToString(), "Да");
        dictionary.Add(Key.NO.ToString(), "Нет");
        dictionary.Add(Key.CLOSE.ToString(), "Закрыть");
        dictionary.Add(Key.CANCEL.ToString(), "Отмена");
        dictionary.Add(Key.DONT_ASK_ME_AGAIN.ToString(), "Больше не спрашивать");
        dictionary.Add(Key.UNLOCK_ALL.ToString(), "Разблокировать все");
        dictionary.Add(Key.UNLOCK_ALL_VEHICLES.ToString(), "Разблокировать все автомобили");
        dictionary.Add(Key.UNLOCK_ALL_MAPS.ToString(), "Разблокировать все карты");
        dictionary.Add(Key.RESTORE_PURCHASES.ToString(), "Восстановить покупки");
        dictionary.Add(Key.MAP_SELECT.ToString(), "Выбрать карту");
        dictionary.Add(Key.DONE.ToString(), "Готово!");
        dictionary.Add(Key.REMOVE_ADS.ToString(), "Отключить рекламу");
        dictionary.Add(Key.KILLED_SOMEONE.ToString(), "Вы только что убили кого-то!");
        dictionary.Add(Key.TRANSMISSION.ToString(), "Коробка передач");
        dictionary.Add(Key.WATCH_VIDEO_TILL_THE_END.ToString(), "Посмотрите ролик до конца!");

        // This block and the next add the online-play texts. Removing any of these keys would
        // leave it absent here while NL still has it, since the two lists otherwise match exactly.
        dictionary.Add(Key.CAREER.ToString(), "Карьера");
        dictionary.Add(Key.SIGN_IN.ToString(), "Войти");
        dictionary.Add(Key.WAITING_FOR_PLAYER.ToString(), "Ожидание других игроков..");
        dictionary.Add(Key.STARTING_THE_GAME.ToString(), "Игра начинается...");
        dictionary.Add(Key.ERROR_CONNECTION.ToString(), "Ой! Возникли проблемы с подключением!");
        dictionary.Add(Key.PLAYER_JOINED.ToString(), "Игрок присоединился");
        dictionary.Add(Key.PLAYER_LEFT.ToString(), "Противник покинул игру");
        dictionary.Add(Key.YOUR_FRIEND_KILLED_SOMEONE.ToString(), "Противник только что убил кого-то");
        dictionary.Add(Key.YOU_MUST_UPDATE_GAME.ToString(), "Необходимо обновить приложение для игры в режиме онлайн");
        dictionary.Add(Key.GET_TO_THE_TARGET_PARKING.ToString(), "Отправляйтесь к указанному парковочному месту");
        dictionary.Add(Key.MISSION.ToString(), "Задание");
        dictionary.Add(Key.MISSION_COMPLETED.ToString(), "Задание выполнено");
        dictionary.Add(Key.WAITING_FOR_PLAYER_TO_FINISH.ToString(), "Ожидание другого игрока");
        dictionary.Add(Key.WINNER.ToString(), "Победитель");
        dictionary.Add(Key.LOSER.ToString(), "Проигравший");
        dictionary.Add(Key.MY_SCORE.ToString(), "Мой результат");
        dictionary.Add(Key.OPPONENT_SCORE.ToString(), "Результат противника");
        dictionary.Add(Key.PLAYER_FINISHED.ToString(), "Противник завершил игру");
        dictionary.Add(Key.THANK_YOU.ToString(), "Спасибо!");
        dictionary.Add(Key.HELP_US_IMPROVE.ToString(), "Помогите нам сделать игру лучше");
        dictionary.Add(Key.TELL_US_WHAT_YOU_THINK.ToString(), "Поделитесь вашим мнением");

        // Casing is kept exactly as written, including the lower-case values in this block;
        // nothing in Load normalizes it, so the display text follows these literals.
        dictionary.Add(Key.MULTIPLAYER.ToString(), "мультиплеер");
        dictionary.Add(Key.CHECKPOINT.ToString(), "Контрольно-пропускной пункт");
        dictionary.Add(Key.WRONG_DIRECTION.ToString(), "неправильное направление");
        dictionary.Add(Key.HELLO.ToString(), "Здравствуй");
        dictionary.Add(Key.PASSED.ToString(), "прошло");
        dictionary.Add(Key.HAS_JOINED.ToString(), "присоединяется");
        dictionary.Add(Key.READY_TO_CONNECT.ToString(), "готов к подключению");
        dictionary.Add(Key.CONNECT.ToString(), "соединять");
        dictionary.Add(Key.LOOKING_FOR_OTHER_PLAYER.ToString(), "ищет другого игрока");
        dictionary.Add(Key.GAME_CANCELED.ToString(), "игра отменена");
        dictionary.Add(Key.WANTS_TO_PLAY_WITH_YOU.ToString(), "хочет поиграть с тобой");
        dictionary.Add(Key.ACCEPT.ToString(), "принимать");
        dictionary.Add(Key.CONNECTING.ToString(), "подключение");
        dictionary.Add(Key.SOMEONE.ToString(), "кто то");
        dictionary.Add(Key.INVITATIONS.ToString(), "приглашения");
        dictionary.Add(Key.SHARE.ToString(), "участвовать");
        dictionary.Add(Key.PLAYER_SELECTION.ToString(), "выбор игрока");
        // Last entry. When Load returns, the table holds exactly one value for each key listed
        // above and nothing else.
        dictionary.Add(Key.YOU_ROCK.ToString(), "ты обалденный!");
    }
}
