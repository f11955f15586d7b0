/*
 * Turns a challenge index into the challenge text for the player's current language.
 * getBallChallengeText reads the two-letter code of the language that TinyLocalization's
 * LocalizationManager reports as current and passes the index to one lookup per language. Any code
 * not listed falls back to English. Each lookup builds a fixed string array and returns the entry
 * at the index, or an empty string when the index is past the end. Seven translated tables follow
 * the English one entry for entry, 51 strings in the same order, so one index names the same
 * challenge in each of them; the Chinese table has 52 entries in an order of its own and takes its
 * index one-based. The component keeps no state and every lookup is static, so no call order is
 * required.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Derives from MonoBehaviour, yet it has no fields and its Start and Update bodies are empty;
/// every lookup below is static, so callers reach it through the class name and need no instance of
/// the component in a scene.
/// </summary>
public class PellalioLocalizedStrings : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Picks a table from the current language and returns that table's entry for the index. The
    /// index is passed on unchanged, so its meaning depends on the table chosen: zero-based for
    /// every table except the Chinese one, which subtracts one first. Example: index 0 under "de"
    /// returns the German ten-point score goal, and under an unlisted code it returns the English
    /// "Score \nat least 10 Points".
    /// </summary>
    public static string getBallChallengeText(int index)
    {
        // LocalizationManager.Instance and its CurrentLanguage must be set before this runs,
        // because the chain of member accesses has no null checks. The code is compared exactly,
        // case included, against the labels below, so a regional code such as "pt-BR" or "zh-Hans"
        // matches no case and gets English text.
        string languageCode = TinyLocalization.LocalizationManager.Instance.CurrentLanguage.code;
        // Every case returns directly, so there is no fall-through and exactly one table is
        // consulted on each call.
        switch (languageCode)
        {
            // Chinese is the only case whose lookup shifts the index by one and whose entries do
            // not follow the English positions, so the same index gives different content here
            // than under the other codes.
            case "zh":
                return getChallengeTextForChinese(index);
            // This case and the six below all pass the index to tables that share the English
            // positions. For example, index 24 gives the exact-99 death challenge in any of them:
            // "Stirb mit genau 99 Punkten" in German and "Mourir avec un score de 99" in French.
            case "de":
                return getChallengeTextGerman(index);
            case "it":
                return getChallengeTextItalian(index);
            case "ja":
                return getChallengeTextJapan(index);
            case "pt":
                return getChallengeTextPurtogues(index);
            case "es":
                return getChallengeTextSpanish(index);
            case "ru":
                return getChallengeTextRussian(index);
            case "fr":
                return getChallengeTextFrance(index);
            // Catches English and every code not matched above, so an unknown or missing language
            // still gets English text rather than nothing.
            default:
                return getChallengeText(index);
        }
    }

    
    //英语
    public static string getChallengeText(int index)
    {
        // The English table has 51 entries in five groups, in index order. Positions 0-6 are score
        // goals of 10 to 300 points, and 7-16 are level goals of 5 to 50 levels. Positions 17-29
        // cover video, gems per round, beating the high score, an exact score at death and
        // second-chance goals. Positions 30-42 cover skin unlocks, gem spending and totals, wheel
        // spins and scores without gems. Positions 43-50 are round counts per session and overall.
        // Because the other non-Chinese tables keep this order, a new challenge must go at the
        // same position in all eight.
        string[] challengeTexts = new[] {

			////小球的挑战--得分
	        "Score \nat least 10 Points",
            "Score \nat least 50 Points",
            "Score \nat least 100 Points",
            "Score \nat least 150 Points",
            "Score \nat least 200 Points",
            "Score \nat least 250 Points",
            "Score \nat least 300 Points",
			////小球的挑战--通关
			"Complete 5 Levels",
            "Complete 10 Levels",
            "Complete 15 Levels",
            "Complete 20 Levels",
            "Complete 25 Levels",
            "Complete 30 Levels",
            "Complete 35 Levels",
            "Complete 40 Levels",
            "Complete 45 Levels",
            "Complete 50 Levels",
			////视频挑战
			"Watch a video",
            "Collect at least\n5 Gems in one round",
            "Collect at least\n10 Gems in one round",
            "Collect at least\n20 Gems in one round",
            "Collect at least\n25 Gems in one round",
            "Beat own high score\n5 times",
            "Beat own high score\n10 times",
            "Die \nexactly at 99 score",
            "Die \nexactly at 21 score",
            "Die \nexactly at 47 score",
            "Die \nexactly at 72 score",
            "Score at least 50 \nin 2nd chance",
            "Score at least 30 \nin 2nd chance",

            ////生命挑战，宝石等
			"Unlock \nat least 2 Vortex Skins",
            "Unlock \nat least 4 Vortex Skins",
            "Unlock \nall the Vortex Skins",
            "Spend 5000 gems",
            "Collect/earn \n1000 gems in total",
            "Collect/earn \n2000 gems in total",
            "Spin wheel 5 times \nin single game session",
            "Spin wheel 10 times \nin single game session",
            "Spin wheel 50 times ",
            "Score 20 without \ncollecting gems \nin a single round",
            "Score 30 without \ncollecting gems \nin a single round",
            "Score 50 without \ncollecting gems \nin a single round",
            "Score 100 without \ncollecting gems \nin a single round",

            //共www回合数挑战
			"Play at least 10 rounds\nin single game session",
            "Play at least 20 rounds\nin single game session",
            "Play at least 35 rounds\nin single game session",
            "Play at least 50 rounds\nin single game session",
            "Play \nat least 50 rounds",
            "Play \nat least 100 rounds",
            "Play \nat least 200 rounds",
            "Play \nat least 400 rounds"
		};

        // Only the upper bound is tested. An index of 51 or more returns an empty string instead
        // of throwing; 50, the last position, returns "Play \nat least 400 rounds".
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        // The empty string keeps the result non-null for every index past the end, so callers can
        // assign or concatenate it without a null check.
        return string.Empty;
    }

    /// <summary>
    /// This Chinese lookup has its own 52-entry table and, unlike the other lookups, treats the
    /// incoming index as one-based.
    /// </summary>
    public static string getChallengeTextForChinese(int index)
    {
        // The index is shifted to an array position before the bound check. Index 1 reads the
        // first entry and index 52 reads the last. Index 53 becomes 52, fails the check and
        // returns empty.
        index--;
        // The entries fall into groups of their own. Positions 0-15 are gem purchase prices in
        // runs of four (2000, 2500, 3000, 4000), and 16-31 are video counts in runs of four (2 to
        // 5 videos). Positions 32-38 are score goals of 10 to 300 points. Positions 39-41 are
        // round goals within one game and 42-47 are level goals, with two more round goals at
        // 48-49 and two more level goals at 50-51. The non-ASCII literals here and in the other
        // tables depend on the source file keeping an encoding the C# compiler reads correctly,
        // such as UTF-8.
        string[] challengeTexts = new[] {
			"2000个宝石购买",
            "2000个宝石购买",
            "2000个宝石购买",
            "2000个宝石购买",
            "2500个宝石购买",
            "2500个宝石购买",
            "2500个宝石购买",
            "2500个宝石购买",
            "3000个宝石购买",
            "3000个宝石购买",
            "3000个宝石购买",
            "3000个宝石购买",
            "4000个宝石购买",
            "4000个宝石购买",
            "4000个宝石购买",
            "4000个宝石购买",
			"看2段视频",
            "看2段视频",
            "看2段视频",
            "看2段视频",
            "看3段视频",
            "看3段视频",
            "看3段视频",
            "看3段视频",
            "看4段视频",
            "看4段视频",
            "看4段视频",
            "看4段视频",
            "看5段视频",
            "看5段视频",
            "看5段视频",
            "看5段视频",
			"获得至少10分",
            "获得至少50分",
            "获得至少100分",
            "获得至少150分",
            "获得至少200分",
            "获得至少250分",
            "获得至少300分",
            "在一次游戏中完成10个回合",
            "在一次游戏中完成40个回合",
            "在一次游戏中完成70个回合",
            "完成10个关卡",
            "完成20个关卡",
            "完成40个关卡",
            "完成100个关卡",
            "完成150个关卡",
            "完成300个关卡",
            "在一次游戏中完成50个回合", 
			"在一次游戏中完成100个回合", 
			"完成15个关卡", 
			"完成50个关卡"
		};

        // After the shift the bound is 52 entries, so the largest incoming index that returns text
        // is 52, not 51 as in the other tables.
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        return string.Empty;
    }

   
    /// <summary>
    /// Returns the French text for a zero-based index laid out like the English table; the skin
    /// goals at 30-32 call the skins "skins Tube".
    /// </summary>
    public static string getChallengeTextFrance(int index)
    {
        // Rows stay at their English positions even where the wording differs. "Améliorer 5 fois
        // votre score" sits at 22, where English has the five-times high-score goal, and "Voir une
        // vidéo" sits at 17.
        string[] challengeTexts = new[] { 
		
			////小球的挑战--得分
			"Marquer au moins 10 points",
                "Marquer au moins 50 points",
                "Marquer au moins 100 points",
                "Marquer au moins 150 points",
                "Marquer au moins 200 points",
                "Marquer au moins 250 points",
                "Marquer au moins 300 points",
			//小球的挑战--通关
			"Achever 5 niveaux",
                "Achever 10 niveaux",
                "Achever 15 niveaux",
                "Achever 20 niveaux",
                "Achever 25 niveaux",
                "Achever 30 niveaux",
                "Achever 35 niveaux",
                "Achever 40 niveaux",
                "Achever 45 niveaux",
                "Achever 50 niveaux",
			////视频挑战
			"Voir une vidéo",
                       "Récupérer au moins 5 gemmes en un tour",
                       "Récupérer au moins 10 gemmes en un tour",
                       "Récupérer au moins 20 gemmes en un tour",
                       "Récupérer au moins 25 gemmes en un tour",
                       "Améliorer 5 fois votre score",
                       "Améliorer 10 fois votre score",
                       "Mourir avec un score de 99",
                       "Mourir avec un score de 21",
                       "Mourir avec un score de 47",
                       "Mourir avec un score de 72",
                       "Marquer au moins 50 points en 2e chance",
                       "Marquer au moins 30 points en 2e chance",

			////生命挑战，宝石等

			"Débloquer au moins 2 skins Tube",
               "Débloquer au moins 4 skins Tube",
               "Débloquer toutes les skins Tube",
               "Dépenser 5000 gemmes",
               "Récupérer/gagner 1000 gemmes",
               "Récupérer/gagner 2000 gemmes",
               "Faire tourner 5 fois la roue dans une même session",
               "Faire tourner 10 fois la roue dans une même session",
               "Faire tourner la roue 50 fois",
               "Marquer 20 points en un tour sans récolter de gemmes",
               "Marquer 30 points en un tour sans récolter de gemmes",
               "Marquer 50 points en un tour sans récolter de gemmes",
               "Marquer 100 points en un tour sans récolter de gemmes",

			//共www回合数挑战

			"Jouer au moins 10 tours dans une même session",
               "Jouer au moins 20 tours dans une même session",
               "Jouer au moins 35 tours dans une même session",
               "Jouer au moins 50 tours dans une même session",
               "Jouer au moins 50 tours",
               "Jouer au moins 100 tours",
               "Jouer au moins 200 tours",
               "Jouer au moins 400 tours"
		};

        // The bound is the same as in the English table: positions 0-50 return text, and 51 or
        // above returns the empty string.
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        return string.Empty;
    }
        
    /// <summary>
    /// Returns the German text for a zero-based index laid out like the English table. Slot 17, the
    /// watch-a-video goal, asks the player to watch an ad ("Sieh dir eine Werbung an"), and the
    /// skins at 30-32 are called Tunnel-Skins.
    /// </summary>
    public static string getChallengeTextGerman(int index)
    {
        // As a worked position, index 43 gives "Spiele mindestens 10 Runden in einer einzigen
        // Spielesitzung", the first of the four per-session round goals at 43-46, and 47-50 hold
        // the overall round totals.
        string[] challengeTexts = new[] {

			////小球的挑战--得分

			"Erziele mindestens 10 Punkte",
                     "Erziele mindestens 50 Punkte",
                     "Erziele mindestens 100 Punkte",
                     "Erziele mindestens 150 Punkte",
                     "Erziele mindestens 200 Punkte",
                     "Erziele mindestens 250 Punkte",
                     "Erziele mindestens 300 Punkte",
			////小球的挑战--通关
			"Schließe 5 Level ab",
                     "Schließe 10 Level ab",
                     "Schließe 15 Level ab",
                     "Schließe 20 Level ab",
                     "Schließe 25 Level ab",
                     "Schließe 30 Level ab",
                     "Schließe 35 Level ab",
                     "Schließe 40 Level ab",
                     "Schließe 45 Level ab",
                     "Schließe 50 Level ab",
			////视频挑战
			"Sieh dir eine Werbung an",
                    "Sammle mindestens 5 Edelsteine in einer Runde",
                    "Sammle mindestens 10 Edelsteine in einer Runde",
                    "Sammle mindestens 20 Edelsteine in einer Runde",
                    "Sammle mindestens 25 Edelsteine in einer Runde",
                    "Überbiete deine eigene Höchstpunktzahl 5-mal",
                    "Überbiete deine eigene Höchstpunktzahl 10-mal",
                    "Stirb mit genau 99 Punkten",
                    "Stirb mit genau 21 Punkten",
                    "Stirb mit genau 47 Punkten",
                    "Stirb mit genau 72 Punkten",
                    "Erziele mindestens 50 Punkte mit der Zweiten Chance",
                    "Erziele mindestens 30 Punkte mit der Zweiten Chance",

			////生命挑战，宝石等
			"Schalte mindestens 2 Tunnel-Skins frei",
                   "Schalte mindestens 4 Tunnel-Skins frei",
                   "Schalte alle Tunnel-Skins frei",
                   "Gib 5000 Edelsteine aus",
                   "Sammle/verdiene insgesamt 1000 Edelsteine",
                   "Sammle/verdiene insgesamt 2000 Edelsteine",
                   "Drehe in einer einzigen Spielesitzung 5-mal das Rad",
                   "Drehe in einer einzigen Spielesitzung 10-mal das Rad",
                   "Drehe 50-mal das Rad",
                   "Erziele in einer Runde 20 Punkte ohne Edelsteine einzusammeln",
                   "Erziele in einer Runde 30 Punkte ohne Edelsteine einzusammeln",
                   "Erziele in einer Runde 50 Punkte ohne Edelsteine einzusammeln",
                   "Erziele in einer Runde 100 Punkte ohne Edelsteine einzusammeln",

			//共www回合数挑战

			"Spiele mindestens 10 Runden in einer einzigen Spielesitzung",
                   "Spiele mindestens 20 Runden in einer einzigen Spielesitzung",
                   "Spiele mindestens 35 Runden in einer einzigen Spielesitzung",
                   "Spiele mindestens 50 Runden in einer einzigen Spielesitzung",
                   "Spiele mindestens 50 Runden",
                   "Spiele mindestens 100 Runden",
                   "Spiele mindestens 200 Runden",
                   "Spiele mindestens 400 Runden"
		};

        // Any index from 51 up skips the array access and falls through to the empty string below.
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the Italian text for a zero-based index laid out like the English table; the skin
    /// goals keep the name Vortex.
    /// </summary>
    public static string getChallengeTextItalian(int index)
    {
        // Index 30 gives "Sblocca almeno 2 skin Vortex", the first of the three unlock goals at
        // 30-32. The gem goals follow at 33-35, the wheel spins at 36-38 and the four
        // score-without-gems goals at 39-42.
        string[] challengeTexts = new[] {
			////小球的挑战--得分

			"Segna almeno 10 punti",
                "Segna almeno 50 punti",
                "Segna almeno 100 punti",
                "Segna almeno 150 punti",
                "Segna almeno 200 punti",
                "Segna almeno 250 punti",
                "Segna almeno 300 punti",
			////小球的挑战--通关
			"Completa 5 livelli",
                "Completa 10 livelli",
                "Completa 15 livelli",
                "Completa 20 livelli",
                "Completa 25 livelli",
                "Completa 30 livelli",
                "Completa 35 livelli",
                "Completa 40 livelli",
                "Completa 45 livelli",
                "Completa 50 livelli",
			////视频挑战
			"Guarda un video",
                "Raccogli almeno 5 gemme in un round",
                "Raccogli almeno 10 gemme in un round",
                "Raccogli almeno 20 gemme in un round",
                "Raccogli almeno 25 gemme in un round",
                "Batti il tuo punteggio migliore 5 volte",
                "Batti il tuo punteggio migliore 10 volte",
                "Muori con un punteggio di esattamente 99",
                "Muori con un punteggio di esattamente 21",
                "Muori con un punteggio di esattamente 47",
                "Muori con un punteggio di esattamente 72",
                "Segna almeno 50 punti con una 2ª occasione",
                "Segna almeno 30 punti con una 2ª occasione",

			////生命挑战，宝石等
			"Sblocca almeno 2 skin Vortex",
                "Sblocca almeno 4 skin Vortex",
                "Sblocca tutte le skin Vortex",
                "Spendi 5000 gemme",
                "Raccogli/guadagna 1000 gemme in totale",
                "Raccogli/guadagna 2000 gemme in totale",
                "Gira la ruota 5 volte in una sessione di gioco",
                "Gira la ruota 10 volte in una sessione di gioco",
                "Gira la ruota 50 volte",
                "Segna 20 senza raccogliere gemme in un solo round",
                "Segna 30 senza raccogliere gemme in un solo round",
                "Segna 50 senza raccogliere gemme in un solo round",
                "Segna 100 senza raccogliere gemme in un solo round",

			//共www回合数挑战

			"Gioca almeno 10 round in una sessione di gioco",
                "Gioca almeno 20 round in una sessione di gioco",
                "Gioca almeno 35 round in una sessione di gioco",
                "Gioca almeno 50 round in una sessione di gioco",
                "Gioca almeno 50 round",
                "Gioca almeno 100 round",
                "Gioca almeno 200 round",
                "Gioca almeno 400 round"
		};

        // An index of 51 or more does not reach the array and returns the empty string.
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the Japanese text for a zero-based index laid out like the English table.
    /// </summary>
    public static string getChallengeTextJapan(int index)
    {
        // The level goals at 7-16 share one phrasing with only the number changed, so a new level
        // tier is added by copying a row at the matching English position. The first per-session
        // round goal is at 43: "1回のゲームで10ラウンド以上プレイしよう".
        string[] challengeTexts = new[] {
			////小球的挑战--得分

			"10点以上獲得しよう",
                "50点以上獲得しよう",
                "100点以上獲得しよう",
                "150点以上獲得しよう",
                "200点以上獲得しよう",
                "250点以上獲得しよう",
                "300点以上獲得しよう",
			////小球的挑战--通关
			"ステージを5つクリアしよう",
                "ステージを10つクリアしよう",
                "ステージを15つクリアしよう",
                "ステージを20つクリアしよう",
                "ステージを25つクリアしよう",
                "ステージを30つクリアしよう",
                "ステージを35つクリアしよう",
                "ステージを40つクリアしよう",
                "ステージを45つクリアしよう",
                "ステージを50つクリアしよう",
			////视频挑战
			"動画を見よう",
                "1ラウンドでジェムを5個以上収集しよう",
                "1ラウンドでジェムを10個以上収集しよう",
                "1ラウンドでジェムを20個以上収集しよう",
                "1ラウンドでジェムを25個以上収集しよう",
                "ハイスコアを5回更新しよう",
                "ハイスコアを10回更新しよう",
                "99点ピッタリで敗北しよう",
                "21点ピッタリで敗北しよう",
                "47点ピッタリで敗北しよう",
                "72点ピッタリで敗北しよう",
                "セカンドチャンスで50点以上獲得しよう",
                "セカンドチャンスで30点以上獲得しよう",

			////生命挑战，宝石等
			"ボルテックススキンを2つ以上ロック解除しよう",
                "ボルテックススキンを4つ以上ロック解除しよう",
                "すべてのボルテックススキンをロック解除しよう",
                "ジェムを5000個以上使おう",
                "ジェムを合計1000個集めるか獲得しよう",
                "ジェムを合計2000個集めるか獲得しよう",
                "1回のゲームでホイールを5回まわそう",
                "1回のゲームでホイールを10回まわそう",
                "ホイールを50回まわそう",
                "1ラウンドでジェムを収集せずに20点獲得しよう",
                "1ラウンドでジェムを収集せずに30点獲得しよう",
                "1ラウンドでジェムを収集せずに50点獲得しよう",
                "1ラウンドでジェムを収集せずに100点獲得しよう",

			//共www回合数挑战

			"1回のゲームで10ラウンド以上プレイしよう",
                "1回のゲームで20ラウンド以上プレイしよう",
                "1回のゲームで35ラウンド以上プレイしよう",
                "1回のゲームで50ラウンド以上プレイしよう",
                "50ラウンド以上プレイしよう",
                "100ラウンド以上プレイしよう",
                "200ラウンド以上プレイしよう",
                "400ラウンド以上プレイしよう"
		};

        // With 51 entries, positions 0-50 return text and anything higher returns empty.
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the Portuguese text for a zero-based index laid out like the English table.
    /// </summary>
    public static string getChallengeTextPurtogues(int index)
    {
        // The wheel-spin goals at 36-38 are worded as "Faz N rodadas", and the gem-free score
        // goals at 39-42 as "Faz N pontos numa única ronda sem recolher joias". Both groups stay
        // at the English positions.
        string[] challengeTexts = new[] {

			////小球的挑战--得分

			"Obtém, pelo menos, 10 pontos",
                      "Obtém, pelo menos, 50 pontos",
                      "Obtém, pelo menos, 100 pontos",
                      "Obtém, pelo menos, 150 pontos",
                      "Obtém, pelo menos, 200 pontos",
                      "Obtém, pelo menos, 250 pontos",
                      "Obtém, pelo menos, 300 pontos",
			////小球的挑战--通关
			"Conclui 5 níveis",
                      "Conclui 10 níveis",
                      "Conclui 15 níveis",
                      "Conclui 20 níveis",
                      "Conclui 25 níveis",
                      "Conclui 30 níveis",
                      "Conclui 35 níveis",
                      "Conclui 40 níveis",
                      "Conclui 45 níveis",
                      "Conclui 50 níveis",
			////视频挑战
			"Vê um vídeo",
                     "Recolhe, pelo menos, 5 joias numa ronda",
                     "Recolhe, pelo menos, 10 joias numa ronda",
                     "Recolhe, pelo menos, 20 joias numa ronda",
                     "Recolhe, pelo menos, 25 joias numa ronda",
                     "Supera 5 vezes o teu recorde anterior",
                     "Supera 10 vezes o teu recorde anterior",
                     "Morre quando tiveres exatamente 99 pontos",
                     "Morre quando tiveres exatamente 21 pontos",
                     "Morre quando tiveres exatamente 47 pontos",
                     "Morre quando tiveres exatamente 72 pontos",
                     "Obtém, pelo menos, 50 pontos na segunda tentativa",
                     "Obtém, pelo menos, 30 pontos na segunda tentativa",

			////生命挑战，宝石等
			"Desbloqueia, pelo menos, 2 máscaras Vortex",
                    "Desbloqueia, pelo menos, 4 máscaras Vortex",
                    "Desbloqueia todas as máscaras Vortex",
                    "Gasta 5.000 joias",
                    "Obtém um total de 1000 joias",
                    "Obtém um total de 2000 joias",
                    "Faz 5 rodadas numa única sessão de jogo",
                    "Faz 10 rodadas numa única sessão de jogo",
                    "Faz 50 rodadas",
                    "Faz 20 pontos numa única ronda sem recolher joias",
                    "Faz 30 pontos numa única ronda sem recolher joias",
                    "Faz 50 pontos numa única ronda sem recolher joias",
                    "Faz 100 pontos numa única ronda sem recolher joias",

			//共www回合数挑战

			"Joga, pelo menos, 10 rondas numa única sessão de jogo",
                    "Joga, pelo menos, 20 rondas numa única sessão de jogo",
                    "Joga, pelo menos, 35 rondas numa única sessão de jogo",
                    "Joga, pelo menos, 50 rondas numa única sessão de jogo",
                    "Joga, pelo menos, 50 rondas",
                    "Joga, pelo menos, 100 rondas",
                    "Joga, pelo menos, 200 rondas",
                    "Joga, pelo menos, 400 rondas"
		};

        // The upper bound is checked as in the other tables, and the empty string is returned from
        // 51 upward.
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the Russian text for a zero-based index laid out like the English table; the
    /// wheel-spin slots at 36-38 are worded as trying one's luck.
    /// </summary>
    public static string getChallengeTextRussian(int index)
    {
        // The English comment above each row makes it possible to check a Russian string against
        // its position. Only the eight round goals at 43-50 lack such a comment, and they still
        // follow the English order: 43-46 per game, 47-50 overall.
        string[] challengeTexts = new[] {

			////小球的挑战--得分

			//Score 10 points
			"Наберите 10 очков",
                    //Score 50 points
			"Наберите 50 очков",
                    //Score 100 points
			"Наберите 100 очков",
                    //Score 150 points
			"Наберите 150 очков",
                    //Score 200 points
			"Наберите 200 очков",
                    //Score 250 points
			"Наберите 250 очков",
                    //Score 300 points
			"Наберите 300 очков",
			////小球的挑战--通关
			//Complete 5 Levels
			"Пройдите 5 уровней",
                    //Complete 10 Levels
			"Пройдите 10 уровней",
                    //Complete 15 Levels
			"Пройдите 15 уровней",
                    //Complete 20 Levels
			"Пройдите 20 уровней",
                    //Complete 25 Levels
			"Пройдите 25 уровней",
                    //Complete 30 Levels
			"Пройдите 30 уровней",
                    //Complete 35 Levels
			"Пройдите 35 уровней",
                    //Complete 40 Levels
			"Пройдите 40 уровней",
                    //Complete 45 Levels
			"Пройдите 45 уровней",
                    //Complete 50 Levels
			"Пройдите 50 уровней",
			////视频挑战
				//Watch a Video
			"Посмотрите рекламный ролик",
                   //Collect at least 5 diamonds in one round 
			"Соберите 5 алмазов за один раунд",
                   //Collect at least 10 diamonds in one round
			"Соберите 10 алмазов за один раунд",
                   //Collect at least 20 diamonds in one round 
			"Соберите 20 алмазов за один раунд",
                   //Collect at least 25 diamonds in one round
			"Соберите 25 алмазов за один раунд",
                   //Beat own high score 5 times
			"Побейте собственный рекорд 5 раз",
                   //Beat own high score 10 times 
			"Побейте собственный рекорд 10 раз",
                   //Die exactly at 99 score
			"Умрите, набрав ровно 99 очко",
                   //Die exactly at 21 score 
			"Умрите, набрав ровно 21 очко",
                   //Die exactly at 47 score
			"Умрите, набрав ровно 47 очко",
                   //Die exactly at 72 score 
			"Умрите, набрав ровно 72 очко",
                   //Score at least 50 in 2nd chance
			"Наберите 50 очков в режиме «Второй шанс»",
                   //Score at least 30 in 2nd chance
			"Наберите 30 очков в режиме «Второй шанс»",

			////生命挑战，宝石等
			//Unlock at least 2 Vortex Skins
			"Откройте 2 стиля Vortex",
                   //Unlock at least 4 Vortex Skins
			"Откройте 4 стиля Vortex",
                   //Unlock all the Vortex Skins
			"Откройте все стили Vortex",
                   //Spend 5000 gems 
			"Потратьте 5000 алмазов",
                   //Collect/earn 1000 gems in total
			"Соберите или заработайте 1000 алмазов",
                   //Collect/earn 2000 gems in total
			"Соберите или заработайте 2000 алмазов",
                   //Spin wheel 5 times in single game session
			"Испытайте удачу 5 раз за одну игру",
                   //Spin wheel 10 times in single game session
			"Испытайте удачу 10 раз за одну игру",
                   //Spin wheel 50 times 
			"Испытайте удачу 50 раз",
                   //Score 20 without collecting gems in a single round
			"Наберите 20 очков за один раунд, не собирая алмазов",
                   //Score 30 without collecting gems in a single round
			"Наберите 30 очков за один раунд, не собирая алмазов",
                   //Score 50 without collecting gems in a single round
			"Наберите 50 очков за один раунд, не собирая алмазов",
                   //Score 100 without collecting gems in a single round
			"Наберите 100 очков за один раунд, не собирая алмазов",

			//共www回合数挑战

			"Пройдите 10 раундов за одну игру",
                   "Пройдите 20 раундов за одну игру",
                   "Пройдите 35 раундов за одну игру",
                   "Пройдите 50 раундов за одну игру",
                   "Пройдите 50 раундов",
                   "Пройдите 100 раундов",
                   "Пройдите 200 раундов",
                   "Пройдите 400 раундов"
		};

        // Positions 0-50 return text, and 51 or more returns the empty string.
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the Spanish text for a zero-based index laid out like the English table. Slot 17
    /// reads "Ve un anuncio", and the skins at 30-32 are called "diseños de vórtice".
    /// </summary>
    public static string getChallengeTextSpanish(int index)
    {
        // As in the Russian table, each row has an English comment above it, and the rows keep the
        // English positions. For example, index 28 gives "Consigue al menos 50 puntos en la 2.ª
        // oportunidad" and index 29 gives the 30-point second-chance goal.
        string[] challengeTexts = new[] {
			////小球的挑战--得分

			//Score 10 points
			"Consigue al menos 10 puntos",
                     //Score 50 points
			"Consigue al menos 50 puntos",
                     //Score 100 points
			"Consigue al menos 100 puntos",
                     //Score 150 points
			"Consigue al menos 150 puntos",
                     //Score 200 points
			"Consigue al menos 200 puntos",
                     //Score 250 points
			"Consigue al menos 250 puntos",
                     //Score 300 points
			"Consigue al menos 300 puntos",
			////小球的挑战--通关
			//Complete 5 Levels
			"Completa 5 niveles",
                     //Complete 10 Levels
			"Completa 10 niveles",
                     //Complete 15 Levels
			"Completa 15 niveles",
                     //Complete 20 Levels
			"Completa 20 niveles",
                     //Complete 25 Levels
			"Completa 25 niveles",
                     //Complete 30 Levels
			"Completa 30 niveles",
                     //Complete 35 Levels
			"Completa 35 niveles",
                     //Complete 40 Levels
			"Completa 40 niveles",
                     //Complete 45 Levels
			"Completa 45 niveles",
                     //Complete 50 Levels
			"Completa 50 niveles",
			////视频挑战
				//Watch a Video
			"Ve un anuncio",
                    //Collect at least 5 diamonds in one round 
			"Consigue al menos 5 gemas en una ronda",
                    //Collect at least 10 diamonds in one round
			"Consigue al menos 10 gemas en una ronda",
                    //Collect at least 20 diamonds in one round 
			"Consigue al menos 20 gemas en una ronda",
                    //Collect at least 25 diamonds in one round
			"Consigue al menos 25 gemas en una ronda",
                    //Beat own high score 5 times
			"Bate tu récord 5 veces",
                    //Beat own high score 10 times 
			"Bate tu récord 10 veces",
                    //Die exactly at 99 score
			"Muere con una puntuación de 99",
                    //Die exactly at 21 score 
			"Muere con una puntuación de 21",
                    //Die exactly at 47 score
			"Muere con una puntuación de 47",
                    //Die exactly at 72 score 
			"Muere con una puntuación de 72",
                    //Score at least 50 in 2nd chance
			"Consigue al menos 50 puntos en la 2.ª oportunidad",
                    //Score at least 30 in 2nd chance
			"Consigue al menos 30 puntos en la 2.ª oportunidad",

			////生命挑战，宝石等
			//Unlock at least 2 Vortex Skins
			"Desbloquea al menos 2 diseños de vórtice",
                    //Unlock at least 4 Vortex Skins
			"Desbloquea al menos 4 diseños de vórtice",
                    //Unlock all the Vortex Skins
			"Desbloquea todos los diseños de vórtice",
                    //Spend 5000 gems 
			"Gasta 5000 gemas",
                    //Collect/earn 1000 gems in total
			"Consigue 1000 gemas en total",
                    //Collect/earn 2000 gems in total
			"Consigue 2000 gemas en total",
                    //Spin wheel 5 times in single game session
			"Gira la ruleta 5 veces en un sesión",
                    //Spin wheel 10 times in single game session
			"Gira la ruleta 10 veces en un sesión",
                    //Spin wheel 50 times 
			"Gira la ruleta 50 veces",
                    //Score 20 without collecting gems in a single round
			"Marca 20 sin conseguir gemas en una ronda",
                    //Score 30 without collecting gems in a single round
			"Marca 30 sin conseguir gemas en una ronda",
                    //Score 50 without collecting gems in a single round
			"Marca 50 sin conseguir gemas en una ronda",
                    //Score 100 without collecting gems in a single round
			"Marca 100 sin conseguir gemas en una ronda",

			//共www回合数挑战

			"Juega 10 rondas en una sola sesión de juego",
                    "Juega 20 rondas en una sola sesión de juego",
                    "Juega 35 rondas en una sola sesión de juego",
                    "Juega 50 rondas en una sola sesión de juego",
                    "Juega al menos 50 rondas",
                    "Juega al menos 100 rondas",
                    "Juega al menos 200 rondas",
                    "Juega al menos 400 rondas"
		};

        // The bound is checked against the 51 entries, so index 50 returns "Juega al menos 400
        // rondas" and 51 returns empty.
        if (index < challengeTexts.Length) {
            return challengeTexts [index];
        }

        // The empty string is returned for every index past the end, matching the other lookups,
        // so callers see the same result whichever language is active.
        return string.Empty;
    }
}
