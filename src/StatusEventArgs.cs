using System;

/// <summary>
/// The data of a token store's status change (ITokenStore's listeners).
/// </summary>
internal sealed class StatusEventArgs : EventArgs
{
}
