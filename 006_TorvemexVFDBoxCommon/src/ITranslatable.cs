/// <summary>
/// Internal contract, outside any namespace, for objects that expose a readable and settable
/// Translatable flag.
/// </summary>
internal interface ITranslatable
{
    bool Translatable
    {
        get;
        set;
    }
}
