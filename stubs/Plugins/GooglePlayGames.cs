// Stand-in for the Google Play Games plugin (a sign-in and games service, not rebuilt): empty shells
// of the types its interfaces in src/Com and src/GooglePlayGames name, so that those files compile.
// No job runs them.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> where R : Result { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject : Com.Google.Android.Gms.Common.Api.Result
    {
        public Com.Google.Android.Gms.Common.Api.Status getStatus() => null;
    }
}

namespace GooglePlayGames
{
    public class TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration { }

    public enum CommonStatusCodes { Success = 0 }

    public class PlayerStats { }

    public enum Gravity { TOP = 48, BOTTOM = 80 }
}
