/// <summary>
/// Declares an internal sealed type with no fields, constructors or methods of its own.
/// </summary>
internal sealed class TemplateRegistry
{
}
