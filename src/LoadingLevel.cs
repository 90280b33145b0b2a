/*
 * Asks the level server for new levels, sending the IDs of completed levels and of the current
 * one, and adds whatever comes back to the game. requestExists stops a second call while a request
 * is pending and is cleared when the coroutine finishes. If levels arrive, the game is saved and a
 * level can be loaded. If none arrive and more than five are already known, a message offers a
 * link to more games.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class LoadingLevel : MonoBehaviour
{
    private static LoadingLevel instance;
    private bool requestExists;

    public static LoadingLevel Instance {
        get {
            if ( instance == null ) {
                instance = new GameObject("LoadingLevel").AddComponent<LoadingLevel>();
            }

            return instance;
        }
    }

    public void load( bool loadLevel = false ) {
        
        // Only one request is in flight at a time; any extra calls are dropped rather than queued.
        if ( requestExists ) return;

        if ( Game.Instance.InternetСonnected ) {
            requestExists = true;
            StartCoroutine(Load(loadLevel));
        }
        else {

            // Offline, the message appears only when every known level is complete, because
            // otherwise there is still a level to play.
            if( Game.Instance.GetLevels().FindAll(level => !level.complite).Count == 0 ) {
                Messager.Instance.ShowMessage("LoadLevel");
            }
        }
    }

    private IEnumerator Load( bool loadLevel ) {

        WWWForm form = new WWWForm();
        int currentLevel = Game.Instance.GetNumberCurrentLevel;

        // Completed levels plus the current one; each ID is added to the form as another "IDs[]"
        // entry.
        List<Level> levels = Game.Instance.GetLevels().FindAll(item => item.complite || item.level == currentLevel);
        foreach( Level level in levels ) {
            form.AddField("IDs[]", level.id);
        }
        
        // The query carries the current level number, the app identifier and the game version
        // alongside the posted IDs.
        UnityWebRequest www = UnityWebRequest.Post(Config.LevelUrl + "?lastLevel=" + currentLevel + "&app_id=" + Application.identifier + "&version=" + Game.Instance.Version, form);

        yield return www.SendWebRequest();

        if( www.isNetworkError || www.isHttpError ) {
            Debug.Log(www.error);
            Debug.Log(www.downloadHandler.text);
        }
        else {
            
            // The response body is parsed as JSON into RequestData, whose Levels list decides
            // which branch below runs.
            RequestData requestData = JsonUtility.FromJson<RequestData>(www.downloadHandler.text);

            if( requestData != null && requestData.Levels.Count > 0 ) {
                Game.Instance.AddLevels(requestData.Levels);
                Game.Instance.LevelsLoaded = true;
                Game.Instance.SaveGame();
                if( loadLevel ) {
                    Game.Instance.LoadLevel();
                }
            }
            else if( requestData != null && requestData.Levels.Count <= 0 && Game.Instance.GetLevels().Count > 5 ) {
                Messager.Instance.ShowMessage(Language.Instance.TITLE_WARNING, Language.Instance.NEW_LEVELS, new List<ButtonForMessager> {
                    new ButtonForMessager {
                        title = Language.Instance.BUTTON_FIND,
                        action = delegate { 
                            // The event is keyed by the current language, with the currency left
                            // and the current level number as values.
                            AppMetrica.Instance.ReportEvent("more_games", new Dictionary<string, object>
                            {
                                {  Language.Instance.UseLanguage, new Dictionary<string, object>
                                    {
                                        { "coint_left",  Game.Instance.GameCurrency.ToString() },
                                        { "level_id",  Game.Instance.GetLevel().level },
                                    }
                                }
                            });
                            Application.OpenURL(Config.MoreGamesURL);
                        }
                    }
                });
            }
        }

        www.Dispose();
        // Cleared last, so load can start a new request once this one has finished.
        requestExists = false;
    }
}
