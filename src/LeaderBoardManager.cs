/*
 * Wraps Unity's Social API and Google Play Games calls to report a score, open the leaderboard UI
 * and load the top scores along with the local player's score. TopScores starts a coroutine that
 * waits one second, clears the cached list and, only when the local user is authenticated, loads
 * the top entries. Its callback fills users and player, then getUserNames requests profiles for
 * those ids, and OnUsersLoaded writes the names back and sets isLeaderBoardReady. getUsersData and
 * getPlayerData hand out these same shared objects, so callers see them change as the callbacks
 * run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class LeaderBoardManager : SingeltonBase<LeaderBoardManager>
{

    /// <summary>
    /// Set to true only in OnUsersLoaded when at least one profile arrives; nothing here sets it
    /// back to false.
    /// </summary>
    public bool isLeaderBoardReady = false;

    /// <summary>
    /// Number of top rows TopScores_fn asks for.
    /// </summary>
    public int top_numbers = 5;

    public string leaderboard = "YOUR_LEADERBOARD_ID";
    /// <summary>
    /// Rows filled by TopScores_fn and named by OnUsersLoaded.
    /// </summary>
    private List<UserData> users = new List<UserData>();

    private UserData player = new UserData();
    private string[] U_names = null;
    private bool isPlayerLoaded = false;
    void Start()
    {

    }

    public void OnAddScoreToLeaderBorad(long val)
    {
        // The callback only logs the outcome; a failed report is not retried.
        Social.ReportScore(val, leaderboard, (success) =>
        {
            if (success)
            {
                Debug.Log("LB Update Score Success: " + val);
            }
            else
            {
                Debug.Log("LB Update Score Fail");
            }
        });
    }

    public void OnShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard);

    }

    private void getUserNames()
    {
        // One extra slot at the end holds the player's id, so 5 rows give 6 ids: indices 0–4 for
        // users and 5 for player. If the player is also in the top rows, that id appears twice.
        string[] user_ids = new string[users.Count + 1];

        for (int a = 0; a < users.Count; a++)
        {
            user_ids[a] = users[a].id;
        }

        user_ids[users.Count] = player.id;

        // Names arrive asynchronously in OnUsersLoaded, not before this method returns.
        Social.LoadUsers(user_ids, OnUsersLoaded);
    }

    public void TopScores()
    {
        StartCoroutine(TopScores_fn());


    }

    private IEnumerator TopScores_fn()
    {
        // The list is cleared only after this one-second wait.
        yield return new WaitForSeconds(1.0f);

        // The list is cleared even when the user is not authenticated, so it stays empty in that
        // case.
        users.Clear();

        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.LoadScores(leaderboard,
                                    GooglePlayGames.BasicApi.LeaderboardStart.TopScores, top_numbers,
                                    GooglePlayGames.BasicApi.LeaderboardCollection.Public,
                                    GooglePlayGames.BasicApi.LeaderboardTimeSpan.AllTime,
                  (data) =>
                  {
                      if (data.Valid)
                      {
                          Debug.Log("LB data count : " + data.Scores.Length);

                          for (int a = 0; a < data.Scores.Length; a++)
                          {
                              UserData user = new UserData();

                              // Names stay empty until OnUsersLoaded finds a matching profile.
                              user.name = string.Empty;
                              user.rank = data.Scores[a].rank;
                              // The score value is a long; the unchecked cast keeps only its low
                              // 32 bits.
                              user.score = (int)data.Scores[a].value;
                              user.id = data.Scores[a].userID;

                              users.Add(user);

                          }

                          // The player's fields come from the same response as the top rows.
                          player.score = (int)data.PlayerScore.value;
                          player.rank = data.PlayerScore.rank;
                          player.id = data.PlayerScore.userID;

                          // Name lookup runs only after valid data has filled users and player.
                          getUserNames();

                      }
                      else
                      {
                          Debug.Log("data invalid in leaderboard");
                      }

                  });
        }
    }

    public List<UserData> getUsersData()
    {

        // Returns the live list, which the next TopScores call clears and refills.
        return users;
    }

    public UserData getPlayerData()
    {
        return player;
    }

    public void GetPlayerScore()
    {
        // A player-centered load of one row; only PlayerScore is read from the result.
        PlayGamesPlatform.Instance.LoadScores(leaderboard,
                LeaderboardStart.PlayerCentered,
                1,
                LeaderboardCollection.Public,
                LeaderboardTimeSpan.AllTime,
                (data) =>
                {
                    if (data.Valid)
                    {
                        Debug.Log("LB user score data valid");
                        player.rank = data.PlayerScore.rank;
                        player.score = (int)data.PlayerScore.value;
                        player.id = data.PlayerScore.userID;


                        // The profile name is only logged here; player.name is left unchanged.
                        Social.LoadUsers(new[] { player.id }, (profiles) =>
                        {
                            Debug.Log("LB Profile : " + profiles.Length);
                            if (profiles.Length > 0)
                            {
                                Debug.Log("LB user profile found");
                                Debug.Log("LB Username: " + profiles[0].userName);

                            }
                            else
                            {
                                Debug.Log("LB no user profiles found");
                            }
                        });
                    }
                    else
                    {
                        Debug.Log("LB user score data not valid");
                    }
                });
    }

    private void LoginLeaderBoard()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnUsersLoaded(IUserProfile[] uProfiles)
    {
        // On an empty array the ready flag and all names stay as they were.
        if (uProfiles.Length > 0)
        {
            Debug.Log("LB user profiles found");
            for (int a = 0; a < uProfiles.Length; a++)
            {
                // A profile whose id matches the player fills player.name, and its row in the top
                // list as well.
                if (uProfiles[a].id == player.id)
                {
                    player.name = uProfiles[a].userName;
                }
                // Every row is checked, so each row with a matching id gets the name.
                for (int b = 0; b < users.Count; b++)
                {
                    if (users[b].id == uProfiles[a].id)
                    {
                        users[b].name = uProfiles[a].userName;
                    }
                }
            }

            isLeaderBoardReady = true;
        }
        else
        {
            Debug.Log("LB no user profiles found");
        }
    }
    /// <summary>
    /// Only logs the result and changes no state.
    /// </summary>
    static void OnLoginResult(bool success)
    {
        if (success)
        {
            Debug.Log("LB Login Sucess");
        }
        else
        {
            Debug.Log("LB Login failed");
        }
    }





}
