// Stand-in for the Google Play Games plugin's PlayGamesPlatform. Nobody is ever signed in (the
// Social stand-in answers so too), so there is no avatar: GetUserImageUrl gives "".
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;

        public static bool DebugLogEnabled { get; set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        public static PlayGamesPlatform Activate()
        {
            if (instance == null)
            {
                instance = new PlayGamesPlatform();
            }
            return instance;
        }

        public string GetUserImageUrl()
        {
            return "";
        }
    }
}
