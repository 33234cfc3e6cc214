// Stand-in for the GooglePlayGames plug-in: a player, signed in when it is the local one.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesUserProfile : ILocalUser
    {
        public string id { get; set; }
        public string userName { get; set; }
        public bool authenticated { get; set; }
    }
}
