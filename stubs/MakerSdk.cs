// Stand-in for the maker's SDK (namespace com.miralio.sdkminigame), and through it for Facebook, a
// sign-in service: only the members the game's scripts call. Analytics are kept in a log instead of
// being sent (but for GoogleAnalytics, which is the game's own); Facebook is not reached: each call
// answers at once through its matching event, from a list of friends made here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.miralio.sdkminigame
{
    public class UserLeaderBoard
    {
        public string id;
        public string userName;
        public int score;
        public Sprite avatar;
    }

    public class SDKManager : MonoBehaviour
    {
        public static SDKManager instance;
        public string nameGame = "Runner";
        public FacebookManager facebookManager = new FacebookManager();
        public SupportManager supportManager = new SupportManager();
        /// <summary>
        /// What the game reported: screens, clicks, purchases, time in game and scores.
        /// </summary>
        public List<string> log = new List<string>();

        void Awake()
        {
            if (instance)
            {
                DestroyImmediate(gameObject);
                return;
            }
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public void LogScreenGoogleAnalytics(string title)
        {
            log.Add("Screen: " + title);
            GetComponent<GoogleAnalytics>().LogScreen(title);
        }

        public void LogEventClick(string name)
        {
            log.Add("Click: " + name);
        }

        public void LogEventBuySuccess(string name)
        {
            log.Add("Buy: " + name);
        }

        public void LogTimeInGame(long seconds)
        {
            log.Add("TimeInGame: " + seconds);
        }

        public void UpdateScore(int score)
        {
            log.Add("Score: " + score);
        }

        public void FeedShareParameter(string caption, string description, string picture)
        {
            facebookManager.Share();
        }

        public void ShareScreenshot(string text, string link)
        {
            facebookManager.ShareFacebookTexture(null, text, link);
        }

        public void InviteFriends(string message)
        {
            facebookManager.Invite();
        }

        public void TakeScreenshot()
        {
            supportManager.Capture();
        }

        public void GetListInviteFriendsRandom(int count)
        {
            facebookManager.ListFriends(count);
        }

        public void InviteFriendsRandom(string message, List<string> ids)
        {
            facebookManager.InviteFriends(ids);
        }
    }

    public class SupportManager
    {
        public event Action<Texture2D> shareScreenshot_Texture;

        /// <summary>
        /// A blank capture of the screen's size.
        /// </summary>
        internal void Capture()
        {
            shareScreenshot_Texture?.Invoke(new Texture2D(Screen.width, Screen.height));
        }
    }

    public class FacebookManager
    {
        public event Action<string> login_error;
        public event Action invite_done, invite_cancel, invite_done_10_Friends, invite_not_enough;
        public event Action<string> invite_error;
        public event Action feedshare_done, feedshare_cancel;
        public event Action<string> feedshare_error;
        public event Action shareScreenshot_done;
        public event Action<string> shareScreenshot_error;
        public event Action like_done, like_error, like_not_done;
        public event Action invite_random_done, invite_random_cancel;
        public event Action<string> invite_random_error;
        public event Action<List<UserLeaderBoard>> invite_random_return_list_friends_random;

        /// <summary>
        /// The player's friends; the ids invited last.
        /// </summary>
        public List<UserLeaderBoard> friends = Enumerable.Range(1, 12)
            .Select(i => new UserLeaderBoard { id = "friend" + i, userName = "Friend " + i }).ToList();
        public List<string> invited = new List<string>();

        public void ShareFacebookTexture(Texture2D texture, string text, string link)
        {
            shareScreenshot_done?.Invoke();
        }

        internal void Share()
        {
            feedshare_done?.Invoke();
        }

        internal void Invite()
        {
            invite_done?.Invoke();
        }

        internal void ListFriends(int count)
        {
            invite_random_return_list_friends_random?.Invoke(friends.Take(count).ToList());
        }

        internal void InviteFriends(List<string> ids)
        {
            invited = ids.ToList();
            if (invited.Count == 0)
                invite_random_error?.Invoke("No friend chosen");
            else
                invite_random_done?.Invoke();
        }
    }
}
