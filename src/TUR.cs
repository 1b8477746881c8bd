/*
 * Supplies the Turkish interface texts. It adds the same LANG.Key members, in the same order, as
 * SWE.Load. Both tables therefore answer the same lookups, and a new key has to be added to each
 * class for both languages to have it. Load replaces the inherited dictionary on every call, and
 * every entry is stored under the name of its enum member.
 */
using System.Collections.Generic;
using UnityEngine;

public class TUR : LANG
{
    /// <summary>
    /// The whole table is recreated, so a language switch that calls Load again does not see
    /// entries from an earlier load.
    /// </summary>
    public override void Load()
    {
        // A new instance is required because Dictionary.Add rejects keys that are already present.
        // Because the assignment comes first, a throw further down leaves the entries added so far
        // in use.
        dictionary = new Dictionary<string, string>();
        // Key.PLAY.ToString() yields "PLAY", which becomes the lookup key. Adding the same Key
        // twice throws ArgumentException and stops the load at that line.
        dictionary.Add(Key.PLAY.ToString(), "Oyun");
        dictionary.Add(Key.NEXT.ToString(), "Sonraki");
        dictionary.Add(Key.BACK.ToString(), "Geri");
        dictionary.Add(Key.FREE_RIDE.ToString(), "sürme");
        dictionary.Add(Key.MORE_GAMES.ToString(), "Daha fazla oyun");
        dictionary.Add(Key.GO_ONLINE.ToString(), "Çevrimiçi");
        dictionary.Add(Key.SETTINGS.ToString(), "Ayarlar");
        dictionary.Add(Key.GIFTS.ToString(), "Hediyeler");
        dictionary.Add(Key.STEERING.ToString(), "Direksiyon ayarları");
        dictionary.Add(Key.LANGUAGE.ToString(), "Dil");
        // The 100 and 200 in these texts are fixed strings and are not linked to the coins value
        // that GiftsPanel grants.
        dictionary.Add(Key.YOUTUBE_WATCH_VIDEO.ToString(), "100 puan kazanmak için bir video izleyin");
        dictionary.Add(Key.YOUTUBE_SUBSCRIBE.ToString(), "200 puan kazanmak için kanalımıza abone olun");
        dictionary.Add(Key.WATCH.ToString(), "İzle");
        dictionary.Add(Key.SUBSCRIBE.ToString(), "Abone ol");
        dictionary.Add(Key.LOADING.ToString(), "Yükleniyor...");

        // Texts for level locking, the final exam and the hint to earn more points.
        dictionary.Add(Key.UNLOCK.ToString(), "Kilidi açmak");
        dictionary.Add(Key.LEVEL_LOCKED.ToString(), "Seviye kilitli");

        dictionary.Add(Key.FINAL_EXAM.ToString(), "Final sınavı");
        dictionary.Add(Key.PLAY_SOME_MORE_TO_GAIN_XP.ToString(), "Puan kazanmak için biraz daha oynayın!");

        // Countdown texts before a drive and the points summary shown afterwards.
        dictionary.Add(Key.GET_READY.ToString(), "Hazırlanmak");
        dictionary.Add(Key.LETS_GO.ToString(), "Haydi gidelim");
        dictionary.Add(Key.EARNED_XP.ToString(), "Kazanılan puan");

        // In-level driving feedback. More feedback keys, such as SPEED_LIMIT, SEATBELT and the
        // overtaking blinker pair, appear further down. Their position here does not affect
        // lookup.
        dictionary.Add(Key.STOP_ON_SIGN.ToString(), "Dur işaretinde durmak");
        dictionary.Add(Key.CRASHED.ToString(), "Araç çöktü");
        dictionary.Add(Key.NOT_STOPPING_ON_SIGN.ToString(), "Dur işaretinde durmuyor");
        dictionary.Add(Key.NOT_STOPPING_ON_RED.ToString(), "Kırmızı üzerinde durmuyor");
        dictionary.Add(Key.BLINKER_USAGE.ToString(), "Doğru yanıp söner kullanımı");
        dictionary.Add(Key.WRONG_BLINKER_USAGE.ToString(), "Yanlış flaşör kullanımı");
        dictionary.Add(Key.NOT_FOLLOWING_INSTRUCTIONS.ToString(), "Talimatları takip etmiyorsun");
        dictionary.Add(Key.GAME_PAUSED.ToString(), "Oyun duraklatıldı");

        // End-of-level texts. FINAL_MESSAGE is the longer text that goes with
        // DRIVING_SCHOOL_PASSED.
        dictionary.Add(Key.LEVEL_COMPLETED.ToString(), "Seviye tamamlandı");
        dictionary.Add(Key.DRIVING_SCHOOL_PASSED.ToString(), "sürüş okulu");
        dictionary.Add(Key.CONGRATULATIONS.ToString(), "Tebrik ederiz");

        dictionary.Add(Key.FINAL_MESSAGE.ToString(), "Sürücü okulunu geçtin! Şimdi gerçek bir arabaya hazırsın :)");
        dictionary.Add(Key.LEVEL_FAILED.ToString(), "Seviye geçilemedi");

        dictionary.Add(Key.SELECT_LEVEL.ToString(), "Seviye seçin");

        dictionary.Add(Key.TOO_MANY_MISTAKES.ToString(), "Çok fazla hata var");

        // Update-prompt texts mixed with further driving feedback and the exit and contact labels.
        dictionary.Add(Key.UPDATE_AVAILABLE.ToString(), "Yeni sürüm mevcut!");
        dictionary.Add(Key.UPDATE_NOW.ToString(), "Şimdi güncelle");
        dictionary.Add(Key.UPDATE_LATER.ToString(), "Sonra");
        dictionary.Add(Key.SPEED_LIMIT.ToString(), "Hız sınırı: çok hızlısın");
        dictionary.Add(Key.SEATBELT.ToString(), "Emniyet kemeri");
        dictionary.Add(Key.FOLLOWING_INSTRUCTIONS.ToString(), "Talimatları izliyorsun");
        dictionary.Add(Key.EXIT_GAME.ToString(), "çıkış");
        dictionary.Add(Key.CONTACT.ToString(), "Bizimle iletişime geçin");
        dictionary.Add(Key.OVERTAKE_BLINKER.ToString(), "Doğru sollama göz kamaştırıcı kullanımı");
        dictionary.Add(Key.OVERTAKE_BLINKER_WRONG.ToString(), "Yanıp sönen göz kamaştırıcı kullanımı yanlış");

        // Rating prompt followed by general answers (YES, NO, CLOSE, CANCEL) that other dialogs
        // can also fetch by key.
        dictionary.Add(Key.DO_YOU_LIKE_THIS_GAME.ToString(), "sürüş okumayı sever misin?");
        dictionary.Add(Key.LEAVE_RATING.ToString(), "Bize bir puan verebilirseniz çok iyi olurdu! Şimdi oyla?");
        dictionary.Add(Key.YES.ToString(), "Evet");
        dictionary.Add(Key.NO.ToString(), "Hayır");
        dictionary.Add(Key.CLOSE.ToString(), "Kapat");
        dictionary.Add(Key.CANCEL.ToString(), "İptal");
        dictionary.Add(Key.DONT_ASK_ME_AGAIN.ToString(), "Bir daha sorma");

        // Store labels for unlocking everything, vehicles or maps, restoring purchases and
        // removing ads.
        dictionary.Add(Key.UNLOCK_ALL.ToString(), "Hepsinin kilidini aç");

        dictionary.Add(Key.UNLOCK_ALL_VEHICLES.ToString(), "Tüm araçların kilidini aç");
        dictionary.Add(Key.UNLOCK_ALL_MAPS.ToString(), "Tüm haritaların kilidini aç");

        dictionary.Add(Key.RESTORE_PURCHASES.ToString(), "Satın alımları geri yükle");
        dictionary.Add(Key.MAP_SELECT.ToString(), "Bir harita seçin");
        dictionary.Add(Key.DONE.ToString(), "Bitti!");
        dictionary.Add(Key.REMOVE_ADS.ToString(), "Reklamları kaldır");

        // Pedestrian-hit feedback, gearbox label, video-completion warning and the career label.
        dictionary.Add(Key.KILLED_SOMEONE.ToString(), "Sadece birini öldürdün!");
        dictionary.Add(Key.TRANSMISSION.ToString(), "Dişli şanzımanı");
        dictionary.Add(Key.WATCH_VIDEO_TILL_THE_END.ToString(), "VİDEOYU SONUNA KADAR İZLEYİN");
        dictionary.Add(Key.CAREER.ToString(), "KARİYER");

        // Online texts for sign-in, waiting, connection errors, opponent events, missions and
        // match results.
        dictionary.Add(Key.SIGN_IN.ToString(), "oturum aç");
        dictionary.Add(Key.WAITING_FOR_PLAYER.ToString(), "Oyuncuların katılmasını beklemek...");
        dictionary.Add(Key.STARTING_THE_GAME.ToString(), "Oyun başlıyor...");
        dictionary.Add(Key.ERROR_CONNECTION.ToString(), "Oh! Bir bağlantı hatamız var!");
        dictionary.Add(Key.PLAYER_JOINED.ToString(), "Oyuncu katıldı");
        dictionary.Add(Key.PLAYER_LEFT.ToString(), "Rakip oyun dışı kaldı");
        dictionary.Add(Key.YOUR_FRIEND_KILLED_SOMEONE.ToString(), "Rakip biri birini öldürdü");
        dictionary.Add(Key.YOU_MUST_UPDATE_GAME.ToString(), "Oyunu çevrimiçi oynamak için güncellemelisin.");
        dictionary.Add(Key.GET_TO_THE_TARGET_PARKING.ToString(), "Işaretlenmiş otoparka gidin");
        dictionary.Add(Key.MISSION.ToString(), "Misyon");
        dictionary.Add(Key.MISSION_COMPLETED.ToString(), "Görev tamamlandı");
        dictionary.Add(Key.WAITING_FOR_PLAYER_TO_FINISH.ToString(), "Başka oyuncu için beklemek");
        dictionary.Add(Key.WINNER.ToString(), "kazanan");
        dictionary.Add(Key.LOSER.ToString(), "ezik");
        dictionary.Add(Key.MY_SCORE.ToString(), "benim puanım");
        dictionary.Add(Key.OPPONENT_SCORE.ToString(), "Rakip puanı");
        dictionary.Add(Key.PLAYER_FINISHED.ToString(), "Rakip oyun bitti");
        dictionary.Add(Key.THANK_YOU.ToString(), "teşekkür ederim");
        dictionary.Add(Key.HELP_US_IMPROVE.ToString(), "Oyunu geliştirmemize yardımcı olun");
        dictionary.Add(Key.TELL_US_WHAT_YOU_THINK.ToString(), "Bize ne düşündüğünü söyle");

        // A second online group for checkpoints, direction warnings, invitations and connection
        // states.
        dictionary.Add(Key.MULTIPLAYER.ToString(), "Çok oyunculu");
        dictionary.Add(Key.CHECKPOINT.ToString(), "kontrol noktası");
        dictionary.Add(Key.WRONG_DIRECTION.ToString(), "yanlış yön");
        dictionary.Add(Key.HELLO.ToString(), "Merhaba");
        dictionary.Add(Key.PASSED.ToString(), "geçti");
        dictionary.Add(Key.HAS_JOINED.ToString(), "katılıyor");
        dictionary.Add(Key.READY_TO_CONNECT.ToString(), "bağlanmaya hazır");
        dictionary.Add(Key.CONNECT.ToString(), "bağlamak");
        dictionary.Add(Key.LOOKING_FOR_OTHER_PLAYER.ToString(), "diğer oyuncu arıyor");
        dictionary.Add(Key.GAME_CANCELED.ToString(), "oyun iptal edildi");
        dictionary.Add(Key.WANTS_TO_PLAY_WITH_YOU.ToString(), "seninle oynamak istiyor");
        dictionary.Add(Key.ACCEPT.ToString(), "kabul etmek");
        dictionary.Add(Key.CONNECTING.ToString(), "bağlanıyor");
        dictionary.Add(Key.SOMEONE.ToString(), "birisi");
        dictionary.Add(Key.INVITATIONS.ToString(), "davetiyeleri");
        dictionary.Add(Key.SHARE.ToString(), "katılmak");
        dictionary.Add(Key.PLAYER_SELECTION.ToString(), "oyuncu seçimi");
        // Last entry. It is only added if no earlier Add in this method has thrown.
        dictionary.Add(Key.YOU_ROCK.ToString(), "Harikasın!");
    }
}
