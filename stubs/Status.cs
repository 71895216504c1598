// Stand-in for the Play services binding class com.google.android.gms.common.api.Status, which
// Result.getStatus returns; no member of it is called.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
}
