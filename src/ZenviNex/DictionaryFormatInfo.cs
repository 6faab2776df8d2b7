using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Collections;
using System.IO;


namespace ZenviNex
{
    /// <summary>
    /// Provides formatting for the <see cref="T:System.Collections.IDictionary">IDictionary</see> object.
    /// </summary>
    public class DictionaryFormatInfo : ICustomFormatter, IFormatProvider
    {
        #region Fields

        /// <summary>
        /// The prefix that designates the start of the dictionary.
        /// </summary>
        private string prefix;

        /// <summary>
        /// The postfix that designates the end of the dictionary.
        /// </summary>
        private string postfix;

        /// <summary>
        /// The entry separator between entries.
        /// </summary>
        private string separator;

        /// <summary>
        /// The entry prefix defines the start of an entry.
        /// </summary>
        private string entryPrefix;

        /// <summary>
        /// The entry postfix defines the end of an entry.
        /// </summary>
        private string entryPostfix;

        /// <summary>
        /// The key value separates an entries key and value.
        /// </summary>
        private string entrySeparator;
        #endregion
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="DictionaryFormatInfo"/> class.
        /// </summary>
        public DictionaryFormatInfo()
        {
            // Only these two fields get defaults. prefix, postfix, separator and entryPrefix stay
            // null, and concatenation, String.Join and TextWriter.Write all treat a null string as
            // empty. So by default each entry reads "key => value" followed by a newline.
            this.entryPostfix = Environment.NewLine;
            this.entrySeparator = " => ";
        }

        #endregion

        /// <summary>
        /// Returns an instance of <see cref="DictionaryFormatInfo"/> the passed object.
        /// </summary>
        /// <param name="provider">The object to convert.</param>
        /// <returns>The converted object.</returns>
        public static DictionaryFormatInfo GetInstance(IFormatProvider provider)
        {
            // Providers are tried in this order: a CultureInfo, a DictionaryFormatInfo itself, the
            // provider's own GetFormat, then the current thread's culture. A CultureInfo always
            // yields a new instance.
            DictionaryFormatInfo instance = null;

            // try to cast the IFormatProvider into a CultureInfo
            CultureInfo cultureInfo = provider as CultureInfo;

            // try to create a DictionaryFormatInfo from the CultureInfo
            if (cultureInfo != null)
            {
                // we could create a parametrized culture info from the CultureInfo
                instance = new DictionaryFormatInfo();

                // get the TextInfo from the CultureInfo
                TextInfo tInfo = cultureInfo.TextInfo;

                if (tInfo != null)
                {
                    // The culture's list separator becomes the text placed between entries.
                    instance.Separator = tInfo.ListSeparator;
                }

                // A new instance is returned on every call, so changing it does not affect other
                // callers.
                return instance;
            }

            // maybe we're lucky and the IFormatProvider is already a DictionaryFormatInfo
            instance = provider as DictionaryFormatInfo;

            if (instance != null)
            {
                return instance;
            }

            // the passed format provider had his own format definition
            if (provider != null)
            {
                // This class's own GetFormat answers only ICustomFormatter, never
                // DictionaryFormatInfo. That is why the direct cast above is needed for such
                // instances.
                instance = provider.GetFormat(typeof(DictionaryFormatInfo)) as DictionaryFormatInfo;

                if (instance != null)
                {
                    return instance;
                }
            }

            // return a default instance
            return CurrentInfo;
        }

        /// <summary>
        /// Gets the information from the current thread.
        /// </summary>
        public static DictionaryFormatInfo CurrentInfo
        {
            get
            {
                // A new instance is built on every read, so settings made on one result are not
                // seen by the next call.
                DictionaryFormatInfo info = new DictionaryFormatInfo();

                // get culture from the current thread
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;

                if (culture != null)
                {
                    // get TextInfo from CultureInfo object
                    TextInfo tInfo = culture.TextInfo;

                    if (tInfo != null)
                    {
                        info.Separator = tInfo.ListSeparator;
                    }
                }

                return info;
            }
        }
        #region IFormatProvider Members

        /// <summary>
        /// Returns an object that provides formatting services for the specified type.
        /// </summary>
        /// <returns>
        /// An instance of the object specified by formatType, if the <see cref="T:System.Globalization.NumberFormatInfo"></see> implementation can supply that type of object; otherwise, null.
        /// </returns>
        /// <param name="formatType">An object that specifies the type of format object to return.</param>
        public object GetFormat(Type formatType)
        {
            // is the type ICustomFormatter?
            if (formatType != typeof(ICustomFormatter))
            {
                // no, obviously not
                return null;
            }
            // return this instead
            return this;
        }

        #endregion

        #region ICustomFormatter Members

        /// <summary>
        /// Converts the value of a specified object to an equivalent string representation using specified format and culture-specific formatting information.
        /// </summary>
        /// <returns>
        /// The string representation of the value of arg, formatted as specified by format and provider.
        /// </returns>
        /// <param name="format">A format string containing formatting specifications.</param>
        /// <param name="arg">An object to format.</param>
        /// <param name="formatProvider">An object that supplies format information about the current instance.</param>
        /// <exception cref="T:System.FormatException">format is invalid. -or-The type of arg is not supported by this class.</exception>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // try to catch a simple null
            if (arg == null)
            {
                // A null argument yields null rather than an exception.
                return null;
            }
            // try to cast the object as a IDictionary of strings and objects
            IDictionary dictionary = arg as IDictionary;

            // is it possible?
            if (dictionary != null)
            {
                // create a value format
                string valueFormat = ApplicationUtilities.CreateFormatString(format, 0);

                // The same composite format is applied to both key and value. entries is sized
                // from Count and filled in enumeration order.
                int i = 0;
                string[] entries = new string[dictionary.Count];

                // write each key/value pair as a dictionary entry surrounded by the prefix / postfix
                foreach (DictionaryEntry entry in dictionary)
                {
                    // create a new string writer
                    using (StringWriter sw = new StringWriter())
                    {
                        // write controls
                        sw.Write(entryPrefix);
                        // write the key using the valueFormat
                        sw.Write(valueFormat, entry.Key);
                        // write separator
                        sw.Write(entrySeparator);
                        // write the value using the valueFormat
                        sw.Write(valueFormat, entry.Value);
                        // write controls
                        sw.Write(entryPostfix);

                        // Each entry is entryPrefix + key + entrySeparator + value + entryPostfix.
                        // With the defaults and separator ",", keys "a" and "b" with values "1"
                        // and "2" give "a => 1", a newline, ",", "b => 2", then a newline.
                        entries[i++] = sw.ToString();
                    }
                }

                // return the result string inclosed in controls
                return prefix + String.Join(separator, entries) + postfix;
            }
            // no dictionary, so try to cast the argument into a formattable object
            IFormattable formattable = arg as IFormattable;

            // is this object formattable?
            if (formattable == null)
            {
                // return this object formatted into a string with it its ToString() method
                return arg.ToString();
            }
            else
            {
                // the formatted string
                return formattable.ToString(format, formatProvider);
            }
        }

        /// <summary>
        /// Gets or sets the prefix.
        /// </summary>
        /// <value>The prefix.</value>
        public string Prefix
        {
            get
            {
                return this.prefix;
            }
            set
            {
                this.prefix = value;
            }
        }

        /// <summary>
        /// Gets or sets the postfix.
        /// </summary>
        /// <value>The postfix.</value>
        public string Postfix
        {
            get
            {
                return this.postfix;
            }
            set
            {
                this.postfix = value;
            }
        }

        /// <summary>
        /// Gets or sets the separator.
        /// </summary>
        /// <value>The separator.</value>
        public string Separator
        {
            get
            {
                return this.separator;
            }
            // GetInstance and CurrentInfo set this to the culture's list separator.
            set
            {
                this.separator = value;
            }
        }

        /// <summary>
        /// Gets or sets the entry prefix.
        /// </summary>
        /// <value>The entry prefix.</value>
        public string EntryPrefix
        {
            get
            {
                return this.entryPrefix;
            }
            set
            {
                this.entryPrefix = value;
            }
        }

        /// <summary>
        /// Gets or sets the entry postfix.
        /// </summary>
        /// <value>The entry postfix.</value>
        public string EntryPostfix
        {
            get
            {
                return this.entryPostfix;
            }
            set
            {
                this.entryPostfix = value;
            }
        }

        /// <summary>
        /// Gets or sets the entry separator.
        /// </summary>
        /// <value>The entry separator.</value>
        public string EntrySeparator
        {
            get
            {
                return this.entrySeparator;
            }
            set
            {
                this.entrySeparator = value;
            }
        }

        #endregion
    }
}
