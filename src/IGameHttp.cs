/// <summary>
/// Implementers receive OnResponse with the GameHttp instance, a result object and an error string.
/// </summary>
public interface IGameHttp
{
    void OnResponse(GameHttp http, object result, string err);
}
