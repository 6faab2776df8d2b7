/*
 * Declares a disposable session whose Decode works through a given IEntropyState, returning an
 * int.
 */
using System;

internal interface IDecoderSession : IDisposable
{
    int Decode(IEntropyState state);
}
