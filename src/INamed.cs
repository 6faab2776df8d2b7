/// <summary>
/// Anything that can return a name string through GetName.
/// </summary>
internal interface INamed
{
    string GetName();
}
