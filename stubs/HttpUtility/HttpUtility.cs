// Stand-in for the global HttpUtility that Unity's Mono offered: UrlEncode handed on to System.Web.HttpUtility.
public static class HttpUtility { public static string UrlEncode(string s) { return System.Web.HttpUtility.UrlEncode(s); } }
