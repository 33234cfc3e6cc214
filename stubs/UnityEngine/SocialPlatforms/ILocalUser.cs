// Stand-in for the Unity engine: the player on this device.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
    }
}
