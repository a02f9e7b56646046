// Stand-in for Google Play Games plugin's PlayGamesPlatform: the same local player as UnityEngine.Social
// (see stubs/SocialPlatforms): id, display name and avatar URL from MMA_PLAYER_ID, MMA_PLAYER_NAME and
// MMA_PLAYER_AVATAR_URL, read at sign-in; nothing is sent anywhere.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

        private PlayGamesPlatform()
        {
        }

        public static PlayGamesPlatform Instance => instance;

        // Makes Play Games the social platform; here it always is, so this only hands back the instance.
        public static PlayGamesPlatform Activate() => instance;

        public ILocalUser localUser => StandInLocalUser.Instance;

        public void SignOut() => StandInLocalUser.Instance.SignOut();

        public bool IsAuthenticated() => StandInLocalUser.Instance.authenticated;

        // These give null while nobody is signed in.
        public string GetUserId() => StandInLocalUser.Instance.Id;

        public string GetUserDisplayName() => StandInLocalUser.Instance.DisplayName;

        public string GetUserImageUrl() => StandInLocalUser.Instance.ImageUrl;
    }
}
