/// <summary>
/// Anything that can return a description string through GetDescription.
/// </summary>
internal interface IDescribed
{
    string GetDescription();
}
