// Stand-in for Mono's System.Net.HttpUtility: UrlEncode handed on to System.Web.HttpUtility.
namespace System.Net
{
	public static class HttpUtility { public static string UrlEncode(string s) { return System.Web.HttpUtility.UrlEncode(s); } }
}
