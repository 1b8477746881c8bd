{
  "menuBreak": 0,
  "gameEnterBreak": 1,
  "gameBreak": 1,
  "gameExitBreak": 1,
  "menuExitBreak": 0,
  "bannerAd": "banner.jpg",
  "bannerAdStoreId": "com.example.banner",
  "interstitialAd": "interstitial.jpg",
  "interstitialAdStoreId": "com.example.interstitial",
  "moreGamesStoreId": "com.example.moregames",
  "currentVersion": 32,
  "videoUrl": "https://video.example/watch?v=example"
}
