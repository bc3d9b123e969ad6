namespace Quariro.Thrid.Game;

/// <summary>
/// Outcome of a launch attempt; when Success is false, ErrorMessage carries the reason.
/// </summary>
public class LaunchResult
{
    public bool Success { get; set; }
    public string ErrorMessage { get; set; }
    public string AccessToken { get; set; }
}
