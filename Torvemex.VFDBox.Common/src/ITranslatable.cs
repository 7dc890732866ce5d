/// <summary>
/// Internal contract, outside any namespace, for objects that expose a readable and settable
/// Translatable flag.
/// </summary>
internal interface IMultilingual
{
    bool Translatable
    {
        get;
        set;
    }
}
