/*
 * Holds two static maps from string to int, Aliases and Alternates, null until assigned.
 */
using System.Collections.Generic;

internal sealed class SymbolTables
{
    internal static Dictionary<string, int> Aliases;
    internal static Dictionary<string, int> Alternates;
}
