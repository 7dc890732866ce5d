/// <summary>
/// Declares a public sealed type that carries no fields or methods of its own.
/// </summary>
public sealed class ReceiptLayout
{
}
