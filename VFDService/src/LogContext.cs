/// <summary>
/// Declares a public sealed type with no state or behaviour defined in its body.
/// </summary>
public sealed class LogContext
{
}
