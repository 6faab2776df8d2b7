/*
 * Loads and saves settings objects by target type and named section.
 */
using System;

namespace ZenviNex
{
    public interface ISettingsProvider
    {
        object GetSettings( Type targetType, string section );
        void   SetSettings( Type targetType, string section, object target );
    }
}
